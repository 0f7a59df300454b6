using System;
using System.Xml.Serialization;

namespace Lanrovel.IoTGateway.Contracts.ConfigurationModel
{

  #region ConnectionConnectionNode
  /// <summary>
  /// ConnectionType node for connection
  /// </summary>
  [Serializable]
  public class ConnectionConnectionNode
  {
    /// <summary>
    /// Display name of the connection
    /// </summary>
    [XmlAttribute("DisplayName")]
    public string DisplayName
    {
      get;
      set;
    }

    /// <summary>
    /// Value of the connection
    /// [Device]"{IPAdress}:{PortXxx}
    /// [Bus]{ModuleBusPath}_{Adapter}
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
