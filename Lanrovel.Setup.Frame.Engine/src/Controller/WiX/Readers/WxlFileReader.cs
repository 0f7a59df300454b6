/*
 * Parses a WXL localisation file into a LocalisationContent. Parsing happens on the first access
 * to Translations, and the parsed result is cached for later reads.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using Lanrovel.Setup.Frame.Contracts;
using System.Globalization;

namespace Lanrovel.Setup.Frame.Engine.Controller.WiX.Readers {
    public class WxlFileReader : LocalizedFileReader {
        public WxlFileReader(CultureInfo culture, string file) : base(culture, file) {
            this.translationContainer = new Lazy<ILocalisationContent>(GetTranslations);
        }

        private readonly Lazy<ILocalisationContent> translationContainer;
        public ILocalisationContent Translations => this.translationContainer.Value;

        internal void Fill(LocalisationContent container) {
            XDocument doc = XDocument.Load(this.FilePath);
            // Takes the children of the root element that carry an Id, whatever their element name
            // or namespace. XElement.Value joins all nested text, so <String
            // Id="Title">Setup</String> yields the pair ("Title", "Setup").
            var idValuePairs = doc.Elements() // first level
                    .First() // this removes the <WixLocalization /> wrapper
                    .Elements() // the strings must be selected on level2
                    .Where(e => e.Attribute("Id") != null)
                    .Select(e => new {
                        id = e.Attribute("Id")?.Value ?? "", 
                        value = e.Value
                    })
                    .ToArray();
            foreach (var idValuePair in idValuePairs) {
                // Append lets a repeated Id overwrite the earlier entry, so the last one in the
                // file wins.
                container.Append(idValuePair.id, idValuePair.value);
            }
        }

        private ILocalisationContent GetTranslations() {
            var ret = new LocalisationContent(this.Culture);
            this.Fill(ret);
            return ret;
        }
    }
}
