/*
 * Per-device data kept by the project manager. It persists the description's PDB id, encoded type
 * and version, and holds last known controller, STO, application and drive fault states and
 * product codes in memory. StoreDeviceDesciption fills the persisted values from a loaded
 * description and marks the element modified; WriteData and ReadData then save and restore them in
 * a fixed order. Slots are built lazily, and Slots and GetSlot need Initialize to have set Device
 * first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Implementations.Device.Description;
using DorsaVo;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.Implementations.Device
{
    internal class DeviceDataElement : IDataElement
    {
        private List<ISlot> slots;

        public static DeviceDataElement GetInstance(IDevice device)
        {
            var projectManager = SystemManager.GetService<IProjectManager>();
            return projectManager.GetDataElement<DeviceDataElement>(device);
        }

        public DeviceDataElement()
        {
            DeviceName = null; 
            InitialProductCode = null; 
            LastKnownProductCode = null;
        }

        public void Initialize(IProjectElement projectElement)
        {
            Device = projectElement as IDevice;
        }

        public bool IsModified { get; private set; }

        public Version WriteData(BinaryWriter writer)
        {
            // Field order must match ReadData. All three values must be set first, because
            // BinaryWriter rejects a null string and Version.ToString needs a Version instance.
            writer.Write(PdbId);
            writer.Write(EncodedType);
            writer.Write(Version.ToString());

            IsModified = false;
            return new Version(1, 0);
        }

        public void ReadData(Version version, BinaryReader reader)
        {
            PdbId = reader.ReadString();
            EncodedType = reader.ReadString();
            Version = System.Version.Parse(reader.ReadString());

            IsModified = false;
        }

        public string PdbId { get; private set; }
        public string EncodedType { get; private set; }
        public Version Version { get; private set; }


        /// <summary>
        /// Takes the PDB id from the description document's information and the type and version
        /// from its identity, then flags the element for saving.
        /// </summary>
        public void StoreDeviceDesciption(LxdDeviceDescription description)
        {
            PdbId = description.RootElement.EnclosingLXD.DescriptionInformation.PDBID;
            EncodedType = description.Identity.EncodedType;
            Version = description.Identity.Version;
            IsModified = true;
        }

        public IDevice Device { get; private set; }

        public ControllerState LastKnownControllerState { get; set; }

        public Dictionary<AxisSpecifier, STOState> LastKnownSTOStates { get; set; }

        public ApplicationState LastKnownApplicationState { get; set; }

        public Dictionary<AxisSpecifier, DriveFaultState> LastKnownDriveFaultState { get; set; }

        public string InitialProductCode { get; set; }

        public string LastKnownProductCode { get; set; }

        public string DeviceName { get; set; }

        public List<ISlot> Slots
        {
            get
            {
                // Built once from the device's LXD, fetched through the description manager; later
                // calls return the cached list. Multiple slots give MaxCount entries numbered from
                // 1, as in LxdDeviceDescription.
                if (slots == null)
                {
                    slots = new List<ISlot>();
                    var lxdDevice = SystemManager.GetService<ILxdDescriptionManager>().GetLxd(Device);
                    if (lxdDevice.SlotList != null)
                    {
                        foreach (var lxdSlot in lxdDevice.SlotList.Slots)
                        {
                            if (lxdSlot.Multiple)
                            {
                                for (var i = 1; i <= lxdSlot.MaxCount; i++)
                                {
                                    var slot = new Slot(lxdSlot, i) { Device = Device };
                                    slots.Add(slot);
                                }
                            }
                            else
                            {
                                var slot = new Slot(lxdSlot) { Device = Device };
                                slots.Add(slot);
                            }
                        }
                    }
                }
                return slots;
            }
        }

        public ISlot GetSlot(string slotId)
        {
            // Linear search by Id that returns the first slot whose Id matches exactly, or null.
            // Ids carry the bracketed index, so a slot name with %SlotIndex% gives an Id
            // containing [2] for index 2.
            foreach (var slot in Slots)
            {
                if (slot.Id == slotId)
                {
                    return slot;
                }
            }
            return null;
        }
    }
}
