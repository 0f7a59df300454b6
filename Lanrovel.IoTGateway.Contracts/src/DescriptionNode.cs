using System;
using System.Xml.Serialization;

namespace Lanrovel.IoTGateway.Contracts.ConfigurationModel
{
  #region DescriptionNode
  /// <summary>
  /// Wraps the Description element of a device, which holds the software identification.
  /// </summary>
  [Serializable]
  public class DescriptionNode
  {
    /// <summary>
    /// Device node contains software information
    /// </summary>
    [XmlElement("Device")]
    public DeviceNode Device
    {
      get;
      set;
    }

    /// <summary>
    /// Initializes a new instance of:
    /// <see cref="DescriptionNode"/> class.
    /// </summary>
    public DescriptionNode()
    {
      Device = new DeviceNode();

    }
  }
  #endregion

}
