/*
 * Turns XML streams or files into LDA model documents. It skips ahead to the first element and
 * checks that element's name against the element name of a fresh instance of the requested type.
 * On a match the instance reads itself, either fully or as a preview. A mismatched or absent root
 * yields null instead of an exception, while malformed XML still throws from the XmlReader.
 */
using System.IO;
using System.Xml;
using ElviLia.Model;

namespace ElviLia
{
    internal class LDADocumentReader
    {
        public TDocumentType Read<TDocumentType>(Stream stream)
            where TDocumentType : LDADocument, new()
        {
            var result = new TDocumentType();
            var documentElementFound = false;

            var reader = XmlReader.Create(stream);
            try
            {
                // Skips the declaration, comments and whitespace before the root; on an empty
                // stream the loop ends with nothing found.
                while (!documentElementFound && reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        documentElementFound = true;
                    }
                }

                // Asking for an LDAArchive from a stream whose root has another name returns null
                // here.
                if (documentElementFound && reader.Name.Equals(result.ElementName))
                {
                    result.Read(reader);

                    return result;
                }
                else
                {
                    return default(TDocumentType);
                }
            }
            finally
            {
                // By default, closing a reader made by XmlReader.Create leaves the underlying
                // stream open, so the caller still closes it.
                reader.Close();
            }
        }

        /// <summary>
        /// Owns the stream it opens and closes it even when parsing throws.
        /// </summary>
        public TDocumentType Read<TDocumentType>(FileInfo documentFile)
            where TDocumentType : LDADocument, new()
        {
            Stream stream = null;
            try
            {
                stream = documentFile.OpenRead();
                return Read<TDocumentType>(stream);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// Uses the same root lookup as Read, but the instance fills itself through ReadPreview.
        /// </summary>
        public TDocumentType ReadPreview<TDocumentType>(Stream stream)
            where TDocumentType : LDADocument, new()
        {
            var result = new TDocumentType();
            var documentElementFound = false;

            var reader = XmlReader.Create(stream);
            try
            {
                while (!documentElementFound && reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        documentElementFound = true;
                    }
                }

                if (documentElementFound && reader.Name.Equals(result.ElementName))
                {
                    result.ReadPreview(reader);

                    return result;
                }
                else
                {
                    return default(TDocumentType);
                }
            }
            finally
            {
                reader.Close();
            }
        }

        public TDocumentType ReadPreview<TDocumentType>(FileInfo documentFile)
            where TDocumentType : LDADocument, new()
        {
            Stream stream = null;
            try
            {
                stream = documentFile.OpenRead();
                return ReadPreview<TDocumentType>(stream);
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
