using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Configuration;

namespace Lanrovel.Services.Configuration
{
    /// <summary>
    /// The program's configuration values.
    /// </summary>
    [Service]
    public interface IConfiguration
    {
        string GetValue(string key, string defaultValue);

        T GetValue<T>(string key, T defaultValue);

        void SetValue<T>(StorageOption storageOption, string key, T value);

        IList<string> GetList(string key);

        void SetList(StorageOption storageOption, string key, IList<string> values);
    }
}
