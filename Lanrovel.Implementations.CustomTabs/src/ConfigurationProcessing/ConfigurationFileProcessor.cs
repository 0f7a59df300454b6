/*
 * Builds an index of custom tab configuration files and answers which ones apply to a device.
 * Initialize lists the files with the given extension in the folder, has XmlParser validate them
 * and read their FileInfo sections, and keeps one file per device type, device version and tab
 * number. It then records the sorted tab numbers present and loads the kept files into a
 * ConfigurationDictionaryWrapper. GetApplicableConfigurationFiles passes the device and those tab
 * numbers to the wrapper. Until Initialize completes the wrapper is null, and lookups return null.
 */
namespace Lanrovel.Implementations.CustomTabs.ConfigurationProcessing
{
    using System;
    using System.IO;
    using System.Linq;
    using Engineering;
    using Model.CustomTabs;
    using Model.Device;

    // Reads all UIC Configuration files availalbe in the specifed file path location.
    internal class ConfigurationFileProcessor
    {
        private readonly ITracing tracing;
        private string filePath;
        private string fileExtension;
        private ConfigurationDictionaryWrapper configurationDictionaryWrapper;
        private XmlParser xmlParser;

        private ReadOnlyCollection<ConfigurationFileInfo> FilteredFiles
        {
            get; set;
        }

        private ReadOnlyCollection<ConfigurationFileInfo> FileParameters
        {
            get; set;
        }

        public ReadOnlyCollection<int> DistinctTabCollection
        {
            get; set;
        }

        // Constructor to initialize and retrieve parameter from path
        public ConfigurationFileProcessor(string filePath, string fileExtension)
        {
            if (SystemManager.IsInitialized)
            {
                tracing = SystemManager.GetTracing(this);
            }

            this.filePath = filePath;
            this.fileExtension = fileExtension;
        }

        /// <summary>
        /// The steps run in this order because each property feeds the next: FilteredFiles groups
        /// FileParameters, and DistinctTabCollection groups FilteredFiles. Any exception, including
        /// one from grouping a null FileParameters, is traced and leaves the wrapper null.
        /// </summary>
        public void Initialize()
        {
            try
            {
                xmlParser = new XmlParser();

                FileParameters = RetrieveFileParameters();
                FilteredFiles = GetLatestFiles();
                DistinctTabCollection = GetDistinctTabCollection();

                configurationDictionaryWrapper = new ConfigurationDictionaryWrapper();

                configurationDictionaryWrapper.Add(FilteredFiles);
            }
            catch (Exception ex)
            {
                tracing.Exception(ex);
            }
        }

        /// <summary>
        /// The wrapper copies DistinctTabCollection and removes tabs as they are matched, so the
        /// stored collection stays complete for the next device. A null result means Initialize did
        /// not finish or the lookup threw.
        /// </summary>
        public ReadOnlyCollection<ConfigurationFileInfo> GetApplicableConfigurationFiles(IDevice context)
        {
            if (configurationDictionaryWrapper == null)
            {
                return null;
            }

            try
            {
                return configurationDictionaryWrapper.FindParameters(context, DistinctTabCollection);
            }
            catch (Exception ex)
            {
                tracing.Exception(ex);
            }

            return null;
        }

        /// <summary>
        /// For kept files with tab numbers 3, 1 and 3, the grouping yields keys 3 and 1, and after
        /// sorting the result is [1, 3].
        /// </summary>
        private ReadOnlyCollection<int> GetDistinctTabCollection()
        {
            var distinctTabCollection = new System.Collections.Generic.List<int>();

            var allDistinctTabNumbers = FilteredFiles.GroupBy(file => file.TabNumber);

            foreach (var tabNumber in allDistinctTabNumbers)
            {
                distinctTabCollection.Add(tabNumber.Key);
            }

            distinctTabCollection.Sort();

            return new ReadOnlyCollection<int>(distinctTabCollection);
        }

        // Prepare a list of the files at their latest stage and with their distinct tabs.
        private ReadOnlyCollection<ConfigurationFileInfo> GetLatestFiles()
        {
            var validParams = new System.Collections.Generic.List<ConfigurationFileInfo>();

            // Files sharing device type, device version and tab number form one group sorted by
            // FileVersion descending, and only the first is kept. For example, two files for the
            // same type, version and tab with FileVersion 1 and 4 leave only the FileVersion 4
            // file.
            var allMatchingConfigurationFile = from file in FileParameters
                                               group file by new { file.DeviceType, file.DeviceVersion, file.TabNumber }
                                               into groupSet
                                               select from file in groupSet
                                               orderby file.FileVersion descending
                                               select file;

            foreach (var tabInfo in allMatchingConfigurationFile)
            {
                validParams.Add(tabInfo.First());
            }

            return new ReadOnlyCollection<ConfigurationFileInfo>(validParams);
        }

        // Retrieves available configuration file names to preliminarily identify their
        // Applicability.
        private ReadOnlyCollection<ConfigurationFileInfo> RetrieveFileParameters()
        {
            tracing.EnterService();
            try
            {
                // Only the folder itself is searched, not its subfolders; a missing folder throws,
                // which is traced and gives null.
                var fileCollectionNames = Directory.GetFiles(filePath, "*" + fileExtension, SearchOption.TopDirectoryOnly).ToList();

                // parse the valid xml files and get the fileInfo section of the xml files alone.
                return xmlParser.GetConfigurationFileInfo(new ReadOnlyCollection<string>(fileCollectionNames));
            }
            catch (Exception e)
            {
                tracing.Exception(Constants.ErrorUIConfigProcessing, e);
            }

            tracing.LeaveService();
            return null;
        }
    }
}
