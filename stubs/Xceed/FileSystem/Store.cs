// Stand-in for Xceed.FileSystem (not served by any registry): the stores that its files and
// folders live in; the disk one works on the disk, the memory one keeps bytes in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Xceed.FileSystem
{
    /// <summary>What one kind of file system gives; items are found by their path in it.</summary>
    internal abstract class Store
    {
        internal abstract string Combine(string folderPath, string relativeName);

        /// <summary>The parent's path, or null at the root.</summary>
        internal abstract string ParentOf(string path);

        internal abstract string NameOf(string path);

        internal abstract string FullNameOf(string path);

        internal abstract AbstractFile File(string path);

        internal abstract AbstractFolder Folder(string path);

        internal abstract bool FileExists(string path);

        internal abstract bool FolderExists(string path);

        internal abstract long SizeOf(string path);

        internal abstract Stream OpenRead(string path, FileShare share);

        /// <summary>Opens for writing, creating the file and its folders where missing.</summary>
        internal abstract Stream OpenWrite(string path, bool append);

        internal abstract void CreateFolder(string path);

        internal abstract void DeleteFile(string path);

        internal abstract void DeleteFolder(string path);

        internal abstract IEnumerable<string> FileNames(string folderPath);

        internal abstract IEnumerable<string> FolderNames(string folderPath);

        /// <summary>Changes whenever the file's content changes; null where that is not known.</summary>
        internal virtual object VersionOf(string path) => null;

        internal virtual AbstractFile HostFile => null;

        internal virtual bool HasAttributes => false;

        internal virtual FileAttributes GetAttributes(string path) => FileAttributes.Normal;

        internal virtual void SetAttributes(string path, FileAttributes attributes)
        {
        }

        internal static string[] Segments(string name) =>
            (name ?? string.Empty).Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries).Where(s => s != ".").ToArray();
    }

    /// <summary>A store whose paths are relative, "a/b/c", with "" as the root; names ignore case.</summary>
    internal abstract class TreeStore : Store
    {
        protected TreeStore(string prefix)
        {
            Prefix = prefix;
        }

        /// <summary>What the full names start with, such as "\" or "drive:\".</summary>
        internal string Prefix { get; }

        internal override string Combine(string folderPath, string relativeName)
        {
            var parts = new List<string>(Segments(folderPath));
            foreach (var segment in Segments(relativeName))
            {
                if (segment == "..")
                {
                    if (parts.Count > 0)
                    {
                        parts.RemoveAt(parts.Count - 1);
                    }
                }
                else
                {
                    parts.Add(segment);
                }
            }
            return string.Join("/", parts);
        }

        internal override string ParentOf(string path)
        {
            if (path.Length == 0)
            {
                return null;
            }
            var index = path.LastIndexOf('/');
            return index < 0 ? string.Empty : path.Substring(0, index);
        }

        internal override string NameOf(string path) => path.Substring(path.LastIndexOf('/') + 1);

        internal override string FullNameOf(string path) => Prefix + path.Replace('/', '\\');

        internal override void CreateFolder(string path)
        {
            for (var folder = path; !string.IsNullOrEmpty(folder); folder = ParentOf(folder))
            {
                AddFolder(folder);
            }
        }

        /// <summary>Adds one folder entry; its parents are added by the caller.</summary>
        protected abstract void AddFolder(string path);

        protected bool IsChild(string folderPath, string path) =>
            path.Length > 0 && string.Equals(ParentOf(path), folderPath, StringComparison.OrdinalIgnoreCase);

        protected static bool IsBelow(string folderPath, string path) =>
            folderPath.Length == 0 || path.StartsWith(folderPath + "/", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>Files kept as bytes in memory, one store a drive.</summary>
    internal class MemoryStore : TreeStore
    {
        private readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> folders = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        internal MemoryStore(string prefix) : base(prefix)
        {
        }

        internal override AbstractFile File(string path) => new MemoryFile(this, path);

        internal override AbstractFolder Folder(string path) => new MemoryFolder(this, path);

        internal override bool FileExists(string path)
        {
            lock (files)
            {
                return files.ContainsKey(path);
            }
        }

        internal override bool FolderExists(string path)
        {
            lock (files)
            {
                return path.Length == 0 || folders.Contains(path);
            }
        }

        internal override long SizeOf(string path) => Bytes(path).LongLength;

        internal override object VersionOf(string path) => FileExists(path) ? Bytes(path) : null;

        /// <summary>
        /// The share argument is ignored here, unlike DiskStore, where FileStream enforces it. Each
        /// reader gets the stored array as it stands, and a writer replaces that array only when
        /// its CommitStream is closed.
        /// </summary>
        internal override Stream OpenRead(string path, FileShare share) => new MemoryStream(Bytes(path), false);

        internal override Stream OpenWrite(string path, bool append)
        {
            // Nothing is stored until the stream is disposed, so a stream that is never closed
            // leaves the old content, or no file, in place.
            var stream = new CommitStream(bytes => Put(path, bytes));
            if (append)
            {
                var old = Bytes(path);
                stream.Write(old, 0, old.Length);
            }
            return stream;
        }

        internal void Put(string path, byte[] bytes)
        {
            CreateFolder(ParentOf(path));
            lock (files)
            {
                files[path] = bytes;
            }
        }

        protected override void AddFolder(string path)
        {
            lock (files)
            {
                folders.Add(path);
            }
        }

        internal override void DeleteFile(string path)
        {
            lock (files)
            {
                files.Remove(path);
            }
        }

        internal override void DeleteFolder(string path)
        {
            lock (files)
            {
                foreach (var file in files.Keys.Where(key => IsBelow(path, key)).ToList())
                {
                    files.Remove(file);
                }
                folders.RemoveWhere(folder => IsBelow(path, folder) || string.Equals(folder, path, StringComparison.OrdinalIgnoreCase));
            }
        }

        internal override IEnumerable<string> FileNames(string folderPath)
        {
            lock (files)
            {
                return files.Keys.Where(key => IsChild(folderPath, key)).Select(NameOf).ToList();
            }
        }

        internal override IEnumerable<string> FolderNames(string folderPath)
        {
            lock (files)
            {
                return folders.Where(key => IsChild(folderPath, key)).Select(NameOf).ToList();
            }
        }

        private byte[] Bytes(string path)
        {
            lock (files)
            {
                if (files.TryGetValue(path, out var bytes))
                {
                    return bytes;
                }
            }
            throw new FileNotFoundException("The file does not exist.", FullNameOf(path));
        }
    }

    /// <summary>The disk; paths are the full paths of the machine.</summary>
    internal class DiskStore : Store
    {
        internal static readonly DiskStore Instance = new DiskStore();

        internal override string Combine(string folderPath, string relativeName) =>
            Path.GetFullPath(Path.Combine(new[] { folderPath }.Concat(Segments(relativeName)).ToArray()));

        internal override string ParentOf(string path) => Path.GetDirectoryName(path);

        internal override string NameOf(string path) => Path.GetFileName(path);

        internal override string FullNameOf(string path) => path;

        internal override AbstractFile File(string path) => new DiskFile(path);

        internal override AbstractFolder Folder(string path) => new DiskFolder(path);

        internal override bool FileExists(string path) => System.IO.File.Exists(path);

        internal override bool FolderExists(string path) => Directory.Exists(path);

        internal override long SizeOf(string path) => new FileInfo(path).Length;

        internal override object VersionOf(string path) =>
            FileExists(path) ? SizeOf(path) + "|" + System.IO.File.GetLastWriteTimeUtc(path).Ticks : null;

        internal override Stream OpenRead(string path, FileShare share) => new FileStream(path, FileMode.Open, FileAccess.Read, share);

        internal override Stream OpenWrite(string path, bool append)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            return new FileStream(path, append ? FileMode.Append : FileMode.Create, FileAccess.Write);
        }

        internal override void CreateFolder(string path) => Directory.CreateDirectory(path);

        internal override void DeleteFile(string path) => System.IO.File.Delete(path);

        internal override void DeleteFolder(string path) => Directory.Delete(path, true);

        internal override IEnumerable<string> FileNames(string folderPath) => Directory.GetFiles(folderPath).Select(Path.GetFileName);

        internal override IEnumerable<string> FolderNames(string folderPath) => Directory.GetDirectories(folderPath).Select(Path.GetFileName);

        internal override bool HasAttributes => true;

        internal override FileAttributes GetAttributes(string path) => System.IO.File.GetAttributes(path);

        internal override void SetAttributes(string path, FileAttributes attributes) => System.IO.File.SetAttributes(path, attributes);
    }

    /// <summary>A memory stream that hands its bytes on once, when it is closed.</summary>
    internal class CommitStream : MemoryStream
    {
        private Action<byte[]> commit;

        internal CommitStream(Action<byte[]> commit)
        {
            this.commit = commit;
        }

        protected override void Dispose(bool disposing)
        {
            var action = commit;
            commit = null;
            if (action != null)
            {
                action(ToArray());
            }
            base.Dispose(disposing);
        }
    }
}
