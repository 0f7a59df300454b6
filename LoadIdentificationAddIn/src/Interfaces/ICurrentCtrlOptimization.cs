using LoadIdentificationAddIn.ContainerClasses;

namespace LoadIdentificationAddIn.Interfaces
{
    /// <summary>
    /// Implementers must set Device before running the optimisation or the analysis.
    /// </summary>
    internal interface ICurrentCtrlOptimization
    {
        // Device used for communication and data
        IIdentificationDevice Device    { get; set; }
        
        // Events 
        event ProgressReportEventHandler ProgressChanged;

        // Optimization algorithm
        int ICtrl_Optimierung();

        #region Current ctrl data analysis
        /// <summary>
        /// Analyse the current control step
        /// </summary>
        /// <param name="scopedata"></param>
        /// <param name="parameters"></param>
        /// <returns>AnalysisResultCurrentCtrl</returns>
        AnalysisResultCurrentCtrl AnalyseICtrlData(CurrentCtrlScopeData scopedata, StageParameters parameters);
        #endregion
    }
}
