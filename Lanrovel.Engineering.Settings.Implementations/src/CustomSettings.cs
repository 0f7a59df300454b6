using System.Collections.Generic;
using System.IO;
using System.Xml;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Engineering.Settings.Contracts;
using Lanrovel.Engineering.Settings.Contracts.Service;

namespace Lanrovel.Engineering.Settings.Implementations
{
    /// <summary>
    /// Provides access to custom settings.
    /// </summary>
    [Component]
    internal class CustomSettings : ICustomSettings, IComponent
    {
        #region Private fields

        /// <summary>
        /// The custom settings file.
        /// </summary>
        /// <remarks>
        /// In this case, it is allowed that the file may not exist, as it is generally not required. Therefore, the
        /// file name is not <see langword="null"/>, but the existence of the file has to be checked!
        /// </remarks>
        private FileInfo customSettingsFile;

        /// <summary>
        /// All custom settings with their name as key and the complete <see cref="XmlElement"/> as value.
        /// </summary>
        private Dictionary<string, XmlElement> customSettings;

        /// <summary>
        /// The XML representation to the custom settings.
        /// </summary>
        private XmlDocument customSettingsDocument;

        #endregion Private fields

        #region Private constants

        /// <summary>
        /// A constant name for the file where all custom settings are stored.
        /// </summary>
        private const string CustomSettingsFileName = "CustomSettings.xml";

        /// <summary>
        /// The name of the XML attribute containing the tag of the file.
        /// </summary>
        private const string TagAttributeName = "Tag";

        #endregion Private constants

        #region Private fields

        /// <summary>
        /// Tracing object related to Xml settings.
        /// </summary>
        private readonly ITracing tracing;

        #endregion Private fields

        /// <summary>
        /// Creates a new instance of the custom settings.
        /// </summary>
        public CustomSettings()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        #region Properties

        /// <summary>
        /// The name of the file that has been read and containing custom settings
        /// </summary>
        public FileInfo CustomSettingsFile
        {
            set
            {
                this.customSettingsFile = value;
            }
            get
            {
                return this.customSettingsFile;
            }
        }

        #endregion Properties

        #region Implementation of ICustomSettings

