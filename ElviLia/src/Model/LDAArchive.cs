/*
 * Models the archive header of a package as an LDA element tree. LDAArchive is the root document
 * and holds an archive information element and any number of LDASupplement children, each a list
 * of LDAProperty name/value pairs for one file. Lookups go through FindSupplement, which builds
 * the file path with LDASupplement.PathOf and compares it without regard to case. UpdateSupplement
 * creates the supplement and the property on demand, and CreateChild maps element names to these
 * types when a tree is built from names.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ElviLia.Model
{
    /// <summary>
    /// The archive header of a package: its information and the supplements, properties kept for
    /// single files of the package.
    /// </summary>
    public class LDAArchive : LDADocument
    {
        public const string ArchiveElementName = "LdaArchive";

        public const string LdaArchiveSchemaVersion = "1.0";

        /// <summary>
        /// The format this library writes.
        /// </summary>
        public static readonly Version LdaArchiveFormat = new Version(2, 0);

        public LDAArchive()
        {
            ElementName = ArchiveElementName;
        }

        public LDAArchive(LDAElement parentLdaElement)
            : base(parentLdaElement)
        {
            ElementName = ArchiveElementName;
        }

        protected override bool IsAllowedChildType(Type typeOfChild)
        {
            return typeOfChild == typeof(LDAArchiveInformation) || typeOfChild == typeof(LDASupplement);
        }

        /// <summary>
        /// Maps the two known child names to their types; any other name goes to the base
        /// implementation.
        /// </summary>
        internal override LDAElement CreateChild(string childElementName)
        {
            if (childElementName == LDAArchiveInformation.ArchiveInformationElementName)
            {
                return new LDAArchiveInformation(this);
            }
            if (childElementName == LDASupplement.SupplementElementName)
            {
                return new LDASupplement(this);
            }
            return base.CreateChild(childElementName);
        }

        /// <summary>
        /// Null when the header has no information element.
        /// </summary>
        public LDAArchiveInformation ArchiveInformation
        {
            get { return GetFirstChildWith(LDAArchiveInformation.ArchiveInformationElementName) as LDAArchiveInformation; }
        }

        public ICollection<LDASupplement> Supplements
        {
            // Builds a new list on each call, so adding to or removing from it changes no
            // children.
            get { return ChildList.OfType<LDASupplement>().ToList(); }
        }

        /// <summary>
        /// The value of a property of a file; null when the file or the property has none.
        /// </summary>
        public string GetSupplement(string fileName, FileArea area, string propertyName)
        {
            var supplement = FindSupplement(fileName, area);
            return supplement == null ? null : supplement.GetPropertyValue(propertyName);
        }

        /// <summary>
        /// Sets a property of a file, adding the supplement and the property where they are missing.
        /// </summary>
        public void UpdateSupplement(string fileName, FileArea area, string propertyName, string value)
        {
            var supplement = FindSupplement(fileName, area);
            if (supplement == null)
            {
                // A new supplement gets its path before any property, so FindSupplement finds it
                // on the next call.
                supplement = CreateChild<LDASupplement>();
                supplement.SetPath(fileName, area);
            }
            // Property names are matched with ==, that is case-sensitively, while supplement paths
            // ignore case, so "Size" and "size" are two properties of the same file.
            var property = supplement.GetProperty(propertyName);
            if (property == null)
            {
                property = supplement.CreateChild<LDAProperty>();
                property.Name = propertyName;
            }
            // Overwrites the value of an existing property, so this method never adds a second
            // property with the same name.
            property.Value = value;
        }

        private LDASupplement FindSupplement(string fileName, FileArea area)
        {
            // Ordinal comparison ignoring case: a stored "F\A.TXT" matches a lookup of file
            // "a.txt" in an area whose folder name is "f". A supplement whose Path reads as null
            // never matches.
            var path = LDASupplement.PathOf(fileName, area);
            return Supplements.FirstOrDefault(supplement => path.Equals(supplement.Path, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// Properties of one file of the package, which is named by its path "Folder\File".
    /// </summary>
    public class LDASupplement : LDAElement
    {
        public const string SupplementElementName = "Supplement";

        public const string PathAttributeName = "Path";

        public LDASupplement(LDAElement parentLdaElement)
            : base(parentLdaElement, SupplementElementName)
        {
        }

        public LDASupplement(LDAElement parentLdaElement, string elementName)
            : base(parentLdaElement, elementName)
        {
        }

        /// <summary>
        /// A supplement holds only properties.
        /// </summary>
        protected override bool IsAllowedChildType(Type typeOfChild)
        {
            return typeOfChild == typeof(LDAProperty);
        }

        internal override LDAElement CreateChild(string childElementName)
        {
            if (childElementName == LDAProperty.PropertyElementName)
            {
                return new LDAProperty(this);
            }
            return base.CreateChild(childElementName);
        }

        public string Path
        {
            get { return GetAttribute(PathAttributeName); }
            set { SetAttribute(PathAttributeName, value); }
        }

        public void SetPath(string fileName, FileArea area)
        {
            Path = PathOf(fileName, area);
        }

        public IEnumerable<LDAProperty> Properties => ChildList.OfType<LDAProperty>();

        public LDAProperty GetProperty(string name)
        {
            return ChildList.OfType<LDAProperty>().FirstOrDefault(property => property.Name == name);
        }

        public string GetPropertyValue(string name)
        {
            var property = GetProperty(name);
            return property == null ? null : property.Value;
        }

        /// <summary>
        /// Joins the folder name that LDAPreview.GetFolderName gives for the area and the file name
        /// with a backslash, using the invariant culture: folder F and file a.bin give "F\a.bin".
        /// The file name is used as given, so a name that contains a backslash adds path levels.
        /// </summary>
        internal static string PathOf(string fileName, FileArea area)
        {
            return string.Format(CultureInfo.InvariantCulture, @"{0}\{1}", LDAPreview.GetFolderName(area), fileName);
        }
    }
}
