using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace ElviLia.Model
{
    /// <summary>
    /// One XML element of an LDA document: its name, attributes in their order, text (written as
    /// CDATA) and child elements. Derived elements name the child types they allow and map child
    /// element names to those types while reading; any other child is kept as a plain element, so
    /// it is written back unchanged.
    /// </summary>
    public class LDAElement
    {
        private readonly List<KeyValuePair<string, string>> attributes = new List<KeyValuePair<string, string>>();
        private readonly List<LDAElement> childList = new List<LDAElement>();

        public LDAElement()
        {
        }

        public LDAElement(LDAElement parentLdaElement)
        {
            Parent = parentLdaElement;
        }

        public LDAElement(LDAElement parentLdaElement, string elementName)
            : this(parentLdaElement)
        {
            ElementName = elementName;
        }

        public string ElementName { get; protected set; }

        public LDAElement Parent { get; private set; }

        /// <summary>
        /// The document this element belongs to: itself for a document, null for an element
        /// without one.
        /// </summary>
        public LDADocument EnclosingDocument
        {
            get
            {
                for (var element = this; element != null; element = element.Parent)
                {
                    var document = element as LDADocument;
                    if (document != null)
                    {
                        return document;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// The text of the element; null writes none.
        /// </summary>
        public string Cdata { get; set; }

        public IEnumerable<LDAElement> ChildList
        {
            get { return childList; }
        }

        public int ChildCount
        {
            get { return childList.Count; }
        }

        /// <summary>
        /// Null when the element has no such attribute.
        /// </summary>
        public string GetAttribute(string name)
        {
            return attributes.Where(attribute => attribute.Key == name).Select(attribute => attribute.Value).FirstOrDefault();
        }

        /// <summary>
        /// Replaces the value in place, keeping the attribute's position; null removes it.
        /// </summary>
        public void SetAttribute(string name, string value)
        {
            var index = attributes.FindIndex(attribute => attribute.Key == name);
            if (value == null)
            {
                if (index >= 0)
                {
                    attributes.RemoveAt(index);
                }
            }
            else if (index >= 0)
            {
                attributes[index] = new KeyValuePair<string, string>(name, value);
            }
            else
            {
                attributes.Add(new KeyValuePair<string, string>(name, value));
            }
        }

        /// <summary>
        /// Appends a new child of a type this element allows, under the type's own element name.
        /// </summary>
        public TChild CreateChild<TChild>() where TChild : LDAElement
        {
            return AddChild((TChild)Activator.CreateInstance(typeof(TChild), this));
        }

        /// <summary>
        /// Appends a new child of a type this element allows, under the given element name.
        /// </summary>
        public TChild CreateChild<TChild>(string elementName) where TChild : LDAElement
        {
            return AddChild((TChild)Activator.CreateInstance(typeof(TChild), this, elementName));
        }

        public void RemoveChild(LDAElement child)
        {
            childList.Remove(child);
        }

        protected void SortChildList(Comparison<LDAElement> comparison)
        {
            childList.Sort(comparison);
        }

        protected LDAElement GetFirstChildWith(string elementName)
        {
            return childList.FirstOrDefault(child => child.ElementName == elementName);
        }

        /// <summary>
        /// The child types CreateChild accepts; none for a plain element.
        /// </summary>
        protected virtual bool IsAllowedChildType(Type typeOfChild)
        {
            return false;
        }

        /// <summary>
        /// The element read for a child element name; a plain element for names the type does
        /// not know.
        /// </summary>
        internal virtual LDAElement CreateChild(string childElementName)
        {
            return new LDAElement(this, childElementName);
        }

        /// <summary>
        /// Reads attributes, text and children of the element the reader stands on, and leaves the
        /// reader on its end.
        /// </summary>
        internal virtual void Read(XmlReader reader)
        {
            ElementName = reader.Name;
            if (reader.MoveToFirstAttribute())
            {
                do
                {
                    SetAttribute(reader.Name, reader.Value);
                }
                while (reader.MoveToNextAttribute());
                reader.MoveToElement();
            }
            if (reader.IsEmptyElement)
            {
                return;
            }
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        var child = CreateChild(reader.Name);
                        childList.Add(child);
                        child.Read(reader);
                        break;
                    case XmlNodeType.Text:
                    case XmlNodeType.CDATA:
                        Cdata = reader.Value;
                        break;
                    case XmlNodeType.EndElement:
                        return;
                }
            }
        }

        internal virtual void Write(XmlWriter writer, CultureInfo culture)
        {
            writer.WriteStartElement(ElementName);
            foreach (var attribute in attributes)
            {
                writer.WriteAttributeString(attribute.Key, attribute.Value);
            }
            if (Cdata != null)
            {
                writer.WriteCData(Cdata);
            }
            foreach (var child in childList)
            {
                child.Write(writer, culture);
            }
            writer.WriteEndElement();
        }

        private TChild AddChild<TChild>(TChild child) where TChild : LDAElement
        {
            if (!IsAllowedChildType(typeof(TChild)))
            {
                throw new InvalidOperationException(typeof(TChild).Name + " is no allowed child of " + ElementName);
            }
            childList.Add(child);
            return child;
        }
    }
}
