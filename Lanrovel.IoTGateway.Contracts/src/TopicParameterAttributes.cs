/*
 * Holds the access and handling flags of one topic parameter. Each flag is a boolean attribute on
 * the Attributes element of TopicParameterNode, and any flag left unset is false.
 */
using System;
using System.Xml.Serialization;

namespace Lanrovel.IoTGateway.Contracts.ConfigurationModel
{
  [Serializable]
  public class TopicParameterAttributes
  {
    [XmlAttribute("AccessRead")]
    public bool AccessRead
    {
      set;
      get;
    }

    [XmlAttribute("AccessWrite")]
    public bool AccessWrite
    {
      set;
      get;
    }

    [XmlAttribute("CinhDependend")]
    public bool CinhDependend
    {
      set;
      get;
    }

    [XmlAttribute("Invisible")]
    public bool Invisible
    {
      set;
      get;
    }

    [XmlAttribute("ExcludeFromDownload")]
    public bool ExcludeFromDownload
    {
      set;
      get;
    }

    [XmlAttribute("PDOMapping")]
    public bool PDOMapping
    {
      set;
      get;
    }
  }

}
