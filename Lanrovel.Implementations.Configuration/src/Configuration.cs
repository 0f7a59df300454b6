namespace Lanrovel.Implementations.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Globalization;
    using System.IO;
    using Lanrovel.Engineering;
    using Lanrovel.Engineering.OEMManagement;
    using Lanrovel.Model.Configuration;
    using Lanrovel.Services.Configuration;

    /// <summary>
    /// Provides access to the applications settings.
    /// </summary>
    [Component]
    internal class Configuration : IConfiguration
    {
        /// <summary>
        /// <see cref="ITracing"/>
        /// </summary>
        private readonly ITracing tracing;

        /// <summary>
        /// Chnages was made inside configuration file.
        /// </summary>
        private bool ViewSettingsModified;

        /// <summary>
        /// The configuration values that are used for each storage option.
        /// </summary>
        private ConfigurationValues valuesGlobalAllUsers;

        /// <summary>
        /// The configuration values that are used for each storage option.
        /// </summary>
        private ConfigurationValues valuesGlobalUser;

        /// <summary>
        /// The configuration values that are used for each storage option.
        /// </summary>
        private ConfigurationValues valuesApplicationAllUsers;

        /// <summary>
        /// The configuration values that are used for each storage option.
        /// </summary>
        private ConfigurationValues valuesApplicationUser;

        /// <summary>
        /// Event, which informs about the changes in configuration file.
        /// </summary>
        public event EventHandler<SetConfigEventArgs> ConfigurationValueChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="Configuration"/> class.
        /// </summary>
        public Configuration()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Contains all existing configuration files.
        /// </summary>
        private readonly Dictionary<int, IConfigurationValues> configurationFiles = new Dictionary<int, IConfigurationValues>();

        #region Save

        /// <summary>
        /// Save all configuration settings.
        /// </summary>
        public void Save()
        {
            this.tracing.EnterService();
            // Any failure while saving is traced and swallowed, so callers never see it; a failure
            // in one file also skips saving every file after it in this order.
            try
            {
                // Only files whose lazy property has already been read are saved; a storage option
                // that was never touched keeps its file as it is on disk.
                if (this.valuesGlobalAllUsers != null)
                {
                    this.valuesGlobalAllUsers.Save();
                }

                if (this.valuesGlobalUser != null)
                {
                    this.valuesGlobalUser.Save();
                }

                if (this.valuesApplicationAllUsers != null)
                {
                    this.valuesApplicationAllUsers.Save();
                }

                if (this.valuesApplicationUser != null)
                {
                    this.valuesApplicationUser.Save();
                }
            }
            catch (Exception ex)
            {
                this.tracing.Exception("Error while trying to save configuration.", ex);
            }

            this.tracing.LeaveService();
        }
        #endregion

        #region Access to values

        /// <summary>
        /// Returns the value for a configuration option.
        /// </summary>
        /// <param name="key">The key of the configuration item.</param>
        /// <param name="defaultValue">Default value.</param>
        /// <returns>The configuration value.</returns>
        public string GetValue(string key, string defaultValue)
        {
            this.tracing.EnterService(key, defaultValue);
            // The key is looked up across all four files in a fixed order, so a key present in
            // more than one file is read from the first of them, not from the file it was last
            // written to.
            ConfigurationValues values = this.GetValues(key);
            string returnValue = defaultValue;

            // When no file holds the key, the default is returned without any parsing.
            if (values != null)
            {
                returnValue = this.GetValue(values, key, defaultValue);
            }

            this.tracing.LeaveMethod(returnValue);
            return returnValue;
        }

        /// <summary>
        /// Sets the value for a configuration option.
        /// </summary>
        /// <param name="storageOptions">The storage option.</param>
        /// <param name="key">The key of the configuration item.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(StorageOption storageOptions, string key, string value)
        {
            // perform logging
            this.tracing.EnterService(storageOptions, key, value);

            // The returned container is never null for the four named storage options; it is null
            // only for a value outside them, and then nothing is written.
            IConfigurationValues values = this.GetConfigurationValues(storageOptions);

            if (values != null)
            {
                this.SetValue(values, key, value);
            }

            this.tracing.LeaveMethod();
        }

        /// <summary>
        /// Gets the value of a configuration option as a bool. Default values are defined in
        /// class Defaults in attribute DefaultValue.
        /// </summary>
        /// <param name="key">The key of the configuration option.</param>
        /// <param name="defaultValue">Value should be returned if choosen ConfigurationValues returns null.</param>
        /// <returns>The value of the specified key.</returns>
        public bool GetValue(string key, bool defaultValue)
        {
            this.tracing.EnterService(key, defaultValue);
            ConfigurationValues values = this.GetValues(key);
            bool returnValue = defaultValue;
            if (values != null)
            {
                returnValue = this.GetValue(values, key, defaultValue);
            }

            this.tracing.LeaveMethod(returnValue);
            return returnValue;
        }

        /// <summary>
        /// Sets the value for a configuration item.
        /// </summary>
        /// <param name="storageOptions">The storage option.</param>
        /// <param name="key">The key of the configuration item.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(StorageOption storageOptions, string key, bool value)
        {
            // perform logging
            this.tracing.EnterService(storageOptions, key, value);

            IConfigurationValues values = this.GetConfigurationValues(storageOptions);

            if (values != null)
            {
                this.SetValue(values, key, value);
            }

            this.tracing.LeaveMethod();
        }

        /// <summary>
        /// Sets the value for a configuration item with modified data.
        /// </summary>
        /// <param name="storageOptions">The storage option.</param>
        /// <param name="key">The key of the configuration item.</param>
        /// <param name="value">The value to set.</param>
        /// <param name="modifiedValue">The changed value to set.</param>
        public void SetValue(StorageOption storageOptions, string key, bool value, bool modifiedValue)
        {
            // The flag is set before the write, so the write below raises
            // ConfigurationValueChanged when it is true and a listener is attached.
            this.ViewSettingsModified = modifiedValue;

            // perform logging
            this.tracing.EnterService(storageOptions, key, value);

            IConfigurationValues values = this.GetConfigurationValues(storageOptions);

            if (values != null)
            {
                this.SetValue(values, key, value);
            }

            this.tracing.LeaveMethod();
        }

        #endregion

        #region Value as a int overloads

        /// <summary>
        /// Gets the value of a configuration option as an int. Default values should be defined in
        /// class Defaults in attribute DefaultValue.
        /// </summary>
        /// <param name="key">The key of the configuration option.</param>
        /// <param name="defaultValue">Value should be returned if choosen ConfigurationValues returns null.</param>
        /// <returns>The value of the specified key.</returns>
        public int GetValue(string key, int defaultValue)
        {
            this.tracing.EnterService(key, defaultValue);
            ConfigurationValues values = this.GetValues(key);
            int returnValue = defaultValue;

            if (values != null)
            {
                returnValue = this.GetValue(values, key, defaultValue);
            }

            this.tracing.LeaveMethod(returnValue);
            return returnValue;
        }

        /// <summary>
        /// Sets the value for a configuration item.
        /// </summary>
        /// <param name="storageOptions">The storage option.</param>
        /// <param name="key">The key of the configuration item.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(StorageOption storageOptions, string key, int value)
        {
            // perform logging
            this.tracing.EnterService(storageOptions, key, value);

            IConfigurationValues values = this.GetConfigurationValues(storageOptions);

            if (values != null)
            {
                this.SetValue(values, key, value);
            }

            this.tracing.LeaveMethod();
        }
        #endregion

        #region Value as a list overloads

        /// <summary>
        /// Returns the list of values for a configuration option.
        /// </summary>
        /// <param name="key">The key of the configuration option.</param>
        /// <returns>The value of the specified key.</returns>
        public IList<string> GetList(string key)
        {
            this.tracing.EnterService(key);
            ConfigurationValues values = this.GetValues(key);
            IList<string> returnValue = new List<string>();
            if (values != null)
            {
                returnValue = values.GetList(key);
            }

            this.tracing.LeaveService(returnValue);
            return returnValue;
        }

        /// <summary>
        /// Sets a list of values for a configuration item.
        /// </summary>
        /// <param name="storageOptions">The storage of the configuration item.</param>
        /// <param name="key">The key of the configuration option.</param>
        /// <param name="listOfValues">The values to set.</param>
        public void SetList(StorageOption storageOptions, string key, IEnumerable<string> listOfValues)
        {
            // perform logging
            this.tracing.EnterService(storageOptions, key, listOfValues);

            // The check runs before the storage lookup, so a null list throws even for a storage
            // option that resolves to no file.
            if (listOfValues == null)
            {
                throw new ArgumentNullException("listOfValues");
            }

            IConfigurationValues values = this.GetConfigurationValues(storageOptions);

            if (values != null)
            {
                this.SetList(values, key, listOfValues);
            }

            this.tracing.LeaveService();
        }

        #endregion

        #region Configuration Files

        /// <summary>
        /// Opens a specific configuration for user specific configuration retreival.
        /// </summary>
        /// <param name="configurationFile">The configuration file.</param>
        /// <returns>The access handle for the configuration file.</returns>
        public IConfigurationValues Open(FileInfo configurationFile)
        {
            // The cache key is the hash of the full path, so two different paths with the same
            // hash code would share one handle.
            int hashCode = configurationFile.FullName.GetHashCode();
            // Repeated opens of the same path return the same instance, so unsaved changes made
            // through one handle are seen by every other handle.
            if (this.configurationFiles.ContainsKey(hashCode))
            {
                return this.configurationFiles[hashCode];
            }

            // These handles live only in this dictionary; the parameterless Save never writes
            // them, so callers must use Save(IConfigurationValues).
            ConfigurationValues values = new ConfigurationValues(this.OpenConfiguration(configurationFile));

            this.configurationFiles.Add(hashCode, values);
            return values;
        }

        /// <summary>
        /// Sets the value for a configuration item.
        /// </summary>
        /// <param name="configurationValues">The configuration file.</param>
        /// <param name="key">The key of the configuration item.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(IConfigurationValues configurationValues, string key, string value)
        {
            // perform logging
            this.tracing.EnterService(configurationValues, key, value);

            if (configurationValues == null)
            {
                throw new ArgumentNullException("configurationValues");
            }

            // A container of any other type is silently ignored, so nothing is written and no
            // event is raised.
            ConfigurationValues values = configurationValues as ConfigurationValues;

            if (values != null)
            {
                values.SetValue(key, value);

                // The event fires only after a write made while the flag is set, and only when a
                // listener is attached.
                if (this.ViewSettingsModified)
                {
                    SetConfigEventArgs setConfigEventArgs = new SetConfigEventArgs(key);

                    if (this.ConfigurationValueChanged != null)
                    {
                        this.ConfigurationValueChanged(this, setConfigEventArgs);
                        // The flag is cleared only when a listener received the event; with no
                        // listener it stays set, so a later write raises the event once a listener
                        // attaches.
                        this.ViewSettingsModified = false;
                    }
                }
            }

            this.tracing.LeaveMethod();
        }

        /// <summary>
        /// Sets the value for a configuration item.
        /// </summary>
        /// <param name="configurationValues">The configuration file.</param>
        /// <param name="key">The key of the configuration item.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(IConfigurationValues configurationValues, string key, int value)
        {
            this.tracing.EnterMethod(configurationValues, key, value);
            // The invariant culture keeps the stored text the same on every machine, so the
            // int.Parse in the read path can read it back.
            this.SetValue(configurationValues, key, value.ToString(CultureInfo.InvariantCulture));
            this.tracing.LeaveMethod();
        }

        /// <summary>
        /// Sets the value for a configuration item.
        /// </summary>
        /// <param name="configurationValues">The configuration file.</param>
        /// <param name="key">The key of the configuration item.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(IConfigurationValues configurationValues, string key, bool value)
        {
            this.tracing.EnterMethod(configurationValues, key, value);
            // bool.ToString writes "True" or "False", which bool.Parse accepts on read.
            this.SetValue(configurationValues, key, value.ToString(CultureInfo.InvariantCulture));
            this.tracing.LeaveMethod();
        }

        /// <summary>
        /// Returns the string value for a configuration option.
        /// </summary>
        /// <param name="configurationValues">The configuration file.</param>
        /// <param name="key">The key of the configuration item.</param>
        /// <param name="defaultValue">Value should be returned if bevore-used ConfigurationValues returns null.</param>
        /// <returns>The configuration value.</returns>
        public string GetValue(IConfigurationValues configurationValues, string key, string defaultValue)
        {
            this.tracing.EnterService(configurationValues, key, defaultValue);

            // A missing key and a container of another type both give null here, so both fall back
            // to the default.
            string returnValue = this.GetValue(configurationValues, key);

            if (returnValue == null)
            {
                returnValue = defaultValue;
            }

            this.tracing.LeaveMethod(returnValue);
            return returnValue;
        }

        /// <summary>
        /// Returns the integer value for a configuration option.
        /// </summary>
        /// <param name="configurationValues">The configuration file.</param>
        /// <param name="key">The key of the configuration item.</param>
        /// <param name="defaultValue">Value should be returned if bevore-used ConfigurationValues returns null.</param>
        /// <returns>The configuration value.</returns>
        public int GetValue(IConfigurationValues configurationValues, string key, int defaultValue)
        {
            this.tracing.EnterService(configurationValues, key, defaultValue);

            if (configurationValues == null)
            {
                throw new ArgumentNullException("configurationValues");
            }

            int returnValue = defaultValue;

            string value = this.GetValue(configurationValues, key);

            if (value != null)
            {
                // This uses the current culture, not the invariant one used for writing, and text
                // that is not a number throws FormatException instead of returning the default.
                returnValue = int.Parse(value);
            }

            this.tracing.LeaveMethod(returnValue);
            return returnValue;
        }

        /// <summary>
        /// Returns the boolean value for a configuration option.
        /// </summary>
        /// <param name="configurationValues">The configuration file.</param>
        /// <param name="key">The key of the configuration item.</param>
        /// <param name="defaultValue">Value should be returned if bevore-used ConfigurationValues returns null.</param>
        /// <returns>The configuration value.</returns>
        public bool GetValue(IConfigurationValues configurationValues, string key, bool defaultValue)
        {
            this.tracing.EnterService(configurationValues, key, defaultValue);

            if (configurationValues == null)
            {
                throw new ArgumentNullException("configurationValues");
            }

            bool returnValue = defaultValue;

            // use here string value to allow string storage usage and parse inside
            string value = this.GetValue(configurationValues, key);

            if (value != null)
            {
                // Text other than "true" or "false", ignoring case, throws FormatException instead
                // of returning the default.
                returnValue = bool.Parse(value);
            }

            this.tracing.LeaveMethod(returnValue);
            return returnValue;
        }

        /// <summary>
        /// Returns the list of values for a configuration option.
        /// </summary>
        /// <param name="configurationValues">The configuration file.</param>
        /// <param name="key">The key of the configuration item.</param>
        /// <returns>The configuration list.</returns>
        public IList<string> GetList(IConfigurationValues configurationValues, string key)
        {
            this.tracing.EnterService(configurationValues, key);

            if (configurationValues == null)
            {
                throw new ArgumentNullException("configurationValues");
            }

            ConfigurationValues values = configurationValues as ConfigurationValues;

            IList<string> returnValue = null;

            if (values != null)
            {
                returnValue = values.GetList(key);
            }

            // The result is never null: a missing key or a container of another type gives an
            // empty list.
            if (returnValue == null)
            {
                returnValue = new List<string>();
            }

            this.tracing.LeaveMethod(returnValue);
            return returnValue;
        }

        /// <summary>
        /// Sets a list of values in a configuration file.
        /// </summary>
        /// <param name="configurationValues">The configuration file.</param>
        /// <param name="key">The key of the configuration item.</param>
        /// <param name="listOfValues">The list of values to set in the configuration.</param>
        public void SetList(IConfigurationValues configurationValues, string key, IEnumerable<string> listOfValues)
        {
            this.tracing.EnterService(configurationValues, key, listOfValues);

            if (configurationValues == null)
            {
                throw new ArgumentNullException("configurationValues");
            }

            ConfigurationValues values = configurationValues as ConfigurationValues;

            if (values != null)
            {
                values.SetList(key, listOfValues);
            }

            this.tracing.LeaveMethod();
        }

        /// <summary>
        /// Saves the given configuration values directly to their file.
        /// </summary>
        /// <param name="configurationValues">The configuration values to save.</param>
        public void Save(IConfigurationValues configurationValues)
        {
            this.tracing.EnterMethod(configurationValues);
            if (configurationValues == null)
            {
                throw new ArgumentNullException("configurationValues");
            }

            // The save runs right away and is not wrapped in the exception handling of the
            // parameterless Save, so IO errors reach the caller.
            ConfigurationValues values = configurationValues as ConfigurationValues;

            if (values != null)
            {
                values.Save();
            }
        }
        #endregion

        /// <summary>
        /// Gets the configuration values container for the specified storage option.
        /// </summary>
        /// <param name="storageOptions">The storage options.</param>
        /// <returns>The configuration values container for the specified storage option.</returns>
        public IConfigurationValues GetConfigurationValues(StorageOption storageOptions)
        {
            // A value outside the four enum members leaves this null; callers treat null as
            // "nothing to write".
            ConfigurationValues values = null;

            switch (storageOptions)
            {
                case StorageOption.GlobalAllUsers:
                    values = this.ValuesGlobalAllUsers;
                    break;

                case StorageOption.GlobalUser:
                    values = this.ValuesGlobalUser;
                    break;

                case StorageOption.ApplicationAllUsers:
                    values = this.ValuesApplicationAllUsers;
                    break;

                case StorageOption.ApplicationUser:
                    values = this.ValuesApplicationUser;
                    break;
            }

            return values;
        }

        /// <summary>
        /// Holds the common application folder.
        /// </summary>
        private static string CommonApplicationFolder
        {
            get
            {
                // The directory is created on every first access if it is missing, so opening a
                // configuration never fails because the folder is absent.
                string returnValue = OEMSettings.CommonApplicationDataPath;
                if (!Directory.Exists(returnValue))
                {
                    Directory.CreateDirectory(returnValue);
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Holds the user application folder.
        /// </summary>
        private static string UserApplicationFolder
        {
            get
            {
                string returnValue = OEMSettings.ApplicationDataPath;
                if (!Directory.Exists(returnValue))
                {
                    Directory.CreateDirectory(returnValue);
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Holds the configuration values that are used for each storage option.
        /// GlobalAllUsers.
        /// </summary>
        private ConfigurationValues ValuesGlobalAllUsers
        {
            get
            {
                if (this.valuesGlobalAllUsers == null)
                {
                    this.tracing.Debug("Opening configuration GlobalAllUsers.");
                    // The shared folder holds both all-users files and the per-user folder holds
                    // both user files; the file names separate global from application scope.
                    FileInfo file = new FileInfo(Path.Combine(CommonApplicationFolder, "OptionsGlobalAllUsers"));

                    System.Configuration.Configuration configuration = this.OpenConfiguration(file);
                    this.valuesGlobalAllUsers = new ConfigurationValues(configuration);
                    this.tracing.Debug("Configuration open.");
                }

                return this.valuesGlobalAllUsers;
            }
        }

        /// <summary>
        /// Holds the configuration values that are used for each storage option.
        /// GlobalUser.
        /// </summary>
        public ConfigurationValues ValuesGlobalUser
        {
            get
            {
                if (this.valuesGlobalUser == null)
                {
                    this.tracing.Debug("Opening configuration GlobalUser.");
                    FileInfo file = new FileInfo(Path.Combine(UserApplicationFolder, "OptionsGlobalUser"));

                    System.Configuration.Configuration configuration = this.OpenConfiguration(file);
                    this.valuesGlobalUser = new ConfigurationValues(configuration);
                    this.tracing.Debug("Configuration open.");
                }

                return this.valuesGlobalUser;
            }
        }

        /// <summary>
        /// Holds the configuration values that are used for each storage option.
        /// ApplicationAllUsers.
        /// </summary>
        public ConfigurationValues ValuesApplicationAllUsers
        {
            get
            {
                if (this.valuesApplicationAllUsers == null)
                {
                    this.tracing.Debug("Opening configuration ApplicationAllUsers.");
                    FileInfo file = new FileInfo(Path.Combine(CommonApplicationFolder, "OptionsApplicationAllUsers"));

                    System.Configuration.Configuration configuration = this.OpenConfiguration(file);
                    this.valuesApplicationAllUsers = new ConfigurationValues(configuration);
                    this.tracing.Debug("Configuration open.");
                }

                return this.valuesApplicationAllUsers;
            }
        }

        /// <summary>
        /// Holds the configuration values that are used for each storage option.
        /// ApplicationUser.
        /// </summary>
        public ConfigurationValues ValuesApplicationUser
        {
            get
            {
                if (this.valuesApplicationUser == null)
                {
                    this.tracing.Debug("Opening configuration ApplicationUser.");
                    FileInfo file = new FileInfo(Path.Combine(UserApplicationFolder, "OptionsApplicationUser"));

                    System.Configuration.Configuration configuration = this.OpenConfiguration(file);
                    this.valuesApplicationUser = new ConfigurationValues(configuration);
                    this.tracing.Debug("Configuration open.");
                }

                return this.valuesApplicationUser;
            }
        }

        /// <summary>
        /// Opens the specified configuration.
        /// </summary>
        /// <param name="configurationFile">The configuration file.</param>
        /// <returns>The opened configuration.</returns>
        private System.Configuration.Configuration OpenConfiguration(FileInfo configurationFile)
        {
            System.Configuration.Configuration returnValue;
            ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = configurationFile.FullName };
            try
            {
                // With ConfigurationUserLevel.None only the mapped file is read; a missing file
                // gives an empty configuration that Save creates.
                returnValue = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            }
            catch (Exception ex)
            {
                this.tracing.Exception(ex);
                if (configurationFile.Exists)
                {
                    configurationFile.Attributes = FileAttributes.Normal;
                    configurationFile.Delete();
                }

                // A second failure here is not caught and goes to the caller.
                returnValue = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the configuration values for a specific key.
        /// </summary>
        /// <param name="key">The confiruation key.</param>
        /// <returns>The <see cref="ConfigurationValues"/> instance that contains the given key.</returns>
        private ConfigurationValues GetValues(string key)
        {
            // try to find key in all used configuration values
            if (this.ValuesGlobalAllUsers.Contains(key))
            {
                return this.ValuesGlobalAllUsers;
            }

            if (this.ValuesGlobalUser.Contains(key))
            {
                return this.ValuesGlobalUser;
            }

            if (this.ValuesApplicationAllUsers.Contains(key))
            {
                return this.ValuesApplicationAllUsers;
            }

            if (this.ValuesApplicationUser.Contains(key))
            {
                return this.ValuesApplicationUser;
            }

            return null;
        }

        /// <summary>
        /// Returns the string value for a configuration option.
        /// </summary>
        /// <param name="configurationValues">The configuration file.</param>
        /// <param name="key">The key of the configuration item.</param>
        /// <returns>The configuration value.</returns>
        private string GetValue(IConfigurationValues configurationValues, string key)
        {
            this.tracing.EnterService(configurationValues, key);

            if (configurationValues == null)
            {
                throw new ArgumentNullException("configurationValues");
            }

            ConfigurationValues values = configurationValues as ConfigurationValues;

            string returnValue = null;

            if (values != null)
            {
                returnValue = values.GetValue(key);
            }

            this.tracing.LeaveMethod(returnValue);
            return returnValue;
        }
    }
}
