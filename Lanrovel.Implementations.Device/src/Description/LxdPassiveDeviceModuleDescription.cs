/*
 * Module description for a passive module element. The element stays the one given to the
 * constructor, because ResolvePreview here reloads only Lxd, and Merge reads it from
 * LxdPassiveDeviceModule.
 */
using System.IO;
using DorsaVo;

namespace Lanrovel.Implementations.Device.Description
{
    internal class LxdPassiveDeviceModuleDescription : LxdDeviceModuleDescription
    {
        public LxdPassiveDeviceModuleDescription(LXDPassiveDeviceModule lxdPassiveDeviceModule, FileInfo descriptionFile)
            : base(lxdPassiveDeviceModule, descriptionFile)
        {
            LxdPassiveDeviceModule = lxdPassiveDeviceModule;
        }

        public LXDPassiveDeviceModule LxdPassiveDeviceModule { get; private set; }
        public override LXDDeviceModuleBase LxdDeviceModuleBase { get { return LxdPassiveDeviceModule; } }
    }
}
