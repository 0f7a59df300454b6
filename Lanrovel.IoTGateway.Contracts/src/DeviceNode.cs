using System;
using System.Xml.Serialization;

namespace Lanrovel.IoTGateway.Contracts.ConfigurationModel
{

  #region DeviceNode
  /// <summary>
  /// Contains contens for device soft information
  /// </summary>
  [Serializable]
  public class DeviceNode
  {
    /// <summary>
    /// Information for the device soft
    /// </summary>
    [XmlElement("LanrovelSoftwareIdentification")]
    public LanrovelSoftwareIdentificationNode LanrovelSoftwareIdentification
    {
      get;
      set;
    }

    /// <summary>
    /// Initializes a new instance of:
    /// <see cref="DeviceNode"/> class.
    /// </summary>
    public DeviceNode()
    {
      LanrovelSoftwareIdentification = new LanrovelSoftwareIdentificationNode();
    }
  }
  #endregion

}
