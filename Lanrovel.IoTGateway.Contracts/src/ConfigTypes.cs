namespace Lanrovel.IoTGateway.Contracts.ConfigurationModel
{
  /// <summary>
  /// Type of IoT configuration
  /// </summary>
  public enum ConfigTypes
  {
    /// <summary>
    /// Explicit values, because the enum name is written to the Type attribute and the value is
    /// also used in code.
    /// </summary>
    Mqtt = 0,
    OpcUa = 1,

    // The drive server's name for a configuration it serves over OPC UA; the file keeps OpcUa.
    [System.Xml.Serialization.XmlIgnore]
    Watch = OpcUa,
  }
}
