/*
 * Keeps a default text and one translation per culture. ReadFromXml replaces all of it from the
 * same-named child elements of a parent, and WriteToXml appends them back with the default first.
 * An element without a Lang attribute sets the default text; any other element adds a translation.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace LanrovelPackage.Manifest
{
    /// <summary>
    /// A text of a package manifest with its translations: the invariant text, and one text per
    /// culture, written as elements of one name, the translations with a "Lang" attribute.
    /// </summary>
    public class LocalizedText
    {
        private const string LanguageAttribute = "Lang";

        /// <summary>
        /// CultureInfo compares by culture name, so each culture holds one text, and setting it
        /// again overwrites it.
        /// </summary>
        private readonly Dictionary<CultureInfo, string> localizedTexts = new Dictionary<CultureInfo, string>();

        public string Text { get; set; } = string.Empty;

        public IEnumerable<CultureInfo> Cultures => this.localizedTexts.Keys;

        /// <summary>
        /// Null for a culture without a translation.
        /// </summary>
        public string GetLocalizedText(CultureInfo culture)
        {
            // The null check returns null for a null culture instead of letting the dictionary
            // throw.
            return culture != null && this.localizedTexts.TryGetValue(culture, out var text) ? text : null;
        }

        public void SetLocalizedText(CultureInfo culture, string text)
        {
            this.localizedTexts[culture] = text;
        }

        public void RemoveLocalizedText(CultureInfo culture)
        {
            this.localizedTexts.Remove(culture);
        }

        public void ClearLocalizations()
        {
            this.localizedTexts.Clear();
        }

        internal void ReadFromXml(XmlNode parent, string name)
        {
            // Both parts are reset first, so missing elements leave an empty text and no
            // translations.
            this.Text = string.Empty;
            this.localizedTexts.Clear();
            foreach (XmlElement element in parent.SelectNodes(name))
            {
                if (element.HasAttribute(LanguageAttribute))
                {
                    // When a Lang value occurs twice, the later element wins, as does the last
                    // untagged element for Text.
                    this.localizedTexts[new CultureInfo(element.GetAttribute(LanguageAttribute))] = element.InnerText;
                }
                else
                {
                    this.Text = element.InnerText;
                }
            }
        }

        internal void WriteToXml(XmlNode parent, string name)
        {
            var document = parent.OwnerDocument;
            var element = document.CreateElement(name);
            // A null Text is written as empty, so it reads back as "" rather than null.
            element.InnerText = this.Text ?? string.Empty;
            parent.AppendChild(element);
            foreach (var text in this.localizedTexts)
            {
                element = document.CreateElement(name);
                // The culture's Name is what ReadFromXml passes back to the CultureInfo
                // constructor.
                element.SetAttribute(LanguageAttribute, text.Key.Name);
                element.InnerText = text.Value;
                parent.AppendChild(element);
            }
        }
    }
}
