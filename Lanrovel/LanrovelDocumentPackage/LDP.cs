using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using DorsaVo;

namespace LanrovelDocumentPackage
{
    /// <summary>
    /// A description package (.ldp): a zip file holding LXD main documents, for each the string
    /// tables of its other cultures and its data files, and a manifest "Package.xml" with the
    /// package's type, version and properties. Entries: "Device.lxd", "Device.lxd.files/StringTables/de-DE.lxd",
    /// "Device.lxd.files/Data/...".
    /// </summary>
    public class LDP
    {
        private const string ManifestName = "Package.xml";
        private const string StringTablesFolder = ".files/StringTables/";
        private const string DataFolder = ".files/Data/";

        private ZipArchive archive;
        private bool writable;
        private string type;

        /// <summary>How much of the string tables <see cref="GetLXD(string, IList{CultureInfo}, StringTableType)"/> takes in.</summary>
        public enum StringTableType
        {
            /// <summary>The texts, into the document's dictionaries.</summary>
            DescriptionObject,

            /// <summary>Only the texts; string tables hold no more than that here.</summary>
            CDATAOnly,
        }

        /// <summary>The path of the package file.</summary>
        public string PackageFilePath { get; private set; }

        /// <summary>The version of the package.</summary>
        public Version Version { get; private set; } = new Version(1, 0, 0, 0);

        /// <summary>The properties of the package.</summary>
        public IDictionary<string, string> PropertyBag { get; } = new Dictionary<string, string>();

        /// <summary>Opens a package file; with write access it is updated on <see cref="Close"/>.</summary>
        public void Open(string path, FileAccess access)
        {
            this.PackageFilePath = path;
            this.writable = access != FileAccess.Read;
            this.archive = this.writable ? ZipFile.Open(path, ZipArchiveMode.Update) : ZipFile.OpenRead(path);
            ZipArchiveEntry manifest = this.archive.GetEntry(ManifestName);
            if (manifest == null && this.writable && this.archive.Entries.Count == 0)
            {
                // Opening a new file for writing starts an empty package.
                return;
            }

            if (manifest == null)
            {
                throw new InvalidDataException(path + " is no description package: it has no " + ManifestName + ".");
            }

            XmlDocument document = new XmlDocument();
            using (Stream stream = manifest.Open())
            {
                document.Load(stream);
            }

            this.type = document.DocumentElement.GetAttribute("Type");
            this.Version = new Version(document.DocumentElement.GetAttribute("Version"));
            foreach (XmlElement property in document.DocumentElement.GetElementsByTagName("Property"))
            {
                this.PropertyBag[property.GetAttribute("Name")] = property.GetAttribute("Value");
            }
        }

        /// <summary>Creates a new package file of a type, e.g. "LDP/Motor".</summary>
        public void Create(string path, string packageType)
        {
            this.PackageFilePath = path;
            this.type = packageType;
            this.writable = true;
            File.Delete(path);
            this.archive = ZipFile.Open(path, ZipArchiveMode.Update);
        }

