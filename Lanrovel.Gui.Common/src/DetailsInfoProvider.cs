/*
 * Collects the text shown in a device information panel as caption-to-value dictionaries, with one
 * public builder each for device identity, installed modules and the application. Each builder
 * looks up services from SystemManager when it is called and degrades when a service or
 * description is missing. A missing service can make a builder return an empty dictionary, and a
 * missing value leaves a null or empty entry. The private helpers build the version text from
 * online, offline and description data, and build the package label from the description's package
 * manifest.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Lanrovel.Engineering;
using Lanrovel.FunctionStrategies.Device;
using Lanrovel.Gui.FunctionExtensions;
using Lanrovel.Model.Communication;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Packages;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Packages;
using LDP = LanrovelDocumentPackage.LDP;

namespace Lanrovel.Gui.Common
{
    public class DetailsInfoProvider
    {
        /// <summary>
        /// Returns an empty dictionary when the device has no live connection and no
        /// IOfflineFrameFacade service is registered. Otherwise it always returns the six captions,
        /// but the address, bus server and type values may be null when the services they depend on
        /// are missing.
        /// </summary>
        public static Dictionary<string, string> GetDeviceInfos(IDevice device)
        {
            Dictionary<string, string> deviceInfos = new Dictionary<string, string>();

            // Device connection
            string nodeAddress;
            string busServer;

            var connectionManager = SystemManager.GetService<IConnectionManager>();
            var mConnection = connectionManager?.GetConnection(device);

            if (mConnection != null)
            {
                // Device is online
                nodeAddress = connectionManager.GetDisplayAddressPath(mConnection);
                busServer = connectionManager.GetDisplayChannelName(mConnection);
            }
            else
            {
                // Device is possibly offline
                var service = SystemManager.GetService<IOfflineFrameFacade>();
                if (service == null)
                {
                    // Returning here skips every entry, including the name and version, which need
                    // no connection.
                    return deviceInfos;
                }
                ConnectionInformation connectionInfo = service.GetConnectionInformation(device);
                // The offline branch can be reached with a null connectionManager, in which case
                // the address and bus server entries become null.
                nodeAddress = connectionManager?.GetDisplayAddressPath(connectionInfo);
                busServer = connectionManager?.GetDisplayChannelName(connectionInfo);
            }

            // Device infos
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            // Without a description service or a description for this device, the type is null
            // and the helpers handle the missing description.
            IDeviceDescription deviceDescription = descriptionManager?.GetDescription(device);
            
            // Dictionary.Add throws on a repeated key, so each caption must be distinct.
            deviceInfos.Add(Strings.TypeCaption, deviceDescription?.ProductName);
            deviceInfos.Add(Strings.AddressPathCaption, nodeAddress);
            deviceInfos.Add(Strings.NameCaption, device.DisplayName);
            deviceInfos.Add(Strings.VersionCaption, GetVersion(deviceDescription, device));
            deviceInfos.Add(Strings.BusServerCaption, busServer);
            deviceInfos.Add(Strings.DeviceDescriptionCaption, GetPackageName(deviceDescription));

            return deviceInfos;
        }

        /// <summary>
        /// Returns the concatenated version of the device.
        /// </summary>
        /// <param name="deviceDescription">The device description.</param>
        /// <param name="device">The device.</param>
        /// <returns>The application.</returns>
        private static string GetVersion(IDeviceDescription deviceDescription, IDevice device)
        {
            // The version is built from three sources in priority order: the device's online
            // software version, then the newer of the description version and the offline firmware
            // version, then the description version alone.
            Version version = null;

            if (deviceDescription != null)
            {
                version = deviceDescription.Identity.Version;
            }

            // Get connection manager and try to get online firmware version
            var connectionManager = SystemManager.GetService<IConnectionManager>();
            var onlinefirUpdate = connectionManager?.GetIdentificationResult(device);
            // An online version replaces the description version outright, even if the description
            // version is higher.
            if (onlinefirUpdate != null && onlinefirUpdate.OnlineSoftwareVersion != null)
            {
                // Take online version
                version = onlinefirUpdate.OnlineSoftwareVersion;
            }
            else
            { 
                // Take offline version and compare to PDD Version
                var identificationFunctionExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IIdentificationObjectsFunctionExtension>(device);
                var lFirmwareVersion = identificationFunctionExtension?.ReadFirmwareVersion(ParameterValueDataSource.Offline);
                if (lFirmwareVersion != null)
                {
                    if (!lFirmwareVersion.HasError)
                    {
                        // The offline firmware wins only when it is newer. For example,
                        // description 1.2 with offline firmware 1.3 gives 1.3, but offline
                        // firmware 1.1 keeps 1.2. A firmware read that reports an error is
                        // ignored.
                        if (version == null || lFirmwareVersion.ResultObject > version)
                        {
                            version = lFirmwareVersion.ResultObject;
                        }
                    }
                }
            }
   
            var strategy = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IGetVersionForInfoPanelExtension>(device);
            // Device-specific formatting is used only when there is a version, a strategy, a
            // description and an encoded type. Otherwise the plain Version.ToString text is
            // returned, or an empty string when no source supplied a version.
            if (null != version && null != strategy && null != deviceDescription)
            {
                if (null != deviceDescription.Identity?.EncodedType)
                {
                    return strategy.GetVersionForInfoPanel(deviceDescription.Identity.EncodedType, version);
                }
            }

            return (null != version) ? version.ToString() : string.Empty;
        }

        /// <summary>
        /// Produces "Name (Version)" from the package manifest behind the description's LDP. Falls
        /// back to the description name when the LDP or the manifest cannot be found, and returns
        /// an empty string for a null description.
        /// </summary>
        private static string GetPackageName(IDescription description)
        {
            if (description == null)
            {
                return @"";
            }
            var lxdDescriptionManager = SystemManager.GetService<ILxdDescriptionManager>();
            LDP ldp = lxdDescriptionManager?.GetLdp(description);
            if (ldp == null)
            {
                return description.Name;
            }

            var moduleRepositoryAccess = SystemManager.GetService<IModuleRepositoryAccess>();
            IPackageManifest packageManifest = moduleRepositoryAccess?.GetPackageManifest(new FileInfo(ldp.PackageFilePath));
            if (packageManifest == null)
            {
                return description.Name;
            }

            return string.Format(CultureInfo.InvariantCulture, @"{0} ({1})", packageManifest.Name, packageManifest.Version);
        }

        /// <summary>
        /// Groups the device's modules by slot. Each key is a slot label, and each value lists that
        /// slot's module labels in enumeration order, joined by ", ".
        /// </summary>
        public static Dictionary<string, string> GetDeviceModulesInfos(IDevice device)
        {
            Dictionary<string, string> deviceModulesInfos = new Dictionary<string, string>();

            // ModuleGrid
            var deviceModuleManager = SystemManager.GetService<IDeviceModuleManager>();
            if (deviceModuleManager == null)
            {
                return deviceModulesInfos;
            }
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            if (descriptionManager == null)
            {
                return deviceModulesInfos;
            }

            foreach (IDeviceModule deviceModule in deviceModuleManager.GetDeviceModules(device))
            {
                // Null entries from the module manager are skipped rather than listed.
                if (deviceModule == null)
                {
                    continue;
                }
                ISlot slot = deviceModuleManager.GetSlot(deviceModule);

                string slotName = string.Empty;
                if (slot != null)
                {
                    // The key is the slot name plus a colon, e.g. "X1:". All modules without a
                    // slot get the empty key, and modules sharing a key are listed in one entry.
                    slotName = string.Format(CultureSettings.InvariantSettings, @"{0}:", slot.DisplayName);
                }

                StringBuilder moduleNameSb = new StringBuilder(deviceModule.DisplayName);

                // Find the corresponding IDeviceModuleDescription in Module Catalog.
                IDeviceModuleDescription moduleDescription = descriptionManager.GetDescription(deviceModule);
                // A module without a catalog description still gets the suffix, with an empty
                // package name. For example, a module "A" with no description becomes "A ()".
                moduleNameSb.AppendFormat(CultureSettings.InvariantSettings, @" ({0})", GetPackageName(moduleDescription));
                string existingModules;
                // Modules in the same slot are appended. Two modules "A" and "B" in slot X1 give
                // the single entry "X1:" with value "A (p1), B (p2)".
                if (deviceModulesInfos.TryGetValue(slotName, out existingModules))
                {
                    deviceModulesInfos[slotName] = existingModules + ", " + moduleNameSb.ToString();
                }
                else
                {
                    deviceModulesInfos.Add(slotName, moduleNameSb.ToString());
                }
            }
            return deviceModulesInfos;
        }

        /// <summary>
        /// Yields at most one entry, under the application caption, with the application name
        /// followed by its package label in parentheses. It is empty when the device has no
        /// application or no description manager is registered.
        /// </summary>
        public static Dictionary<string, string> GetApplicationInfos(IDevice device)
        {
            Dictionary<string, string> deviceInfos = new Dictionary<string, string>();
            IApplication application = SystemManager.GetService<IApplicationManager>()?.GetApplication(device);

            if (application != null)
            {
                var descriptionManager = SystemManager.GetService<IDescriptionManager>();
                if (descriptionManager == null)
                {
                    return deviceInfos;
                }
                StringBuilder applicationSb = new StringBuilder(application.DisplayName);
                IApplicationDescription appDescription = descriptionManager.GetDescription(application);
                applicationSb.AppendFormat(CultureSettings.InvariantSettings, @" ({0})", GetPackageName(appDescription));
                deviceInfos.Add(Strings.ApplicationCaption, applicationSb.ToString());
            }
            return deviceInfos;
        }
    }
}
