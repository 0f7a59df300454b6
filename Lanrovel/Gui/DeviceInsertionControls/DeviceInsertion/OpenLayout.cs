using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.ApplicationLogic;
using Lanrovel.Services.ApplicationLogic;

namespace Lanrovel.Gui.DeviceInsertionControls.DeviceInsertion
{
    /// <summary>
    /// The device insertion dialog's layout for opening devices from the device files of a folder: it lists
    /// the files and opens the chosen ones as the project's offline devices.
    /// </summary>
    public class OpenLayout
    {
        public string Title => "Open";

        private IOfflineFrameFacade OfflineFrameFacade => SystemManager.GetService<IOfflineFrameFacade>();

        public IDeviceFile[] GetDeviceFiles(DirectoryInfo directory)
        {
            return System.Linq.Enumerable.ToArray(OfflineFrameFacade.GetDeviceFiles(directory, false));
        }

        public void Open(DirectoryInfo directory, IDeviceFile[] deviceFiles, IProjectNotificationHandler notificationHandler)
        {
            OfflineFrameFacade.OpenOfflineData(directory, deviceFiles, false, notificationHandler);
        }
    }
}
