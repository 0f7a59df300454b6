using System.Globalization;
using System.Xml;

namespace Lanrovel.SystemManagement.Utilities
{
    /// <summary>
    /// Writing of text elements below a node: one element per name, and per language for a
    /// language other than the invariant one (with a "Lang" attribute).
    /// </summary>
    public static class XmlNodeExtensions
    {
        public static void Write(this XmlNode parent, string name, string value, CultureInfo language)
        {
            var element = parent.OwnerDocument.CreateElement(name);
            element.InnerText = value ?? string.Empty;
            if (language != null && !Equals(language, CultureInfo.InvariantCulture))
            {
                element.SetAttribute("Lang", language.Name);
            }
            parent.AppendChild(element);
        }
    }
}
