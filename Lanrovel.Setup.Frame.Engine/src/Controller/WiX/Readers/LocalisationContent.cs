/*
 * Holds the translated strings for one culture as a key-to-text map. The WXL reader fills it entry
 * by entry, and callers look strings up through the indexer.
 */
using System.Collections.Generic;
using Lanrovel.Setup.Frame.Contracts;
using System.Globalization;

namespace Lanrovel.Setup.Frame.Engine.Controller.WiX.Readers {
    public class LocalisationContent : ILocalisationContent {
        private readonly Dictionary<string, string> text;
        public LocalisationContent(CultureInfo culture) {
            this.Culture = culture;
            this.text = new Dictionary<string, string>();
        }

        public CultureInfo Culture { get; }

        /// <summary>
        /// A missing key returns null rather than throwing.
        /// </summary>
        public string this[string key] => text.ContainsKey(key) ? text[key] : null;

        /// <summary>
        /// A later value for the same key replaces the earlier one, so the last duplicate wins.
        /// </summary>
        public void Append(string key, string translation) {
            if (text.ContainsKey(key)) {
                text[key] = translation;
            }
            else {
                text.Add(key, translation);
            }
        }
    }
}
