// Stand-in for Xceed.FileSystem (not served by any registry): files and folders of one kind of
// store (disk, memory, zip, tar, SFTP) behind one surface; the stores themselves are in Store.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Xceed.FileSystem
{
    /// <summary>A file or folder of a store, found by its path; it need not exist yet.</summary>
    public abstract class FileSystemItem
    {
        internal FileSystemItem(Store store, string path)
        {
            Store = store;
            ItemPath = path;
        }

        internal Store Store { get; }

        internal string ItemPath { get; }

        public string Name => Store.NameOf(ItemPath);

        public string FullName => Store.FullNameOf(ItemPath);

        public abstract bool Exists { get; }

        public bool IsRoot => Store.ParentOf(ItemPath) == null;

        public AbstractFolder ParentFolder
        {
            get
            {
                var parent = Store.ParentOf(ItemPath);
                return parent == null ? null : Store.Folder(parent);
            }
        }

        public AbstractFolder RootFolder
        {
            get
            {
                AbstractFolder folder = this as AbstractFolder ?? ParentFolder;
                while (!folder.IsRoot)
                {
                    folder = folder.ParentFolder;
                }
                return folder;
            }
        }

        /// <summary>The file that holds the store (the zip file of an archive), else null.</summary>
        public AbstractFile HostFile => Store.HostFile;

        public bool HasAttributes => Store.HasAttributes;

        public FileAttributes Attributes
        {
            get => Store.GetAttributes(ItemPath);
            set => Store.SetAttributes(ItemPath, value);
        }

        public abstract void Create();

        public abstract void Delete();

        public override string ToString() => FullName;
    }

    public abstract class AbstractFile : FileSystemItem
    {
        internal AbstractFile(Store store, string path) : base(store, path)
        {
        }

        public override bool Exists => Store.FileExists(ItemPath);

        public virtual long Size => Store.SizeOf(ItemPath);

        /// <summary>Creates the file empty, replacing any content it had.</summary>
        public override void Create() => CreateWrite().Close();

        public override void Delete()
        {
            if (Exists)
            {
                Store.DeleteFile(ItemPath);
            }
        }

        public Stream OpenRead() => OpenRead(FileShare.Read);

        public virtual Stream OpenRead(FileShare share)
        {
            if (!Exists)
            {
                throw new FileNotFoundException("The file does not exist.", FullName);
            }
            return Store.OpenRead(ItemPath, share);
        }

        /// <summary>Opens for writing; overwrite empties the file first, else writing appends.</summary>
        public virtual Stream OpenWrite(bool overwrite) => Store.OpenWrite(ItemPath, !overwrite && Exists);

        public Stream CreateWrite() => CreateWrite(FileShare.None);

        /// <summary>Creates the file, or empties it, and opens it for writing.</summary>
        public Stream CreateWrite(FileShare share) => OpenWrite(true);

        public AbstractFile CopyTo(AbstractFile destination, bool replaceExistingFiles)
        {
            if (destination.Exists && !replaceExistingFiles)
            {
                throw new IOException("The file already exists: " + destination.FullName);
            }
            using (var source = OpenRead())
            using (var target = destination.OpenWrite(true))
            {
                source.CopyTo(target);
            }
            return destination;
        }

        public AbstractFile CopyTo(AbstractFolder destinationFolder, bool replaceExistingFiles) =>
            CopyTo(destinationFolder.GetFile(Name), replaceExistingFiles);
    }

    public abstract class AbstractFolder : FileSystemItem
    {
        internal AbstractFolder(Store store, string path) : base(store, path)
        {
        }

        public override bool Exists => Store.FolderExists(ItemPath);

        public override void Create() => Store.CreateFolder(ItemPath);

        public override void Delete()
        {
            if (Exists)
            {
                Store.DeleteFolder(ItemPath);
            }
        }

        /// <summary>The file at a path below this folder, whether or not it exists.</summary>
        public AbstractFile GetFile(string name) => Store.File(Store.Combine(ItemPath, name));

        /// <summary>The folder at a path below this folder ("\" is this folder).</summary>
        public AbstractFolder GetFolder(string name) => Store.Folder(Store.Combine(ItemPath, name));

        public AbstractFile CreateFile(string name, bool overwrite)
        {
            var file = GetFile(name);
            if (file.Exists && !overwrite)
            {
                throw new IOException("The file already exists: " + file.FullName);
            }
            file.Create();
            return file;
        }

        public AbstractFolder CreateFolder(string name)
        {
            var folder = GetFolder(name);
            folder.Create();
            return folder;
        }

        /// <summary>Files of this folder (and its subfolders when recursive) that pass every filter:
        /// a string is a name pattern such as "*.xml", a NameFilter is applied where its scope says.</summary>
        public AbstractFile[] GetFiles(bool recursive, params object[] filters) =>
            Items(recursive).OfType<AbstractFile>().Where(item => Filter.Passes(item, filters)).ToArray();

        public AbstractFolder[] GetFolders(bool recursive, params object[] filters) =>
            Items(recursive).OfType<AbstractFolder>().Where(item => Filter.Passes(item, filters)).ToArray();

        /// <summary>Copies the files into the destination folder, the subfolders too when recursive.</summary>
        public void CopyFilesTo(AbstractFolder destinationFolder, bool recursive, bool replaceExistingFiles)
        {
            if (!destinationFolder.Exists)
            {
                destinationFolder.Create();
            }
            foreach (var name in Store.FileNames(ItemPath).ToList())
            {
                GetFile(name).CopyTo(destinationFolder.GetFile(name), replaceExistingFiles);
            }
            if (recursive)
            {
                foreach (var name in Store.FolderNames(ItemPath).ToList())
                {
                    GetFolder(name).CopyFilesTo(destinationFolder.GetFolder(name), true, replaceExistingFiles);
                }
            }
        }

        private IEnumerable<FileSystemItem> Items(bool recursive)
        {
            if (!Exists)
            {
                yield break;
            }
            foreach (var name in Store.FileNames(ItemPath).ToList())
            {
                yield return GetFile(name);
            }
            foreach (var name in Store.FolderNames(ItemPath).ToList())
            {
                var folder = GetFolder(name);
                yield return folder;
                if (recursive)
                {
                    foreach (var item in folder.Items(true))
                    {
                        yield return item;
                    }
                }
            }
        }
    }

    public enum FilterScope
    {
        All,
        File,
        Folder,
    }

    /// <summary>Passes the items whose name matches a pattern with * and ?, ignoring case.</summary>
    public class NameFilter
    {
        private readonly Regex regex;

        public NameFilter(string pattern) : this(pattern, FilterScope.All)
        {
        }

        public NameFilter(string pattern, FilterScope scope)
        {
            Scope = scope;
            var text = pattern == "*.*" ? "*" : pattern;
            regex = new Regex("^" + Regex.Escape(text).Replace(@"\*", ".*").Replace(@"\?", ".") + "$",
                RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        }

        public FilterScope Scope { get; }

        internal bool Passes(FileSystemItem item)
        {
            var applies = Scope == FilterScope.All
                || (Scope == FilterScope.File && item is AbstractFile)
                || (Scope == FilterScope.Folder && item is AbstractFolder);
            return !applies || regex.IsMatch(item.Name);
        }
    }

    internal static class Filter
    {
        internal static bool Passes(FileSystemItem item, object[] filters)
        {
            if (filters == null)
            {
                return true;
            }
            foreach (var filter in filters)
            {
                var nameFilter = filter as NameFilter ?? (filter is string pattern ? new NameFilter(pattern, FilterScope.File) : null);
                if (nameFilter != null && !nameFilter.Passes(item))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
