using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Lanrovel.Model.ApplicationData;
using Xceed.FileSystem;

namespace Lanrovel.Implementations.ApplicationData
{
    /// <summary>
    /// An export folder of a loader archive (PlcDesignerExport, VisiWinNetExport, CustomDataExport):
    /// the path its files are stored under on the device and the device it was exported for, as its
    /// ExportFolderContent.xml gives them (the root's StorePath, Version and Ident as the backup
    /// writes them; the Ident's License and its Compatible entries, each an Ident with its License),
    /// and the number and size of its files.
    /// </summary>
    internal class LfLExportFolder
    {
        public LfLExportFolder(string source, AbstractFolder folder)
        {
            Source = source;
            var files = folder.GetFiles(true).Where(file => !string.Equals(file.Name, ApplicationArchiveHandler.ExportFolderContentFileName, StringComparison.OrdinalIgnoreCase)).ToList();
            NumberOfFiles = files.Count;
            SizeOfFiles = files.Sum(file => file.Size);

            var content = folder.GetFile(ApplicationArchiveHandler.ExportFolderContentFileName);
            if (!content.Exists)
            {
                return;
            }

            var document = new XmlDocument();
            using (var stream = content.OpenRead())
            {
                document.Load(stream);
            }

            var root = document.DocumentElement;
            StorePath = root?.GetAttribute("StorePath");
            var ident = root?["Ident"];
            if (ident == null)
            {
                return;
            }

            var compatible = new List<CompatibleDataPair>();
            foreach (XmlElement pair in ident.SelectNodes("Compatible"))
            {
                compatible.Add(new CompatibleDataPair(pair.GetAttribute("Ident"), pair.GetAttribute("License")));
            }

            Ident = new ArchiveIdent
            {
                IdentFirmware = ident.GetAttribute("Firmware"),
                FirmwareVersion = root["Version"]?.GetAttribute("Firmware"),
                IdentLicense = ident.GetAttribute("License"),
                CompatibleIdent = compatible
            };
        }

        public string Source { get; }

        public string StorePath { get; }

        public int NumberOfFiles { get; }

        public long SizeOfFiles { get; }

        public ArchiveIdent Ident { get; }
    }
}
