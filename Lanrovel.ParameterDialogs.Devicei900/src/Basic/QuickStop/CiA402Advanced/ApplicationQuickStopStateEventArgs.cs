namespace Lanrovel.ParameterDialogs.Devicei900.Basic.QuickStop.CiA402Advanced
{
    /// <summary>
    /// The quick-stop choices of the CiA 402 advanced pages: the same pair of values as the standard
    /// applications' one.
    /// </summary>
    public class ApplicationQuickStopStateEventArgs : StandardTAs.ApplicationQuickStopStateEventArgs
    {
        public ApplicationQuickStopStateEventArgs(bool isRatedSpeedSelected, double speedSetPointOffline)
            : base(isRatedSpeedSelected, speedSetPointOffline)
        {
        }
    }
}
