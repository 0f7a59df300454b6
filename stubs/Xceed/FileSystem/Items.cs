// Stand-in for Xceed.FileSystem (not served by any registry): disk, memory and stream files and
// folders over the stores in Store.cs.
using System;
using System.IO;
using System.Threading;

namespace Xceed.FileSystem
{
    public class DiskFile : AbstractFile
    {
        public DiskFile(string fullName) : base(DiskStore.Instance, Path.GetFullPath(fullName))
        {
        }
    }

    public class DiskFolder : AbstractFolder
    {
        public DiskFolder(string fullName) : base(DiskStore.Instance, Path.GetFullPath(fullName))
        {
        }
    }

    /// <summary>A file in memory; a new one lies alone on a drive of its own.</summary>
    public class MemoryFile : AbstractFile
    {
        public MemoryFile() : this(MemoryFolder.NewDrive(), "File")
        {
        }

        internal MemoryFile(Store store, string path) : base(store, path)
        {
        }
    }

    /// <summary>A folder in memory: a new one is the root of a drive of its own; drives named
    /// by the caller are shared by every folder that names them.</summary>
    public class MemoryFolder : AbstractFolder
    {
        private static readonly System.Collections.Generic.Dictionary<string, MemoryStore> Drives =
            new System.Collections.Generic.Dictionary<string, MemoryStore>(StringComparer.OrdinalIgnoreCase);

        private static int driveCount;

        public MemoryFolder() : this(NewDrive(), string.Empty)
        {
        }

        public MemoryFolder(string driveName, string fullName) : this(NamedDrive(driveName), string.Join("/", Store.Segments(fullName)))
        {
        }

        internal MemoryFolder(Store store, string path) : base(store, path)
        {
        }

        internal static MemoryStore NewDrive() => new MemoryStore("Memory" + Interlocked.Increment(ref driveCount) + ":\\");

        private static MemoryStore NamedDrive(string driveName)
        {
            lock (Drives)
            {
                if (!Drives.TryGetValue(driveName, out var drive))
                {
                    drive = new MemoryStore(driveName + ":\\");
                    Drives.Add(driveName, drive);
                }
                return drive;
            }
        }
    }

    /// <summary>A file whose content is a stream the caller holds; the stream stays open.</summary>
    public class StreamFile : AbstractFile
    {
        public StreamFile(Stream stream) : base(new StreamStore(stream), "Stream")
        {
        }
    }

    internal class StreamStore : MemoryStore
    {
        private readonly Stream stream;

        internal StreamStore(Stream stream) : base(string.Empty)
        {
            this.stream = stream;
        }

        internal override bool FileExists(string path) => true;

        internal override long SizeOf(string path) => stream.Length;

        internal override object VersionOf(string path) => null;

        internal override Stream OpenRead(string path, FileShare share)
        {
            if (stream.CanSeek)
            {
                stream.Position = 0;
            }
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            copy.Position = 0;
            return copy;
        }

        internal override Stream OpenWrite(string path, bool append) => new CommitStream(bytes =>
        {
            if (append)
            {
                stream.Seek(0, SeekOrigin.End);
            }
            else
            {
                stream.SetLength(0);
            }
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        });
    }
}
