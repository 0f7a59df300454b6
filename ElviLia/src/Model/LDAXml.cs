/*
 * Models the description document of a package as the root of an LDA element tree. Create builds a
 * new document with a schema version, a document information element and a creation record.
 * CreateChild maps the four section names to their types, and the section properties return the
 * first child of each kind, or null.
 */
using System;
using System.Globalization;

namespace ElviLia.Model
{
    /// <summary>
    /// The description document of a package: its information, the description of the devices,
    /// modules and program the package is for, and the tooling that loads it.
    /// </summary>
    public class LDAXml : LDADocument
    {
        public const string LdaXmlElementName = "LdaXml";

        public const string LdaXmlSchemaVersion = "1.0";

        public LDAXml()
        {
            ElementName = LdaXmlElementName;
        }

        public LDAXml(LDAElement parentLdaElement)
            : base(parentLdaElement)
        {
            ElementName = LdaXmlElementName;
        }

        /// <summary>
        /// A new, empty description with version 1.0.0.0 and a creation record of now and the
        /// current user.
        /// </summary>
        public static LDAXml Create()
        {
            // The schema version is set before any child is added, so the information element
            // becomes the first child.
            var ldaXml = new LDAXml { SchemaVersion = LdaXmlSchemaVersion };
            var information = ldaXml.CreateChild<LDADocumentInformation>();
            information.DocumentVersion = new Version("1.0.0.0");

            // The element name "Creation" is passed explicitly, because the unnamed constructor
            // would make a "Modification" record.
            var creation = information.CreateChild<LDADocumentModification>(LDAInformation.CreationElementName);
            // A fresh DateTimeFormatInfo is the invariant one, so the sortable pattern writes
            // year-month-day, a T, and 24-hour time to the second, in local time with no time
            // zone.
            creation.DateTime = DateTime.Now.ToString(new DateTimeFormatInfo().SortableDateTimePattern);
            // Environment.UserName is the account that runs the process.
            creation.Author = Environment.UserName;
            return ldaXml;
        }

        protected override bool IsAllowedChildType(Type typeOfChild)
        {
            return typeOfChild == typeof(LDADocumentInformation) || typeOfChild == typeof(LDADescription) ||
                   typeOfChild == typeof(LDATooling) || typeOfChild == typeof(LDAParameterValues);
        }

        internal override LDAElement CreateChild(string childElementName)
        {
            switch (childElementName)
            {
                case LDADocumentInformation.DocumentInformationElementName:
                    return new LDADocumentInformation(this);
                case LDADescription.DescriptionElementName:
                    return new LDADescription(this);
                case LDATooling.ToolingElementName:
                    return new LDATooling(this);
                case LDAParameterValues.ParameterValuesElementName:
                    return new LDAParameterValues(this);
                default:
                    return base.CreateChild(childElementName);
            }
        }

        public LDADocumentInformation DocumentInformation
        {
            // Only the first information element is returned, and null when there is none.
            get { return GetFirstChildWith(LDADocumentInformation.DocumentInformationElementName) as LDADocumentInformation; }
        }

        public LDADescription Description
        {
            get { return GetFirstChildWith(LDADescription.DescriptionElementName) as LDADescription; }
        }

        public LDATooling Tooling
        {
            get { return GetFirstChildWith(LDATooling.ToolingElementName) as LDATooling; }
        }

        public LDAParameterValues ParameterValues
        {
            get { return GetFirstChildWith(LDAParameterValues.ParameterValuesElementName) as LDAParameterValues; }
        }
    }
}
