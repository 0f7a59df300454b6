/*
 * Typed values (string, bool, int, string lists) are read with a default and written under a
 * storage option. The same operations work on an IConfigurationValues opened from another file, or
 * obtained for one storage option, and saved on its own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Configuration;

namespace Lanrovel.Services.Configuration
{
    /// <summary>
    /// Typed option values (string, bool, int, list) stored per <see cref="StorageOption"/>, and access to
    /// other configuration files.
    /// </summary>
    [Service]
    public interface IConfiguration
    {
        event EventHandler<SetConfigEventArgs> ConfigurationValueChanged;

        void Save();

        string GetValue(string key, string defaultValue);

        void SetValue(StorageOption storageOptions, string key, string value);

        bool GetValue(string key, bool defaultValue);

        void SetValue(StorageOption storageOptions, string key, bool value);

        /// <summary>
        /// This bool overload also takes a second flag, modifiedValue, beside the value.
        /// </summary>
        void SetValue(StorageOption storageOptions, string key, bool value, bool modifiedValue);

        int GetValue(string key, int defaultValue);

        void SetValue(StorageOption storageOptions, string key, int value);

        IList<string> GetList(string key);

        void SetList(StorageOption storageOptions, string key, IEnumerable<string> listOfValues);

        /// <summary>
        /// The IConfigurationValues returned here is what the overloads below read, write and save.
        /// </summary>
        IConfigurationValues Open(FileInfo configurationFile);

        void SetValue(IConfigurationValues configurationValues, string key, string value);

        void SetValue(IConfigurationValues configurationValues, string key, int value);

        void SetValue(IConfigurationValues configurationValues, string key, bool value);

        string GetValue(IConfigurationValues configurationValues, string key, string defaultValue);

        int GetValue(IConfigurationValues configurationValues, string key, int defaultValue);

        bool GetValue(IConfigurationValues configurationValues, string key, bool defaultValue);

        IList<string> GetList(IConfigurationValues configurationValues, string key);

        void SetList(IConfigurationValues configurationValues, string key, IEnumerable<string> listOfValues);

        void Save(IConfigurationValues configurationValues);

        /// <summary>
        /// Gives the values of one storage option in the same form as an opened file, so the
        /// IConfigurationValues overloads also work on them.
        /// </summary>
        IConfigurationValues GetConfigurationValues(StorageOption storageOptions);
    }
}
