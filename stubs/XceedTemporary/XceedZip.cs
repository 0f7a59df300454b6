// Temporary stand-in for the few Xceed Zip/FileSystem members that 010's OEMSettings calls, so the
// framework branch compiles on its own. The stubs-xceed branch brings the Xceed stand-in proper:
// delete this folder when that lands. Entries are read with System.IO.Compression.
using System.IO;
using System.IO.Compression;

namespace Xceed.FileSystem
{
    public abstract class AbstractFile
    {
        public abstract bool Exists { get; }

        public abstract Stream OpenRead();
    }

    public class DiskFile : AbstractFile
    {
        public DiskFile(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }

        public override bool Exists => File.Exists(FullName);

        public override Stream OpenRead() => File.OpenRead(FullName);
    }
}

namespace Xceed.Zip
{
    using Xceed.FileSystem;

    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }

    public class ZipArchive
    {
        private readonly AbstractFile file;

        public ZipArchive(AbstractFile file)
        {
            this.file = file;
        }

        public string DefaultDecryptionPassword { get; set; }

        public AbstractFile GetFile(string name) => new ZippedFile(file, name);

        private class ZippedFile : AbstractFile
        {
            private readonly AbstractFile archive;
            private readonly string name;

            public ZippedFile(AbstractFile archive, string name)
            {
                this.archive = archive;
                this.name = name;
            }

            public override bool Exists
            {
                get
                {
                    using (var zip = new System.IO.Compression.ZipArchive(archive.OpenRead(), ZipArchiveMode.Read))
                        return zip.GetEntry(name) != null;
                }
            }

            public override Stream OpenRead()
            {
                var copy = new MemoryStream();
                using (var zip = new System.IO.Compression.ZipArchive(archive.OpenRead(), ZipArchiveMode.Read))
                using (var entry = zip.GetEntry(name).Open())
                    entry.CopyTo(copy);
                copy.Position = 0;
                return copy;
            }
        }
    }
}
