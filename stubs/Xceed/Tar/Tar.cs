// Stand-in for Xceed.Tar (not served by any registry): a tar archive read as a folder of files in
// memory, handing on to SharpZipLib's tar reader.
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Tar;
using Xceed.FileSystem;
using Xceed.GZip;

namespace Xceed.Tar
{
    /// <summary>Holds the licence key the code sets; nothing checks it.</summary>
    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }

    /// <summary>The root folder of the tar held by a file; its entries are read into memory
    /// when the archive is made.</summary>
    public class TarArchive : AbstractFolder
    {
        public TarArchive(AbstractFile tarFile) : base(Read(tarFile), string.Empty)
        {
        }

        private static MemoryStore Read(AbstractFile tarFile)
        {
            var store = new MemoryStore("\\");
            using (var stream = tarFile.OpenRead())
            using (var tar = new TarInputStream(stream, null))
            {
                for (var entry = tar.GetNextEntry(); entry != null; entry = tar.GetNextEntry())
                {
                    var path = store.Combine(string.Empty, entry.Name);
                    if (path.Length == 0)
                    {
                        continue;
                    }
                    if (entry.IsDirectory)
                    {
                        store.CreateFolder(path);
                    }
                    else
                    {
                        var content = new MemoryStream();
                        tar.CopyEntryContents(content);
                        store.Put(path, content.ToArray());
                    }
                }
            }
            return store;
        }
    }

    public static class QuickTar
    {
        /// <summary>Extracts the files of a tar (gzip-compressed or not, as its first bytes tell) that
        /// match the filters into the destination folder, which is made where missing; without
        /// preservePaths all land in that folder itself.</summary>
        public static void Untar(string tarFileName, string destinationFolder, bool replaceExistingFiles, bool recursive, bool preservePaths, bool createDestinationFolder, params string[] filesToExtract)
        {
            AbstractFile file = new DiskFile(tarFileName);
            using (var stream = file.OpenRead())
            {
                if (stream.ReadByte() == 0x1f && stream.ReadByte() == 0x8b)
                {
                    file = new GZippedFile(file);
                }
            }
            var archive = new TarArchive(file);
            var destination = new DiskFolder(destinationFolder);
            foreach (var entry in archive.GetFiles(recursive, filesToExtract))
            {
                var folder = preservePaths ? destination.GetFolder(entry.ParentFolder.FullName) : destination;
                entry.CopyTo(folder, replaceExistingFiles);
            }
        }
    }
}
