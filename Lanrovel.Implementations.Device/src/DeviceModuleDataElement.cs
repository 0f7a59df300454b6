/*
 * Per-module data kept by the project manager: the passive flag and the Id of the assigned slot,
 * persisted in that order. AssignSlot records a slot's Id and marks the element modified, and
 * DeviceDataElement.GetSlot can match that Id later.
 */
using System;
using System.IO;
using Lanrovel.Engineering;
using DorsaVo;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.Implementations.Device
{
    internal class DeviceModuleDataElement : IDataElement
    {
        public static DeviceModuleDataElement GetInstance(IDeviceModule deviceModule)
        {
            var projectManager = SystemManager.GetService<IProjectManager>();
            return projectManager.GetDataElement<DeviceModuleDataElement>(deviceModule);
        }

        public DeviceModuleDataElement()
        {
            // Starts empty rather than null, so WriteData can write it before any slot is
            // assigned.
            AssignedSlotId = String.Empty;
        }

        public void Initialize(IProjectElement projectElement)
        {            
        }

        public bool IsModified { get; private set; }

        public Version WriteData(BinaryWriter writer)
        {
            writer.Write(IsPassiveModule);
            writer.Write(AssignedSlotId);

            IsModified = false;
            return new Version(1, 0);
        }

        public void ReadData(Version version, BinaryReader reader)
        {
            // Reads in the order WriteData wrote them: first the flag, then the slot Id.
            IsPassiveModule = reader.ReadBoolean();
            AssignedSlotId = reader.ReadString();

            IsModified = false;
        }

        public bool IsPassiveModule { get; private set; }

        public string AssignedSlotId { get; private set; }

        public void AssignSlot(ISlot slot)
        {
            AssignedSlotId = slot.Id;            
            IsModified = true;
        }
    }
}
