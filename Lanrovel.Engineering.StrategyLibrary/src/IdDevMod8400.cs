using System;
using System.Text.RegularExpressions;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.SystemFacade.Communication;
using Lanrovel.Strategies.Device;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// Module identification strategy for all variants of the MCI E84 and MSI E84 module.
    /// </summary>
    [StrategyComponent]
    public class IdDevMod8400 : IDeviceModuleIdentification, IConnectionStrategy
    {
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

        /// <summary>
        /// Indicates if the given module is connected to the targeted device.
        /// </summary>
        /// <param name="slotDescription">Slot description, containing type and position of the module in question.</param>
        /// <returns>The flag indicting, if the module is in use.</returns>
        public bool IsInUse(ISlotDescription slotDescription)
        {
            CodeId codeDesignation;
            if (slotDescription.SlotType.Equals("MCI8400"))
            {
                codeDesignation = new CodeId(203, 3);
            }
            else if (slotDescription.SlotType.Equals("MSI8400"))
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

            // E84DGYCC designations are excluded from the MCI8400 slot, and E84DCSN designations
            // from the MSI8400 slot, before the general "E84" test; both checks ignore letter
            // case.
            if (slotDescription.SlotType.Equals("MCI8400")
                && code.ResultObject.StartsWith("E84DGYCC", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            if (slotDescription.SlotType.Equals("MSI8400")
                && code.ResultObject.StartsWith("E84DCSN", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            if (code.ResultObject.StartsWith("E84", StringComparison.OrdinalIgnoreCase))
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
            if (slotDescription.SlotType.Equals("MCI8400"))
            {
                return IsCompatibleMCI(deviceModuleDescription);
            }
            else if (slotDescription.SlotType.Equals("MSI8400"))
            {
                return IsCompatibleMSI(deviceModuleDescription);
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
        /// Indicates if the module is an MCI module and if is compatible to the one defined by the <paramref name="deviceModuleDescription" />.
        /// </summary>
        /// <param name="deviceModuleDescription">Device module definition to compare with online module.</param>
        /// <returns>The flag indicating, if the module is an MCI module and if is compatible to the one defined by the <paramref name="deviceModuleDescription" />.</returns>
        private bool IsCompatibleMCI(IDeviceModuleDescription deviceModuleDescription)
        {
            CodeId codeMCI = new CodeId(203, 3);
            // C203/3 only has to be readable; the type match itself is done on the file name in
            // C13900.
            IResult<ParameterId, string> result203 = this.OnlineIdentification.ReadString(this.Connection, codeMCI);
            if (result203.HasError)
            {
                return false;
            }

            CodeId c13900 = new CodeId(13900, 0);
            IResult<ParameterId, string> resultC13900 = this.OnlineIdentification.ReadString(this.Connection, c13900);
            if (resultC13900.HasError || resultC13900.ResultObject == null)
            {
                return false;
            }

            string fileNameC13900 = resultC13900.ResultObject;

            // The encoded type is an unanchored regular expression against the file name, not
            // against the designation.
            Regex regexC13900 = new Regex(deviceModuleDescription.Identity.EncodedType);
            if (!regexC13900.IsMatch(fileNameC13900))
            {
                return false;
            }

            CodeId c13902 = new CodeId(13902, 0);
            IResult<ParameterId, string> resultC13902 = this.OnlineIdentification.ReadString(this.Connection, c13902);
            if (resultC13902.HasError)
            {
                return false;
            }

            string fileVersionC13902 = resultC13902.ResultObject;

            if (!IdMethodLibrary.IsCompatibleFirmwareVersion(fileVersionC13902, deviceModuleDescription.Identity.Version))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Indicates if the module is an MSI module and if is compatible to the one defined by the <paramref name="deviceModuleDescription" />.
        /// </summary>
        /// <param name="deviceModuleDescription">Device module definition to compare with online module.</param>
        /// <returns>The flag indicating, if the module is an MSI module and if is compatible to the one defined by the <paramref name="deviceModuleDescription" />.</returns>
        private bool IsCompatibleMSI(IDeviceModuleDescription deviceModuleDescription)
        {
            CodeId codeMSI = new CodeId(203, 6);
            IResult<ParameterId, string> resultName = this.OnlineIdentification.ReadString(this.Connection, codeMSI);
            if (resultName.HasError || resultName.ResultObject == null)
            {
                return false;
            }

            string nameMSI = resultName.ResultObject;

            Regex regexMSI = new Regex(deviceModuleDescription.Identity.EncodedType);
            if (!regexMSI.IsMatch(nameMSI))
            {
                return false;
            }

            // MSI designations starting with "E84DCSJ" (case-sensitive) are accepted without a
            // firmware version check.
            if (nameMSI.StartsWith("E84DCSJ"))
            {
                return true;
            }

            CodeId c15902 = new CodeId(15902, 0);
            IResult<ParameterId, string> resultC15902 = this.OnlineIdentification.ReadString(this.Connection, c15902);
            if (resultC15902.HasError)
            {
                return false;
            }

            string fileVersionC15902 = resultC15902.ResultObject;
            if (!IdMethodLibrary.IsCompatibleFirmwareVersion(fileVersionC15902, deviceModuleDescription.Identity.Version))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns null for a null slot or an unknown slot type; ReadOnlineModuleVersion turns that
        /// into a null version.
        /// </summary>
        private IResult<ParameterId, string> ReadModuleFirmwareVersion(ISlotDescription slotDescription)
        {
            if (slotDescription == null)
            {
                return null;
            }

            CodeId slotFirmwareVersion = null;
            IResult<ParameterId, string> result = null;

            switch (slotDescription.SlotType)
            {
                case "MCI8400":
                    slotFirmwareVersion = new CodeId(13902, 0);
                    break;
                case "MSI8400":
                    slotFirmwareVersion = new CodeId(15902, 0);
                    break;
            }

            if (slotFirmwareVersion != null)
            {
                result = this.OnlineIdentification.ReadString(this.Connection, slotFirmwareVersion);
            }

            return result;
        }
    }
}
