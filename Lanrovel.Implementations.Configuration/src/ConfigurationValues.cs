namespace Lanrovel.Implementations.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Globalization;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Configuration;

    /// <summary>
    /// Wraps the <see cref="AppSettingsSection"/> implementation.
    /// </summary>
    internal class ConfigurationValues : IConfigurationValues
    {
        /// <summary>
        /// <see cref="ITracing"/>
        /// </summary>
        private readonly ITracing tracing;

        /// <summary>
        /// holds the actual configuration that contains the <see cref="AppSettingsSection"/>.
        /// </summary>
        private readonly System.Configuration.Configuration configuration;

        /// <summary>
        /// holds the <see cref="KeyValueConfigurationCollection"/> that is used for extended functionality.
        /// </summary>
        private readonly KeyValueConfigurationCollection values;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationValues"/> class.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public ConfigurationValues(System.Configuration.Configuration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            this.configuration = configuration;
            // All values live in the appSettings section of the wrapped configuration; changes
            // stay in memory until Save.
            this.values = configuration.AppSettings.Settings;

            this.tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Maps the Contains method.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>True, if the key is contained, false otherwise.</returns>
        public bool Contains(string key)
        {
            // A null key is not checked here, unlike the other members.
            return this.values[key] != null;
        }

        /// <summary>
        /// Sets a string value.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public void SetValue(string key, string value)
        {
            this.tracing.EnterMethod(key, value);

            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            if (this.values != null)
            {
                // Removing first replaces an existing entry, so a key never has two values;
                // removing a missing key does nothing.
                this.values.Remove(key);
                this.values.Add(key, value);
            }

            this.tracing.LeaveMethod();
        }

        /// <summary>
        /// Gets a string value.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>The value associated with the specified key.</returns>
        public string GetValue(string key)
        {
            this.tracing.EnterMethod(key);

            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            KeyValueConfigurationElement element = this.values[key];
            if (element != null)
            {
                return element.Value;
            }

            return null;
        }

        /// <summary>
        /// Sets a list of string values.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="listOfValues">The list of values.</param>
        public void SetList(string key, IEnumerable<string> listOfValues)
        {
            this.tracing.EnterService(key, listOfValues);

            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            if (listOfValues == null)
            {
                throw new ArgumentNullException("listOfValues");
            }

            // A list is stored as the count under the key itself and each item under key plus
            // index; for key "Paths" with two items that gives Paths=2, Paths0, Paths1.
            int count = 0;
            string value = this.GetValue(key);

            if (value != null)
            {
                // A count that is not a number makes both SetList and GetList throw
                // FormatException.
                count = int.Parse(value, CultureInfo.InvariantCulture);
            }

            // The old count is read so that leftover items go away: writing 1 item over an old
            // list of 3 removes Paths0 to Paths2 before writing Paths0 again.
            for (int i = 0; i < count; i++)
            {
                this.values.Remove(key + i.ToString(CultureInfo.InvariantCulture));
            }

            this.values.Remove(key);

            int j = 0;
            foreach (string part in listOfValues)
            {
                this.SetValue(key + j.ToString(CultureInfo.InvariantCulture), part);
                j++;
            }

            // The count is written last, after the items, and an empty list stores a count of 0.
            this.SetValue(key, j.ToString(CultureInfo.InvariantCulture));
            this.tracing.LeaveService();
        }

        /// <summary>
        /// Gets a list of string values.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>The value associated with the specified key.</returns>
        public IList<string> GetList(string key)
        {
            this.tracing.EnterService(key);

            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            int count = 0;
            string value = this.GetValue(key);

            if (value != null)
            {
                count = int.Parse(value, CultureInfo.InvariantCulture);
            }

            List<string> returnValue = new List<string>(count);

            for (int i = 0; i < count; i++)
            {
                // A missing item key adds null, so the list always has exactly the stored count of
                // entries.
                string part = this.GetValue(key + i.ToString(CultureInfo.InvariantCulture));
                returnValue.Add(part);
            }

            this.tracing.LeaveService(returnValue);
            return returnValue;
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        public void Save()
        {
            this.configuration.Save();
        }
    }
}
