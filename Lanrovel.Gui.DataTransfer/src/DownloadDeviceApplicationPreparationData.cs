using System.IO;
using Lanrovel.Model.Device;

namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// What a device application's download to one device is prepared from: the target and the device
    /// application file it gets (the file chosen, or the application of the offline device it is taken from).
    /// </summary>
    internal class DownloadDeviceApplicationPreparationData
    {
        public DownloadDeviceApplicationPreparationData(IDevice device, FileInfo ldaFile)
        {
            Device = device;
            LdaFile = ldaFile;
        }

        public IDevice Device { get; }

        public FileInfo LdaFile { get; }
    }
}
