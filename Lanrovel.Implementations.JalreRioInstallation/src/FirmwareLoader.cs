/*
 * Shows a firmware loader entry only while at least one .lfw file exists under a shared
 * application-data folder, and raises an installation-changed event when that visibility flips.
 * The constructor records the current visibility in loaderEnabled, creates the folder if it is
 * missing, and starts a FileSystemWatcher over it. Each create or delete recomputes Hide and
 * compares it with the stored flag.
 */
using System;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.JalreRioInstallation;
using Lanrovel.Engineering.OEMManagement;

namespace Lanrovel.Implementations.JalreRioInstallation.Programs
{
    internal sealed class FirmwareLoader : ProgramBase, INavigatorProgram
    {
        private bool loaderEnabled;

        public FirmwareLoader()
        {
            // Snapshot taken before the watcher starts, so the first event compares against the
            // state at construction.
            loaderEnabled = !Hide;

            if (!Directory.Exists(LoaderInstallationFolder.FullName))
            {
                try
                {
                    Directory.CreateDirectory(LoaderInstallationFolder.FullName);
                }
                catch
                {
                    // If the folder cannot be created, no watcher is set up and later file changes
                    // raise no events.
                    return;
                }
            }
            FileSystemWatcher watcher = new FileSystemWatcher();
            watcher.Path = LoaderInstallationFolder.FullName;
            watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.Size | NotifyFilters.LastWrite | NotifyFilters.LastAccess;
            watcher.IncludeSubdirectories = true;
            // Only creation and deletion are subscribed, so renames and content changes trigger no
            // recheck despite the wider NotifyFilter.
            watcher.Created += OnLoaderInstallationChanged;
            watcher.Deleted += OnLoaderInstallationChanged;
            watcher.EnableRaisingEvents = true;
        }

        public override string Name
        {
            get { return "Firmware Loader"; }
        }

        public override bool Versioned
        {
            get { return true; }
        }

        public override bool Hide
        {
            get
            {
                if (base.Hide)
                {
                    return true;
                }
                try
                {
                    // Searches subfolders too; a folder that cannot be read counts as hidden
                    // through the catch.
                    return LoaderInstallationFolder.GetFiles("*.lfw", SearchOption.AllDirectories).Length == 0;
                }
                catch
                {
                    return true;
                }
            }
        }
        
        protected override string RegistryPath
        {
            get { return @"Lanrovel\EASYStarter"; }
        }

        protected override string ExecutableValueName
        {
            get { return "ExePathFWLoader"; }
        }

        private void OnLoaderInstallationChanged(object sender, FileSystemEventArgs e)
        {
            // Only a flip raises the event: adding a second .lfw file, or removing one of two,
            // leaves Hide unchanged and returns here. FileSystemWatcher raises its events on
            // thread-pool threads.
            if (loaderEnabled == !Hide)
            {
                return;
            }
            loaderEnabled = !Hide;
            OnInstallationChanged(new ProgramChangedEventArgs(this, loaderEnabled, loaderEnabled));
        }

        /// <summary>
        /// Built as common application data, then the OEMSettings.CompanyNameKey folder, then
        /// FirmwareLoader; a new DirectoryInfo is created on every access.
        /// </summary>
        private static DirectoryInfo LoaderInstallationFolder
        {
            get
            {
                return new DirectoryInfo(Path.Combine(Path.Combine(Environment.GetFolderPath(
                    Environment.SpecialFolder.CommonApplicationData),OEMSettings.CompanyNameKey), "FirmwareLoader"));
            }
        }
    }
}
