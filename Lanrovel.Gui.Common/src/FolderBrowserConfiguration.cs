/*
 * Keeps a user's recent folder list and last selected folder in the application configuration
 * under two option names given by the caller. The folder list is read fresh from configuration on
 * each access and filtered to directories that exist. StoreFolders writes the list back with the
 * selected folder first, so the most recent choice heads the list on the next read.
 * LastSelectedFolder is loaded once at construction, and changes to it reach configuration only
 * through StoreFolders.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.Configuration;
using Lanrovel.Services.Configuration;

namespace Lanrovel.Gui.Common
{
    public class FolderBrowserConfiguration
    {
        private string lastSelectedFolder;

        public FolderBrowserConfiguration(string folderListOptionName, string lastSelectedFolderOptionName)
        {
            FolderListOptionName = folderListOptionName;
            LastSelectedFolderOptionName = lastSelectedFolderOptionName;
            MaxNumberOfConfiguredFolders = 10;

            // An IConfiguration service must be registered, because the constructor reads from it
            // immediately.
            Configuration = SystemManager.GetService<IConfiguration>();
            
            lastSelectedFolder = Configuration.GetValue(LastSelectedFolderOptionName, string.Empty);
        }

        public string FolderListOptionName { get; }
        public string LastSelectedFolderOptionName { get; }

        public int MaxNumberOfConfiguredFolders { get; set; }

        public ObservableCollection<string> ConfiguredFolders
        {
            get
            {
                var result = new ObservableCollection<string>();
                var configuredFolders = Configuration.GetList(FolderListOptionName);
                var counter = 0;
                foreach (var configuredFolder in configuredFolders)
                {
                    if (Directory.Exists(configuredFolder))
                    {
                        // The post-increment lets exactly MaxNumberOfConfiguredFolders existing
                        // folders through. With 10, the eleventh existing folder breaks the loop,
                        // and folders that no longer exist do not count.
                        if (counter++ >= MaxNumberOfConfiguredFolders)
                        {
                            break;
                        }
                        result.Add(configuredFolder);
                    }
                }
                return result;
            }
        }


        public string LastSelectedFolder
        {
            get { return lastSelectedFolder; }
            set { lastSelectedFolder = value; }
        }

        /// <summary>
        /// Only folders that are already configured, still exist and also appear in the given
        /// folders are kept. Passing a folder that is not configured does not add it. The stored
        /// list can hold the selected folder plus up to MaxNumberOfConfiguredFolders others, but
        /// later reads return only the first MaxNumberOfConfiguredFolders.
        /// </summary>
        public void StoreFolders(IEnumerable<string> folders, string selectedFolder)
        {
            var foldersToStore = new List<string>();
            foldersToStore.Add(selectedFolder);

            var counter = 0;
            var folderList = folders as IList<string> ?? folders.ToList();
            foreach (var configuredFolder in ConfiguredFolders)
            {
                // The comparison is case-sensitive, so the same path in a different case is kept
                // as a separate entry.
                if (configuredFolder.Equals(selectedFolder) || !folderList.Contains(configuredFolder))
                {
                    continue;
                }
                if (++counter > MaxNumberOfConfiguredFolders)
                {
                    break;
                }
                foldersToStore.Add(configuredFolder);
            }
            LastSelectedFolder = selectedFolder;
            Configuration.SetList(StorageOption.User, FolderListOptionName, foldersToStore);
            Configuration.SetValue(StorageOption.User, LastSelectedFolderOptionName, lastSelectedFolder);
        }

        private IConfiguration Configuration { get; }
    }
}
