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
    /// Module identification strategy for all variants of the MCI E84 module.
    /// </summary>
    [StrategyComponent]
    public class IdDevMod8400BL : IDeviceModuleIdentification, IConnectionStrategy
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
            // Only the "MCI8400" slot is handled; any other slot type is reported as not in use.
            if (slotDescription.SlotType.Equals("MCI8400"))
            {
                CodeId codeDesignation = new CodeId(203, 3);
                IResult<ParameterId, string> code = this.OnlineIdentification.ReadString(this.Connection, codeDesignation);
                if (code.HasError)
                {
                    return false;
                }

                if (code.ResultObject == null)
                {
                    return false;
                }

                // Any designation starting with "E84", in any letter case, counts as a fitted
                // module.
                if (code.ResultObject.StartsWith("E84", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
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
            return slotDescription.SlotType.Equals("MCI8400") && IsCompatibleMCI(deviceModuleDescription);
        }

        /// <summary>
        /// Reads the module version from the online device.
        /// </summary>
        /// <param name="slotDescription">Slot description, containing type and position of the module in question.</param>
        /// <returns>The module version or <c>null</c>.</returns>
        public Version ReadOnlineModuleVersion(ISlotDescription slotDescription)
        {
            // A null slot gives null here, while IsInUse and IsCompatible would throw on null.
            if (slotDescription == null)
            {
                return null;
            }

            // If all/nothing in this Method goes wrong you will return null.
            Version moduleVersion = null;

            if (slotDescription.SlotType.Equals("MCI8400"))
            {
                CodeId ccsVersion = new CodeId(13902, 0);
                // A failed or missing read leaves the version null instead of raising an error.
                var readVersion = OnlineIdentification.ReadString(Connection, ccsVersion);
                if (readVersion != null && !readVersion.HasError)
                {
                    moduleVersion = IdMethodLibrary.ParseOnlineVersionString(readVersion.ResultObject);
                }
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
            IResult<ParameterId, string> readName = this.OnlineIdentification.ReadString(this.Connection, codeMCI);
            if (readName.HasError || readName.ResultObject == null)
            {
                return false;
            }

            string nameMCI = readName.ResultObject;

            // EncodedType is used as an unanchored regular expression against the designation from
            // C203/3.
            Regex regexMCI = new Regex(deviceModuleDescription.Identity.EncodedType);
            if (!regexMCI.IsMatch(nameMCI))
            {
                return false;
            }

            // Version used if no firmware version can be read.
            string fileVersion = "00.00.00";

            // Read module firmware version from C13902
            CodeId c13902 = new CodeId(13902, 0);
            IResult<ParameterId, string> resultVersion = this.OnlineIdentification.ReadString(this.Connection, c13902);
            if (resultVersion != null && !resultVersion.HasError)
            {
                if (resultVersion.ResultObject != null && resultVersion.ResultObject.Trim().Length >= 8 && NumberOfCharacters(resultVersion.ResultObject, '.') >= 2)
                {
                    fileVersion = resultVersion.ResultObject.Substring(0, 8);
                }
            }
            else if (nameMCI.StartsWith("E84DGFCC"))
            {
                // Read module firmware version from C00099
                CodeId c00099 = new CodeId(99, 0);
                resultVersion = this.OnlineIdentification.ReadString(this.Connection, c00099);
                if (resultVersion != null && !resultVersion.HasError && resultVersion.ResultObject != null
                    && resultVersion.ResultObject.Trim().Length >= 8 && NumberOfCharacters(resultVersion.ResultObject, '.') >= 2)
                {
                    fileVersion = resultVersion.ResultObject.Substring(0, 8);
                }
            }

            if (!IdMethodLibrary.IsCompatibleFirmwareVersion(fileVersion, deviceModuleDescription.Identity.Version))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Counts how many characters are in a string.
        /// </summary>
        /// <param name="s">String to check.</param>
        /// <param name="toFind">Character to find.</param>
        /// <returns>Number of characters to find.</returns>
        private static int NumberOfCharacters(string s, char toFind)
        {
            int number = 0;
            // Counts exact matches of the character in a single pass; an empty string gives 0.
            foreach (var item in s)
            {
                if (item == toFind)
                    number++;
            }
            return number;
        }
    }
}
