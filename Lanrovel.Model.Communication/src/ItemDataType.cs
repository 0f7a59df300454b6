/*
 * Defines numeric codes for item data types, where many alias names share one code, plus extension
 * methods that turn a code into its .NET type or bit width. Because aliases are equal values, the
 * methods only ever see the code: ItemDataType.Real32 and Float are both 4, so both give
 * typeof(float) and a length of 32.
 */
using System;

namespace Lanrovel.Model.Communication
{
	public static class ItemDataTypeExtensions
	{
		/// <summary>
		/// Walks an if-else chain over the codes; aliases need no branches of their own, so UInt8
		/// matches the Byte test and yields typeof(byte).
		/// </summary>
		public static Type GetDataType(this ItemDataType itemDataType)
		{
			if (itemDataType == ItemDataType.Array)
			{
				return typeof(byte[]);
			}
			else if (itemDataType == ItemDataType.Byte)
			{
				return typeof(byte);
			}
			else if (itemDataType == ItemDataType.Double)
			{
				return typeof(double);
			}
			else if (itemDataType == ItemDataType.Float)
			{
				return typeof(float);
			}
			else if (itemDataType == ItemDataType.Int16)
			{
				return typeof(Int16);
			}
			else if (itemDataType == ItemDataType.Int32)
			{
				return typeof(Int32);
			}
			else if (itemDataType == ItemDataType.Int64)
			{
				return typeof(Int64);
			}
			else if (itemDataType == ItemDataType.SByte)
			{
				return typeof(sbyte);
			}
			else if (itemDataType == ItemDataType.String)
			{
				return typeof(string);
			}
			else if (itemDataType == ItemDataType.UInt16)
			{
				return typeof(UInt16);
			}
			else if (itemDataType == ItemDataType.UInt32)
			{
				return typeof(UInt32);
			}
			else if (itemDataType == ItemDataType.UInt64)
			{
				return typeof(UInt64);
			}
			else
			{
				// Reached by Empty, Bool, Date, BitField, ByPassConversion and any number outside
				// the enum, since none of them has a branch above.
				throw new ArgumentException("Unknown item data type!");
			}
		}

		/// <summary>
		/// Returns the size in bits, or null where no fixed width applies; the switch lists only
		/// primary names, because an alias as a case label would duplicate an existing value.
		/// </summary>
		public static int? GetItemDataTypeLength(this ItemDataType itemDataType)
		{
			switch (itemDataType)
			{
				case ItemDataType.Bool: return 1;
				case ItemDataType.SByte:
				case ItemDataType.Byte: return 8;
				case ItemDataType.Int16:
				case ItemDataType.UInt16: return 16;
				case ItemDataType.Int32:
				case ItemDataType.Float:
				case ItemDataType.UInt32: return 32;
				case ItemDataType.Int64:
				case ItemDataType.Double:
				case ItemDataType.UInt64: return 64;
			}

			// String, Array, Date, Empty, BitField, ByPassConversion and undefined numbers fall
			// through to here.
			return null;
		}
	}

	/// <summary>
	/// Codes that share a value are one enum value, so ToString on such a value may give any of its
	/// names, and Enum.Parse of any alias yields the shared code.
	/// </summary>
	public enum ItemDataType
	{
		Empty = 0,
		Int16 = 2,
		Int32 = 3,
		Float = 4,
		Double = 5,
		Date = 7,
		String = 8,
		Bool = 11,
		SByte = 16,
		Byte = 17,
		UInt16 = 18,
		UInt32 = 19,
		Int64 = 101,
		UInt64 = 102,
		Array = 0x2011,

		// The other names the parts give the same types.
		Unknown = Empty,
		// The oscilloscope adapters' names.
		TypeBool = Bool,
		TypeInt8 = SByte,
		TypeUint8 = Byte,
		UI1 = Byte,
		TypeInt16 = Int16,
		TypeUint16 = UInt16,
		UnsignedShort = UInt16,
		TypeInt32 = Int32,
		TypeUint32 = UInt32,
		TypeInt64 = Int64,
		TypeUint64 = UInt64,
		TypeFloat32 = Float,
		TypeFloat64 = Double,
		Boolean = Bool,
		Integer8 = SByte,
		Int8 = SByte,
		INT8 = SByte,
		Integer16 = Int16,
		INT16 = Int16,
		Integer32 = Int32,
		INT32 = Int32,
		Integer64 = Int64,
		INT64 = Int64,
		Unsigned8 = Byte,
		UInt8 = Byte,
		UINT8 = Byte,
		UNSIGNED8 = Byte,
		UnsignedInteger8 = Byte,
		Unsigned16 = UInt16,
		UINT16 = UInt16,
		UnsignedInteger16 = UInt16,
		Unsigned32 = UInt32,
		UINT32 = UInt32,
		UnsignedInteger32 = UInt32,
		Unsigned64 = UInt64,
		UINT64 = UInt64,
		UnsignedInteger64 = UInt64,
		Real32 = Float,
		REAL32 = Float,
		Real32Bit = Float,
		Real64 = Double,
		REAL64 = Double,
		Real64Bit = Double,
		VisibleString = String,
		UString = String,
		VisibleStringObsolete = String,
		TimeOfDay = Date,
		OctedString = Array,
		OctetString = Array,
		OctetString2 = Array,
		/// <summary>
		/// BitField is declared further down; C# lets an enum member refer to a later member.
		/// </summary>
		BitString = BitField,
		OCTET_STRING = Array,
		ByteArray = Array,
		BinaryData = Array,
		SInt = SByte,
		Int = Int16,
		DInt = Int32,
		LInt = Int64,
		USInt = Byte,
		UInt = UInt16,
		UDInt = UInt32,
		ULInt = UInt64,
		Real = Float,
		LReal = Double,

		/// <summary>
		/// A bit field whose value is already shown in hexadecimal.
		/// </summary>
		BitField = 0x2012,
		Single = Byte,
		Word = UInt16,
		Integer = Int32,
		UnsignedInteger = UInt32,
		Text = String,
		SBYTE = SByte,
		BYTE = Byte,
		/// <summary>The value as the device sends it, unconverted.</summary>
		ByPassConversion = 0x4000,
		UNSIGNED16 = UInt16,
		UNSIGNED32 = UInt32,
		VISIBLE_STRING = String,
		SInt8 = SByte,
		SInt16 = Int16,
		SInt32 = Int32,
		SInt64 = Int64,
		Octet = Array,
		// The IEC 61131 names the drive server's IoT-gateway node manager uses.
		USINT = Byte,
		SINT = SByte,
		UINT = UInt16,
		INT = Int16,
		UDINT = UInt32,
		DINT = Int32,
		ULINT = UInt64,
		LINT = Int64,
		STRING = String,
		REAL = Float,
		LREAL = Double,
		TIME_OF_DAY = Date,
	}
}
