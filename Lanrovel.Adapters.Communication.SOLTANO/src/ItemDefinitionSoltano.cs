/*
 * Describes one device parameter on a connection by index, sub-index and data type, and builds the
 * service Parameter for it on demand. That Parameter is rebuilt on every access, so it carries the
 * connection's current Handle, which is zero until the connection opens. IsMatching compares such
 * a Parameter field by field with one returned by the service. The two private mappers translate
 * between ItemDataType and the variant type codes, and they special-case only the signed and
 * unsigned byte types.
 */
using Lanrovel.Adapters.Communication.SOLTANO.ServiceReference;
using Lanrovel.Model.Communication;
using System;
using System.Globalization;

namespace Lanrovel.Adapters.Communication.SOLTANO
{
  public class ItemDefinitionSoltano : IItemDefinition
  {
    public ItemDefinitionSoltano(ConnectionSoltano connectionSoltano, int index, int subIndex, ItemDataType itemDataType)
    {
      IsActive = true;
      ConnectionSoltano = connectionSoltano;
      // Index, SubIndex and DataType must be set before Id is built, because the Id format reads
      // them back through ServiceParameter.
      Index = index;
      SubIndex = subIndex;
      DataType = itemDataType;

      //item id: parameter number
      Id = string.Format(CultureInfo.InvariantCulture, "{0}/par_{1}_{2}_{3}", connectionSoltano.Id, ServiceParameter.Index, ServiceParameter.SubIndex, ServiceParameter.DataType);
    }

    private enum VtTypes : ushort
    {
      Empty = 0,
      I2 = 2,
      I4 = 3,
      R4 = 4,
      R8 = 5,
      Bstr = 8,
      Bool = 0x000B,
      I1 = 0x0010,
      UI1 = 0x0011,
      UI2 = 0x0012,
      UI4 = 0x0013,
      I8 = 0x0014,
      UI8 = 0x0015,
      UI1Arr = 0x2011
    }

    public ConnectionSoltano ConnectionSoltano { get; }
    public string Id { get; }
    public bool IsActive { get; set; }
    /// <summary>
    /// Convert.ToUInt16 throws OverflowException when Index is outside 0 to 65535, and
    /// Convert.ToByte does the same when SubIndex is outside 0 to 255.
    /// </summary>
    public ServiceReference.Parameter ServiceParameter => new ServiceReference.Parameter
    {
      HandleConnection = ConnectionSoltano.Handle,
      Index = Convert.ToUInt16(Index),
      SubIndex = Convert.ToByte(SubIndex),
      DataType = GetVariantDataTypeFromItemDataType(DataType)
    };

    private int Index { get; }
    private int SubIndex { get; }
    private ItemDataType DataType { get; }

    public bool IsMatching(ServiceReference.Parameter serviceParameter)
    {
      // Each comparison builds a fresh ServiceParameter, so a reply from before a reconnect no
      // longer matches once Handle changes.
      if (ServiceParameter.HandleConnection != serviceParameter.HandleConnection)
      {
        return false;
      }

      if (ServiceParameter.Index != serviceParameter.Index)
      {
        return false;
      }

      if (ServiceParameter.SubIndex != serviceParameter.SubIndex)
      {
        return false;
      }

      if (ServiceParameter.DataType != serviceParameter.DataType)
      {
        return false;
      }

      return true;
    }

    public object ConvertDataType(object value)
    {
      // The value is converted to the type decoded from the variant code, which round-trips
      // DataType through both mappers below.
      return CommunicationAdapterSoltano.ConvertDataType(value, GetItemDataTypeFromVariantDataType(ServiceParameter.DataType));
    }

    private static ushort GetVariantDataTypeFromItemDataType(ItemDataType type)
    {
      switch (type)
      {
        case ItemDataType.SBYTE:
          return (ushort)VtTypes.I1;
        case ItemDataType.BYTE:
          return (ushort)VtTypes.UI1;

        default:
          // Every other type is sent as its own numeric value, and the reverse mapper casts it
          // straight back. For example, BYTE goes out as 0x0011 (UI1) and comes back as BYTE.
          return (ushort)type;
      }
    }

    private static ItemDataType GetItemDataTypeFromVariantDataType(ushort type)
    {
      switch ((VtTypes)type)
      {
        case VtTypes.I1:
          return ItemDataType.SBYTE;
        case VtTypes.UI1:
          return ItemDataType.BYTE;

        default:
          return (ItemDataType)type;
      }
    }
  }
}
