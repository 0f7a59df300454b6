/*
 * Builds BoolNumber values from numbers, text, bytes and objects, and describes the boolean kind
 * as one byte wide, unsigned and not floating, with false as the minimum and true as the maximum.
 * Numeric inputs become true when they are non-zero after rounding. Text accepts "true" and
 * "false" in any case as well as "1" and "0", which covers both forms BoolNumber.ToString emits.
 */
using System;
using System.Globalization;
using System.Reflection;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Data
{
	[Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = false)]
	public class BoolNumberSet : INumberSet
	{
		public INumber CreateNumber(INumber a)
		{
			if (a == null)
			{
				throw new ArgumentNullException("a");
			}
            
			return new BoolNumber(Convert.ToBoolean(a.ToInt32()));
		}

		/// <summary>
		/// Convert.ToInt32 rounds to the nearest integer, with halves going to even, so 0.4f and
		/// 0.5f give false while 0.6f gives true. Values outside the int range throw
		/// OverflowException.
		/// </summary>
		public INumber CreateNumber(float a)
		{
			return new BoolNumber(Convert.ToBoolean(Convert.ToInt32(a)));
		}

		/// <summary>
		/// Math.Round also rounds halves to even: 0.5 gives false, while 1.5 rounds to 2 and gives
		/// true.
		/// </summary>
		public INumber CreateNumber(double a)
		{
			return new BoolNumber(Convert.ToBoolean(Math.Round(a)));
		}

		public INumber CreateNumber(int a)
		{
			return new BoolNumber(Convert.ToBoolean(a));
		}

		public INumber CreateNumber(long a)
		{
			return new BoolNumber(Convert.ToBoolean(a));
		}

		public INumber CreateNumber(string a)
		{
			return CreateNumber(a, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Surrounding whitespace is trimmed and the format provider is not used. Null, blank or
		/// unrecognised text such as "2" or "yes" returns null.
		/// </summary>
		public INumber CreateNumber(string a, IFormatProvider formatProvider)
		{
			if (String.IsNullOrWhiteSpace(a))
			{
				return null;
			}
			if ((a.Trim().ToUpperInvariant() == "TRUE"))
			{
				return new BoolNumber(true);
			}
			if ((a.Trim().ToUpperInvariant() == "FALSE"))
			{
				return new BoolNumber(false);
			}
			if ((a.Trim() == "1"))
			{
				return new BoolNumber(true);
			}
			if ((a.Trim() == "0"))
			{
				return new BoolNumber(false);
			}

			if (bool.TryParse(a, out var converted))
			{
				return new BoolNumber(converted);
			}

			return null;
		}

		/// <summary>
		/// Only One yields true; Zero and every other symbol yield false.
		/// </summary>
		public INumber CreateNumber(NumberSymbol numberSymbol)
		{
			BoolNumber result;
			switch (numberSymbol)
			{
				case NumberSymbol.Zero:
					result = new BoolNumber(false);
					break;
				case NumberSymbol.One:
					result = new BoolNumber(true);
					break;
				default:
					result = new BoolNumber(false);
					break;
			}
			return result;
		}

		/// <summary>
		/// Reads the single byte at offset; any non-zero byte is true.
		/// </summary>
		public INumber CreateNumber(ref byte[] array, int offset)
		{
			return new BoolNumber(array[offset] != 0);
		}

		/// <summary>
		/// Convert.ToBoolean gives false for null and parses strings only as "True" or "False", so
		/// the string "1" throws FormatException here.
		/// </summary>
		public INumber CreateNumber(object a)
		{
			return new BoolNumber(Convert.ToBoolean(a, CultureInfo.InvariantCulture));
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
				return new BoolNumber(false);
			}
		}

		public INumber MaxValue
		{
			get
			{
				return new BoolNumber(true);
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
				return true;
			}
		}

		/// <summary>
		/// Reinterprets raw bytes instead of the numeric value. An empty byte array is padded to
		/// one zero byte, and only the first byte decides, so a source whose bytes start with 0
		/// gives false even when later bytes are non-zero.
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
			return new BoolNumber(bytes[0] != 0);
		}

		public string NumberDisplayFormatString
		{
			get
			{
				return "F00";
			}
		}

		/// <summary>
		/// BoolNumber.ToString compares its format with this value to choose "True"/"False" over
		/// "1"/"0".
		/// </summary>
		public string NumberSerializationFormatString
		{
			get
			{
				return "R";
			}
		}

		public override string ToString()
		{
			return "BOOL";
		}
	}
}