        /// <summary>Writes the manifest of a package opened for writing, and closes the file.</summary>
        public void Close()
        {
            if (this.archive == null)
            {
                return;
            }

            if (this.writable)
            {
                this.archive.GetEntry(ManifestName)?.Delete();
                using (Stream stream = this.archive.CreateEntry(ManifestName).Open())
                using (XmlWriter writer = XmlWriter.Create(stream, LXDWriter.GetDefaultXmlWriterSettings()))
                {
                    writer.WriteStartElement("LDP");
                    writer.WriteAttributeString("Type", this.type ?? string.Empty);
                    writer.WriteAttributeString("Version", this.Version.ToString());
                    foreach (KeyValuePair<string, string> property in this.PropertyBag)
                    {
                        writer.WriteStartElement("Property");
                        writer.WriteAttributeString("Name", property.Key);
                        writer.WriteAttributeString("Value", property.Value);
                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                }
            }

            this.archive.Dispose();
            this.archive = null;
        }

        public void SetPackageVersion(Version version) => this.Version = version;

        /// <summary>Adds an LXD file with the string tables and data files beside it (see <see cref="LXDFileStructure.IdentifyLXDFileStructure"/>).</summary>
        public void AddMainDocumentFile(string path) => this.Add(LXDFileStructure.IdentifyLXDFileStructure(path));

        /// <summary>Adds a main document with its string tables and data files.</summary>
        public void Add(LXDFileStructure lxdFileStructure)
        {
            string name = Path.GetFileName(lxdFileStructure.MainDocumentPath);
            foreach (ZipArchiveEntry entry in this.archive.Entries.Where(entry => entry.FullName == name || entry.FullName.StartsWith(name + ".files/", StringComparison.Ordinal)).ToList())
            {
                // A document added again replaces the one before, with its string tables and data.
                entry.Delete();
            }

            this.archive.CreateEntryFromFile(lxdFileStructure.MainDocumentPath, name);
            foreach (KeyValuePair<CultureInfo, string> stringTable in lxdFileStructure.StringTablePathList)
            {
                this.archive.CreateEntryFromFile(stringTable.Value, name + StringTablesFolder + stringTable.Key.Name + "." + LXD.StandardFileExtension);
            }

            foreach (string dataFile in lxdFileStructure.DataFilePathList)
            {
                this.archive.CreateEntryFromFile(dataFile, name + DataFolder + Path.GetFileName(dataFile));
            }
        }

        /// <summary>The names of the main documents.</summary>
        public IList<string> GetMainDocumentNames()
        {
            return this.archive.Entries.Where(entry => !entry.FullName.Contains("/") && entry.FullName != ManifestName).Select(entry => entry.FullName).ToList();
        }

        /// <summary>A main document, with the texts of its own culture only.</summary>
        public LXD GetMainDocument(string name) => this.Read(name, name);

        /// <summary>See <see cref="GetMainDocument"/>.</summary>
        public LXD GetLXD(string name) => this.GetMainDocument(name);

        /// <summary>A main document with the string tables of some cultures read in.</summary>
        public LXD GetLXD(string name, IList<CultureInfo> cultures) => this.GetLXD(name, cultures, StringTableType.DescriptionObject);

        public LXD GetLXD(string name, IList<CultureInfo> cultures, StringTableType stringTableType)
        {
            LXD lxd = this.GetMainDocument(name);
            foreach (CultureInfo culture in cultures)
            {
                if (this.archive.GetEntry(name + StringTablesFolder + culture.Name + "." + LXD.StandardFileExtension) != null)
                {
                    lxd.UpdateDictionaries(this.Read(name + StringTablesFolder + culture.Name + "." + LXD.StandardFileExtension, name));
                }
            }

            return lxd;
        }

        /// <summary>The cultures of the string tables of a main document (its own culture only where it has a string table too).</summary>
        public IList<CultureInfo> GetCulturesOfStringTables(string name)
        {
            return this.GetEntryNames(name + StringTablesFolder).ConvertAll(entry => new CultureInfo(Path.GetFileNameWithoutExtension(entry)));
        }

        /// <summary>The main documents, read for a preview.</summary>
        public IList<LXD> GetPreviewList()
        {
            List<LXD> previews = new List<LXD>();
            foreach (string name in this.GetMainDocumentNames())
            {
                LXD lxd = this.GetMainDocument(name);
                lxd.IsPreviewOnly = true;
                previews.Add(lxd);
            }

            return previews;
        }

        /// <summary>The names of the data files of a main document.</summary>
        public IList<string> GetDataFileNames(string name) => this.GetEntryNames(name + DataFolder);

        /// <summary>Writes data files of a main document (all of them where none are named) into a folder; returns their paths.</summary>
        public IList<string> ExportDataFiles(string name, IList<string> dataFileNames, string targetDirectory)
        {
            Directory.CreateDirectory(targetDirectory);
            return (dataFileNames ?? this.GetDataFileNames(name)).Select(file => this.Export(name + DataFolder + file, Path.Combine(targetDirectory, file))).ToList();
        }

        /// <summary>Writes a main document into a folder; returns its path.</summary>
        public string ExportMainDocument(string name, string targetDirectory)
        {
            Directory.CreateDirectory(targetDirectory);
            return this.Export(name, Path.Combine(targetDirectory, name));
        }

        /// <summary>Writes a main document, its string tables ("Name.de-DE.lxd") and data files into a folder.</summary>
        public LXDFileStructure ExportLXDFileStructure(string name, string targetDirectory)
        {
            LXDFileStructure structure = new LXDFileStructure(this.ExportMainDocument(name, targetDirectory));
            foreach (string entry in this.GetEntryNames(name + StringTablesFolder))
            {
                string culture = Path.GetFileNameWithoutExtension(entry);
                string file = Path.GetFileNameWithoutExtension(name) + "." + culture + "." + LXD.StandardFileExtension;
                structure.StringTablePathList.Add(new CultureInfo(culture), this.Export(name + StringTablesFolder + entry, Path.Combine(targetDirectory, file)));
            }

            structure.DataFilePathList.AddRange(this.ExportDataFiles(name, this.GetDataFileNames(name), targetDirectory));
            return structure;
        }

        /// <summary>The XML text of a main document.</summary>
        internal string GetDocumentText(string name)
        {
            using (StreamReader reader = new StreamReader(this.archive.GetEntry(name).Open()))
            {
                return reader.ReadToEnd();
            }
        }

        private List<string> GetEntryNames(string folder)
        {
            return this.archive.Entries.Where(entry => entry.FullName.StartsWith(folder, StringComparison.Ordinal)).Select(entry => entry.FullName.Substring(folder.Length)).ToList();
        }

        private string Export(string entryName, string path)
        {
            this.archive.GetEntry(entryName).ExtractToFile(path, true);
            return path;
        }

        private LXD Read(string entryName, string documentName)
        {
            ZipArchiveEntry entry = this.archive.GetEntry(entryName) ?? throw new FileNotFoundException(entryName + " is not in " + this.PackageFilePath);
            using (Stream stream = entry.Open())
            {
                LXD lxd = new LXDReader().Read(stream);
                lxd.FileName = documentName;
                lxd.FileInfo = new FileInfo(this.PackageFilePath);
                return lxd;
            }
        }
    }
}
