/*
 * Picks the typed IConfiguration overload from the runtime type of the value or default given, so
 * one generic call serves the bool, int and string keys.
 */
using System;
using Lanrovel.Model.Configuration;

namespace Lanrovel.Services.Configuration
{
    /// <summary>
    /// The configuration's values by type argument (<c>GetValue&lt;int&gt;(key, 0)</c>), as some callers ask for
    /// them: each goes to the configuration's string, bool or int value.
    /// </summary>
    public static class ConfigurationExtensions
    {
        public static T GetValue<T>(this IConfiguration configuration, string key, T defaultValue)
        {
            // A bool default picks the bool overload and an int default the int one; any other
            // default, null included, is cast to string, so a long or double default throws
            // InvalidCastException.
            switch (defaultValue)
            {
                case bool value:
                    return (T)(object)configuration.GetValue(key, value);
                case int value:
                    return (T)(object)configuration.GetValue(key, value);
                default:
                    return (T)(object)configuration.GetValue(key, (string)(object)defaultValue);
            }
        }

        public static void SetValue<T>(this IConfiguration configuration, StorageOption storageOption, string key, T value)
        {
            // Setting dispatches the same way: bool and int values go to their own overloads, and
            // anything else is cast to string.
            switch (value)
            {
                case bool flag:
                    configuration.SetValue(storageOption, key, flag);
                    break;
                case int number:
                    configuration.SetValue(storageOption, key, number);
                    break;
                default:
                    configuration.SetValue(storageOption, key, (string)(object)value);
                    break;
            }
        }
    }
}
