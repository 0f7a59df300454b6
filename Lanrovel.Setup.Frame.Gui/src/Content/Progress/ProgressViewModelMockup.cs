namespace Lanrovel.Setup.Frame.Gui.Content.Progress
{
    /// <summary>
    /// Design-time progress model built without aggregator or controller, showing progress fixed at
    /// 33.
    /// </summary>
    internal class ProgressViewModelMockup : ProgressViewModel
    {
        public ProgressViewModelMockup()
            : base(null, null)
        {
            this.ProgressTotal = 33;
        }
    }
}
