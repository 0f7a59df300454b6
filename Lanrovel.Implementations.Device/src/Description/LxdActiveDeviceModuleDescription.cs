using System.IO;
using DorsaVo;
using Lanrovel.Model.Device;

namespace Lanrovel.Implementations.Device.Description
{
    /// <summary>
    /// Description of an active module. The typed module is refreshed when the preview is resolved.
    /// </summary>
    internal class LxdActiveDeviceModuleDescription : LxdDeviceModuleDescription
    {
        public LxdActiveDeviceModuleDescription(LXDDeviceModule lxdDeviceModule, FileInfo descriptionFile)
            : base(lxdDeviceModule, descriptionFile)
        {
            LxdDeviceModule = lxdDeviceModule;
        }

        public override void ResolvePreview()
        {
            base.ResolvePreview();
            // Replaces the preview element with the one from the fully loaded file. If loading
            // fails, Lxd stays the preview and the module is null, which Merge then skips.
            LxdDeviceModule = IsPreview ? null : Lxd.DeviceModule;
        }

        public LXDDeviceModule LxdDeviceModule { get; private set; }
        public override LXDDeviceModuleBase LxdDeviceModuleBase { get { return LxdDeviceModule; } }
    }
}
