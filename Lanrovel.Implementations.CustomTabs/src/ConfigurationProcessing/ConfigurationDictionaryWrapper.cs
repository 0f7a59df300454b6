namespace Lanrovel.Implementations.CustomTabs.ConfigurationProcessing
{
    using System.Collections.Generic;
    using System.Linq;
    using Unity;
    using Services.ConnectionManager;
    using Services.Device;
    using Model.Communication;
    using Model.CustomTabs;
    using Model.Device;
    using Lanrovel.Engineering;

    // Wraps a dictionary holding different versions of configuration files.
    internal class ConfigurationDictionaryWrapper
    {
        // we need this list to keep track of distinct TabNumbers
        // this is used while filtering files to fetch based on connected
        // device version.
        private List<int> distinctTabCollection;
        /// <summary>
        /// Keyed by device type, version and tab number, so each such combination holds one file
        /// only.
        /// </summary>
        private Dictionary<DeviceIdentifier, ConfigurationFileInfo> allParameters;
        private IConnectionManager connectionManager;
        private IDescriptionManager descriptionManager;

        [Dependency]
        public IConnectionManager ConnectionManager
        {
            get
            {
                // The service is resolved lazily on first read, so an instance built with new
                // still gets one through SystemManager.
                if (connectionManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return connectionManager;
            }

            set
            {
                connectionManager = value;
            }
        }

        [Dependency]
        public IDescriptionManager DescriptionManager
        {
            get
            {
                // Same lazy injection as ConnectionManager, for instances not built by the
                // container.
                if (descriptionManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return descriptionManager;
            }

            set
            {
                descriptionManager = value;
            }
        }

        public ConfigurationDictionaryWrapper()
        {
            // make sure to use the overridden comparer to compare
            allParameters = new Dictionary<DeviceIdentifier, ConfigurationFileInfo>();
        }

        // takes value in as key-info pairs.
        public void Add(ReadOnlyCollection<ConfigurationFileInfo> value)
        {
            foreach (ConfigurationFileInfo paramInfo in value)
            {
                var key = new DeviceIdentifier(paramInfo.DeviceType, paramInfo.DeviceVersion, paramInfo.TabNumber);
                // A later file with the same type, version and tab is ignored, so the first one
                // added for a key wins.
                if (!allParameters.ContainsKey(key))
                {
                    allParameters.Add(key, paramInfo);
                }
            }
        }

        // Search parameter by properties provided by the Class.
        public ReadOnlyCollection<ConfigurationFileInfo> FindParameters(IDevice context, ReadOnlyCollection<int> tabCollection)
        {
            // prepare a collection of keys to search for in the dictionary
            // in a priority order
            var keyCollection = PrepareKeyCollection(context);

            // initialize an empty List
            var apiParameters = new List<ConfigurationFileInfo>();

            // Create a local copy, its tried and tested.
            distinctTabCollection = new List<int>(tabCollection);

            // iterate the key collection
            foreach (var key in keyCollection)
            {
                // Once every requested tab has a file, the remaining, more generic keys are
                // skipped.
                if (distinctTabCollection.Count == 0)
                {
                    break;
                }

                // Keys run from most to least specific, and each pass only fills tabs still open,
                // so a specific file shadows a generic one for the same tab.
                apiParameters.AddRange(GetFileParams(key));
            }

            // Sort the List before returning.
            apiParameters.Sort(ConfigurationFileInfo.CompareOnTabNumber);

            // The result is ordered by tab number, not by the key that supplied each file.
            return new ReadOnlyCollection<ConfigurationFileInfo>(apiParameters);
        }

        // Prepares the collection of keys to search for
        // by default, provides keys for current version, version range and all versions.
        // this method uses the device information to build collection of DeviceIdentifier keys.
        private ReadOnlyCollection<DeviceIdentifier> PrepareKeyCollection(IDevice context)
        {
            var keyCollection = new List<DeviceIdentifier>();

            // Get the version and the encoded type of the device
            var version = GetVersion(context);
            // An empty string is returned when the type is unknown, so the first two keys then
            // match only files whose DeviceType is empty.
            var encodedType = GetEncodedType(context);

            // 1. UIDTAdvvvv.XML
            var key = PrepareKey(encodedType, version);
            // Exact type capped at the device's firmware version.
            keyCollection.Add(key);

            // 2. UIDTA
            key = PrepareKey(encodedType);
            // Exact type with the maximum version, so any firmware version of that type matches.
            keyCollection.Add(key);

            // 3. UIDALLvvvv.XML
            key = PrepareKey(Constants.DeviceEncodedTypeAll, version);
            // Files for every device type, capped at the device's firmware version.
            keyCollection.Add(key);

            // 4. UIDALL.XML
            key = PrepareKey(Constants.DeviceEncodedTypeAll);
            // Any type, any version; the last fallback.
            keyCollection.Add(key);

            return new ReadOnlyCollection<DeviceIdentifier>(keyCollection);
        }

        // search strategy
        // 1. check if type is what we are looking for
        // 2. check if the version is any less or equal the queried value.
        // 3. Look only for tabs which are required i.e by the tab sequence info
        // we begin by looking specific encodedType and version.
        // Next, we search for files with TabNumber which are currently unfilled
        // We finally search for all files
        private List<ConfigurationFileInfo> GetFileParams(DeviceIdentifier keyToFind)
        {
            // Reads and shrinks distinctTabCollection, so calls must run in key order after
            // FindParameters has set it.
            List<ConfigurationFileInfo> parametersList = new List<ConfigurationFileInfo>();

            // Find all files, pick end version of each tab and remove the tab number from distinctTabCollection
            // 1. Where
            //      a) DeviceType matches the key
            //      b) TabNumber is still required
            //      c) DeviceVersion is not newer than the key
            // 2. Select the latest version for each group keyed by TabNumber
            // 3. Add each file to List of files
            // 4. To the local collection distinctTabCollection remove each tab number which was selected
            foreach (DeviceIdentifier uicDeviceInfo in allParameters.Keys.Where(deviceValue =>
                                                        deviceValue.DeviceType.Equals(keyToFind.DeviceType)
                                                     && deviceValue.DeviceVersion <= keyToFind.DeviceVersion
                                                     && distinctTabCollection.Contains(deviceValue.TabNumber)).GroupBy(deviceValue => deviceValue.TabNumber)
                                                     .Select(Group => Group.OrderBy(g => g.DeviceVersion).Last()))
            {
                parametersList.Add(allParameters[uicDeviceInfo]);
                // Removing the tab here keeps later, more generic keys from adding a second file
                // for it.
                distinctTabCollection.Remove(uicDeviceInfo.TabNumber);
            }

            return parametersList;
        }

        // Fetches the online software version from the Connection Manager
        private CustomVersion GetVersion(IDevice device)
        {
            // With no identification result the version falls back to 0.0, so only files with the
            // lowest version pass the version filter.
            System.Version deviceVersion = new System.Version();

            IIdentificationResult identificationResult = ConnectionManager.GetIdentificationResult(device);
            if (identificationResult != null && identificationResult.OnlineSoftwareVersion != null)
            {
                deviceVersion = identificationResult.OnlineSoftwareVersion;
            }

            return new CustomVersion(deviceVersion.ToString());
        }

        // Fetches the EncodedType from Descriptor Manager
        private string GetEncodedType(IDevice device)
        {
            if (device == null)
            {
                return string.Empty;
            }

            IDeviceDescription description = DescriptionManager.GetDescription(device);
            if (description == null)
            {
                return string.Empty;
            }

            var encodedType = description.Identity.EncodedType;
            if (string.IsNullOrEmpty(encodedType))
            {
                return string.Empty;
            }

            return encodedType;
        }

        // Prepare key to search UIC parameters with
        private static DeviceIdentifier PrepareKey(string encodedType, CustomVersion version)
        {
            return new DeviceIdentifier(encodedType, version);
        }

        // Prepare key to search UIC parameters with
        private static DeviceIdentifier PrepareKey(string encodedType)
        {
            CustomVersion defaultVersion = new CustomVersion(255, 255, 255, 255);
            return PrepareKey(encodedType, defaultVersion);
        }
    }
}
