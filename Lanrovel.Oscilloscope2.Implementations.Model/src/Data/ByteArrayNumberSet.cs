/*
 * Creates ByteArrayNumber values that hold raw bytes. Numbers become their BitConverter byte
 * images, strings become their ASCII bytes, and byte arrays are wrapped as given. The symbolic
 * constants, the limits and ConvertBinary produce single-byte ByteNumber values instead. The set
 * reports its kind as one byte wide, unsigned and not floating.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Data
{
	[Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = false)]
	public class ByteArrayNumberSet : INumberSet
	{
		public INumber CreateNumber(INumber a)
		{
			if (a == null)
			{
				throw new ArgumentNullException("a");
			}

			return new ByteArrayNumber(a.GetBytes());
		}

		/// <summary>
		/// Each numeric overload keeps the width of its source type: 4 bytes for float and int, 8
		/// for double and long, in the machine's byte order.
		/// </summary>
		public INumber CreateNumber(float a)
		{
			return new ByteArrayNumber(BitConverter.GetBytes(a));
		}

		public INumber CreateNumber(double a)
		{
			return new ByteArrayNumber(BitConverter.GetBytes(a));
		}

		public INumber CreateNumber(int a)
		{
			return new ByteArrayNumber(BitConverter.GetBytes(a));
		}

		public INumber CreateNumber(long a)
		{
			return new ByteArrayNumber(BitConverter.GetBytes(a));
		}

		public INumber CreateNumber(string a)
		{
			return CreateNumber(a, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Characters outside ASCII are encoded as '?', and the format provider is not used.
		/// </summary>
		public INumber CreateNumber(string a, IFormatProvider formatProvider)
		{
			return new ByteArrayNumber(Encoding.ASCII.GetBytes(a));
		}

		/// <summary>
		/// Returns a ByteNumber rather than a ByteArrayNumber. E and PI both round to 3, Epsilon
		/// becomes 1, NaN and MinValue become 0, and MaxValue becomes 255.
		/// </summary>
		public INumber CreateNumber(NumberSymbol numberSymbol)
		{
			ByteNumber result;
			switch (numberSymbol)
			{
				case NumberSymbol.Zero:
					result = new ByteNumber(0);
					break;
				case NumberSymbol.One:
					result = new ByteNumber(1);
					break;
				case NumberSymbol.E:
					result = new ByteNumber(Convert.ToByte(Math.Round(Math.E)));
					break;
				case NumberSymbol.PI:
					result = new ByteNumber(Convert.ToByte(Math.Round(Math.PI)));
					break;
				case NumberSymbol.Epsilon:
					result = new ByteNumber(1);
					break;
				case NumberSymbol.NaN:
					result = new ByteNumber(0);
					break;
				case NumberSymbol.MaxValue:
					result = new ByteNumber(byte.MaxValue);
					break;
				case NumberSymbol.MinValue:
					result = new ByteNumber(0);
					break;
				default:
					result = default(ByteNumber);
					break;
			}
			return result;
		}

		/// <summary>
		/// Copies everything from offset to the end of the array. A 10-byte array with offset 4
		/// gives 6 bytes, and an offset equal to the length gives an empty array.
		/// </summary>
		public INumber CreateNumber(ref byte[] array, int offset)
		{
			var temparray = new byte[array.Length - offset];
			Array.Copy(array, offset, temparray, 0, temparray.Length);
			return new ByteArrayNumber(temparray);
		}

		/// <summary>
		/// Anything that is not a byte array, including null, becomes an empty array instead of
		/// failing.
		/// </summary>
		public INumber CreateNumber(object a)
		{
			var convertedValue = a as byte[];
			return convertedValue != null ? new ByteArrayNumber(convertedValue) : new ByteArrayNumber(new byte[] {});
		}

		public int SignificantDecimalDigitsMaximumCount
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// CreateNumber(1) resolves to the int overload, so this value is the four-byte image of 1.
		/// </summary>
		public INumber ToleranceOffsetValue
		{
			get
			{
				return CreateNumber(1);
			}
		}

		public INumber MinValue
		{
			get
			{
				return new ByteNumber(0);
			}
		}

		public INumber MaxValue
		{
			get
			{
				return new ByteNumber(byte.MaxValue);
			}
		}

		public byte ByteLength
		{
			get
			{
				return sizeof(byte);
			}
		}

		public bool IsSigned
		{
			get
			{
				return false;
			}
		}

		public bool IsFloat
		{
			get
			{
				return false;
			}
		}

		public bool IsBool
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Only the first byte of the source is kept, as a ByteNumber; an empty source is padded
		/// and gives 0.
		/// </summary>
		public INumber ConvertBinary(INumber number)
		{
			if (number == null)
			{
				return null;
			}
			var bytes = number.GetBytes();
			if (bytes.Length < ByteLength)
			{
				var temp = new byte[ByteLength];
				for (int i = 0; i < bytes.Length; i++)
				{
					temp[i] = bytes[i];
				}
				bytes = temp;
			}
			return new ByteNumber(bytes[0]);
		}

		public string NumberDisplayFormatString
		{
			get
			{
				return "F00";
			}
		}

		public string NumberSerializationFormatString
		{
			get
			{
				return "F00";
			}
		}

		public override string ToString()
		{
			return "BYTEARRAY";
		}
	}
}
