/*
 * Gathers identification data for one device into read-only strings: firmware version, device type
 * and the types of modules found in named slots. The constructor asks the connection manager for
 * the device's identification result, derives the version through GetVersion, and then maps each
 * identified module to a property by its slot type and, for some types, its slot offset. Any
 * property not reached stays null.
 */
using System;
using Lanrovel.FunctionStrategies.Device;
using Lanrovel.Gui.FunctionExtensions;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;

namespace Lanrovel.Implementations.ApplicationData
{
    using Lanrovel.Engineering;
    using Lanrovel.Model.ApplicationData;

    /// <summary>
    /// Class representing DataContentDescription.
    /// </summary>
    public class DataContentDescription : IDataContentDescription
    {
        public DataContentDescription(IDevice device)
        {
            // If no connection manager is available, or it gives no identification result, every
            // property stays null.
            IConnectionManager connectionManager = SystemManager.GetService<IConnectionManager>();
            if (connectionManager == null)
            {
                return;
            }

            IIdentificationResult identificationResult = connectionManager.GetIdentificationResult(device);

            if (identificationResult != null)
            {
                this.Version = GetVersion(device, identificationResult);
                this.DeviceType = identificationResult.SelectedDescription.Identity.EncodedType;
            }


            if (identificationResult != null)
            {
                foreach (IDeviceModuleIdentificationResult deviceModuleIdentificationResult in identificationResult.IdentifiedDeviceModules)
                {
                    // A module without a selected description yields an empty string, so the
                    // matching property is set to empty rather than left null.
                    string deviceModuleTyp = string.Empty;
                    if (deviceModuleIdentificationResult.SelectedDescription != null)
                    {
                        deviceModuleTyp = deviceModuleIdentificationResult.SelectedDescription.Identity.EncodedType;
                    }

                    // Slot types not listed here are ignored, and a later module with the same
                    // slot assignment overwrites an earlier one. For MXI9400 and MiniPCI only the
                    // two listed offsets count; any other offset leaves the slots unchanged.
                    switch (deviceModuleIdentificationResult.SlotDescription.SlotType)
                    {
                        case "MXI9400":
                            if (deviceModuleIdentificationResult.SlotDescription.Offset == 13000)
                            {
                                this.ModuleSlot1Type = deviceModuleTyp;
                            }

                            if (deviceModuleIdentificationResult.SlotDescription.Offset == 14000)
                            {
                                this.ModuleSlot2Type = deviceModuleTyp;
                            }
                            break;
                        case "MMI9400":
                            this.MemoryModuleType = deviceModuleTyp;
                            break;
                        case "MSI9400":
                            this.SafetyModuleType = deviceModuleTyp;
                            break;
                        case "MCI8400":
                            // MCI8400 and MSI8400 fill the same slot properties as the
                            // offset-based cases, but without an offset check.
                            this.ModuleSlot1Type = deviceModuleTyp;
                            break;
                        case "MSI8400":
                            this.ModuleSlot2Type = deviceModuleTyp;
                            break;
                        case "MiniPCI":
                            if (deviceModuleIdentificationResult.SlotDescription.Offset == 1030)
                            {
                                this.ModuleSlot1Type = deviceModuleTyp;
                            }

                            if (deviceModuleIdentificationResult.SlotDescription.Offset == 1530)
                            {
                                this.ModuleSlot2Type = deviceModuleTyp;
                            }
                            break;
                    }
                }
            }
        }

        #region Implementation of IDataContentDescription

        ///<summary>Version</summary>
        public string Version { get; private set; }

        /// <summary>
        /// DeviceType
        /// </summary>
        public string DeviceType { get; private set; }

        /// <summary>
        /// ModuleSlot 1 Type
        /// </summary>
        public string ModuleSlot1Type { get; private set; }

        /// <summary>
        /// ModuleSlot 2 Type
        /// </summary>
        public string ModuleSlot2Type { get; private set; }

        /// <summary>
        /// MemoryModule Type
        /// </summary>
        public string MemoryModuleType { get; private set; }

        /// <summary>
        /// SafetyModule Type
        /// </summary>
        public string SafetyModuleType { get; private set; }

        #endregion

        /// <summary>
        /// The result starts from the version in the device description, if there is one. An online
        /// software version from the identification replaces it outright; otherwise the version
        /// read from the current parameter set is used only when it is higher.
        /// </summary>
        private static string GetVersion(IDevice device, IIdentificationResult identificationResult)
        {
            Version firmwareVersion = null;
            IDescriptionManager descriptionManager = SystemManager.GetService<IDescriptionManager>();

            IDeviceDescription deviceDescription = descriptionManager?.GetDescription(device);

            if (deviceDescription != null)
            {
                firmwareVersion = deviceDescription.Identity.Version;
            }

            if (identificationResult.OnlineSoftwareVersion != null)
            {
                firmwareVersion = identificationResult.OnlineSoftwareVersion;

            }
            else
            {
                // read firmware version
                var firmwareVersionResult =
                    SystemManager.FunctionStrategyManager.GetFunctionStrategy<IIdentificationObjectsFunctionExtension>(device)
                        ?.ReadFirmwareVersion(ParameterValueDataSource.ReadCurrentParameterSet);
                if (firmwareVersionResult != null && !firmwareVersionResult.HasError)
                {
                    // For example, a description version 1.2 and a read version 1.3 give 1.3,
                    // while a read version 1.1 keeps 1.2. An error result or a missing extension
                    // keeps the description version.
                    if (firmwareVersion == null || firmwareVersionResult.ResultObject > firmwareVersion)
                    {
                        firmwareVersion = firmwareVersionResult.ResultObject;
                    }
                }
            }

            // try to map version to printed version
            var mappingExtension = SystemManager.FunctionStrategyManager
                .GetFunctionStrategy<IGetVersionForInfoPanelExtension>(device);
            // The mapped text needs a version, the mapping extension and a description with an
            // encoded type, so a version taken from the online result without a description falls
            // through to the plain string.
            if (firmwareVersion != null && mappingExtension != null && deviceDescription != null)
            {
                if (deviceDescription.Identity?.EncodedType != null)
                {
                    return mappingExtension.GetVersionForInfoPanel(deviceDescription.Identity.EncodedType, firmwareVersion);
                }
            }

            // Version.ToString prints only the components that were defined, such as "1.2" for a
            // two-part version; with no version at all the result is an empty string.
            return firmwareVersion != null ? firmwareVersion.ToString() : string.Empty;
        }
    }
}
