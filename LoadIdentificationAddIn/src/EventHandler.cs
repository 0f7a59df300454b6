using LoadIdentificationAddIn.ContainerClasses;

namespace LoadIdentificationAddIn
{
    //--------------------DELEGATES-------------------//

    #region Delegaten
    /// <summary>
    /// delegate ProgressReportEventHandler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void ProgressReportEventHandler(object sender, ProgressReportEventArgs e);

    /// <summary>
    /// delegate FinishedEventHandler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void FinishedEventHandler(object sender, FinishedEventArgs e);
    #endregion
}
