using System.Globalization;
using System.Xml;
using Lanrovel.Model.Packages;

namespace Lanrovel.Implementations.Packages.Model
{
    /// <summary>
    /// Contains the information about one file in a package.
    /// </summary>
    internal class PackageFileInfo : IPackageFileInfo
    {
        /// <summary>
        /// Returns the filename without path.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Returns the length (size) of the file.
        /// </summary>
        public long Size { get; set; }

        /// <summary>
        /// Returns the hash value of this file.
        /// </summary>
        public IHashValue Hash { get; set; }

        /// <summary>
        /// Returns the relative path of the content folder in a directory.
        /// </summary>
        public string ContentFolder { get; set; }

        #region Xml

        /// <summary>
        /// Name of the node containing the file info.
        /// </summary>
        private const string FileInfoNode = "FileInfo";

        /// <summary>
        /// Name of the node containing the <see cref="Name"/>.
        /// </summary>
        private const string NameNode = "Filename";

        /// <summary>
        /// Name of the node containing the <see cref="Size"/>.
        /// </summary>
        private const string SizeNode = "Size";

        /// <summary>
        /// Name of the node containing the <see cref="Hash"/>.
        /// </summary>
        private const string HashNode = "Hash";

        public void ReadFromXml(XmlNode parent)
        {
            // Initialize state
            Name = null;
            // Size and Hash are reset before the node lookup, so a missing FileInfo node leaves
            // Size 0 and an empty hash while Name stays null.
            Size = 0;
            Hash = new HashValue();

            // Get FileInfo node and verify it
            var fileNode = parent.SelectSingleNode(FileInfoNode);
            // Name stays null when the node is absent, and WriteToXml treats a null Name as
            // "nothing to write".
            if (fileNode == null)
            {
                // Node not existing, no file info available.
                return;
            }
            Name = PackageHelper.Read(fileNode, NameNode);
            long size;
            // An unparsable or missing size keeps the value 0 set above rather than failing the
            // read.
            if (long.TryParse(PackageHelper.Read(fileNode, SizeNode), out size))
            {
                Size = size;
            }
            // By design properties of the package manifest xml shall remain existing on xml write back and on error during parsing, hence no default value handling here

            Hash.Parse(PackageHelper.Read(fileNode, HashNode));
        }

        public void WriteToXml(XmlNode parent)
        {
            // A null Name means no file info was read or set, so no FileInfo node is created at
            // all.
            if (Name == null)
            {
                // No file info available.
                return;
            }

            // Get FileInfo node or create it
            var doc = parent.OwnerDocument;
            if (doc == null)
            {
                throw new PackageReadException("Parent node is not part of an XML document.");
            }

            // An existing FileInfo node is reused and updated in place, so reading and then
            // writing does not produce a duplicate element.
            var fileNode = parent[FileInfoNode];
            if (fileNode == null)
            {
                fileNode = doc.CreateElement(FileInfoNode);
                parent.AppendChild(fileNode);
            }
            PackageHelper.Write(fileNode, NameNode, Name, CultureInfo.InvariantCulture);
            // Invariant culture keeps the number free of group separators, so ReadFromXml can
            // parse it with long.TryParse.
            PackageHelper.Write(fileNode, SizeNode, Size.ToString(CultureInfo.InvariantCulture),
                                CultureInfo.InvariantCulture);
            // Hash is checked for null before writing; without it, ToString would throw on a hash
            // that was never set.
            if (Hash != null)
            {
                PackageHelper.Write(fileNode, HashNode, Hash.ToString(), CultureInfo.InvariantCulture);
            }
        }

        #endregion
    }
}
