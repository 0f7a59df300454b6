namespace Lanrovel.ParameterDialogs.Devicei900.Basic.QuickStop.CiA402Advanced
{
    /// <summary>
    /// The quick-stop choices of the CiA402 advanced controls: the same pair of values as those of
    /// the standard technology applications.
    /// </summary>
    public class ApplicationQuickStopStateEventArgs : StandardTAs.ApplicationQuickStopStateEventArgs
    {
        public ApplicationQuickStopStateEventArgs(bool isRatedSpeedSelected, double speedSetPointOffline)
            : base(isRatedSpeedSelected, speedSetPointOffline)
        {
        }
    }
}
