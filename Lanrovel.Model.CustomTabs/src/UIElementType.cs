namespace Lanrovel.Model.CustomTabs
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Element type enumeration.
    /// </summary>
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    public enum UIElementType
    {
        /// <summary>
        /// Parameter control type.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Parameter control")]
        ParameterControl,
    
        /// <summary>
        /// Picture box control type.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Picture control")]
        Picture,

        /// <summary>
        /// Rich text box control type.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Rich textbox control")]
        RichTextBox,

        /// <summary>
        /// Parameter list control type.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Parameter list control")]
        ParameterList,

        // The names the layout (193) gives the same elements; the files keep the names above.
        [System.ComponentModel.DescriptionAttribute("Rich textbox control")]
        [XmlIgnore]
        Text = RichTextBox,

        [System.ComponentModel.DescriptionAttribute("Parameter list control")]
        [XmlIgnore]
        Grid = ParameterList,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema = false)]
    public enum ItemsChoiceType
    {
        /// <remarks/>
        Code,

        /// <remarks/>
        Index,

        /// <remarks/>
        SubCode,

        /// <remarks/>
        SubIndex,
    }
}
