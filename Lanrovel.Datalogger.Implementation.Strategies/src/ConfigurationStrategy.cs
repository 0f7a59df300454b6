/*
 * Reads the text of a Comment element from an XML file, checking under a GDO root and then under a
 * Trend root, and exposes a name taken from a string resource.
 */
using System.Xml;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Strategies;
using Engineering;

namespace Lanrovel.Datalogger.Implementation.Strategies
{
    public class ConfigurationStrategy : IConfigurationStrategy
    {
        public string GetComment(string filePath)
        {
            System.Xml.XmlDocument xml = new XmlDocument();
            string CommentContent = string.Empty;
            // Load throws if the file is missing or the XML is malformed, and the exception
            // reaches the caller.
            xml.Load(filePath);

            // The absolute path matches only when the document's root element is GDO.
            XmlElement xmlRoot = xml.SelectSingleNode("/GDO/Comment") as XmlElement;
            if (xmlRoot == null)
            {
                xmlRoot = xml.SelectSingleNode("/Trend/Comment") as XmlElement;
                if (xmlRoot == null)
                {
                    // If neither root has a Comment element, the result is an empty string rather
                    // than null.
                    CommentContent = string.Empty;
                }
                else
                {
                    CommentContent = xmlRoot.InnerText;
                }
            }
            else
            {
                // InnerText joins the text of all descendants, so any markup nested inside Comment
                // is flattened.
                CommentContent = xmlRoot.InnerText;
            }

            return CommentContent;
        }

        public string Name
        {
            get
            {
                return Strings.ConfigurationStrategy;
            }
        }
    }
}
