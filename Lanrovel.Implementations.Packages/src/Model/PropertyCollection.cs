/*
 * Name/value property store, read from and written to Property child elements of an XML node that
 * carry Name and Value attributes.
 */
using System.Collections;
using System.Globalization;
using System.Xml;
using Lanrovel.Model.Packages;

namespace Lanrovel.Implementations.Packages.Model
{
	class PropertyCollection : System.Collections.Generic.Dictionary<string, string>, IPropertyCollection
	{
		public bool Contains(string key)
		{
			return ContainsKey(key);
		}

		public System.Collections.Generic.IEnumerable<string> Keys
		{
			get
			{
				return base.Keys;
			}
		}

		public void AddProperty(string key, string value)
		{
			// Dictionary.Add throws on an existing key, whereas ReadFromXml overwrites.
			Add(key, value);
		}

		public void ReadFromXml(XmlNode node)
		{
			Clear();

			XmlNodeList propertyElements = node.SelectNodes(PropertyNode);
			if (propertyElements == null)
			{
				return;
			}
			foreach (XmlNode propertyNode in propertyElements)
			{
				string key = PackageHelper.GetAttributeValue(propertyNode, NameAttribute);
				string value = PackageHelper.GetAttributeValue(propertyNode, ValueAttribute);
				// Entries without a name or with no Value attribute are skipped; for repeated
				// names the last one read wins.
				if (!string.IsNullOrEmpty(key) && value != null)
				{
					this[key] = value;
				}
			}
		}

		public void WriteToXml(XmlNode parent)
		{
			XmlDocument parentdoc = parent.OwnerDocument;
			if (parentdoc == null)
			{
				throw new PackageReadException("Manifest node is not part of an XML document.");
			}

			// Property elements with a matching Name are updated in place and missing ones are
			// appended; elements whose names are not in the collection are left as they are.
			foreach (System.Collections.Generic.KeyValuePair<string, string> property in this)
			{
				string query = string.Format(CultureInfo.InvariantCulture, "{0}[@{1}='{2}']", PropertyNode, NameAttribute, property.Key);
				XmlElement propertyNode = parent.SelectSingleNode(query) as XmlElement;
				if (propertyNode != null)
				{
					PackageHelper.SetAttributeValue(propertyNode, ValueAttribute, property.Value);
				}
				else
				{
					propertyNode = parentdoc.CreateElement(PropertyNode);
					propertyNode.SetAttribute(NameAttribute, property.Key);
					propertyNode.SetAttribute(ValueAttribute, property.Value);
					parent.AppendChild(propertyNode);
				}
			}
		}

		// XML format definition
		private const string PropertyNode = "Property";
		private const string NameAttribute = "Name";
		private const string ValueAttribute = "Value";
	}
}
