using LoadIdentificationAddIn.ContainerClasses;

namespace LoadIdentificationAddIn.Interfaces
{
    public interface IPrbsManager
    {
        // Device used for communication and data
        IIdentificationDevice Device { get; set; }
        
        // Events
        event ProgressReportEventHandler ProgressChanged;

        /// <summary>
        /// Start the prbs
        /// </summary>
        /// <param name="amplitude"></param>
        /// <param name="kindOfAnalysis">for the speed analysis, the phase response has to be analysed, whereas for position analysis we have to pass through the speed controller. in both cases current controller is not relevant!</param>
        /// <param name="kindOfExitation"></param>
        /// <param name="mfeWithLowFreq">mfe with extended low frequency range</param>
        /// <param name="mfePrbsWithDCBrake">mfe prbs with dc brake</param>
        void BeginPrbsSequence(float amplitude, int kindOfAnalysis, int kindOfExitation, int mfeWithLowFreq, int mfePrbsWithDCBrake);

        #region Prbs data analysis
        AnalysisResultPrbs AnalysePrbsData(PrbsScopeData data, int kindOfAnalysis, int kindOfExitation, int mfeWithLowFreq);
        #endregion

        #region Postprocessing
        /// <summary>
        /// The reset time from CalculateResetTime is passed in here, so that method must run first.
        /// </summary>
        double CalculateGain(AnalysisResultPrbs data, double desiredCrossOverFreq, double resetTime, double actualFeedbackFilterTime);
        double CalculateResetTime(AnalysisResultPrbs data, double desiredPhaseMargin, double desiredCrossOverFreq, double actualFeedbackFilterTime);
        #endregion

        #region Reserve functions

        string GetMaxVerschliffzeit(AnalysisResultPrbs data);

        /// <summary>
        /// desiredPhaseMargin is an int here, unlike the double in CalculateResetTime.
        /// </summary>
        double ActualPhaseMargin(AnalysisResultPrbs data, int desiredPhaseMargin);

        /// <summary>
        /// the chip needs some time to brake after motion in case of negative target velocity
        /// </summary>
        void WeBrakeForNobody(float time);
        #endregion
    }
}
