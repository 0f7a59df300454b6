using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace Lanrovel.IoTGateway.Contracts.ConfigurationModel
{

  #region GatewayConfig
  /// <summary>
  /// Root of the XML document, with the element name IoTGatewayConfig.
  /// </summary>
  [Serializable]
  [XmlRootAttribute(ElementName="IoTGatewayConfig")]
  public class GatewayConfig
  {

    [XmlAttribute("Cloud")]
    public string Cloud
    {
      get;
      set;
    }

    /// <summary>
    /// Every device is written as a repeated IoTGatewayDevice element directly under the root, with
    /// no wrapper element.
    /// </summary>
    [XmlElement("IoTGatewayDevice")]
    public Collection<GatewayDeviceNode> Devices
    {
      get;
      set;
    }

    /// <summary>
    /// Contains Document version, format and info
    /// </summary>
    [XmlElement("DocumentInformation")]
    public DocumentInfoNode DocumentInformation
    {
      get;
      set;
    }

    /// <summary>
    /// True ift he config should pass on the received data as is
    /// User has entered only one topic, which is a pass though topic
    /// </summary>
    [XmlAttribute("Transparent")]
    public bool IsTransparent
    {
      get;
      set;
    }

    /// <summary>
    /// Topics are repeated IoTGatewayTopic elements at root level, separate from the devices. They
    /// are tied to a device only through DeviceId.
    /// </summary>
    [XmlElement("IoTGatewayTopic")]
    public Collection<GatewayTopicNode> Topics
    {
      get;
      set;
    }

    /// <summary>
    /// Describes the type of IoT configuration used by this project.
    /// </summary>
    [XmlAttribute("Type")]
    public ConfigTypes Type
    {
      get;
      set;
    }

    /// <summary>
    /// The defaults here, transparent and Mqtt, also apply to attributes that are missing when the
    /// file is read.
    /// </summary>
    public GatewayConfig()
    {
      Devices = new Collection<GatewayDeviceNode>();
      Topics = new Collection<GatewayTopicNode>();
      DocumentInformation = new DocumentInfoNode();
      IsTransparent = true;
      Type = ConfigTypes.Mqtt;
    }
  }
  #endregion

}
