/*
 * Shared base for active and passive module descriptions. It builds the identity once from the
 * constructor's module element, and marks the description active when that element is an
 * LXDDeviceModule. Slot type, order number and checksum are read through the abstract
 * LxdDeviceModuleBase that each subclass supplies.
 */
using System.IO;
using DorsaVo;
using Lanrovel.Model.Device;

namespace Lanrovel.Implementations.Device.Description
{
    internal abstract class LxdDeviceModuleDescription : LxdDescription, IDeviceModuleDescription
    {
        protected LxdDeviceModuleDescription(LXDDeviceModuleBase lxdDeviceModuleBase, FileInfo descriptionFile)
            : base(lxdDeviceModuleBase.EnclosingLXD, descriptionFile)
        {
            Identity = new DescriptionIdentity(lxdDeviceModuleBase.Identity.LanrovelSoftwareIdentification);
            if (lxdDeviceModuleBase is LXDDeviceModule)
            {
                IsActiveModule = true;
            }
        }
        public virtual string SlotType
        {
            get
            {
                return LxdDeviceModuleBase.SlotType;
            }
        }

        public string DisplayName
        {
            get
            {
                return LxdDeviceModuleBase.Identity.OrderNumber;
            }
        }

        public bool IsActiveModule { get; private set; }

        public IDescriptionIdentity Identity { get; private set; }

        public override LXDElement RootElement { get { return LxdDeviceModuleBase; } }

        /// <summary>
        /// Recomputed on each read from LxdDeviceModuleBase, so it follows whichever element the
        /// subclass currently exposes.
        /// </summary>
        public uint IdentificationChecksum
        {
            get
            {
                return LxdDescription.GetChecksum(LxdDeviceModuleBase.Identity.LanrovelSoftwareIdentification);
            }
        }

        public abstract LXDDeviceModuleBase LxdDeviceModuleBase { get; }
    }
}
