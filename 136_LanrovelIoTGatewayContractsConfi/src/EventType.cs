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
  }
}
