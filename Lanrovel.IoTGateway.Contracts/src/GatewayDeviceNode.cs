/*
 * Describes one gateway device for XML serialization. GatewayConfig keeps a collection of these as
 * IoTGatewayDevice elements, each with DeviceId and Name attributes plus Connection, Description
 * and IsTemplate child elements.
 */
using System;
using System.Xml.Serialization;

namespace Lanrovel.IoTGateway.Contracts.ConfigurationModel
{

  #region GatewayDeviceNode
  [Serializable]
  public class GatewayDeviceNode
  {
    [XmlElement("Connection")]
    public ConnectionNode Connection
    {
      get;
      set;
    }

    [XmlElement("Description")]
    public DescriptionNode Description
    {
      get;
      set;
    }

    [XmlAttribute("DeviceId")]
    public string Id
    {
      get;
      set;
    }

    /// <summary>
    /// InstanceName of device
    /// </summary>
    [XmlAttribute("Name")]
    public string Name
    {
      get;
      set;
    }

    /// <summary>
    /// Template device must not be downloaded into Gateway
    /// </summary>
    [XmlElement("IsTemplate")]
    public bool IsTemplate { get; set; }

    /// <summary>
    /// Creates both child nodes, whose own constructors fill their nested nodes, so a new device
    /// never has a null Connection or Description.
    /// </summary>
    public GatewayDeviceNode()
    {
      Connection = new ConnectionNode();
      Description = new DescriptionNode();
    }
  }
  #endregion

}
