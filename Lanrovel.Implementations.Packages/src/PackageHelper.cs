/*
 * Reads and writes simple XML package data: element text, per-culture text variants marked by a
 * Lang attribute, and attributes, and it also turns names into strings safe for file names. Read
 * and ReadCulturedTexts return empty results for a null parent, and Write and SetAttributeValue do
 * nothing for a null value, so callers can pass optional data straight through. ReadCulturedTexts
 * and Write share one convention: an element without the Lang attribute holds the
 * invariant-culture text, and an element with it holds the text for that culture name.
 */
#pragma warning disable 0436

namespace Lanrovel.Implementations.Packages
{
    using Lanrovel.Engineering;
    using Lanrovel.Implementations.Packages.Model;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using System.Xml;

    /// <summary>
    /// Helper methods for package access and manipulation.
    /// </summary>
    public static class PackageHelper
    {
        /// <summary>
        /// Name of the attribute that tags an element with a culture name; its absence marks the
        /// invariant-culture text in both ReadCulturedTexts and Write.
        /// </summary>
        private const string LanguageAttribute = "Lang";

        /// <summary>
        /// Reads string value from the specified parent by name.
        /// </summary>
        /// <param name="parent">The parent node.</param>
        /// <param name="name">The xml element name.</param>
        /// <returns>Value as string.</returns>
        public static string Read(XmlNode parent, string name)
        {
            if (parent == null)
            {
                // Return empty string because UnitTest passes null value.
                return string.Empty;
            }

            // The name is an XPath expression relative to parent, and only the first match is
            // used, so later elements with the same name are ignored.
            XmlNode node = parent.SelectSingleNode(name);

            if (node == null)
            {
                // A missing element reads the same as an element with empty text, so callers
                // cannot tell the two apart.
                return string.Empty;
            }

            // InnerText joins the text of all descendant nodes, so nested markup comes back
            // flattened into one string.
            return node.InnerText;
        }

        /// <summary>
        /// Reads the cultured text values from the specified parent node by name.
        /// </summary>
        /// <param name="parent">The parent node.</param>
        /// <param name="name">The xml element node name.</param>
        /// <returns>Culture info /text dictionary.</returns>
        public static IDictionary<CultureInfo, string> ReadCulturedTexts(XmlNode parent, string name)
        {
            var texts = new Dictionary<CultureInfo, string>();

            if (parent == null)
            {
                // Return empty dictionary because UnitTest passes null value.
                return texts;
            }

            // Every matching element is taken; for example, three Title elements with Lang de-DE,
            // with Lang en-US and with no Lang give three dictionary entries.
            XmlNodeList nodes = parent.SelectNodes(name);

            if (nodes == null || nodes.Count == 0)
            {
                return texts;
            }

            foreach (XmlElement element in nodes)
            {
                try
                {
                    // The attribute node is checked rather than the attribute value, which keeps a
                    // missing Lang attribute apart from a present one.
                    if (element.GetAttributeNode(PackageHelper.LanguageAttribute) != null)
                    {
                        var cultureName = element.GetAttribute(PackageHelper.LanguageAttribute);
                        // An unknown culture name makes the CultureInfo constructor throw, and a
                        // second element for the same culture makes Add throw; both cases end in
                        // the catch below.
                        texts.Add(new CultureInfo(cultureName), element.InnerText);
                    }
                    else
                    {
                        texts.Add(CultureInfo.InvariantCulture, element.InnerText);
                    }
                }
                catch (Exception)
                {
                    // Bad entries are skipped one at a time, so the first element for a culture
                    // wins and the rest of the list is still read.
                    continue;
                }
            }

            return texts;
        }

        /// <summary>
        /// Writes the value as xml element to the specified parent node.
        /// </summary>
        /// <param name="parent">The parent node.</param>
        /// <param name="name">The xml element name.</param>
        /// <param name="value">The value of the element.</param>
        /// <param name="language">(Optional) The culture info.</param>
        public static void Write(XmlNode parent, string name, string value, CultureInfo language)
        {
            // A null value leaves any existing element untouched rather than clearing it.
            if (parent == null || value == null)
            {
                return;
            }

            var doc = parent.OwnerDocument;

            if (doc == null)
            {
                throw new ArgumentException("Parent node is not part of an XML document.");
            }

            XmlElement element;

            // Null and the invariant culture both select the element without a Lang attribute; for
            // example, name Title gives the XPath Title[not(@Lang)], while de-DE gives
            // Title[@Lang='de-DE'].
            if (language == null || Equals(language, CultureInfo.InvariantCulture))
            {
                element = parent.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, "{0}[not(@{1})]", name, PackageHelper.LanguageAttribute)) as XmlElement;
            }
            else
            {
                element = parent.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, "{0}[@{1}='{2}']", name, PackageHelper.LanguageAttribute, language.Name)) as XmlElement;
            }

            if (element == null)
            {
                // CreateElement only creates the element; AppendChild below attaches it to parent.
                element = doc.CreateElement(name);
            }

            element.InnerText = value;
            if (language != null && !Equals(language, CultureInfo.InvariantCulture))
            {
                // The attribute is set on new and found elements alike; a found element already
                // holds the same culture name, so nothing changes for it.
                element.SetAttribute(PackageHelper.LanguageAttribute, language.Name);
            }

            // An element found under parent is moved to the last position rather than duplicated;
            // a new element is added at the end.
            parent.AppendChild(element);
        }

        internal static string GetAttributeValue(XmlNode parent, string name)
        {
            // Nodes that cannot carry attributes, such as text nodes, have a null Attributes
            // collection and are reported as a package read error.
            if (parent.Attributes == null)
            {
                throw new PackageReadException("Parent node does not have attributes.");
            }

            XmlAttribute xmlAttribute = parent.Attributes[name];

            if (xmlAttribute == null)
            {
                // A missing attribute yields null, not an empty string, so callers can tell absent
                // from empty.
                return null;
            }

            return xmlAttribute.Value;
        }

        internal static void SetAttributeValue(XmlElement parent, string name, string value)
        {
            // A null value keeps any existing attribute and its value as they are.
            if (value == null)
            {
                return;
            }

            if (parent.OwnerDocument == null)
            {
                throw new ArgumentException("Parent node is not part of an XML document.");
            }

            XmlAttribute xmlAttribute;

            // The attribute is created and appended only when it is missing, so repeated calls
            // update one attribute instead of adding duplicates.
            if (parent.Attributes[name] == null)
            {
                xmlAttribute = parent.OwnerDocument.CreateAttribute(name);

                parent.Attributes.Append(xmlAttribute);
            }
            else
            {
                xmlAttribute = parent.Attributes[name];
            }

            xmlAttribute.Value = value;
        }

        internal static string CreateValidFileName(string name)
        {
            // Every character outside the allowed set becomes an underscore, and the length never
            // changes; the set is ASCII letters and digits, space, dot, underscore, hyphen, tilde,
            // parentheses, and the umlauts with ß. For example, My:Pkg?v1 becomes My_Pkg_v1.
            var regex = new Regex("[^~()0-9 a-zA-Z._äöüÄÖÜß-]");
            string newFileName = regex.Replace(name, "_");
            return newFileName.Replace("/", "_");
        }
    }
}
