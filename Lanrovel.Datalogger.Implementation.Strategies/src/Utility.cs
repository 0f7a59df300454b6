using System.Globalization;

namespace Lanrovel.Datalogger.Implementation.Strategies
{
	/// <summary>
	/// Sealed class holding various utility functions necessary for the Data Logger to work.
	/// </summary>
	public sealed class Utility
	{
		// Hide constructor since this class is a utility with all static methods.
		private Utility()
		{ }

		/// <summary>
		/// Parses the controller'sprovided double value into a cross platform neutral double.
		/// </summary>
		/// <param name="val">Object value to parse.</param>
		/// <returns>double value.</returns>
		internal static double ParseToDouble(object val)
		{
			double value = 0;
			// A null val throws NullReferenceException here before any parsing.
			string toParse = val.ToString();

			//In My machine "1,79769313486232E+308" fails to convert into double,
			//though it is perfectly valid with decimal symbol as comma instead of dot(.)
			//Here decimal symbol is directly taken from the string value given by controller.
			//Use replace function to replace comma with dot(.), so that it is correctly converted.
			//ignore empty values
			if (toParse.Contains(","))
			{
				// Every comma becomes a dot, so a thousands separator also turns into a decimal
				// point and the string then fails to parse.
				toParse = toParse.Replace(",", ".");
			}
			if (!string.IsNullOrEmpty(toParse))
			{
				if (!double.TryParse(
								toParse,
								NumberStyles.Any,
								System.Globalization.CultureInfo.InvariantCulture.NumberFormat,
								out value))
				{
					// The double.MaxValue text rounded to 15 digits overflows when parsed; these
					// two cases map it back to the extremes.
					if (toParse == "1.79769313486232E+308")
					{
						return double.MaxValue;
					}
					else if (toParse == "-1.79769313486232E+308")
					{
						return double.MinValue;
					}
				}
			}
			// Empty or unparseable input other than the two extremes yields 0.
			return value;
		}
	}
}