        /// <summary>
        /// Determines whether the specified key is available as a custom setting.
        /// </summary>
        /// <param name="key">The key of the custom setting.</param>
        /// <returns><see langword="true"/> if the specified key is available, otherwise <see langword="false"/>.</returns>
        public bool HasSetting(string key)
        {
            this.tracing.EnterService(key);
            // The file is read lazily on the first call to any accessor and only once. Edits made
            // to the file afterwards are not seen by this instance.
            if (this.customSettings == null)
            {
                this.Read();
            }

            bool result = this.customSettings.ContainsKey(key);

            this.tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Gets the value of a specified key.
        /// </summary>
        /// <param name="key">The key of the custom setting.</param>
        /// <returns>The value of the setting corresponding to the <paramref name="key"/> or <see langword="null"/>, if the key does not exist.</returns>
        /// <remarks>
        /// It is up to the caller to format the value correctly, for example, if a setting is numeric, using <see cref="System.Convert"/>.
        /// </remarks>
        public string GetValue(string key)
        {
            this.tracing.EnterService(key);
            if (this.customSettings == null)
            {
                this.Read();
            }

            string value = null;
            if (this.customSettings.ContainsKey(key))
            {
                // InnerText joins all text below the element, so nested child elements contribute
                // their text to the value.
                value = this.customSettings[key].InnerText;
            }

            this.tracing.LeaveService(value);
            return value;
        }

        /// <summary>
        /// Gets the tag for the specified key.
        /// </summary>
        /// <param name="key">The key of the custom setting.</param>
        /// <returns>The tag for the given key or <see langword="null"/> if key or tag cannot be found in <see cref="CustomSettingsFile"/>.</returns>
        public string GetTag(string key)
        {
            this.tracing.EnterService(key);
            if (this.customSettings == null)
            {
                this.Read();
            }

            string tag = null;
            // A present but empty Tag attribute returns an empty string, while a missing attribute
            // returns null.
            if (this.customSettings.ContainsKey(key) && this.customSettings[key].HasAttribute(TagAttributeName))
            {
                tag = this.customSettings[key].GetAttribute(TagAttributeName);
            }

            this.tracing.LeaveService(tag);
            return tag;
        }

        /// <summary>
        /// Sets the tag of a setting.
        /// </summary>
        /// <param name="key">The key of the custom setting.</param>
        /// <param name="tag">The tag.</param>
        /// <exception cref="CustomSettingsException">Custom setting '' does not exist.</exception>
        public void SetTag(string key, string tag)
        {
            this.tracing.EnterService(key);
            if (this.customSettings == null)
            {
                this.Read();
            }

            if (this.customSettings.ContainsKey(key))
            {
                this.customSettings[key].SetAttribute(TagAttributeName, tag);
                // The whole document is written back to the path it was read from, so the new tag
                // persists. Because a key can only exist after a successful load, the document
                // here is always the loaded one.
                this.customSettingsDocument.Save(this.CustomSettingsFile.FullName);
            }
            else
            {
                // Setting a tag never creates a setting; an unknown key, including every key when
                // the file is missing, throws.
                throw new CustomSettingsException($"Custom setting '{key}' does not exist");
            }

            this.tracing.LeaveService();
        }

        #endregion Implementation of ICustomSettings

        #region Private methods

        /// <summary>
        /// Reads the content of <see cref="customSettingsFile"/> and fills the dictionary based on this file.
        /// </summary>
        /// <exception cref="CustomSettingsException">
        /// Custom settings file cannot be read.
        /// </exception>
        private void Read()
        {
            this.tracing.EnterMethod();

            // A file assigned through CustomSettingsFile before the first access is kept and is
            // not replaced by the default path.
            if (this.CustomSettingsFile == null)
            {
                var companyName = OEMSettings.CompanyName ?? "Lanrovel";
                var applicationName = OEMSettings.CurrentApplicationTitle;
                var specialFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                // When no file was assigned, the path is
                // CommonApplicationData\company\application\CustomSettings.xml. For example, with
                // no company name configured it becomes ...\Lanrovel\<application
                // title>\CustomSettings.xml.
                this.CustomSettingsFile = new FileInfo(specialFolder + "\\" + companyName + "\\" + applicationName + "\\"
                    + CustomSettingsFileName);
            }

            // The dictionary is created before the existence check, so a missing file leaves an
            // empty, non-null dictionary and later calls never read again. Lookups then answer
            // false or null rather than failing.
            this.customSettings = new Dictionary<string, XmlElement>();
            if (this.CustomSettingsFile.Exists)
            {
                try
                {
                    this.customSettingsDocument = new XmlDocument();
                    // With no resolver set, external entities and DTDs referenced by the file are
                    // not fetched while loading.
                    this.customSettingsDocument.XmlResolver = null;
                    this.customSettingsDocument.Load(this.CustomSettingsFile.FullName);
                    // Only element children of a root named exactly "CustomSettings" become
                    // settings. Comments and text nodes are skipped, and a file with any other
                    // root yields no settings without an error.
                    if (this.customSettingsDocument.SelectSingleNode("CustomSettings") is XmlElement customSettingsNode)
                    {
                        foreach (var childNode in customSettingsNode.ChildNodes)
                        {
                            if (childNode is XmlElement setting)
                            {
                                string key = setting.Name;
                                // Keys are element names, so two sibling elements with the same
                                // name make Add throw ArgumentException, which the XmlException
                                // catch does not turn into a CustomSettingsException.
                                this.customSettings.Add(key, setting);
                            }
                        }
                    }
                }
                catch (XmlException exception)
                {
                    this.tracing.Exception(exception);
                    throw new CustomSettingsException(this.CustomSettingsFile, "Custom settings file cannot be read.", exception);
                }
            }
            else
            {
                this.tracing.Info("Custom settings file does not exist");
            }

            this.tracing.LeaveMethod();
        }

        #endregion Private methods

        public void StartUp()
        {
        }
    }
}
