/*
 * Loads a zip package fully into memory, keyed by entry path with case ignored. It deserializes
 * the main XML document and every per-culture resource document into elements handed to a
 * SafetyDocument. The archive is closed before Open returns, so later image reads are served from
 * the held bytes alone. Open is the only way to build an instance.
 */
namespace Lanrovel.Safety.Documents
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Xml.Serialization;
    using Lanrovel.Safety.Documents.LanrovelSafetyDocument;

    /// <summary>
    /// A safety package: a zip archive holding the safety document "SafetyDocument.xml", its
    /// resource documents "SafetyDocument.&lt;culture&gt;.xml" (for example
    /// "SafetyDocument.de.xml") and the images of the parameter groups.
    /// </summary>
    public class SafetyPackage
    {
        public const string MainDocumentName = "SafetyDocument.xml";

        /// <summary>
        /// Every non-folder entry's bytes, keyed by full entry path including folders; lookups
        /// ignore case.
        /// </summary>
        private readonly Dictionary<string, byte[]> files;

        private SafetyPackage(Dictionary<string, byte[]> files, SafetyDocument safetyDocument)
        {
            this.files = files;
            this.SafetyDocument = safetyDocument;
        }

        public SafetyDocument SafetyDocument { get; private set; }

        /// <summary>Reads the whole package; a package without a safety document throws.</summary>
        public static SafetyPackage Open(FileInfo packageFile)
        {
            var files = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
            using (ZipArchive archive = ZipFile.OpenRead(packageFile.FullName))
            {
                // Folder entries have an empty Name and are skipped; an entry path seen twice
                // keeps the later bytes.
                foreach (ZipArchiveEntry entry in archive.Entries.Where(e => e.Name.Length > 0))
                {
                    using (var stream = entry.Open())
                    using (var memory = new MemoryStream())
                    {
                        stream.CopyTo(memory);
                        files[entry.FullName] = memory.ToArray();
                    }
                }
            }

            // Checked only after the whole archive is read, so a package without the main document
            // fails here and nothing is kept.
            if (!files.ContainsKey(MainDocumentName))
            {
                throw new InvalidDataException("The safety package holds no " + MainDocumentName + ".");
            }

            var resources = new Dictionary<string, SafetyDocumentElement>(StringComparer.OrdinalIgnoreCase);
            foreach (var file in files.Where(f => f.Key != MainDocumentName && f.Key.StartsWith("SafetyDocument.", StringComparison.OrdinalIgnoreCase)
                                                   && f.Key.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)))
            {
                // Cuts off the prefix and the extension: "SafetyDocument.de.xml" has 21
                // characters, so Substring(15, 21 - 15 - 4) gives "de".
                string culture = file.Key.Substring("SafetyDocument.".Length, file.Key.Length - "SafetyDocument.".Length - ".xml".Length);
                resources[culture] = Read(file.Value);
            }

            // Resources are deserialized before the main document; any file that fails to
            // deserialize makes Open throw.
            return new SafetyPackage(files, new SafetyDocument(Read(files[MainDocumentName]), resources));
        }

        /// <summary>The bytes of a file in the package; a missing file throws.</summary>
        public byte[] GetImageFile(string fileName)
        {
            // The name is the full entry path, compared without case.
            if (!this.files.TryGetValue(fileName, out byte[] content))
            {
                throw new FileNotFoundException("The safety package holds no image " + fileName + ".", fileName);
            }

            return content;
        }

        public Image GetImage(string fileName)
        {
            // The stream is left open because an Image made from a stream needs that stream for as
            // long as the image lives.
            return Image.FromStream(new MemoryStream(this.GetImageFile(fileName)));
        }

        private static SafetyDocumentElement Read(byte[] content)
        {
            using (var stream = new MemoryStream(content))
            {
                // XmlSerializer throws InvalidOperationException when the bytes are not a valid
                // SafetyDocumentElement.
                return (SafetyDocumentElement)new XmlSerializer(typeof(SafetyDocumentElement)).Deserialize(stream);
            }
        }
    }
}
