namespace Lanrovel.Datalogger.Core
{
  /// <summary>
  /// This enum is used to select a DataSet collection operation
  /// </summary>
  public enum DataSetCollectionOperation
  {
    /// <summary>
    /// Values are implicit from 0 in declared order; inserting shifts later values.
    /// </summary>
    Added,
    Removed,
    Updated,
    RemovedAll
  }
}
