/*
 * Reads a whole text file localised for the current UI culture. When neither the culture copy nor
 * the shared copy exists, it returns an empty string.
 */
using System;
using System.IO;

namespace Lanrovel.Setup.Frame.Engine.Controller.WiX.Readers {
    public class WiXTextFileReader : LocalizedFileReader {
        public WiXTextFileReader(string file) : base(System.Globalization.CultureInfo.CurrentUICulture, file) {

        }

        public string ReadTranslatedText() {
            try {
                return File.Exists(this.FilePath) ? File.ReadAllText(this.FilePath) : "";
            }
            catch (Exception exp) {
                return exp.ToString();
            }
        }
    }
}
