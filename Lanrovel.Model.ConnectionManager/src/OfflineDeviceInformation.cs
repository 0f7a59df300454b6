using System.Collections.Generic;

namespace Lanrovel.Model.ConnectionManager
{/// <summary>
 /// Info about a Lanrovel device in an offline project
 /// </summary>
    public class OfflineDeviceInformation
    {
        public string OfflineFolderRoot { get; private set; }
        /// <summary>
        /// The sequence is stored as passed, not copied, so later changes to it show through here.
        /// </summary>
        public IEnumerable<string> DeviceFullPaths { get; private set; }

        public OfflineDeviceInformation(string offlineFolderRoot, IEnumerable<string> deviceFullPaths)
        {
            OfflineFolderRoot = offlineFolderRoot;
            DeviceFullPaths = deviceFullPaths;
        }
    }
}
