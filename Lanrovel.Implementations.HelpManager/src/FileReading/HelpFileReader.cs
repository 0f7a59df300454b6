using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Lanrovel.Engineering;
using Lanrovel.Services.Configuration;

namespace Lanrovel.Implementations.HelpManager.FileReading
{
    /// <summary>
    /// Finds the installed help files of the current language and reads their maps. The help
    /// packages install each help file X with its maps beside it (see the online help import):
    /// X_DMap.xml names what X is the help of (elements EncodedType and DeviceLib, matched as
    /// prefixes of an encoded type; TechApplication, SoftwareProduct and CommonModule, matched by
    /// name), X_fbMap.xml maps keywords and X_dlgMap.xml dialog reference names to topic ids
    /// (Topic elements with Key and Id), X_TpMap.xml lists the topics (Topic elements with Key).
    /// The files sit under Help/&lt;language&gt; in the application directory, the language being
    /// the two-letter name of the user interface culture, English where that folder is missing.
    /// </summary>
    internal abstract class HelpFileReader
    {
        private readonly string pattern;

        private List<KeyValuePair<string, XElement>> deviceMaps;

        protected HelpFileReader(string pattern)
        {
            this.pattern = pattern;
        }

        /// <summary>
        /// Reads the help files again in the language now set.
        /// </summary>
        public void SetCurrentHelpFileCulture()
        {
            this.deviceMaps = null;
        }

        public int GetTopicIdFromFbMap(string helpFile, string keyword)
        {
            return GetTopicId(helpFile, "_fbMap.xml", keyword);
        }

        public int GetTopicIdFromDialogMap(string helpFile, string referenceName)
        {
            return GetTopicId(helpFile, "_dlgMap.xml", referenceName);
        }

        public bool CheckHelpTopicExists(string topic, string helpFile)
        {
            var file = this.GetHelpFileByHelpFileName(helpFile);
            return file != null && Topics(file, "_TpMap.xml").Any(t => string.Equals((string)t.Attribute("Key"), topic, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The installed help file whose name ends with the given name, which may hold wild cards.
        /// </summary>
        public string GetHelpFileByHelpFileName(string helpFileName)
        {
            var folder = HelpFolder();
            if (string.IsNullOrEmpty(helpFileName) || folder == null)
            {
                return null;
            }

            return Directory.GetFiles(folder, "*" + Path.GetFileName(helpFileName), SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault();
        }

        protected string FindByPrefix(string element, string encodedType)
        {
            return string.IsNullOrEmpty(encodedType) ? null : this.Find(element, value => encodedType.StartsWith(value, StringComparison.OrdinalIgnoreCase));
        }

        protected string FindByName(string element, string name)
        {
            return string.IsNullOrEmpty(name) ? null : this.Find(element, value => string.Equals(value, name, StringComparison.OrdinalIgnoreCase));
        }

        private string Find(string element, Func<string, bool> matches)
        {
            // The longest matching entry wins, so a help file of one device type goes before the
            // help file of its product line.
            return this.DeviceMaps()
                .SelectMany(map => map.Value.Elements(element).Select(e => new { File = map.Key, Value = e.Value.Trim() }))
                .Where(entry => entry.Value.Length > 0 && matches(entry.Value))
                .OrderByDescending(entry => entry.Value.Length)
                .Select(entry => entry.File)
                .FirstOrDefault();
        }

        private List<KeyValuePair<string, XElement>> DeviceMaps()
        {
            if (this.deviceMaps != null)
            {
                return this.deviceMaps;
            }

            var maps = new List<KeyValuePair<string, XElement>>();
            var folder = HelpFolder();
            if (folder != null)
            {
                foreach (var file in Directory.GetFiles(folder, this.pattern, SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                {
                    var map = MapFile(file, "_DMap.xml");
                    if (File.Exists(map))
                    {
                        maps.Add(new KeyValuePair<string, XElement>(file, XDocument.Load(map).Root));
                    }
                }
            }

            return this.deviceMaps = maps;
        }

        private static int GetTopicId(string helpFile, string suffix, string key)
        {
            if (string.IsNullOrEmpty(helpFile) || string.IsNullOrEmpty(key))
            {
                return 0;
            }

            var topic = Topics(helpFile, suffix).FirstOrDefault(t => string.Equals((string)t.Attribute("Key"), key.Trim(), StringComparison.OrdinalIgnoreCase));
            int id;
            return topic != null && int.TryParse((string)topic.Attribute("Id"), NumberStyles.Integer, CultureInfo.InvariantCulture, out id) ? id : 0;
        }

        private static IEnumerable<XElement> Topics(string helpFile, string suffix)
        {
            var map = MapFile(helpFile, suffix);
            return File.Exists(map) ? XDocument.Load(map).Root.Elements("Topic") : Enumerable.Empty<XElement>();
        }

        private static string MapFile(string helpFile, string suffix)
        {
            return Path.Combine(Path.GetDirectoryName(helpFile), Path.GetFileNameWithoutExtension(helpFile) + suffix);
        }

        private static string HelpFolder()
        {
            var configuration = SystemManager.GetService<IConfiguration>();
            var applicationDirectory = configuration == null ? null : configuration.GetValue("ApplicationDirectory", (string)null);
            if (applicationDirectory == null)
            {
                return null;
            }

            var language = CultureSettings.Language ?? CultureInfo.CurrentUICulture;
            var folder = Path.Combine(applicationDirectory, "Help", language.TwoLetterISOLanguageName);
            if (!Directory.Exists(folder))
            {
                folder = Path.Combine(applicationDirectory, "Help", "en");
            }

            return Directory.Exists(folder) ? folder : null;
        }
    }
}
