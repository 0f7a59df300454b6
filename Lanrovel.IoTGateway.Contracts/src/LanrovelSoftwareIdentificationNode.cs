using System;
using System.Xml.Serialization;

namespace Lanrovel.IoTGateway.Contracts.ConfigurationModel
{
  #region LanrovelSoftwareIdentificationNode
  [Serializable]
  public class LanrovelSoftwareIdentificationNode
  {
    /// <summary>
    /// String identifier for device,
    /// [Latin-1-Kodierung zu: %2E] '.'
    /// [Latin-1-Kodierung zu: %5F] '_'
    /// [Manufactor].[Category]_[OrderKey], e.g.. Lanrovel.C3200_S1T1_T_DCT_V002_ENG8400
    /// </summary>
    [XmlAttribute("EncodedType")]
    public string EncodedType
    {
      get;
      set;
    }

    ///<summary>
    ///Version of the device
    ///</summary>
    [XmlAttribute("Version")]
    public string Version
    {
      get;
      set;
    }
  }
  #endregion

}
