/*
 * Delays writes to a configured range of index ids. Initialize sets inclusive limits from Index
 * and SubIndex, from Index alone (subindexes 0 to 255), or from MinIndex and MaxIndex. HandleWrite
 * sleeps for Delay milliseconds on writes in that range. Every written value passes through
 * unchanged.
 */
namespace Lanrovel.Adapters.Communication.Simulation.WriteHandlers
{
	using System;
	using System.Threading;
	using System.Xml;

	using Lanrovel.Model.Parameter;

	internal class WriteObjectDelay : WriteHandler
	{
		#region Fields (3)

		 private int delayInMilliSeconds;

		 private IndexId maxIndexId;

		 private IndexId minIndexId;

		#endregion Fields (3)

		#region Methods (2)

		/// <summary>
		/// Initializes the handler from the xml element
		/// </summary>
		/// <param name="xmlElement">xml element with information</param>
		public override void Initialize(XmlElement xmlElement)
		{
			// Indexes are hexadecimal and subindexes decimal: Index "1A00" with SubIndex "3"
			// limits the delay to that single id.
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

			// Delay is required and is parsed with the current culture. A missing attribute reads
			// as an empty string, which int.Parse rejects.
			this.delayInMilliSeconds = int.Parse(xmlElement.GetAttribute("Delay"));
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

			// Both bounds are inclusive, using IndexId's operators. MinIndex "2000" with MaxIndex
			// "2FFF" covers 0x2000:0 through 0x2FFF:255.
			if (indexId > this.maxIndexId)
			{
				return newValue;
			}

			if (indexId < this.minIndexId)
			{
				return newValue;
			}

			// The sleep blocks the calling thread, so the write completes only after the delay.
			Thread.Sleep(this.delayInMilliSeconds);

			return newValue;
		}
		#endregion Methods (2)
	}
}
