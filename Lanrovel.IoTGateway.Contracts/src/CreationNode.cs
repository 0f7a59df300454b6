using System;
using System.Xml.Serialization;

namespace Lanrovel.IoTGateway.Contracts.ConfigurationModel
{
  #region CreationNode
  /// <summary>
  /// Contains creation infos
  /// </summary>
  [Serializable]
  public class CreationNode
  {
    /// <summary>
    /// Author of the creation
    /// </summary>
    [XmlAttribute("Author")]
    public string Author
    {
      get;
      set;
    }

    /// <summary>
    /// Timestamp when the document has been created
    /// </summary>
    [XmlAttribute("DateTime")]
    public DateTime TimeStamp
    {
      get;
      set;
    }

    /// <summary>
    /// Tool which created the document
    /// </summary>
    [XmlAttribute("Tool")]
    public string Tool
    {
      get;
      set;
    }

    /// <summary>
    /// Version of the tool which created the document
    /// </summary>
    [XmlAttribute("ToolVersion")]
    public string ToolVersion
    {
      get;
      set;
    }

    /// <summary>
    /// Value of the Creation node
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
