/*
 * Makes writes to a configured range of index ids fail. Initialize sets inclusive limits from
 * Index and SubIndex, from Index alone, or from MinIndex and MaxIndex. HandleWrite throws for any
 * index id inside that range. Non-index ids and ids outside the range get their new value back
 * unchanged.
 */
namespace Lanrovel.Adapters.Communication.Simulation.WriteHandlers
{
	using System;
	using System.Xml;

	using Lanrovel.Model.Parameter;

	internal class WriteObjectError : WriteHandler
	{
		#region Fields (2)

		 private IndexId maxIndexId;

		 private IndexId minIndexId;

		#endregion Fields (2)

		#region Methods (2)

		/// <summary>
		/// Initializes the handler from the xml element
		/// </summary>
		/// <param name="xmlElement">xml element with information</param>
		public override void Initialize(XmlElement xmlElement)
		{
			// Index is hexadecimal and SubIndex decimal. Index alone covers subindexes 0 to 255,
			// and MinIndex with MaxIndex covers whole indexes.
			if (xmlElement.HasAttribute("Index") && xmlElement.HasAttribute("SubIndex"))
			{
				this.minIndexId = new IndexId(
					int.Parse(xmlElement.GetAttribute("Index"), System.Globalization.NumberStyles.HexNumber), 
					int.Parse(xmlElement.GetAttribute("SubIndex")));
				this.maxIndexId = this.minIndexId;
			}
			else if (xmlElement.HasAttribute("Index"))
			{
				this.minIndexId = new IndexId(
					int.Parse(xmlElement.GetAttribute("Index"), System.Globalization.NumberStyles.HexNumber), 0);
				this.maxIndexId = new IndexId(
					int.Parse(xmlElement.GetAttribute("Index"), System.Globalization.NumberStyles.HexNumber), 255);
			}
			else if (xmlElement.HasAttribute("MinIndex") && xmlElement.HasAttribute("MaxIndex"))
			{
				this.minIndexId = new IndexId(
					int.Parse(xmlElement.GetAttribute("MinIndex"), System.Globalization.NumberStyles.HexNumber), 0);
				this.maxIndexId = new IndexId(
					int.Parse(xmlElement.GetAttribute("MaxIndex"), System.Globalization.NumberStyles.HexNumber), 255);
			}
		}

		/// <summary>
		/// Performs a change on the value of a parameter id
		/// </summary>
		/// <param name="device">device where the change is going to be done</param>
		/// <param name="parameterId">parameter id of the parameter to change</param>
		/// <param name="newValue">new value for the parameter id to change</param>
		/// <returns>value changed</returns>
		public override object HandleWrite(SimulatedDevice device, ParameterId parameterId, object newValue)
		{
			IndexId indexId = parameterId as IndexId;

			if (null == indexId)
			{
				return newValue;
			}

			// Compares with CompareTo, so an id equal to either bound counts as inside the range.
			if (indexId.CompareTo(this.maxIndexId) > 0)
			{
				return newValue;
			}

			if (indexId.CompareTo(this.minIndexId) < 0)
			{
				return newValue;
			}

			// Every write inside the range throws, so no value is returned for it.
			throw new System.InvalidOperationException("Simulated write error");
		}
		#endregion Methods (2)
	}
}
