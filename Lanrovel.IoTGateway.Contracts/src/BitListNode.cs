using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace Lanrovel.IoTGateway.Contracts.ConfigurationModel
{

  #region BitListNode
  /// <summary>
  /// Contains list of BitTextNode for a DataType
  /// </summary>
  [Serializable]
  public class BitListNode
  {
    /// <summary>
    /// List of all BitTextNode assigned to a DataType
    /// </summary>
    [XmlElement("BitText")]
    public Collection<BitTextNode> BitTextList
    {
      get;
      set;
    }

    /// <summary>
    /// Creating the collection up front means an instance built in code never has a null list.
    /// XmlSerializer adds any BitText elements it reads to this same collection.
    /// </summary>
    public BitListNode()
    {
      BitTextList = new Collection<BitTextNode>();
    }
  }
  #endregion

}
