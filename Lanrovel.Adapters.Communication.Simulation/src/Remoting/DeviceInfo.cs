/*
 * Serializable data contract carrying a device's identification strings: all seven properties are
 * data members, so each travels when an instance is serialized, and any of them may be null.
 */
namespace Lanrovel.Adapters.Communication.Simulation.Remoting
{
	using System.Runtime.Serialization;

	[DataContract]
	public class DeviceInfo
	{
		[DataMember]
		public string DeviceId { get; set; }

		[DataMember]
		public string LxdFileName { get; set; }

		[DataMember]
		public string PdbId { get; set; }

		[DataMember]
		public string ProductName { get; set; }

		[DataMember]
		public string ProductRevision { get; set; }

		[DataMember]
		public string EncodedType { get; set; }

		[DataMember]
		public string Version { get; set; }
	}
}
