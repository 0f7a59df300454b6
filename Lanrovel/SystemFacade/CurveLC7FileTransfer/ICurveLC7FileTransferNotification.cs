namespace Lanrovel.SystemFacade.CurveLC7FileTransfer
{
    /// <summary>
    /// What a device strategy reports back to the curve download it runs for.
    /// </summary>
    public interface ICurveLC7FileTransferNotification
    {
        void NotifyProgress(int current, int max, string message);

        void NotifyError(object transferError);
    }
}
