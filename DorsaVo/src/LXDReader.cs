/*
 * Turns an XML document into an LXD tree. Read(path) opens the file and delegates to Read(stream),
 * which loads the XML, checks the root name and hands the root to ReadElement. ReadElement copies
 * attributes, child elements and text recursively into the LXD model. The LXD object itself
 * receives the root's content, and only the path overload fills FileName and FileInfo.
 */
using System.IO;
using System.Text;
using System.Xml;

namespace DorsaVo
{
    /// <summary>Reads LXD documents, as <see cref="LXDWriter"/> writes them.</summary>
    public class LXDReader
    {
        /// <summary>Reads an LXD file.</summary>
        public LXD Read(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                // The using block disposes the stream both on return and when this call throws.
                LXD lxd = this.Read(stream);
                lxd.FileName = path;
                lxd.FileInfo = new FileInfo(path);
                return lxd;
            }
        }

        /// <summary>Reads an LXD document from a stream.</summary>
        public LXD Read(Stream stream)
        {
            XmlDocument document = new XmlDocument();
            document.Load(stream);
            if (document.DocumentElement == null || document.DocumentElement.Name != LXD.LXD_ROOT)
            {
                throw new XmlException("Not an LXD document: the root element must be " + LXD.LXD_ROOT + ".");
            }

            LXD lxd = new LXD();
            ReadElement(document.DocumentElement, lxd);
            return lxd;
        }

        private static void ReadElement(XmlElement xmlElement, LXDElement lxdElement)
        {
            foreach (XmlAttribute attribute in xmlElement.Attributes)
            {
                lxdElement.AddAttribute(attribute.Name, attribute.Value);
            }

            // Text and CDATA children are joined in document order, skipping comments and
            // whitespace nodes, so <a>x<b/>y</a> gives CDATA "xy"; with no text at all, CDATA
            // stays unset.
            StringBuilder text = new StringBuilder();
            foreach (XmlNode node in xmlElement.ChildNodes)
            {
                if (node is XmlElement child)
                {
                    ReadElement(child, lxdElement.CreateChild(child.Name));
                }
                else if (node is XmlCharacterData && !(node is XmlComment) && !(node is XmlWhitespace) && !(node is XmlSignificantWhitespace))
                {
                    text.Append(node.Value);
                }
            }

            if (text.Length > 0)
            {
                lxdElement.CDATA = text.ToString();
            }
        }
    }
}
