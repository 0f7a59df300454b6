using System.Globalization;
using System.Xml;

namespace ElviLia.Model
{
    /// <summary>
    /// The root element of one XML file of a package, with the schema version it was written in.
    /// </summary>
    public abstract class LDADocument : LDAElement
    {
        public const string SchemaVersionAttributeName = "SchemaVersion";

        protected LDADocument()
        {
            Culture = CultureInfo.InvariantCulture;
        }

        protected LDADocument(LDAElement parentLdaElement)
            : base(parentLdaElement)
        {
            Culture = CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// The culture the document is written with.
        /// </summary>
        public CultureInfo Culture { get; set; }

        public string SchemaVersion
        {
            get { return GetAttribute(SchemaVersionAttributeName); }
            set { SetAttribute(SchemaVersionAttributeName, value); }
        }

        /// <summary>
        /// Reads what a preview shows; the whole document unless a document reads less.
        /// </summary>
        internal virtual void ReadPreview(XmlReader reader)
        {
            Read(reader);
        }

        internal override void Write(XmlWriter writer, CultureInfo culture)
        {
            writer.WriteStartDocument();
            base.Write(writer, culture);
            writer.WriteEndDocument();
        }
    }
}
