namespace Lanrovel.Model.LforceFilesTransfer
{
    /// <summary>
    /// How project files are to be downloaded; handed on to the device's strategy.
    /// </summary>
    public interface ILforceProjectsFilesDownloadParameter
    {
    }
}
