/*
 * Declares keyed access to one configuration file: single string values and string lists, each
 * stored under a key, and saving them.
 */
using System.Collections.Generic;

namespace Lanrovel.Model.Configuration
{
    /// <summary>
    /// The values of one configuration file.
    /// </summary>
    public interface IConfigurationValues
    {
        bool Contains(string key);

        void SetValue(string key, string value);

        string GetValue(string key);

        void SetList(string key, IEnumerable<string> listOfValues);

        IList<string> GetList(string key);

        void Save();
    }
}
