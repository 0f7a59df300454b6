namespace Lanrovel.Datalogger.Core
{
  /// <summary>
  /// Enums represents tool bar buttons present in the ToolStrip
  /// </summary>
  public enum ToolBarButton
  {
    /// <summary>
    /// Values are implicit from 0 in declared order; inserting shifts later values.
    /// </summary>
    CloseDataSet,
    SaveFile,
    Copy,
    DeleteDataSet,
    Print,
    CurveZoom,
    LoadDataSet,
    Comment,
    AutoScale,
    Timescale,
    All,
  };
}
