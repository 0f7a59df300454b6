namespace Lanrovel.Datalogger.Core
{
  /// <summary>
  /// Lists the all Channel properties
  /// </summary>
  public enum ChannelProperty
  {
    /// <summary>
    /// Values are implicit from 0 in declared order; inserting shifts later values.
    /// </summary>
    Color,
    ChannelNumber,
    Visibility,
    Invert,
    VariableName,
    Unit,
    Division,
    Offset,
    Position,
  }
}
