namespace Lanrovel.Datalogger.Core
{
  /// <summary>
  /// Enum represents a file Type.
  /// </summary>
  public enum FileType
  {
    /// <summary>
    /// DataLogger Project file 
    /// </summary>
    Project,

    /// <summary>
    /// External Data file.
    /// </summary>
    External
  }
}
