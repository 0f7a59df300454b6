using System;
using System.Xml.Serialization;

namespace Lanrovel.IoTGateway.Contracts.ConfigurationModel
{

  #region ConnectionChannelNode
  /// <summary>
  /// Channel node for connection
  /// </summary>
  [Serializable]
  public class ConnectionChannelNode
  {
    /// <summary>
    /// Display name of the channel
    /// </summary>
    [XmlAttribute("DisplayName")]
    public string DisplayName
    {
      get;
      set;
    }

    /// <summary>
    /// Value of the channel
    /// </summary>
    [XmlText]
    public string Value
    {
      get;
      set;
    }
  }
  #endregion

}
