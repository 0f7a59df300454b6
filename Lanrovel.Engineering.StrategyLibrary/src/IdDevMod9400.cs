using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.SystemFacade.Communication;
using Lanrovel.Strategies.Device;
using DorsaVo;
using Unity;
using System;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// Module identification strategy for MXI 9400, MMI 9400 and t MSI 9400.
    /// </summary>
    [StrategyComponent]
    public class IdDevMod9400 : IDeviceModuleIdentification, IConnectionStrategy
    {
        #region Properties

        /// <summary>
        /// Dependency to support identification of connected modules.
        /// </summary>
        [Dependency]
        public IOnlineIdentification OnlineIdentification { get; set; }

        /// <summary>
        /// Dependency to manage LXD description cache.
        /// </summary>
        [Dependency]
        public ILxdDescriptionManager LxdDescriptionManager { get; set; }

        /// <summary>
        /// Gets or sets the device connection data.
        /// </summary>
        public IConnection Connection { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Indicates if the given module is connected to the targeted device.
        /// </summary>
        /// <param name="slotDescription">Slot description, containing type and position of the module in question.</param>
        /// <returns>The flag indicting, if the module is in use.</returns>
        public bool IsInUse(ISlotDescription slotDescription)
        {
            CodeId codeDesignation;
            // An MXI slot is told apart by its offset: 13000 uses C203/3 and 14000 uses C203/4.
            // Any other offset is reported as not in use.
            if (slotDescription.SlotType.Equals("MXI9400") && slotDescription.Offset == 13000)
            {
                codeDesignation = new CodeId(203, 3);
            }
            else if (slotDescription.SlotType.Equals("MXI9400") && slotDescription.Offset == 14000)
            {
                codeDesignation = new CodeId(203, 4);
            }
            else if (slotDescription.SlotType.Equals("MMI9400"))
            {
                codeDesignation = new CodeId(203, 5);
            }
            else if (slotDescription.SlotType.Equals("MSI9400"))
            {
                codeDesignation = new CodeId(203, 6);
            }
            else
            {
                return false;
            }

            IResult<ParameterId, string> code = this.OnlineIdentification.ReadString(this.Connection, codeDesignation);
            if (code.HasError)
            {
                return false;
            }

            if (code.ResultObject == null)
            {
                return false;
            }

            // Any designation starting with "E94", in any letter case, counts as fitted, whatever
            // the slot type.
            if (code.ResultObject.StartsWith("E94", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check if the given <paramref name="deviceModuleDescription" /> belongs to this device.
        /// </summary>
        /// <param name="slotDescription">Slot description, containing type and position of the module in question.</param>
        /// <param name="deviceModuleDescription">Device module definition selected at the given position with <paramref name="slotDescription" />.</param>
        /// <returns>Indication, if this instance is compatible.</returns>
        public bool IsCompatible(ISlotDescription slotDescription, IDeviceModuleDescription deviceModuleDescription)
        {
            if (slotDescription.SlotType.Equals("MXI9400"))
            {
                return IsCompatibleMXI(slotDescription, deviceModuleDescription);
            }
            else if (slotDescription.SlotType.Equals("MSI9400"))
            {
                return IsCompatibleMSI(slotDescription, deviceModuleDescription);
            }
            else if (slotDescription.SlotType.Equals("MMI9400"))
            {
                return IsCompatibleMMI(deviceModuleDescription);
            }

            return false;
        }

        /// <summary>
        /// Reads the module version from the online device.
        /// </summary>
        /// <param name="slotDescription">Slot description, containing type and position of the module in question.</param>
        /// <returns>The module version or <c>null</c>.</returns>
        public Version ReadOnlineModuleVersion(ISlotDescription slotDescription)
        {
            // If all/nothing in this Method goes wrong you will return null.
            Version moduleVersion = null;
            IResult<ParameterId, string> readVersion = ReadModuleFirmwareVersion(slotDescription);
            if (readVersion != null && !readVersion.HasError)
            {
                moduleVersion = IdMethodLibrary.ParseOnlineVersionString(readVersion.ResultObject);
            }

            return moduleVersion;
        }

        /// <summary>
        /// Indicates if the module is an MXI module and if is compatible to the one defined by the <paramref name="deviceModuleDescription" />.
        /// </summary>
        /// <param name="slotDescription">Slot description, containing type and position of the module in question.</param>
        /// <param name="deviceModuleDescription">Device module definition to compare with online module.</param>
        /// <returns>The flag indicating, if the module is an MXI module and if is compatible to the one defined by the <paramref name="deviceModuleDescription" />.</returns>
        private bool IsCompatibleMXI(ISlotDescription slotDescription, IDeviceModuleDescription deviceModuleDescription)
        {
            CodeId codeDesignation;
            // The offset is checked again here because IsCompatible does not go through IsInUse
            // first.
            if (slotDescription.Offset == 13000)
            {
                codeDesignation = new CodeId(203, 3);
            }
            else if (slotDescription.Offset == 14000)
            {
                codeDesignation = new CodeId(203, 4);
            }
            else
            {
                return false;
            }

            IResult<ParameterId, string> code = this.OnlineIdentification.ReadString(this.Connection, codeDesignation);
            if (code.HasError)
            {
                return false;
            }

            // Matching is by case-insensitive prefix on the encoded type, not by regular
            // expression as in the 8400 strategies.
            if (!code.ResultObject.StartsWith(deviceModuleDescription.Identity.EncodedType, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            bool isPassiv = false;
            // A description whose LXD element is a passive module reverses the meaning of the
            // version read below.
            if (this.LxdDescriptionManager.GetLxdElement(deviceModuleDescription) is LXDPassiveDeviceModule)
            {
                isPassiv = true;
            }

            IResult<ParameterId, string> readVersion = ReadModuleFirmwareVersion(slotDescription);
            // A passive module has no readable firmware version, so a failed read is only accepted
            // for passive descriptions.
            if (readVersion.HasError)
            {
                // activewhen device is off, the code description should be check for the correct encode type.
                // passiv when device is on, the firmware version should also be check.
                return isPassiv;
            }

            string fileVersion = readVersion.ResultObject;

            // A readable version means an active module, so it cannot match a passive description.
            if (isPassiv)
            {
                return false;
            }

            if (!IdMethodLibrary.IsCompatibleFirmwareVersion(fileVersion, deviceModuleDescription.Identity.Version))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Indicates if the module is an MSI module and if is compatible to the one defined by the <paramref name="deviceModuleDescription" />.
        /// </summary>
        /// <param name="slotDescription">Slot description, containing type and position of the module in question.</param>
        /// <param name="deviceModuleDescription">Device module definition to compare with online module.</param>
        /// <returns>The flag indicating, if the module is an MSI module and if is compatible to the one defined by the <paramref name="deviceModuleDescription" />.</returns>
        private bool IsCompatibleMSI(ISlotDescription slotDescription, IDeviceModuleDescription deviceModuleDescription)
        {
            CodeId slotModule = new CodeId(203, 6);
            IResult<ParameterId, string> readName = this.OnlineIdentification.ReadString(this.Connection, slotModule);
            if (readName.HasError)
            {
                return false;
            }

            string nameMSI = readName.ResultObject;

            if (!nameMSI.StartsWith(deviceModuleDescription.Identity.EncodedType, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            // Only designations starting with E94AYAE or E94AYAF carry a firmware version to
            // check; any other MSI that passes the prefix test is accepted without a version
            // check.
            if (!(nameMSI.StartsWith("E94AYAE", StringComparison.OrdinalIgnoreCase) || nameMSI.StartsWith("E94AYAF", StringComparison.OrdinalIgnoreCase)))
            {
                return true;
            }

            IResult<ParameterId, string> readVersion = ReadModuleFirmwareVersion(slotDescription);
            if (readVersion.HasError)
            {
                return false;
            }

            string fileVersion = readVersion.ResultObject;

            if (!IdMethodLibrary.IsCompatibleFirmwareVersion(fileVersion, deviceModuleDescription.Identity.Version))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Indicates if the module is an MMI module and if is compatible to the one defined by the <paramref name="deviceModuleDescription" />.
        /// </summary>
        /// <param name="deviceModuleDescription">Device module definition to compare with online module.</param>
        /// <returns>The flag indicating, if the module is an MMI module and if is compatible to the one defined by the <paramref name="deviceModuleDescription" />.</returns>
        private bool IsCompatibleMMI(IDeviceModuleDescription deviceModuleDescription)
        {
            CodeId codeMMI = new CodeId(203, 5);
            IResult<ParameterId, string> readName = this.OnlineIdentification.ReadString(this.Connection, codeMMI);
            if (readName.HasError)
            {
                return false;
            }

            if (!readName.ResultObject.StartsWith(deviceModuleDescription.Identity.EncodedType, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns null for slot types without a firmware version code, such as MMI9400.
        /// IsCompatibleMSI and IsCompatibleMXI call it only for their own slot types, so their
        /// HasError checks never see null.
        /// </summary>
        private IResult<ParameterId, string> ReadModuleFirmwareVersion(ISlotDescription slotDescription)
        {
            CodeId slotModuleFirmwareVersion = null;
            IResult<ParameterId, string> result = null;

            switch (slotDescription.SlotType)
            {
                case "MXI9400":
                    // The code is derived from the slot offset, e.g. offset 13000 gives C13902 and
                    // offset 14000 gives C14902.
                    slotModuleFirmwareVersion = new CodeId(slotDescription.Offset + 902, 0);
                    break;
                case "MSI9400":
                    slotModuleFirmwareVersion = new CodeId(15902, 0);
                    break;
            }

            // The cast makes this a null test of the CodeId reference through ParameterId, so a
            // slot type with no version code skips the read and the result stays null.
            if (slotModuleFirmwareVersion != null)
            {
                result = this.OnlineIdentification.ReadString(this.Connection, slotModuleFirmwareVersion);
            }

            return result;
        }

        #endregion Methods
    }
}
