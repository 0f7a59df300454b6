namespace LoadIdentificationAddIn.ContainerClasses
{
    /// <summary>The current controller's gain and reset time found by the current controller stage.</summary>
    public class AnalysisResultCurrentCtrl
    {
        public double Vp { get; set; }
        public double Tn { get; set; }
    }
}
