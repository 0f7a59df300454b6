namespace LoadIdentificationAddIn.ContainerClasses
{
    /// <summary>
    /// The results of one identification run: one entry per executed stage, ExecutedStages telling
    /// which of them hold data.
    /// </summary>
    public class AnalysisResult
    {
        public Stages ExecutedStages { get; set; }

        public AnalysisResultPrbs PrbsData { get; set; }
        public AnalysisResultPrbs PrbsDataCurrent { get; set; }
        public AnalysisResultPrbs PrbsDataSpeed { get; set; }
        public AnalysisResultPrbs PrbsDataPosition { get; set; }

        public AnalysisResultInertia InertiaData { get; set; }

        public AnalysisResultCurrent CurrentData { get; set; }

        public AnalysisResultStep StepResponseData_0 { get; set; }
        public AnalysisResultStep StepResponseData_1 { get; set; }

        public AnalysisResultCurrentCtrl CurrentCtrlData { get; set; }
    }
}
