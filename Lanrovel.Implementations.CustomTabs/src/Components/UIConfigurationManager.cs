/*
 * Serves custom tab UI definitions for a device. On construction it builds a
 * ConfigurationFileProcessor over the UI configuration folder and runs its Initialize, which reads
 * and indexes the XML files once. GetCustomTabConfigurationCollection asks that processor which
 * files apply to a device and turns each one into a CustomTabUI. It takes the object from
 * configurationFileCache when the file path is there and deserializes the file otherwise. The
 * class is marked as a singleton component.
 */
namespace Lanrovel.Implementations.CustomTabs.Components
{
    using System.Collections.Generic;
    using Engineering;
    using Lanrovel.Implementations.CustomTabs.ConfigurationProcessing;
    using Model.CustomTabs;
    using Model.Device;
    using Services.CustomTabs;

    // UIC Manager implementation
    // Maintains a static instance of UIC Xml files
    [Component(LifetimeType.Singleton)]
    public class UIConfigurationManager : IUIConfigurationManager
    {
        private readonly ITracing tracing;
        private Dictionary<string, CustomTabUI> configurationFileCache = new Dictionary<string, CustomTabUI>();
        private ConfigurationFileProcessor configurationFileProcessor;

        public UIConfigurationManager()
        {
            if (SystemManager.IsInitialized)
            {
                tracing = SystemManager.GetTracing(this);
            }

            if (configurationFileProcessor == null)
            {
                configurationFileProcessor = new ConfigurationFileProcessor(Common.UIConfigurationFolder, Constants.Extension);
                configurationFileProcessor.Initialize();
            }
        }

        public ReadOnlyCollection<int> DistinctTabCollection
        {
            get
            {
                return configurationFileProcessor.DistinctTabCollection;
            }
        }

        /// <summary>
        /// Returns null for a null device or when the processor gives null, which happens when it
        /// did not initialize or its lookup failed. Otherwise the result has one entry per
        /// applicable file, in the processor's tab-number order; a file that throws while loading
        /// is traced and left out, so the result can be shorter than the file list.
        /// </summary>
        public ReadOnlyCollection<CustomTabUI> GetCustomTabConfigurationCollection(IDevice context)
        {
            if (context == null)
            {
                return null;
            }

            ReadOnlyCollection<ConfigurationFileInfo> configurationFileInfoCollection = configurationFileProcessor.GetApplicableConfigurationFiles(context);
            if (configurationFileInfoCollection == null)
            {
                return null;
            }

            List<CustomTabUI> configurationFiles = new List<CustomTabUI>();
            foreach (ConfigurationFileInfo configurationFileInfo in configurationFileInfoCollection)
            {
                try
                {
                    var uicCustomTabUI = configurationFileCache.ContainsKey(configurationFileInfo.FilePath) ? configurationFileCache[configurationFileInfo.FilePath] : new CustomTabsXmlOperations<CustomTabUI>().Deserialize(configurationFileInfo.FilePath);
                    uicCustomTabUI.FileInfo.TabNumber = configurationFileInfo.TabNumber;
                    configurationFiles.Add(uicCustomTabUI);
                }
                catch (System.Exception ex)
                {
                    tracing.Exception(ex);
                }
            }

            return new ReadOnlyCollection<CustomTabUI>(configurationFiles);
        }
    }
}
