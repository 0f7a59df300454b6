using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace DorsaVo
{
    /// <summary>
    /// An LXD document: the root element, holding one description (device, device module, motor,
    /// encoder or application), its description information, and the texts of its localized
    /// elements per culture. The document's own culture (<see cref="Lang"/>) has its texts in the
    /// elements; other cultures come from string tables (<see cref="UpdateDictionaries"/>).
    /// </summary>
    public class LXD : LXDElement
    {
        #region Consts

        /// <summary>The name of the root element.</summary>
        public const string LXD_ROOT = "LXD";

        /// <summary>The extension of LXD files, without the dot.</summary>
        public const string StandardFileExtension = "lxd";

        /// <summary>Numbers in LXD files are written and read with the invariant culture.</summary>
        public static readonly IFormatProvider NUMERICFORMATPROVIDER = CultureInfo.InvariantCulture;

        /// <summary>en-US, the culture of elements that belong to no document.</summary>
        public static readonly CultureInfo CiEnUs = new CultureInfo("en-US");

        /// <summary>de-DE.</summary>
        public static readonly CultureInfo CiDeDe = new CultureInfo("de-DE");

        /// <summary>fr-FR.</summary>
        public static readonly CultureInfo CiFrFr = new CultureInfo("fr-FR");

        #endregion

        private readonly Dictionary<CultureInfo, Dictionary<string, string>> dictionaries = new Dictionary<CultureInfo, Dictionary<string, string>>();

        /// <summary>Creates an empty document.</summary>
        public LXD()
            : base(null)
        {
            this._elementName = LXD_ROOT;
        }

        #region Properties

        /// <summary>The schema version attribute.</summary>
        public string SchemaVersion
        {
            get => this.GetAttributeValue("SchemaVersion");
            set => this.AddAttribute("SchemaVersion", value);
        }

        /// <summary>The language of the document's own texts, e.g. "en-US".</summary>
        public string Lang
        {
            get => this.GetAttributeValue("Lang");
            set => this.AddAttribute("Lang", value);
        }

        /// <summary>The culture of the document's own texts; en-US when no language is set.</summary>
        public CultureInfo Culture => string.IsNullOrEmpty(this.Lang) ? CiEnUs : new CultureInfo(this.Lang);

        /// <summary>The cultures with texts: the document's own and those of the string tables read in.</summary>
        public IList<CultureInfo> AvailableLocalizations
        {
            get
            {
                List<CultureInfo> cultures = new List<CultureInfo> { this.Culture };
                foreach (CultureInfo culture in this.dictionaries.Keys)
                {
                    if (!cultures.Contains(culture))
                    {
                        cultures.Add(culture);
                    }
                }

                return cultures;
            }
        }

        /// <summary>The file name (or document name in its package) the document was read from.</summary>
        public string FileName { get; set; }

        /// <summary>The file the document was read from: the LXD file or its package.</summary>
        public FileInfo FileInfo { get; set; }

        /// <summary>Whether only the preview (the identity) of the document was read.</summary>
        public bool IsPreviewOnly { get; internal set; }

        public LXDDescriptionInfo DescriptionInformation => this.GetChild<LXDDescriptionInfo>();

        public LXDDevice Device => this.GetChild<LXDDevice>();

        public LXDDeviceModule DeviceModule => this.GetChild<LXDDeviceModule>();

        public LXDMotor Motor => this.GetChild<LXDMotor>();

        public LXDEncoder Encoder => this.GetChild<LXDEncoder>();

        public LXDApplication Application => this.GetChild<LXDApplication>();

        /// <summary>The string table of a string-table document, <c>null</c> in a main document.</summary>
        public LXDStringTable StringTable => this.GetChild<LXDStringTable>();

        public bool IsDeviceDocument => this.Device != null;

        public bool IsDeviceModuleDocument => this.DeviceModule != null;

        public bool IsMotorDocument => this.Motor != null;

        public bool IsEncoderDocument => this.Encoder != null;

        public bool IsApplicationDocument => this.Application != null;

        #endregion

        #region Localization

        /// <summary>
        /// Takes the texts of a string-table document (its <see cref="StringTable"/>) as the texts
        /// of that document's culture.
        /// </summary>
        public void UpdateDictionaries(LXD stringTableLxd)
        {
            if (stringTableLxd?.StringTable == null)
            {
                return;
            }

            Dictionary<string, string> dictionary;
            if (!this.dictionaries.TryGetValue(stringTableLxd.Culture, out dictionary))
            {
                dictionary = new Dictionary<string, string>();
                this.dictionaries.Add(stringTableLxd.Culture, dictionary);
            }

            foreach (LXDStringTableEntry entry in stringTableLxd.StringTable.StringTableEntries)
            {
                dictionary[entry.RID] = entry.CDATA;
            }
        }

        /// <summary>
        /// The text of a resource id in a culture: from the elements for the document's own
        /// culture, else from that culture's string table; <c>null</c> when there is none.
        /// </summary>
        public string GetLocalizedStringFromDictionary(string rid, CultureInfo culture)
        {
            if (rid == null)
            {
                return null;
            }

            if (culture.Equals(this.Culture))
            {
                string text;
                return this.GetOwnTexts().TryGetValue(rid, out text) ? text : null;
            }

            Dictionary<string, string> dictionary;
            string localized;
            return this.dictionaries.TryGetValue(culture, out dictionary) && dictionary.TryGetValue(rid, out localized) ? localized : null;
        }

        /// <summary>The texts of a culture by resource id (the document's own texts for its culture).</summary>
        internal Dictionary<string, string> GetTexts(CultureInfo culture)
        {
            Dictionary<string, string> dictionary;
            if (culture.Equals(this.Culture))
            {
                return this.GetOwnTexts();
            }

            return this.dictionaries.TryGetValue(culture, out dictionary) ? dictionary : new Dictionary<string, string>();
        }

        private Dictionary<string, string> GetOwnTexts()
        {
            Dictionary<string, string> texts = new Dictionary<string, string>();
            CollectTexts(this, texts);
            return texts;
        }

        private static void CollectTexts(LXDElement element, Dictionary<string, string> texts)
        {
            if (element is LXDLocalizedElement localized && localized.RID != null && !texts.ContainsKey(localized.RID))
            {
                texts.Add(localized.RID, localized.CDATA);
            }

            for (int i = 0; i < element.ChildCount; i++)
            {
                CollectTexts(element.GetChild(i), texts);
            }
        }

        #endregion

        /// <summary>Writes the document; its language attribute names the culture of the texts written.</summary>
        internal override void WriteAttributes(XmlWriter xmlWriter, CultureInfo culture)
        {
            string lang = this.Lang;
            this.Lang = culture.Name;
            base.WriteAttributes(xmlWriter, culture);
            this.Lang = lang;
        }

        internal override void Write(XmlWriter xmlWriter, CultureInfo culture)
        {
            xmlWriter.WriteStartDocument();
            base.Write(xmlWriter, culture);
            xmlWriter.WriteEndDocument();
        }
    }
}
