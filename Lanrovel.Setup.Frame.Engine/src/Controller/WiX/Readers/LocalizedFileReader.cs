/*
 * Works out where a culture-specific file lives. It prefers a subfolder named after the culture,
 * e.g. base\de-DE\strings.wxl, and otherwise falls back to base\strings.wxl. The path is computed
 * once, on the first read of FilePath, so BaseFolder must be set before that read.
 */
using System;
using System.IO;
using System.Globalization;

namespace Lanrovel.Setup.Frame.Engine.Controller.WiX.Readers {
    public abstract class LocalizedFileReader {
        private readonly string fileName;
        private readonly Lazy<String> filePath;
        protected LocalizedFileReader(CultureInfo culture, string fileName) {
            this.fileName = fileName;
            this.Culture = culture;
            this.filePath = new Lazy<string>(GetFilePath);
        }

        private string GetFilePath() {
            // A blank BaseFolder falls back to the directory of the assembly that declares the
            // runtime type.
            var folder = String.IsNullOrWhiteSpace(this.BaseFolder) ? DefaultBaseFolder : this.BaseFolder;
            var localFile = Path.Combine(folder, this.Culture.Name, this.fileName);
            if (!File.Exists(localFile)) {
                // The shared path is returned even if that file is missing too, so readers check
                // whether it exists.
                localFile = Path.Combine(folder, this.fileName);
            }
            return localFile;
        }

        public CultureInfo Culture { get; }

        public string FilePath => this.filePath.Value;


        private string DefaultBaseFolder => Path.GetDirectoryName(this.GetType().Assembly.Location) ?? "";

        internal string BaseFolder { get; set; }

    }
}
