using System;
using System.Xml.Serialization;

namespace Lanrovel.IoTGateway.Contracts.ConfigurationModel
{
  #region DocumentInfoNode
  /// <summary>
  /// Contains document version
  /// </summary>
  [Serializable]
  public class DocumentInfoNode
  {

    /// <summary>
    /// Creation node contains infos about creation
    /// </summary>
    [XmlElement("Creation")]
    public CreationNode Creation
    {
      get;
      set;
    }

    /// <summary>
    /// Format of the document
    /// </summary>
    [XmlAttribute("DocumentFormat")]
    public string Format
    {
      get;
      set;
    }

    /// <summary>
    /// Version of the document
    /// </summary>
    [XmlAttribute("DocumentVersion")]
    public string Version
    {
      get;
      set;
    }

    /// <summary>
    /// Creation is created up front. Format and Version stay null until set or loaded.
    /// </summary>
    public DocumentInfoNode()
    {
      Creation = new CreationNode();
    }
  }
  #endregion

}
