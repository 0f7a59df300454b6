using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace Lanrovel.IoTGateway.Contracts.ConfigurationModel
{

  #region TopicParameterNode
  [Serializable]
  public class TopicParameterNode
  {
    /// <summary>
    /// Every child node is created here, so a parameter loaded without those elements still has
    /// empty, non-null children.
    /// </summary>
    public TopicParameterNode()
    {
      Properties = new Collection<TopicPropertyNode>();
      DataType = new DataTypeNode();
      DisplayFactor = new DisplayFactorNode();
      Attributes = new TopicParameterAttributes();
      SelectList = new SelectListNode();
      BitList = new BitListNode();
      Limits = new LimitsNode();
    }

    /// <summary>
    /// Name and Unit are child elements, while the ids are attributes.
    /// </summary>
    [XmlElement("Name")]
    public string Name
    {
      get;
      set;
    }

    /// <summary>
    /// Data type of the parameter
    /// </summary>
    [XmlElement("DataType")]
    public DataTypeNode DataType
    {
      get;
      set;
    }

    /// <summary>
    /// Display factor of the parameter
    /// </summary>
    [XmlElement("DisplayFactor")]
    public DisplayFactorNode DisplayFactor
    {
      get;
      set;
    }
    
    /// <summary>
    /// Links the parameter to its device's DeviceId.
    /// </summary>
    [XmlAttribute("DeviceId")]
    public string DeviceId
    {
      get;
      set;
    }
    
    [XmlAttribute("Identifier")]
    public string Identifier
    {
      get;
      set;
    }

    /// <summary>
    /// Unit of the parameter
    /// </summary>
    [XmlElement("Unit")]
    public string Unit
    {
      get;
      set;
    }
    
    /// <summary>
    /// Access Attributes
    /// </summary>
    [XmlElement("Attributes")]
    public TopicParameterAttributes Attributes
    {
      get;
      set;
    }

    [XmlAttribute("ParameterId")]
    public string ParameterId
    {
      get;
      set;
    }

    [XmlArray("ParameterProperties")]
    [XmlArrayItem("Property")]
    public Collection<TopicPropertyNode> Properties
    {
      get;
      set;
    }

    /// <summary>
    /// List of Select texts to use for showing texts instead of value
    /// </summary>
    [XmlElement("SelectList")]
    public SelectListNode SelectList
    {
      get;
      set;
    }

    /// <summary>
    /// List of Bit texts to use for showing instead of number
    /// </summary>
    [XmlElement("BitTextList")]
    public BitListNode BitList
    {
      get;
      set;
    }

    /// <summary>
    /// Structure for limits for this parameterValue
    /// </summary>
    [XmlElement("Limits")]
    public LimitsNode Limits
    {
      get;
      set;
    }

    /// <summary>
    /// Has no setter, so XmlSerializer neither writes it nor reads it. It always returns 255.
    /// </summary>
    public int EventState
    {
      get { return 255; }
    }
  }
  #endregion
  #region TopicPropertyNode
  [Serializable]
  public class TopicPropertyNode
  {

    [XmlAttribute("Name")]
    public string Name
    {
      get;
      set;
    }

    [XmlAttribute("Condition")]
    public string Condition
    {
      get;
      set;
    }

    /// <summary>
    /// The property value is the element text. Condition is an optional attribute whose meaning is
    /// not checked here.
    /// </summary>
    [XmlText]
    public string Value
    {
      get;
      set;
    }

  }
  #endregion

}
