namespace Lanrovel.SystemFacade.ProgramBinFileTransfer
{
    /// <summary>
    /// What a device strategy reports back to the program download it runs for.
    /// </summary>
    public interface IProgramBinFileTransferNotification
    {
        void NotifyProgress(int current, int max, string message);

        void NotifyError(object transferError);
    }
}
