/*
 * Describes one published topic for XML serialization, kept by GatewayConfig as IoTGatewayTopic
 * elements. Scalar settings are written as attributes and parameters as repeated TopicParameter
 * elements. Properties are nested as Property items inside one TopicProperties wrapper.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace Lanrovel.IoTGateway.Contracts.ConfigurationModel
{

  #region GatewayTopicNode
  [Serializable]
  public class GatewayTopicNode
  {

    [XmlAttribute("ClientId")]
    public string ClientId
    {
      get;
      set;
    }

    [XmlAttribute("DeviceId")]
    public string DeviceId
    {
      get;
      set;
    }

    [XmlElement("PublishEvents")]
    public PublishEventsNode PublishEvents
    {
      get;
      set;
    }

    [XmlAttribute("Retain")]
    public bool IsRetain
    {
      get;
      set;
    }

    [XmlAttribute("Name")]
    public string Name
    {
      get;
      set;
    }

    [XmlElement("TopicParameter")]
    public Collection<TopicParameterNode> Parameters
    {
      get;
      set;
    }

    [XmlArray("TopicProperties")]
    [XmlArrayItem("Property")]
    public Collection<TopicPropertyNode> Properties
    {
      get;
      set;
    }

    /// <summary>
    /// Stored as a byte with no range check, so any value from 0 to 255 is written unchanged.
    /// </summary>
    [XmlAttribute("QoS")]
    public byte QoS
    {
      get;
      set;
    }

    /// <summary>
    /// Creates the event node and both collections so callers can add items at once; ClientId,
    /// DeviceId and Name stay null and QoS stays zero.
    /// </summary>
    public GatewayTopicNode()
    {
      PublishEvents = new PublishEventsNode();
      Parameters = new Collection<TopicParameterNode>();
      Properties = new Collection<TopicPropertyNode>();
    }
  }
  #endregion

}
