namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// Holds the choices the user made for a download, fixed when the object is built: what is downloaded
    /// (a parameter set or a device application), where it comes from (a file, an offline device of the project,
    /// the devices linked to the targets) and whether the devices save their parameters afterwards.
    /// </summary>
    public class DownloadSelection
    {
        public DownloadSelection(bool isParameterDownload, bool isDeviceApplicationDownload, bool isSourceFileSelected, bool isSourceOfflineDeviceSelected, bool isSourceLinkedDeviceSelected, bool isSaveParametersInDeviceSelected)
        {
            IsParameterDownload = isParameterDownload;
            IsDeviceApplicationDownload = isDeviceApplicationDownload;
            IsSourceFileSelected = isSourceFileSelected;
            IsSourceOfflineDeviceSelected = isSourceOfflineDeviceSelected;
            IsSourceLinkedDeviceSelected = isSourceLinkedDeviceSelected;
            IsSaveParametersInDeviceSelected = isSaveParametersInDeviceSelected;
        }

        public bool IsParameterDownload { get; }

        public bool IsDeviceApplicationDownload { get; }

        public bool IsSourceFileSelected { get; }

        public bool IsSourceOfflineDeviceSelected { get; }

        public bool IsSourceLinkedDeviceSelected { get; }

        public bool IsSaveParametersInDeviceSelected { get; }
    }
}
