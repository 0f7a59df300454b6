// Stand-in for Xceed.Zip (not served by any registry): a zip archive as a folder, its entries as
// files and folders; the zip is read and written by handing on to DotNetZip (Ionic.Zip).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xceed.FileSystem;

namespace Xceed.Zip
{
    /// <summary>The root folder of the zip held by a file (on disk, in memory, in a stream).
    /// Each change is written to that file at once, or at EndUpdate inside BeginUpdate.</summary>
    public class ZipArchive : ZippedFolder
    {
        /// <summary>Throws InvalidZipStructureException when the file holds no zip; a missing or
        /// empty file is a new, empty archive.</summary>
        public ZipArchive(AbstractFile zipFile) : base(ZipStore.For(zipFile), string.Empty)
        {
            ((ZipStore)Store).Load();
        }

        public AbstractFile ZipFile => HostFile;

        public string DefaultDecryptionPassword
        {
            get => ((ZipStore)Store).DecryptionPassword;
            set => ((ZipStore)Store).DecryptionPassword = value;
        }

        /// <summary>The password new entries are encrypted with; none when empty.</summary>
        public string DefaultEncryptionPassword
        {
            get => ((ZipStore)Store).EncryptionPassword;
            set => ((ZipStore)Store).EncryptionPassword = value;
        }

        public void BeginUpdate() => ((ZipStore)Store).BeginUpdate();

        public void EndUpdate() => ((ZipStore)Store).EndUpdate();
    }

    public class ZippedFolder : AbstractFolder
    {
        internal ZippedFolder(Store store, string path) : base(store, path)
        {
        }
    }

    public class ZippedFile : AbstractFile
    {
        /// <summary>The entry at a path in the zip held by zipFile.</summary>
        public ZippedFile(AbstractFile zipFile, string fullName) : this(ZipStore.For(zipFile), ZipStore.For(zipFile).Combine(string.Empty, fullName))
        {
        }

        internal ZippedFile(Store store, string path) : base(store, path)
        {
        }
    }

    /// <summary>Batches the changes to an archive while it lives, and writes them when disposed.</summary>
    public sealed class AutoBatchUpdate : IDisposable
    {
        private ZipArchive archive;

        public AutoBatchUpdate(ZipArchive archive)
        {
            this.archive = archive;
            archive.BeginUpdate();
        }

        public void Dispose()
        {
            archive?.EndUpdate();
            archive = null;
        }
    }

    /// <summary>One zip file's entries; every archive, file and folder object on the same file
    /// shares it, so that passwords and batches set on one reach the others.</summary>
    internal class ZipStore : TreeStore
    {
        private static readonly Dictionary<string, ZipStore> Stores = new Dictionary<string, ZipStore>(StringComparer.OrdinalIgnoreCase);

        private readonly AbstractFile host;
        private readonly Dictionary<string, byte[]> pending = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        private Ionic.Zip.ZipFile zip;
        private MemoryStream zipSource;
        private object loadedVersion;
        private int batchDepth;

        private ZipStore(AbstractFile host) : base("\\")
        {
            this.host = host;
        }

        internal string DecryptionPassword { get; set; }

        internal string EncryptionPassword { get; set; }

        internal static ZipStore For(AbstractFile host)
        {
            lock (Stores)
            {
                var key = host.GetType().Name + "|" + host.FullName;
                if (host is StreamFile || !Stores.TryGetValue(key, out var store))
                {
                    store = new ZipStore(host);
                    Stores[key] = store;
                }
                return store;
            }
        }

        internal override AbstractFile HostFile => host;

        internal override AbstractFile File(string path) => new ZippedFile(this, path);

        internal override AbstractFolder Folder(string path) => new ZippedFolder(this, path);

        /// <summary>The entries as the host file holds them now (kept while a batch is open).</summary>
        internal Ionic.Zip.ZipFile Load()
        {
            lock (this)
            {
                var version = host.Store.VersionOf(host.ItemPath);
                if (zip != null && (batchDepth > 0 || (version != null && Equals(version, loadedVersion))))
                {
                    return zip;
                }
                pending.Clear();
                loadedVersion = version;
                zipSource = new MemoryStream();
                if (host.Exists)
                {
                    using (var stream = host.OpenRead())
                    {
                        stream.CopyTo(zipSource);
                    }
                }
                if (zipSource.Length == 0)
                {
                    zip = new Ionic.Zip.ZipFile();
                }
                else
                {
                    try
                    {
                        zipSource.Position = 0;
                        zip = Ionic.Zip.ZipFile.Read(zipSource);
                    }
                    catch (Exception exception)
                    {
                        zip = null;
                        throw new InvalidZipStructureException("The file holds no valid zip archive: " + host.FullName, exception);
                    }
                }
                return zip;
            }
        }

        internal void BeginUpdate()
        {
            lock (this)
            {
                Load();
                batchDepth++;
            }
        }

        internal void EndUpdate()
        {
            lock (this)
            {
                if (batchDepth > 0 && --batchDepth == 0)
                {
                    Save();
                }
            }
        }

