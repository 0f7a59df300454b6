using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace Lanrovel.IoTGateway.Contracts.ConfigurationModel
{
  #region PublishEventNode
  /// <summary>
  /// Determines when a topic should be published
  /// </summary>
  [Serializable]
  public class PublishEventNode
  {
    /// <summary>
    /// Feature for implementing a function for checking the former period (not yet used)
    /// The function may look like "CheckCondition(in:uint32 probenummer,in:Word wert)"
    /// </summary>
    [XmlAttribute("CheckFunction")]
    public string CheckFunction
    {
      get;
      set;
    }

    /// <summary>
    /// Publish should only be invoked when the checked parameter has a conform value (not yet used)
    /// </summary>
    [XmlAttribute("CheckValue")]
    public string CheckValue
    {
      get;
      set;
    }

    /// <summary>
    /// Intervall in milliseconds after the PubTopic is called.
    /// </summary>
    [XmlAttribute("Interval")]
    public uint Interval
    {
      get;
      set;
    }

    /// <summary>
    /// Id of the parameter which has changed
    /// </summary>
    [XmlAttribute("ParameterId")]
    public string ParameterId
    {
      get;
      set;
    }

    /// <summary>
    /// Topic to publish
    /// </summary>
    [XmlAttribute("PublishTopic")]
    public string PublishTopic
    {
      get;
      set;
    }

    ///<summary>
    ///Defines the event type
    ///</summary>
    [XmlAttribute("Type")]
    public EventType Type
    {
      get;
      set;
    }
  }
  #endregion

  #region PublishEventsNode
  /// <summary>
  /// All events which the gateway have to publish a topic
  /// </summary>
  [Serializable]
  public class PublishEventsNode
  {
    /// <summary>
    /// True if no parameter in the topic should be send.
    /// </summary>
    [XmlAttribute("NoTransmit")]
    public bool NoTransmit
    {
      get;
      set;
    }

    /// <summary>
    /// Events are unwrapped PublishEvent elements, so an empty list writes no element at all.
    /// </summary>
    [XmlElement("PublishEvent")]
    public Collection<PublishEventNode> Events
    {
      get;
      set;
    }

    public PublishEventsNode()
    {
      Events = new Collection<PublishEventNode>();
    }
  }
  #endregion

}
