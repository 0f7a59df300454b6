/*
 * Serializes LDA documents and single elements as UTF-8 XML indented with tabs, writing to a
 * caller's stream or to a file. Values are formatted with the document's culture, or with en-US
 * for an element outside any document.
 */
using System.Globalization;
using System.IO;
using System.Xml;
using ElviLia.Model;

namespace ElviLia
{
    internal class LDADocumentWriter
    {
        /// <summary>
        /// Shared en-US culture created without user overrides; it is the fallback when an element
        /// has no enclosing document.
        /// </summary>
        public static CultureInfo CiEnUs = new CultureInfo("en-US", false);
        private readonly XmlWriterSettings defaultXmlWriterSettings;

        public LDADocumentWriter()
        {
            this.defaultXmlWriterSettings = new XmlWriterSettings
                                                {
                                                    Encoding = System.Text.Encoding.UTF8, 
                                                    Indent = true, 
                                                    IndentChars = "\t"
                                                };
        }

        public void Write(LDADocument document, Stream stream)
        {
            // By default an XmlWriter made from a stream does not close that stream, so the caller
            // closes it after Write returns.
            var writer = XmlWriter.Create(stream, this.defaultXmlWriterSettings);
            try
            {
                document.Write(writer, document.Culture);
            }
            finally
            {
                // Flushing in finally pushes out whatever was written, even if serialization
                // throws.
                writer.Flush();
                writer.Close();
            }
        }

        public void Write(LDAElement ldaElement, Stream stream)
        {
            var writer = XmlWriter.Create(stream, this.defaultXmlWriterSettings);
            try
            {
                // Detached elements use en-US, so number and date formats do not depend on the
                // machine's culture.
                if (ldaElement.EnclosingDocument != null)
                {
                    ldaElement.Write(writer, ldaElement.EnclosingDocument.Culture);
                }
                else
                {
                    ldaElement.Write(writer, CiEnUs);
                }
            }
            finally
            {
                writer.Flush();
                writer.Close();
            }
        }

        /// <summary>
        /// Formats values with the document's own culture.
        /// </summary>
        public void Write(LDADocument document, FileInfo ldaFile)
        {
            this.Write(document, ldaFile, document.Culture);
        }

        public void Write(LDADocument document, FileInfo ldaFile, CultureInfo culture)
        {
            Stream stream = null;
            try
            {
                // Create truncates an existing file, so a shorter document written over a longer file
                // leaves nothing of the old content behind.
                stream = ldaFile.Create();
                this.Write(document, stream);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }
    }
}
