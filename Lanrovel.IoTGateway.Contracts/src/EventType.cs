namespace Lanrovel.IoTGateway.Contracts.ConfigurationModel
{
  /// <summary>
  /// Type of a publish event
  /// </summary>
  public enum EventType
  {
    /// <summary>
    /// Written by name to the Type attribute, so renaming a member breaks existing files.
    /// </summary>
    Interval = 0,
    OnInitialisation = 1,
    Rule = 2,

    // The names the configuration page and the drive server give the same events; the file keeps
    // the names above.
    [System.Xml.Serialization.XmlIgnore]
    Timer = Interval,
    [System.Xml.Serialization.XmlIgnore]
    Periodic = Interval,
    [System.Xml.Serialization.XmlIgnore]
    AfterConfigChanged = OnInitialisation,
  }
}
