/*
 * Collects fixed file names and extensions as public string constants. The extension values
 * include the leading dot, while the name values are complete file names.
 */
namespace Lanrovel.Implementations.Packages {
    public static class FileNames {
        public const string DictionaryFileName = "packages.dictionary";
        public const string DictionaryHashFileName = "packages.dictionary.chk";
        public const string DictionaryViewFileName = "PackageDictionaryView.xml";
        public const string PackageFileExtension = ".lpk";
        public const string HashFileExtension = ".chk";
        public const string ManifestExtension = ".manifest";
        public const string ToolHintFileName = "ToolHintFile.xml";
        public const string MotorDataExchangeFormatExtension = ".mdxf";
    }
}
