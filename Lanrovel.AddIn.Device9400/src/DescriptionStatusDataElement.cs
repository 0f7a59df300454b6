/*
 * Keeps per-device results of checks on how well the project's descriptions fit the connected
 * device, filled when Initialize runs with that device. It records several things: whether an
 * identification info file exists on the device, whether the device description's major version
 * equals the online software's, whether an application is assigned where one is supported, and
 * which 9400 extension modules could not be identified or differ in major version. The first two
 * checks pass when there is no connection or identification result, and without an identification
 * result the module lists stay empty.
 */
using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.GciManager;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.GciManager;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.AddIn.Device9400
{
    class DescriptionStatusDataElement : IDataElement
    {
        private readonly List<IDeviceModuleIdentificationResult> notIdentifiedModules = new List<IDeviceModuleIdentificationResult>();
        private readonly List<IDeviceModuleIdentificationResult> notMatchingModules = new List<IDeviceModuleIdentificationResult>();

        /// <summary>
        /// Fetches the element of this type that the project manager holds for the device.
        /// </summary>
        public static DescriptionStatusDataElement GetInstance(IDevice device)
        {
            return SystemManager.GetService<IProjectManager>().GetDataElement<DescriptionStatusDataElement>(device);
        }

        public void Initialize(IProjectElement projectElement)
        {
            // For any other project element it returns without changes, so a fresh instance keeps
            // false flags, null versions and empty lists.
            var device = projectElement as IDevice;
            if (device == null)
            {
                return;
            }

            this.HasIdInfoFile = CheckIdInfoFile(device);
            this.HasMatchingDeviceDescription = CheckDescription(device);
            this.HasApplication = CheckApplication(device);
            this.CheckDeviceModules(device);
        }

        public bool HasIdInfoFile { get; private set; }

        public bool HasApplication { get; private set; }

        public bool HasMatchingDeviceDescription { get; private set; }

        /// <summary>
        /// True when both lists are empty, which also holds before Initialize and when no
        /// identification result exists.
        /// </summary>
        public bool HasAllDeviceModuleDescriptionsMatching
        {
            get
            {
                return this.notIdentifiedModules.Count == 0 && this.notMatchingModules.Count == 0;
            }
        }

        /// <summary>
        /// Returns the field itself, not a copy; each CheckDeviceModules run clears and refills it.
        /// </summary>
        public List<IDeviceModuleIdentificationResult> NotIdentifiedModules
        {
            get
            {
                return this.notIdentifiedModules;
            }
        }
        
        public List<IDeviceModuleIdentificationResult> NotMatchingModules
        {
            get
            {
                return this.notMatchingModules;
            }
        }

        /// <summary>
        /// Set only by CheckDescription when an identification result exists; otherwise null, as is
        /// DescriptionVersion.
        /// </summary>
        public Version OnlineVersion { get; private set;  }

        public Version DescriptionVersion { get; private set; }

        /// <summary>
        /// Passes when there is no connection; otherwise it asks the device whether a file exists
        /// at this fixed path.
        /// </summary>
        private static bool CheckIdInfoFile(IDevice device)
        {
            var gciManager = SystemManager.GetService<IGciManager>();
            var connection = gciManager.GetGciConnection(device);
            if (connection == null)
            {
                return true;
            }

            return gciManager.FileExists(connection, "Device:\\NVM\\Projects\\AP00001\\IdInfo.dat");
        }

        /// <summary>
        /// Compares only major versions: online 3.2 against description 3.7 passes, while 4.0
        /// against 3.7 fails. Both version properties are set before the comparison.
        /// </summary>
        private bool CheckDescription(IDevice device)
        {
            var identificationResult = SystemManager.GetService<IConnectionManager>().GetIdentificationResult(device);
            if (identificationResult == null)
            {
                return true;
            }

            OnlineVersion = identificationResult.OnlineSoftwareVersion;
            var description = SystemManager.GetService<IDescriptionManager>().GetDescription(device);
            DescriptionVersion = description.Identity.Version;
            return OnlineVersion.Major == DescriptionVersion.Major;
        }

        /// <summary>
        /// A device that doesn't support applications passes; otherwise an application must be
        /// assigned.
        /// </summary>
        static bool CheckApplication(IDevice device)
        {
            var applicationManager = SystemManager.GetService<IApplicationManager>();
            if (!applicationManager.ApplicationSupportedBy(device))
            {
                return true;
            }
            else
            {
                return applicationManager.GetApplication(device) != null;
            }
        }

        /// <summary>
        /// Only used slots whose type is exactly "MXI9400" or "MSI9400" are considered. A module
        /// with no selected description goes to the not-identified list. A module whose online
        /// version is known and differs in major version goes to the not-matching list. A null
        /// online version counts as matching.
        /// </summary>
        private void CheckDeviceModules(IDevice device)
        {
            // Clearing first keeps repeated Initialize calls from adding duplicate entries.
            notIdentifiedModules.Clear();
            notMatchingModules.Clear();

            var identificationResult = SystemManager.GetService<IConnectionManager>().GetIdentificationResult(device);
            if (identificationResult == null)
            {
                return;
            }

            foreach (
                var deviceModuleResult in
                    identificationResult.IdentifiedDeviceModules)
            {
                if (!deviceModuleResult.IsSlotInUse)
                {
                    continue;
                }

                if (deviceModuleResult.SlotDescription.SlotType.Equals("MXI9400", StringComparison.Ordinal) ||
                    deviceModuleResult.SlotDescription.SlotType.Equals("MSI9400", StringComparison.Ordinal))
                {
                    if (deviceModuleResult.SelectedDescription == null)
                    {
                        notIdentifiedModules.Add(deviceModuleResult);
                    }
                    else if (deviceModuleResult.OnlineModuleVersion != null && 
                        deviceModuleResult.OnlineModuleVersion.Major != deviceModuleResult.SelectedDescription.Identity.Version.Major)
                    {
                        notMatchingModules.Add(deviceModuleResult);
                    }
                }
            }
        }
    }
}
