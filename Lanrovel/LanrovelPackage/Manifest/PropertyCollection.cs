using System.Collections.Generic;
using System.Xml;

namespace LanrovelPackage.Manifest
{
    /// <summary>
    /// Named string properties of a package or module, written as Property elements with Name and
    /// Value attributes.
    /// </summary>
    public class PropertyCollection : Dictionary<string, string>
    {
        internal void ReadFromXml(XmlNode parent)
        {
            this.Clear();
            foreach (XmlElement element in parent.SelectNodes("Property"))
            {
                this[element.GetAttribute("Name")] = element.GetAttribute("Value");
            }
        }

        internal void WriteToXml(XmlNode parent)
        {
            foreach (var property in this)
            {
                var element = parent.OwnerDocument.CreateElement("Property");
                element.SetAttribute("Name", property.Key);
                element.SetAttribute("Value", property.Value);
                parent.AppendChild(element);
            }
        }
    }
}
