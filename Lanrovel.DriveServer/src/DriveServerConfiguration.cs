/*
 * Holds one integer setting as a data contract; the constructor and the deserialization hook both
 * call the same Initialize.
 */
using System.Runtime.Serialization;

namespace Lanrovel.DriveServer
{
	[DataContract(Namespace = "Lanrovel/OpcUaServer")]
	public class DriveServerConfiguration
	{
		public DriveServerConfiguration()
		{
			Initialize();
		}

		/// <summary>
		/// DataContractSerializer skips constructors, so this hook gives deserialized instances the
		/// same setup as new ones.
		/// </summary>
		[OnDeserializing]
		private void Initialize(StreamingContext context)
		{
			Initialize();
		}

		private void Initialize()
		{
		}

		[DataMember(Order = 1)]
		public int ConfigParam1
		{
			get { return m_configParam1; }
			set { m_configParam1 = value; }
		}

		private int m_configParam1;
	}
}
