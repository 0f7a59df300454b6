using System;
using System.Xml.Serialization;

namespace Lanrovel.IoTGateway.Contracts.ConfigurationModel
{

  #region BitTextNode
  /// <summary>
  /// Contains Text information for a single Bit
  /// </summary>
  [Serializable]
  public class BitTextNode
  {
    /// <summary>
    /// Bit Ploition
    /// </summary>
    [XmlAttribute("BitPos")]
    public int BitPos
    {
      get;
      set;
    }

    /// <summary>
    /// Text for the bit
    /// </summary>
    [XmlText]
    public string Text
    {
      get;
      set;
    }
  }
  #endregion

  #region SelectListNode
  /// <summary>
  /// Contaions list of select texts for a datatype
  /// </summary>
  [Serializable]
  public class SelectListNode
  {
    /// <summary>
    /// Each SelectText element is read straight into this collection, so no wrapper array element
    /// is expected.
    /// </summary>
    [XmlElement("SelectText")]
    public System.Collections.ObjectModel.Collection<SelectTextNode> SelectList
    {
      get;
      set;
    }

    /// <summary>
    /// Starts empty rather than null, so lookups by value need no null guard.
    /// </summary>
    public SelectListNode()
    {
      SelectList = new System.Collections.ObjectModel.Collection<SelectTextNode>();
    }
  }
  #endregion

  #region SelectTextNode
  /// <summary>
  /// Contains a single SelectText
  /// </summary>
  [Serializable]
  public class SelectTextNode
  {
    /// <summary>
    /// Value for this SelectText
    /// </summary>
    [XmlAttribute("Value")]
    public int Value
    {
      get;
      set;
    }

    /// <summary>
    /// Text for this value
    /// </summary>
    [XmlText]
    public string Text
    {
      get;
      set;
    }
  }
  #endregion

  #region DisplayFactorNode
  /// <summary>
  /// Devider and Multiplyer to apply to Value of property
  /// </summary>
  [Serializable]
  public class DisplayFactorNode
  {
    /// <summary>
    /// Devider to apply
    /// </summary>
    [XmlAttribute("Denominator")]
    public int Denominator
    {
      get;
      set;
    }

    /// <summary>
    /// Multiplyer to apply
    /// </summary>
    [XmlAttribute("Numerator")]
    public int Numerator
    {
      get;
      set;
    }
  }
  #endregion

}
