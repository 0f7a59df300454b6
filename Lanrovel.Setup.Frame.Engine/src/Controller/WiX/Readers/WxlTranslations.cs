/*
 * Caches one WxlFileReader per culture name, so each culture's file is parsed at most once. Every
 * reader shares the same file name and base folder.
 */
using Lanrovel.Setup.Frame.Contracts;
using System.Collections.Generic;
using System.Globalization;

namespace Lanrovel.Setup.Frame.Engine.Controller.WiX.Readers {
    public class WxlTranslations : IWxlTranslations {
        private readonly string fileName, baseFolder;
        private readonly Dictionary<string, WxlFileReader> readers;
        public WxlTranslations(string fileName, string baseFolder = null) {
            this.baseFolder = baseFolder;
            this.fileName = fileName;
            this.readers = new Dictionary<string, WxlFileReader>();
        }

        public ILocalisationContent this[CultureInfo ci] {
            get {
                // The key is ci.Name, so separate CultureInfo objects for the same culture share
                // one reader.
                if (!this.readers.ContainsKey(ci.Name)) {
                    // BaseFolder is set here, before Translations first resolves the path.
                    this.readers.Add(ci.Name, new WxlFileReader(ci, fileName) { BaseFolder = this.baseFolder});
                }
                return this.readers[ci.Name].Translations;
            }
        }
    }
}
