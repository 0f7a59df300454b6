/*
 * Provides the information elements of LDA documents. LDAInformation is their shared base: it
 * accepts only LDADocumentModification children, creates one for both the "Creation" and
 * "Modification" names while keeping the name, and stores Version values as attribute text.
 * LDAArchiveInformation and LDADocumentInformation add their version attributes on top.
 * LDADocumentModification keeps author, tool and time as plain attribute strings and holds the
 * change description as its character data.
 */
using System;

namespace ElviLia.Model
{
    /// <summary>
    /// Information about a document: its "Creation" record and the "Modification" records added
    /// on each save.
    /// </summary>
    public abstract class LDAInformation : LDAElement
    {
        public const string CreationElementName = "Creation";

        public const string ModificationElementName = "Modification";

        protected LDAInformation(LDAElement parentLdaElement, string elementName)
            : base(parentLdaElement, elementName)
        {
        }

        /// <summary>
        /// Both record kinds share one type, so it is the only child type allowed.
        /// </summary>
        protected override bool IsAllowedChildType(Type typeOfChild)
        {
            return typeOfChild == typeof(LDADocumentModification);
        }

        internal override LDAElement CreateChild(string childElementName)
        {
            if (childElementName == CreationElementName || childElementName == ModificationElementName)
            {
                // The same type serves both names, and the name passed on is what tells a creation
                // record from a modification record.
                return new LDADocumentModification(this, childElementName);
            }
            return base.CreateChild(childElementName);
        }

        /// <summary>
        /// Null when the document has no creation record.
        /// </summary>
        public LDADocumentModification Creation
        {
            // Reads the first child named Creation; any later ones are ignored here.
            get { return GetFirstChildWith(CreationElementName) as LDADocumentModification; }
        }

        protected Version GetVersion(string attributeName)
        {
            var text = GetAttribute(attributeName);
            return text == null ? null : new Version(text);
        }

        protected void SetVersion(string attributeName, Version value)
        {
            // Version.ToString writes only the components that were set, so new Version(2, 0) is
            // stored as "2.0" and reads back equal.
            SetAttribute(attributeName, value == null ? null : value.ToString());
        }
    }

    /// <summary>
    /// Format and version of a package, in its archive header.
    /// </summary>
    public class LDAArchiveInformation : LDAInformation
    {
        public const string ArchiveInformationElementName = "ArchiveInformation";

        public const string ArchiveFormatAttributeName = "Format";

        public const string ArchiveVersionAttributeName = "Version";

        public LDAArchiveInformation(LDAElement parentLdaElement)
            : base(parentLdaElement, ArchiveInformationElementName)
        {
        }

        public LDAArchiveInformation(LDAElement parentLdaElement, string elementName)
            : base(parentLdaElement, elementName)
        {
        }

        /// <summary>
        /// The format the package is written in; readers refuse majors they do not know.
        /// </summary>
        public Version ArchiveFormat
        {
            get { return GetVersion(ArchiveFormatAttributeName); }
            set { SetVersion(ArchiveFormatAttributeName, value); }
        }

        /// <summary>
        /// Kept in its own attribute beside ArchiveFormat, and null when GetAttribute returns null.
        /// </summary>
        public Version ArchiveVersion
        {
            get { return GetVersion(ArchiveVersionAttributeName); }
            set { SetVersion(ArchiveVersionAttributeName, value); }
        }
    }

    /// <summary>
    /// Version of the description document.
    /// </summary>
    public class LDADocumentInformation : LDAInformation
    {
        public const string DocumentInformationElementName = "DocumentInformation";

        public const string DocumentVersionAttributeName = "Version";

        public LDADocumentInformation(LDAElement parentLdaElement)
            : base(parentLdaElement, DocumentInformationElementName)
        {
        }

        public LDADocumentInformation(LDAElement parentLdaElement, string elementName)
            : base(parentLdaElement, elementName)
        {
        }

        /// <summary>
        /// Null when the attribute reads as null; LDAXml.Create sets it to 1.0.0.0.
        /// </summary>
        public Version DocumentVersion
        {
            get { return GetVersion(DocumentVersionAttributeName); }
            set { SetVersion(DocumentVersionAttributeName, value); }
        }
    }

    /// <summary>
    /// Who changed a document when, and with which tool; its text describes the change.
    /// </summary>
    public class LDADocumentModification : LDAElement
    {
        public const string DateTimeAttributeName = "DateTime";

        public const string AuthorAttributeName = "Author";

        public const string ToolAttributeName = "Tool";

        public const string ToolVersionAttributeName = "ToolVersion";

        /// <summary>
        /// Without a name the element is created as a "Modification" record; use the named
        /// constructor for "Creation".
        /// </summary>
        public LDADocumentModification(LDAElement parentLdaElement)
            : base(parentLdaElement, LDAInformation.ModificationElementName)
        {
        }

        public LDADocumentModification(LDAElement parentLdaElement, string elementName)
            : base(parentLdaElement, elementName)
        {
        }

        /// <summary>
        /// Kept as text and never parsed here; LDAXml.Create writes it in the sortable pattern,
        /// without a time zone.
        /// </summary>
        public string DateTime
        {
            get { return GetAttribute(DateTimeAttributeName); }
            set { SetAttribute(DateTimeAttributeName, value); }
        }

        public string Author
        {
            get { return GetAttribute(AuthorAttributeName); }
            set { SetAttribute(AuthorAttributeName, value); }
        }

        public string Tool
        {
            get { return GetAttribute(ToolAttributeName); }
            set { SetAttribute(ToolAttributeName, value); }
        }

        public string ToolVersion
        {
            get { return GetAttribute(ToolVersionAttributeName); }
            set { SetAttribute(ToolVersionAttributeName, value); }
        }

        /// <summary>
        /// The description of the change is the element's character data rather than an attribute.
        /// </summary>
        public string Text
        {
            get { return Cdata; }
            set { Cdata = value; }
        }
    }
}
