/*
 * Verifies that the installation folder is unchanged by comparing each file listed in the
 * validation XML with a fresh CRC of its bytes. CreateValidationFile and UpdateValidationFile both
 * go through Write, which rebuilds the whole document from a list of names, so an update keeps
 * only the listed names and drops any other content. IsInstallationValid reads back the same Name
 * and Crc attributes that Write produces. Checksums come from the imported ChecksumCalculation,
 * which must be set before any checksum is taken.
 */
namespace Lanrovel.Safety.InstallationVerification
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using Lanrovel.Safety.Model;
    using Lanrovel.Safety.Services;

    /// <summary>
    /// Checks that the safety editor's installation is unchanged: the validation file
    /// "SafetyInstallation.xml" in the installation folder lists each installed assembly with its
    /// checksum, and the installation is valid only while every listed file is there with that
    /// checksum.
    /// </summary>
    [Export(typeof(IInstallationVerification))]
    internal class InstallationVerification : IInstallationVerification
    {
        public const string ValidationFileName = "SafetyInstallation.xml";

        [Import]
        internal IChecksumCalculation ChecksumCalculation { get; set; }

        /// <summary>Lists every assembly of the folder with its checksum.</summary>
        public FileInfo CreateValidationFile(DirectoryInfo installDirectory)
        {
            // Only top-level .dll files are listed, sorted by name ignoring case, so the file's
            // order does not depend on how the file system returns them.
            var files = installDirectory.GetFiles("*.dll").Select(f => f.Name).OrderBy(n => n, System.StringComparer.OrdinalIgnoreCase);
            return this.Write(new FileInfo(Path.Combine(installDirectory.FullName, ValidationFileName)), files, installDirectory);
        }

        /// <summary>
        /// Renews the checksums of the files a validation file lists; with a schema, the file is
        /// first validated against it, and one that does not match throws.
        /// </summary>
        public FileInfo UpdateValidationFile(FileInfo verificationFile, FileInfo schemaFile, DirectoryInfo installDirectory)
        {
            var document = XDocument.Load(verificationFile.FullName);
            if (schemaFile != null && schemaFile.Exists)
            {
                var schemas = new XmlSchemaSet();
                schemas.Add(null, schemaFile.FullName);
                // With no handler given, the first schema error throws, and the file is left
                // unwritten.
                document.Validate(schemas, null);
            }

            // Only names already in File elements are kept, so a newly installed assembly is not
            // added.
            return this.Write(verificationFile, document.Root.Elements("File").Select(f => (string)f.Attribute("Name")).ToList(), installDirectory);
        }

        public OperationResult IsInstallationValid(DirectoryInfo installDirectory)
        {
            var validationFile = new FileInfo(Path.Combine(installDirectory.FullName, ValidationFileName));
            if (!validationFile.Exists)
            {
                return new OperationResult(false, "The validation file " + ValidationFileName + " is missing.");
            }

            var messages = new List<string>();
            try
            {
                foreach (var entry in XDocument.Load(validationFile.FullName).Root.Elements("File"))
                {
                    var name = (string)entry.Attribute("Name");
                    var file = new FileInfo(Path.Combine(installDirectory.FullName, name ?? string.Empty));
                    // The empty-string fallback only keeps Path.Combine from throwing; an entry
                    // without a Name is reported as missing.
                    if (name == null || !file.Exists)
                    {
                        messages.Add("The file " + name + " is missing.");
                    }
                    else if (!Checksum.TryParse((string)entry.Attribute("Crc"), out Checksum stored) || !stored.Equals(this.ChecksumOf(file)))
                    {
                        // A Crc attribute that does not parse is reported the same way as a
                        // checksum mismatch.
                        messages.Add("The file " + name + " was changed.");
                    }
                }
            }
            catch (XmlException exception)
            {
                // Loading happens before the loop, so only an unreadable XML file lands here, and
                // its parser message becomes the result.
                messages.Add(exception.Message);
            }

            // An installation with no File entries at all counts as valid.
            return messages.Count == 0 ? new OperationResult(true) : new OperationResult(false, messages);
        }

        private FileInfo Write(FileInfo validationFile, IEnumerable<string> fileNames, DirectoryInfo installDirectory)
        {
            // Crc is written in the Checksum text form, for example 0x1234 becomes "0x00001234",
            // which Checksum.TryParse reads back.
            new XDocument(new XElement("Installation", fileNames.Select(name => new XElement(
                "File",
                new XAttribute("Name", name),
                new XAttribute("Crc", this.ChecksumOf(new FileInfo(Path.Combine(installDirectory.FullName, name))).ToString()))))).Save(validationFile.FullName);
            // Refresh so Exists and Length describe the saved file, not the state cached when the
            // FileInfo was created.
            validationFile.Refresh();
            return validationFile;
        }

        /// <summary>
        /// The whole file is read into memory and checksummed with no base checksum.
        /// </summary>
        private Checksum ChecksumOf(FileInfo file) => this.ChecksumCalculation.CalculateChecksum(File.ReadAllBytes(file.FullName));
    }
}
