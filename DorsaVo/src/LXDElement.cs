using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace DorsaVo
{
    /// <summary>
    /// An element of an LXD document: an XML element with its name, attributes, text (CDATA) and
    /// child elements. Each element writes itself (<see cref="Write"/>), and the reader builds the
    /// children through <see cref="CreateChild(string)"/>, so what is written reads back alike.
    /// </summary>
    public class LXDElement
    {
        #region Fields

        /// <summary>The XML name of this element.</summary>
        protected string _elementName;

        /// <summary>The child elements, in document order.</summary>
        protected List<LXDElement> _childList = new List<LXDElement>();

        private readonly List<KeyValuePair<string, string>> attributes = new List<KeyValuePair<string, string>>();

        private LXDElement parent;

        /// <summary>
        /// The element types the reader creates, by XML name; a key "Parent/Child" wins over the
        /// bare child name, for names that mean other types under other parents.
        /// </summary>
        private static readonly Dictionary<string, Type> KnownTypes = new Dictionary<string, Type>
        {
            { "DescriptionInfo", typeof(LXDDescriptionInfo) }, { "Modification", typeof(LXDModification) },
            { "Device", typeof(LXDDevice) }, { "DeviceModule", typeof(LXDDeviceModule) },
            { "PassiveDeviceModuleList", typeof(LXDPassiveDeviceModuleList) }, { "PassiveDeviceModule", typeof(LXDPassiveDeviceModule) },
            { "Application", typeof(LXDApplication) }, { "ApplicationIdentity", typeof(LXDApplicationIdentity) }, { "Motor", typeof(LXDMotor) }, { "Encoder", typeof(LXDEncoder) },
            { "Identity", typeof(LXDIdentity) }, { "MotorIdentity", typeof(LXDMotorIdentity) },
            { "LanrovelSoftwareIdentification", typeof(LXDLanrovelSoftwareIdentification) }, { "Property", typeof(LXDProperty) },
            { "CodeValuePattern", typeof(LXDCodeValuePattern) }, { "ObjectValuePattern", typeof(LXDObjectValuePattern) },
            { "Constraints", typeof(LXDConstraints) }, { "BaseDeviceSpecific", typeof(LXDBaseDeviceSpecific) }, { "Redefine", typeof(LXDRedefine) },
            { "CodeList", typeof(LXDCodeList) }, { "Code", typeof(LXDCode) }, { "ObjectList", typeof(LXDObjectList) }, { "Object", typeof(LXDObject) },
            { "CodeTemplate", typeof(LXDCodeTemplate) }, { "ObjectTemplate", typeof(LXDCodeTemplate) }, { "RefTemplate", typeof(LXDRefTemplate) },
            { "DataType", typeof(LXDDataType) }, { "ParameterType", typeof(LXDParameterType) }, { "Limits", typeof(LXDLimits) },
            { "DisplayFactor", typeof(LXDDisplayFactor) }, { "CodeAttributes", typeof(LXDCodeAttributes) }, { "ObjectAttributes", typeof(LXDObjectAttributes) },
            { "SelectList", typeof(LXDSelectList) }, { "SelectText", typeof(LXDSelectText) },
            { "BitTextList", typeof(LXDBitTextList) }, { "BitText", typeof(LXDBitText) }, { "PostChangeFunction", typeof(LXDPostChangeFunction) },
            { "SubCodeArray", typeof(LXDSubCodeArray) }, { "SubCodeArray/SubCode", typeof(LXDSingleArraySubCode) },
            { "SubCodeRecord", typeof(LXDSubCodeRecord) }, { "SubCodeRecord/SubCode", typeof(LXDSingleRecordSubCode) },
            { "SubObjectArray", typeof(LXDSubObjectArray) }, { "SubObjectArray/SubObject", typeof(LXDSingleArraySubObject) },
            { "SubObjectRecord", typeof(LXDSubObjectRecord) }, { "SubObjectRecord/SubObject", typeof(LXDSingleRecordSubObject) },
            { "Name", typeof(LXDLocalizedElement) }, { "HelpText", typeof(LXDLocalizedElement) }, { "Unit", typeof(LXDLocalizedElement) }, { "ProductName", typeof(LXDLocalizedElement) },
            { "DeviceFamily", typeof(LXDLocalizedElement) }, { "ProductFamily", typeof(LXDLocalizedElement) }, { "ProductInfoText", typeof(LXDLocalizedElement) }, { "Text", typeof(LXDNamedLocalizedElement) },
            { "ErrorList", typeof(LXDErrorList) }, { "Error", typeof(LXDError) }, { "Origin", typeof(LXDOrigin) },
            { "Menu", typeof(LXDMenu) }, { "SubMenu", typeof(LXDSubMenu) }, { "CodeRange", typeof(LXDCodeRange) }, { "ObjectRange", typeof(LXDObjectRange) },
            { "SubMenu/Code", typeof(LXDCodeRef) }, { "ParameterGroup/Code", typeof(LXDCodeRef) },
            { "SubMenu/Object", typeof(LXDObjectRef) }, { "ParameterGroup/Object", typeof(LXDObjectRef) },
            { "ParameterGroupList", typeof(LXDParameterGroupList) }, { "ParameterGroup", typeof(LXDParameterGroup) },
            { "SlotList", typeof(LXDSlotList) }, { "Slot", typeof(LXDSlot) }, { "WriteFirst", typeof(LXDWriteFirst) },
            { "Inverter", typeof(LXDInverter) }, { "MonitorWindowsConfiguration", typeof(LXDMonitorWindowsConfiguration) },
            { "CodeMonitor", typeof(LXDCodeMonitor) }, { "ObjectMonitor", typeof(LXDObjectMonitor) },
            { "MotorDataSet", typeof(LXDMotorDataSet) }, { "Partition", typeof(LXDMDSPartition) }, { "Item", typeof(LXDMotorDataItem) },
            { "ParameterValueSet", typeof(LXDParameterValueSet) }, { "ParameterValueSet/Partition", typeof(LXDPVSPartition) },
            { "Category", typeof(LXDPVSCategory) }, { "CodeSetting", typeof(LXDCodeSetting) },
            { "Compatibility", typeof(LXDCompatibility) }, { "Entry", typeof(LXDCompatibilityEntry) }, { "DataItem", typeof(LXDDataItem) },
            { "Help", typeof(LXDHelp) }, { "AdapterUsing", typeof(LXDAdapterUsing) },
            { "StrategyList", typeof(LXDStrategyList) }, { "Strategy", typeof(LXDStrategy) }, { "Implementation", typeof(LXDImplementation) },
            { "StringTable", typeof(LXDStringTable) }, { "StringTable/String", typeof(LXDStringTableEntry) },
        };

        #endregion

        #region Explicit / implicit class lifecycle

        /// <summary>
        /// Creates an element under a parent, with the XML name of its type (set by the subclass).
        /// </summary>
        /// <param name="parentLXDElement">The parent element, or <c>null</c>.</param>
        public LXDElement(LXDElement parentLXDElement)
        {
            if (parentLXDElement != null)
            {
                parentLXDElement.AddChild(this);
            }
        }

        /// <summary>
        /// Creates an element of a given XML name under a parent.
        /// </summary>
        public LXDElement(LXDElement parentLXDElement, string elementName)
            : this(parentLXDElement)
        {
            this._elementName = elementName;
        }

        #endregion

        #region Tree

        /// <summary>The XML name of this element.</summary>
        public string ElementName => this._elementName;

        /// <summary>The parent element, <c>null</c> for a root.</summary>
        public LXDElement Parent => this.parent;

        /// <summary>The document this element belongs to, <c>null</c> when it belongs to none.</summary>
        public LXD EnclosingLXD
        {
            get
            {
                LXDElement element = this;
                while (element != null && !(element is LXD))
                {
                    element = element.parent;
                }

                return (LXD)element;
            }
        }

        /// <summary>The number of child elements.</summary>
        public int ChildCount => this._childList.Count;

        /// <summary>The child at a position.</summary>
        public LXDElement GetChild(int index) => this._childList[index];

        /// <summary>The position of a child, -1 when it is no child of this element.</summary>
        public int IndexOfChild(LXDElement child) => this._childList.IndexOf(child);

        /// <summary>Moves a child to a position.</summary>
        public void SetIndexOfChild(LXDElement child, int index)
        {
            if (this._childList.Remove(child))
            {
                this._childList.Insert(Math.Min(index, this._childList.Count), child);
            }
        }

        /// <summary>Removes a child.</summary>
        public void RemoveChild(LXDElement child)
        {
            if (child != null && this._childList.Remove(child))
            {
                child.parent = null;
            }
        }

        /// <summary>The first child with an XML name, or <c>null</c>.</summary>
        public LXDElement GetFirstChildWith(string elementName)
        {
            return this._childList.Find(child => child._elementName == elementName);
        }

        /// <summary>Creates a child of a type (whose constructor takes the parent).</summary>
        public T CreateChild<T>() where T : LXDElement
        {
            return (T)Activator.CreateInstance(typeof(T), this);
        }

        /// <summary>Creates a child of a type (whose constructor takes the parent and the name) with an XML name.</summary>
        public T CreateChild<T>(string elementName) where T : LXDElement
        {
            return (T)Activator.CreateInstance(typeof(T), this, elementName);
        }

        /// <summary>Copies this element, with its attributes, text and children, under a new parent; returns the copy.</summary>
        public LXDElement CloneTo(LXDElement newParent)
        {
            Type type = this.GetType();
            LXDElement clone = type.GetConstructor(new[] { typeof(LXDElement) }) != null
                ? (LXDElement)Activator.CreateInstance(type, newParent)
                : (LXDElement)Activator.CreateInstance(type, newParent, this._elementName);
            clone._elementName = this._elementName;
            clone.attributes.AddRange(this.attributes);
            clone.CDATA = this.CDATA;
            foreach (LXDElement child in this._childList)
            {
                child.CloneTo(clone);
            }

            return clone;
        }

        /// <summary>
        /// Whether a child of a type may sit under this element; all may, unless a subclass says
        /// otherwise.
        /// </summary>
        protected virtual bool IsAllowedChildType(Type typeOfChild)
        {
            return true;
        }

        /// <summary>
        /// Creates the child for an XML name while reading: the type known for that name under
        /// this element, else a plain element of that name.
        /// </summary>
        internal virtual LXDElement CreateChild(string childElementName)
        {
            Type type;
            if ((KnownTypes.TryGetValue(this._elementName + "/" + childElementName, out type) ||
                 KnownTypes.TryGetValue(childElementName, out type)) && this.IsAllowedChildType(type))
            {
                LXDElement child = type == typeof(LXDLocalizedElement) || type == typeof(LXDNamedLocalizedElement)
                    ? (LXDElement)Activator.CreateInstance(type, this, childElementName)
                    : (LXDElement)Activator.CreateInstance(type, this);
                child._elementName = childElementName;
                return child;
            }

            return new LXDElement(this, childElementName);
        }

        /// <summary>The first child of a type, or <c>null</c>.</summary>
        protected T GetChild<T>() where T : LXDElement
        {
            foreach (LXDElement child in this._childList)
            {
                if (child is T found)
                {
                    return found;
                }
            }

            return null;
        }

        /// <summary>The children of a type, as a new list.</summary>
        protected List<T> GetChildren<T>() where T : LXDElement
        {
            List<T> found = new List<T>();
            foreach (LXDElement child in this._childList)
            {
                if (child is T typed)
                {
                    found.Add(typed);
                }
            }

            return found;
        }

        /// <summary>The first child of a type whose attribute has a value, or <c>null</c>.</summary>
        protected T GetChild<T>(string attributeName, string value) where T : LXDElement
        {
            return this.GetChildren<T>().Find(child => child.GetAttributeValue(attributeName) == value);
        }

        private void AddChild(LXDElement child)
        {
            if (!this.IsAllowedChildType(child.GetType()))
            {
                throw new ArgumentException(child.GetType().Name + " is not allowed under " + this.GetType().Name);
            }

            child.parent = this;
            this._childList.Add(child);
        }

        #endregion

        #region Attributes and text

        /// <summary>The text of the element (written as CDATA).</summary>
        public virtual string CDATA { get; set; }

        /// <summary>Adds or replaces an attribute.</summary>
        public void AddAttribute(string name, string value)
        {
            this.RemoveAttribute(name);
            if (value != null)
            {
                this.attributes.Add(new KeyValuePair<string, string>(name, value));
            }
        }

        /// <summary>Whether the element has an attribute.</summary>
        public bool HasAttribute(string name) => this.GetAttributeValue(name) != null;

        /// <summary>The value of an attribute, <c>null</c> when it is missing.</summary>
        public string GetAttributeValue(string name)
        {
            foreach (KeyValuePair<string, string> attribute in this.attributes)
            {
                if (attribute.Key == name)
                {
                    return attribute.Value;
                }
            }

            return null;
        }

        /// <summary>Removes an attribute.</summary>
        public void RemoveAttribute(string name)
        {
            this.attributes.RemoveAll(attribute => attribute.Key == name);
        }

        /// <summary>An integer attribute, 0 when it is missing.</summary>
        protected int GetInt(string name)
        {
            string value = this.GetAttributeValue(name);
            return value == null ? 0 : int.Parse(value, LXD.NUMERICFORMATPROVIDER);
        }

        /// <summary>Sets an integer attribute.</summary>
        protected void SetInt(string name, int value) => this.AddAttribute(name, value.ToString(LXD.NUMERICFORMATPROVIDER));

        /// <summary>A boolean attribute ("true"/"false"), <c>false</c> when it is missing.</summary>
        protected bool GetBool(string name) => string.Equals(this.GetAttributeValue(name), "true", StringComparison.OrdinalIgnoreCase);

        /// <summary>Sets a boolean attribute.</summary>
        protected void SetBool(string name, bool value) => this.AddAttribute(name, value ? "true" : "false");

        /// <summary>Adds a Property child with a name and a value.</summary>
        public void AddProperty(string name, string value)
        {
            LXDProperty property = new LXDProperty(this);
            property.Name = name;
            property.Value = value;
        }

        /// <summary>The Property child with a name, or <c>null</c>.</summary>
        public LXDProperty GetProperty(string name) => this.GetChild<LXDProperty>("Name", name);

        /// <summary>The value of the Property child with a name, or <c>null</c>.</summary>
        public string GetPropertyValue(string name) => this.GetProperty(name)?.Value;

        #endregion

        #region Writing

        /// <summary>
        /// Writes the element, its attributes, text and children. Texts are written for a culture.
        /// </summary>
        internal virtual void Write(XmlWriter xmlWriter, CultureInfo culture)
        {
            xmlWriter.WriteStartElement(this._elementName);
            this.WriteAttributes(xmlWriter, culture);
            string text = this.GetText(culture);
            if (!string.IsNullOrEmpty(text))
            {
                xmlWriter.WriteCData(text);
            }

            foreach (LXDElement child in this._childList)
            {
                child.Write(xmlWriter, culture);
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>Writes the attributes of the element.</summary>
        internal virtual void WriteAttributes(XmlWriter xmlWriter, CultureInfo culture)
        {
            foreach (KeyValuePair<string, string> attribute in this.attributes)
            {
                xmlWriter.WriteAttributeString(attribute.Key, attribute.Value);
            }
        }

        /// <summary>The text written for a culture; a plain element has one text.</summary>
        internal virtual string GetText(CultureInfo culture) => this.CDATA;

        #endregion
    }
}
