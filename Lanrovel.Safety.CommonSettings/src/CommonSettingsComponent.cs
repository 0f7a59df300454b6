/*
 * Supplies shared editor settings through MEF as ICommonSettings: the folder holding this
 * assembly, a config switch that turns off validation, and plain state such as read-only mode,
 * icon size and the last selected parameter group. BaseSafetyDirectory works out the folder on
 * first read and caches it in a static field that all instances share. SkipValidation relies on
 * that folder to find the config file. Disposing drops the device information reference.
 */
using System;
using System.ComponentModel.Composition;
using System.Configuration;
using System.IO;
using Lanrovel.Safety.Adapters;
using Lanrovel.Safety.Services;

namespace Lanrovel.Safety.CommonSettings
{
    [Export(typeof(ICommonSettings))]
    internal class CommonSettingsComponent : ICommonSettings, IDisposable
    {
        /// <summary>
        /// Filled on the first read that yields a directory and reused after that.
        /// </summary>
        private static DirectoryInfo safetyInstallationDirectory;

        public CommonSettingsComponent()
        {
        }

        public ISafetyDeviceInformation DeviceInformation { get; set; }

        public DirectoryInfo BaseSafetyDirectory
        {
            get
            {
                if (safetyInstallationDirectory == null)
                {
                    var path = Path.GetDirectoryName(new Uri(typeof(CommonSettingsComponent).Assembly.CodeBase).LocalPath);

                    if (path != null)
                    {
                        safetyInstallationDirectory = new DirectoryInfo(path);
                    }
                }

                return safetyInstallationDirectory;
            }
        }

        public bool SkipValidation()
        {
            bool skipValidation = false;

            ExeConfigurationFileMap configFileMap = new ExeConfigurationFileMap();
            // The config file is looked for beside this assembly, not beside the running
            // executable.
            FileInfo configFile = new FileInfo(Path.Combine(this.BaseSafetyDirectory.FullName, "Lanrovel.SafetyParameterEditor.dll.config"));

            if (configFile.Exists)
            {
                configFileMap.ExeConfigFilename = configFile.FullName;

                // Mapping the file lets its appSettings be read even though it is not the
                // process's own config file.
                Configuration parameterEditorConfig = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);
                KeyValueConfigurationElement skipValidationSetting = parameterEditorConfig.AppSettings.Settings["Validation"];

                // Only the exact, case-sensitive value "Skip" turns validation off; a missing
                // file, a missing key or any other value returns false.
                if (skipValidationSetting != null && skipValidationSetting.Value == "Skip")
                {
                    skipValidation = true;
                }
            }

            return skipValidation;
        }

        public bool IsReadOnly { get; set; }

        public bool UseLargeIcons { get; set; }

        public object LastSelectedParameterGroup { get; set; }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DeviceInformation = null;
            }
        }
    }
}
