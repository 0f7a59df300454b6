using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.SystemFacade.Communication;
using Lanrovel.Strategies.Device;
using Unity;
using System;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// Module identification strategy for AIF, FIF.
    /// </summary>
    [StrategyComponent]
    public class IdDevModAifFif : IDeviceModuleIdentification, IConnectionStrategy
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
        /// Gets or sets the settings for connection to the online device.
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
            // SlotType is compared with ordinal, case-sensitive string equality, so only the exact
            // spellings "AIF" and "FIF" are handled.
            if (slotDescription.SlotType.Equals("AIF"))
            {
                string moduleCode;
                // The module code is read as one string first; when that read fails or yields an
                // empty string, it is put together from the integer subcodes 1 to 4 of code 1812.
                IResult<ParameterId, string> ident = OnlineIdentification.ReadString(Connection, new CodeId(1810, 0));
                if (ident.HasError || String.IsNullOrEmpty(ident.ResultObject))
                {
                    moduleCode = IdMethodLibrary.GetStringValueFromIntegerSubCodes(Connection, OnlineIdentification, 1812, 1, 4);
                }
                else
                {
                    moduleCode = ident.ResultObject;
                }

                // An empty code from both sources means no module is fitted.
                if (string.IsNullOrEmpty(moduleCode))
                {
                    return false;
                }

                // Module address must have a length of 14 characters.
                if (moduleCode.Length != 14)
                {
                    // The checks below take characters 3 and 4, which only makes sense for a code
                    // of the full length.
                    return false;
                }

                // The field activation device must be "21" for I/O extension AIF. 
                if (!moduleCode.Substring(3, 2).Equals("21"))
                {
                    // Characters at index 3 and 4 must be "21"; for "ABC21..." the substring is
                    // "21".
                    return false;
                }

                return true;
            }
            else if (slotDescription.SlotType.Equals("FIF"))
            {
                string moduleCode;
                // FIF uses code 1500 with fallback to subcodes 1 to 4 of code 1502; any non-empty
                // code counts as present, with no length or content check.
                IResult<ParameterId, string> ident = OnlineIdentification.ReadString(Connection, new CodeId(1500, 0));
                if (ident.HasError || String.IsNullOrEmpty(ident.ResultObject))
                {
                    moduleCode = IdMethodLibrary.GetStringValueFromIntegerSubCodes(Connection, OnlineIdentification, 1502, 1, 4);
                }
                else
                {
                    moduleCode = ident.ResultObject;
                }

                if (string.IsNullOrEmpty(moduleCode))
                {
                    return false;
                }

                return true;
            }

            // Slot types other than AIF and FIF are never reported as in use.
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
            if (slotDescription.SlotType.Equals("AIF"))
            {
                return IdMethodLibrary.IsCompatibleAif(Connection, OnlineIdentification, LxdDescriptionManager, deviceModuleDescription);
            }
            else if (slotDescription.SlotType.Equals("FIF"))
            {
                return IdMethodLibrary.IsCompatibleFif(Connection, OnlineIdentification, LxdDescriptionManager, deviceModuleDescription);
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
            if (slotDescription.SlotType.Equals("AIF"))
            {
                CodeId firmwareVersion = new CodeId(1810, 0);
                // The version is taken from the same identification code that IsInUse reads the
                // module code from.
                return IdMethodLibrary.GetModuleFirmwareversion(firmwareVersion, Connection, OnlineIdentification);
            }
            else if (slotDescription.SlotType.Equals("FIF"))
            {
                CodeId firmwareVersion = new CodeId(1500, 0);
                return IdMethodLibrary.GetModuleFirmwareversion(firmwareVersion, Connection, OnlineIdentification);
            }

            return null;
        }

        #endregion Methods
    }
}
