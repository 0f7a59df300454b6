namespace Lanrovel.SystemFacade.LforceFilesTransfer
{
    /// <summary>
    /// What a device strategy reports back to the project-files download it runs for.
    /// </summary>
    public interface ILforceProjectsFilesTransferNotification
    {
        void NotifyProgress(int current, int max, string message);

        void NotifyError(object transferError);
    }
}
