namespace Lanrovel.ParameterDialogs.Devicei900.Basic.Motor
{
    using System.ComponentModel;

    /// <summary>
    /// The motor page's progress and report form: the advanced motor setup's form, as this page names it,
    /// running this page's use cases (<see cref="WorkerLibrary.DoWork"/>).
    /// </summary>
    internal class ReportWithProgressForm : Lanrovel.Gui.Deviceixxx.ParameterDialogs.AdvMotSetup.ReportWithProgressForm
    {
        protected override WorkerReport DoWork(BackgroundWorker backgroundWorker, WorkerInput input)
        {
            return WorkerLibrary.DoWork(backgroundWorker, input);
        }
    }
}