        private Ionic.Zip.ZipEntry Entry(string path) => Load().Entries.FirstOrDefault(entry =>
            string.Equals(entry.FileName.TrimEnd('/'), path, StringComparison.OrdinalIgnoreCase));

        private IEnumerable<string> EntryPaths(bool folders)
        {
            var paths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var entry in Load().Entries)
            {
                var path = Combine(string.Empty, entry.FileName);
                if (!folders && !entry.IsDirectory)
                {
                    paths.Add(path);
                }
                if (folders)
                {
                    if (entry.IsDirectory)
                    {
                        paths.Add(path);
                    }
                    for (var parent = ParentOf(path); !string.IsNullOrEmpty(parent); parent = ParentOf(parent))
                    {
                        paths.Add(parent);
                    }
                }
            }
            return paths;
        }

        internal override bool FileExists(string path)
        {
            var entry = Entry(path);
            return entry != null && !entry.IsDirectory;
        }

        internal override bool FolderExists(string path) => path.Length == 0 || EntryPaths(true).Contains(path);

        internal override long SizeOf(string path)
        {
            lock (this)
            {
                return pending.TryGetValue(path, out var bytes) ? bytes.LongLength : Entry(path).UncompressedSize;
            }
        }

        /// <summary>Extracts the entry, decrypting it with DefaultDecryptionPassword.</summary>
        internal override Stream OpenRead(string path, FileShare share)
        {
            lock (this)
            {
                if (pending.TryGetValue(path, out var bytes))
                {
                    return new MemoryStream(bytes, false);
                }
                var entry = Entry(path);
                var output = new MemoryStream();
                try
                {
                    if (entry.UsesEncryption)
                    {
                        entry.ExtractWithPassword(output, DecryptionPassword);
                    }
                    else
                    {
                        entry.Extract(output);
                    }
                }
                catch (Ionic.Zip.BadPasswordException exception)
                {
                    throw new InvalidDecryptionPasswordException("Wrong password for " + FullNameOf(path), exception);
                }
                catch (Ionic.Zip.ZipException exception)
                {
                    throw new ZipException("The entry cannot be read: " + FullNameOf(path), exception);
                }
                output.Position = 0;
                return output;
            }
        }

        internal override Stream OpenWrite(string path, bool append)
        {
            var stream = new CommitStream(bytes => Put(path, bytes));
            if (append)
            {
                using (var old = OpenRead(path, FileShare.Read))
                {
                    old.CopyTo(stream);
                }
            }
            return stream;
        }

        private void Put(string path, byte[] bytes)
        {
            lock (this)
            {
                var zipFile = Load();
                var old = Entry(path);
                if (old != null)
                {
                    zipFile.RemoveEntry(old);
                }
                // Encryption here is always the traditional PKZip method whenever a password is
                // set. Unlike Xceed.Zip, which also lets new entries be encrypted with WinZip AES,
                // this stub offers no other method.
                if (string.IsNullOrEmpty(EncryptionPassword))
                {
                    zipFile.Encryption = Ionic.Zip.EncryptionAlgorithm.None;
                    zipFile.Password = null;
                }
                else
                {
                    zipFile.Password = EncryptionPassword;
                    zipFile.Encryption = Ionic.Zip.EncryptionAlgorithm.PkzipWeak;
                }
                zipFile.AddEntry(path, bytes);
                pending[path] = bytes;
                Changed();
            }
        }

        protected override void AddFolder(string path)
        {
            lock (this)
            {
                if (!FolderExists(path))
                {
                    Load().AddDirectoryByName(path);
                    Changed();
                }
            }
        }

        internal override void DeleteFile(string path)
        {
            lock (this)
            {
                Load().RemoveEntry(Entry(path));
                pending.Remove(path);
                Changed();
            }
        }

        internal override void DeleteFolder(string path)
        {
            lock (this)
            {
                var zipFile = Load();
                var prefix = path.Length == 0 ? string.Empty : path + "/";
                foreach (var entry in zipFile.Entries.Where(e => e.FileName.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)).ToList())
                {
                    zipFile.RemoveEntry(entry);
                }
                pending.Clear();
                Changed();
            }
        }

        internal override IEnumerable<string> FileNames(string folderPath) =>
            EntryPaths(false).Where(path => IsChild(folderPath, path)).Select(NameOf).ToList();

        internal override IEnumerable<string> FolderNames(string folderPath) =>
            EntryPaths(true).Where(path => IsChild(folderPath, path)).Select(NameOf).ToList();

        private void Changed()
        {
            if (batchDepth == 0)
            {
                Save();
            }
        }

        /// <summary>Writes the entries to the host file and reads them back from there next time.</summary>
        private void Save()
        {
            var output = new MemoryStream();
            zip.Save(output);
            using (var stream = host.OpenWrite(true))
            {
                output.Position = 0;
                output.CopyTo(stream);
            }
            zip = null;
            pending.Clear();
        }
    }
}
