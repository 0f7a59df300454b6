namespace Lanrovel.Model.CustomTabs
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// A custom tab as its UI description file (UI_Description.xsd) holds it: the file info and the
    /// UI elements of the tab.
    /// </summary>
    [Serializable()]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class CustomTabUI
    {
        public CustomTabUIFileInfo FileInfo { get; set; }

        [XmlArrayItem("UIElement", IsNullable = false)]
        public CustomTabUIElement[] UIElements { get; set; }
    }

    /// <summary>
    /// The parameter a parameter control shows: Code and SubCode, or Index and SubIndex.
    /// </summary>
    [Serializable()]
    [XmlType(AnonymousType = true)]
    public class CustomTabUIElementParameter
    {
        [XmlElement("Code", typeof(int))]
        [XmlElement("Index", typeof(string))]
        [XmlElement("SubCode", typeof(int))]
        [XmlElement("SubIndex", typeof(int))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        [XmlElement("ItemsElementName")]
        [XmlIgnore()]
        public ItemsChoiceType[] ItemsElementName { get; set; }
    }

    /// <summary>
    /// The image a picture control shows, relative to the description file.
    /// </summary>
    [Serializable()]
    [XmlType(AnonymousType = true)]
    public class CustomTabUIElementPicture
    {
        public string Path { get; set; }
    }

    /// <summary>
    /// A parameter list file (ParameterList.xsd): code parameters or index parameters.
    /// </summary>
    [Serializable()]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class Parameters
    {
        [XmlElement("CodeParameter", typeof(ParametersCodeParameter))]
        [XmlElement("IndexParameter", typeof(ParametersIndexParameter))]
        public object[] Items { get; set; }
    }
}
