using System;
using System.Xml.Serialization;

namespace Lanrovel.IoTGateway.Contracts.ConfigurationModel
{
  #region ConnectionNode
  /// <summary>
  /// Node for connection and channel
  /// </summary>
  [Serializable]
  public class ConnectionNode
  {
    /// <summary>
    /// Triple for channel and connection
    /// </summary>
    [XmlElement("Channel")]
    public ConnectionChannelNode Channel
    {
      get;
      set;
    }

    /// <summary>
    /// Xml data for connection
    /// </summary>
    [XmlElement("Connection")]
    public ConnectionConnectionNode Connection
    {
      get;
      set;
    }

    /// <summary>
    /// Intialize the Data
    /// </summary>
    public ConnectionNode()
    {
      Channel = new ConnectionChannelNode();
      Connection = new ConnectionConnectionNode();
    }
  }
  #endregion

}
