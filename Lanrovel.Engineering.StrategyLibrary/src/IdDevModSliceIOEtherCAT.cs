using System;
using Unity;
using Lanrovel.Services.Device;
using Lanrovel.Strategies.Device;
using Lanrovel.SystemFacade.Communication;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using System.Globalization;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// Slice module identification for devices with SliceBus
    /// </summary>
    [StrategyComponent]
    public class IdDevModSliceIOEtherCAT : IDeviceModuleIdentification, IConnectionStrategy
    {
        /// <summary>
        /// Communication interface for device identification
        /// </summary>
        [Dependency]
        public IOnlineIdentification OnlineIdentification { get; set; }

        /// <summary>
        /// LXD main file manager serive
        /// </summary>
        [Dependency]
        public ILxdDescriptionManager LxdDescriptionManager { get; set; }

        /// <summary>
        /// Identification strategy needs established Connection   
        /// </summary>
        public IConnection Connection { get; set; }

        /// <summary>
        /// Validates on a physical level whether the passed device module is in use.
        /// </summary>
        /// <param name="slotDescription">Slot for this device module</param>
        /// <returns>True if a device module is present</returns>
        public bool IsInUse(ISlotDescription slotDescription)
        {
            //Slice IO modules are always described as slots of type 'SliceIO'
            if (!slotDescription.SlotType.Equals("SliceIO", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            
            var index = slotDescription.Offset;
            // The same layout as the SliceBus variant but on object 0xF050: subindex 0 holds the
            // slice count and subindex n holds the type of slice n.
            var idSIIDrivesCount = new IndexId(0xF050, 0);

            var result = OnlineIdentification.ReadByte(Connection, idSIIDrivesCount);
            if (result.HasError)
            {
                return false;
            }

            // The bound is inclusive: with 3 slices, offsets 1 to 3 pass and offset 4 fails.
            // Offset 0 passes this check and then reads subindex 0, which is the count.
            if (index > result.ResultObject)
                return false;

            var idSIIType = new IndexId(0xF050, slotDescription.Offset);
            // Types here are read as 32-bit values, unlike the 16-bit read on 0x1027.
            var resultType = OnlineIdentification.ReadUInt(Connection, idSIIType);

            // Presence means only that the type read succeeded; the type value itself is not
            // checked here.
            return !resultType.HasError;
        }

        /// <summary>
        /// Validates on a physical level whether a device module is present and whether this module is in fact the one specified by the given device module description.
        /// </summary>
        /// <param name="slotDescription">Slot for this device module</param>
        /// <param name="deviceModuleDescription">Device module description to use for validation</param>
        /// <returns>True if compatible</returns>
        public bool IsCompatible(ISlotDescription slotDescription, IDeviceModuleDescription deviceModuleDescription)
        {
            //Slice IO modules are always described as slots of type 'SliceIO'
            if (!slotDescription.SlotType.Equals("SliceIO", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            
            //Slice IO modules always have type 'SliceIO'
            if (!deviceModuleDescription.SlotType.Equals("SliceIO", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            
            var index = slotDescription.Offset;
            var idSIIDrivesCount = new IndexId(0xF050, 0);

            var result = OnlineIdentification.ReadByte(Connection, idSIIDrivesCount);
            if (result.HasError)
            {
                return false;
            }

            // The bound is inclusive, as in IsInUse: offsets up to and including the slice count
            // are read.
            if (index > result.ResultObject)
                return false;

            var idSIIType = new IndexId(0xF050, index);
            var resultType = OnlineIdentification.ReadUInt(Connection, idSIIType);

            if (resultType.HasError)
            {
                return false;
            }

            // The 32-bit type is compared as invariant decimal text, so EncodedType must hold the
            // decimal form of the value, not its hex form.
            return deviceModuleDescription.Identity.EncodedType == resultType.ResultObject.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads the online version of this slice.
        /// </summary>
        /// <param name="slotDescription">Slot of the eventually present slice.</param>
        /// <returns>Always null, no version is readable for this slice.</returns>
        public Version ReadOnlineModuleVersion(ISlotDescription slotDescription)
        {
            return null;
        }
    }
}
