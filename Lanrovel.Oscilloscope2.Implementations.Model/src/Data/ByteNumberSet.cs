/*
 * Creates ByteNumber values in the range 0 to 255 from numbers, text, bytes and objects, and
 * describes that kind as one unsigned, non-floating byte. Conversions from other numeric types
 * round first and then go through Convert.ToByte, which throws OverflowException for anything
 * outside the range. Text that does not parse yields null instead.
 */
using System;
using System.Globalization;
using System.Reflection;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Data
{
	[Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = false)]
	public class ByteNumberSet : INumberSet
	{
		public INumber CreateNumber(INumber a)
		{
			if (a == null)
			{
				throw new ArgumentNullException("a");
			}

			// The operand first passes through its own ToInt32, and results outside 0..255, such
			// as 300 or -1, throw OverflowException.
			return new ByteNumber(Convert.ToByte(a.ToInt32()));
		}

		public INumber CreateNumber(float a)
		{
			// Halves round to even before the range check, so 2.5f gives 2 and 3.5f gives 4.
			return new ByteNumber(Convert.ToByte(Convert.ToInt32(a)));
		}

		public INumber CreateNumber(double a)
		{
			// 255.4 rounds to 255, while 255.6 rounds to 256 and throws OverflowException.
			return new ByteNumber(Convert.ToByte(Math.Round(a)));
		}

		public INumber CreateNumber(int a)
		{
			return new ByteNumber(Convert.ToByte(a));
		}

		public INumber CreateNumber(long a)
		{
			return new ByteNumber(Convert.ToByte(a));
		}

		public INumber CreateNumber(string a)
		{
			return CreateNumber(a, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// NumberStyles.Integer allows surrounding whitespace and a leading sign, so " 7 " gives 7.
		/// "256", "-1" and "7.0" fail and return null.
		/// </summary>
		public INumber CreateNumber(string a, IFormatProvider formatProvider)
		{		
			if (byte.TryParse(a, NumberStyles.Integer, formatProvider, out var converted))
			{
				return new ByteNumber(converted);
			}

			return null;
		}

		/// <summary>
		/// E and PI both round to 3, Epsilon maps to 1, and NaN maps to 0.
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

		public INumber CreateNumber(ref byte[] array, int offset)
		{
			// Reads the one byte at offset and ignores the rest of the array.
			return new ByteNumber(array[offset]);
		}

		public INumber CreateNumber(object a)
		{
			// Null becomes 0 and strings are parsed with the invariant culture; values outside
			// 0..255 throw OverflowException.
			return new ByteNumber(Convert.ToByte(a, CultureInfo.InvariantCulture));
		}

		public int SignificantDecimalDigitsMaximumCount
		{
			get
			{
				return 0;
			}
		}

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
		/// Takes the first byte of the source's binary form rather than converting its value; an
		/// empty source is padded and gives 0.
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
			return "USINT";
		}
	}
}
