// Stand-in for Xceed.GZip (not served by any registry): a gzip-compressed file seen as its
// uncompressed content, handing on to System.IO.Compression.GZipStream.
using System.IO;
using System.IO.Compression;
using Xceed.FileSystem;

namespace Xceed.GZip
{
    /// <summary>Holds the licence key the code sets; nothing checks it.</summary>
    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }

    /// <summary>Reading gives the uncompressed bytes of the gzip file it wraps.</summary>
    public class GZippedFile : AbstractFile
    {
        private readonly AbstractFile gzipFile;

        public GZippedFile(AbstractFile gzipFile) : base(gzipFile.Store, gzipFile.ItemPath)
        {
            this.gzipFile = gzipFile;
        }

        public override long Size
        {
            get
            {
                using (var stream = OpenRead())
                {
                    long size = 0;
                    var buffer = new byte[81920];
                    for (int count; (count = stream.Read(buffer, 0, buffer.Length)) > 0;)
                    {
                        size += count;
                    }
                    return size;
                }
            }
        }

        public override Stream OpenRead(FileShare share) => new GZipStream(gzipFile.OpenRead(share), CompressionMode.Decompress);

        public override Stream OpenWrite(bool overwrite) => new GZipStream(gzipFile.OpenWrite(true), CompressionMode.Compress);
    }
}
