namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// Represents Iec1131 variable values which are used in order to uniquely identify a signal source.
	/// </summary>
	public interface IIec1131VariableAddress : IVariableAddress
	{
		#region members

		/// <summary>
		/// Gets the address type of the Iec1131 variable.
		/// </summary>
		int AddressType { get; }

		#endregion members

		#region properties

		/// <summary>
		/// Gets the hw zone of the Iec1131 variable.
		/// </summary>
		int HWZone { get; }

		/// <summary>
		/// Gets the segment of the Iec1131 variable.
		/// </summary>
		int Segment { get; }

		#endregion properties
	}
}
