namespace Lanrovel.Model.CustomTabs
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// Implements xml read and write related operations for custom specified object.
    /// </summary>
    public class CustomTabsXmlOperations<T> where T : class
    {
        /// <summary>
        /// Validate the file according to the schema.
        /// </summary>
        /// <param name="path">path of the xml file.</param>
        /// <returns>true when xml validation is successful otherwise false.</returns>
        public bool ValidateFile(string path)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.Schemas.Add(null, Path.Combine(Application.StartupPath, Utility.GetSchema(typeof(T))));

            using (XmlReader reader = XmlReader.Create(path, settings))
            {
                try
                {
                    XDocument.Load(reader);
                }
                catch (XmlSchemaValidationException)
                {
                    throw;
                }
            }

            return true;
        }

        /// <summary>
        /// Serializes the specified object.
        /// </summary>
        /// <param name="xmlObject">object which has to be serialized.</param>
        /// <param name="path">path to which xml will be written.</param>
        public void Serialize(T xmlObject, string path)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                using (StreamWriter writer = new StreamWriter(path))
                {
                    serializer.Serialize(writer, xmlObject);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Deserializes the specified path.
        /// </summary>
        /// <param name="path">path from which content will be deserialized.</param>
        /// <returns>deserialized object.</returns>
        public T Deserialize(string path)
        {
            T customTabUI = default(T);

            try
            {
                if (!this.ValidateFile(path))
                {
                    return default(T);
                }

                XmlSerializer serializer = new XmlSerializer(typeof(T));
                using (StreamReader reader = new StreamReader(path))
                {
                    customTabUI = serializer.Deserialize(reader) as T;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return customTabUI;
        }
    }

    /// <summary>
    /// Implements utility operations of File path and Schema path.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// Get the xml schema of requested object.
        /// </summary>
        /// <param name="type">type of requested object.</param>
        /// <returns>path of the schema for requested object.</returns>
        public static string GetSchema(Type type)
        {
            if (type.Equals(typeof(CustomTabUI)))
            {
                return "UI_Description.xsd";
            }
            else if (type.Equals(typeof(Parameters)))
            {
                return "ParameterList.xsd";
            }

            return null;
        }
    }

    /// <remarks/>
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class CustomTabUIFileInfo 
    {
        
        private string dateField;

        private int fileVersionField;

        private string descriptionField;

        private string tabNameField;

        private int tabNumberField;

        private string deviceTypeField;

        private string deviceVersionField;

        /// <remarks/>
        public string Date
        {
            get
            {
                return this.dateField;
            }
            set
            {
                this.dateField = value;
            }
        }

        /// <remarks/>
        public int FileVersion
        {
            get
            {
                return this.fileVersionField;
            }
            set
            {
                this.fileVersionField = value;
            }
        }

        /// <remarks/>
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        /// <remarks/>
        public string TabName
        {
            get
            {
                return this.tabNameField;
            }
            set
            {
                this.tabNameField = value;
            }
        }

        /// <remarks/>
        public int TabNumber
        {
            get
            {
                return this.tabNumberField;
            }
            set
            {
                this.tabNumberField = value;
            }
        }

        /// <remarks/>
        public string DeviceType
        {
            get
            {
                return this.deviceTypeField;
            }
            set
            {
                this.deviceTypeField = value;
            }
        }

        /// <remarks/>
        public string DeviceVersion
        {
            get
            {
                return this.deviceVersionField;
            }
            set
            {
                this.deviceVersionField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class CustomTabUIElement 
    {
        private UIElementType elementTypeField;

        private CustomTabUIElementParameter parameterField;

        private CustomTabUIElementLocation locationField;

        private CustomTabUIElementPicture pictureField;

        private CustomTabUIElementSize sizeField;

        private string textField;

        private string parameterListXmlField;

        private bool readOnlyField;

        private bool readOnlyFieldSpecified;

        /// <remarks/>
        public UIElementType ElementType
        {
            get
            {
                return this.elementTypeField;
            }
            set
            {
                this.elementTypeField = value;
            }
        }

        /// <remarks/>
        public CustomTabUIElementParameter Parameter
        {
            get
            {
                return this.parameterField;
            }
            set
            {
                this.parameterField = value;
            }
        }

        /// <remarks/>
        public CustomTabUIElementLocation Location
        {
            get
            {
                return this.locationField;
            }
            set
            {
                this.locationField = value;
            }
        }

        /// <remarks/>
        public CustomTabUIElementPicture Picture
        {
            get
            {
                return this.pictureField;
            }
            set
            {
                this.pictureField = value;
            }
        }

        /// <remarks/>
        public CustomTabUIElementSize Size
        {
            get
            {
                return this.sizeField;
            }
            set
            {
                this.sizeField = value;
            }
        }

        /// <remarks/>
        public string Text
        {
            get
            {
                return this.textField;
            }
            set
            {
                this.textField = value;
            }
        }

        /// <remarks/>
        public string ParameterListXml
        {
            get
            {
                return this.parameterListXmlField;
            }
            set
            {
                this.parameterListXmlField = value;
            }
        }

        /// <remarks/>
        public bool ReadOnly
        {
            get
            {
                return this.readOnlyField;
            }
            set
            {
                this.readOnlyField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool ReadOnlySpecified
        {
            get
            {
                return this.readOnlyFieldSpecified;
            }
            set
            {
                this.readOnlyFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class CustomTabUIElementLocation 
    {
        private int xLocationField;

        private int yLocationField;

        /// <remarks/>
        public int XLocation
        {
            get
            {
                return this.xLocationField;
            }
            set
            {
                this.xLocationField = value;
            }
        }

        /// <remarks/>
        public int YLocation
        {
            get
            {
                return this.yLocationField;
            }
            set
            {
                this.yLocationField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class CustomTabUIElementSize 
    {
        private int widthField;

        private int heightField;

        /// <remarks/>
        public int Width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }

        /// <remarks/>
        public int Height
        {
            get
            {
                return this.heightField;
            }
            set
            {
                this.heightField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ParametersCodeParameter
    {

        private int codeField;

        private int subCodeField;

        /// <remarks/>
        public int Code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
            }
        }

        /// <remarks/>
        public int SubCode
        {
            get
            {
                return this.subCodeField;
            }
            set
            {
                this.subCodeField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ParametersIndexParameter
    {

        private string indexField;

        private int subIndexField;

        /// <remarks/>
        public string Index
        {
            get
            {
                return this.indexField;
            }
            set
            {
                this.indexField = value;
            }
        }

        /// <remarks/>
        public int SubIndex
        {
            get
            {
                return this.subIndexField;
            }
            set
            {
                this.subIndexField = value;
            }
        }
    }
}
