using Lanrovel.Model.Communication;
using System;
using System.Xml.Serialization;

namespace Lanrovel.IoTGateway.Contracts.ConfigurationModel
{

  #region LimitsNode
  /// <summary>
  /// Minumum and Maximum value for a limit
  /// </summary>
  [Serializable]
  public class LimitsNode
  {
    /// <summary>
    /// Minimum value
    /// </summary>
    [XmlAttribute("LowLimit")]
    public string LowLimit
    {
      get;
      set;
    }

    /// <summary>
    /// Maximum Value
    /// </summary>
    [XmlAttribute("HighLimit")]
    public string HighLimit
    {
      get;
      set;
    }
  }
  #endregion

  #region DataTypeNode
  /// <summary>
  /// Contains Information regarding datatype
  /// </summary>
  [Serializable]
  public class DataTypeNode
  {
    /// <summary>
    /// Length of this datatype in byte
    /// </summary>
    [XmlAttribute("ByteLength")]
    public int Length
    {
      get;
      set;
    }

    /// <summary>
    /// Value of this datatype as string
    /// </summary>
    [XmlAttribute("Value")]
    public string Value
    {
      get;
      set;
    }

    /// <summary>
    /// Converts the <see cref="Value"/> to the ItemDataType.
    /// </summary>
    public ItemDataType Type
    {
      get
      {
        switch (Value)
        {
          case "SByte":
            return ItemDataType.Int8;

          case "Int16":
            return ItemDataType.Int16;

          case "Int32":
            return ItemDataType.Int32;

          case "Int64":
            return ItemDataType.Int64;

          case "Byte":
            return ItemDataType.UInt8;

          case "UInt16":
            return ItemDataType.UInt16;

          case "UInt32":
            return ItemDataType.UInt32;

          case "UInt64":
            return ItemDataType.UInt64;

          case "String":
            return ItemDataType.String;

          case "Array":
            return ItemDataType.UInt8 | ItemDataType.Array;

          case "Date":
            return ItemDataType.Date;

          case "Bool":
            return ItemDataType.Bool;

          case "Float":
            return ItemDataType.Float;

          case "Double":
            return ItemDataType.Double;

          default:
            break;
        }

        return ItemDataType.Unknown;
      }
    }
  }
  #endregion

}
