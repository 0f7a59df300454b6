/*
 * Builds SByteNumber values from INumbers, floats, doubles, integers, strings, raw bytes, objects
 * and symbolic constants, and describes the type's width, sign, range and formats. Numeric inputs
 * are rounded and range-checked through Convert, so values outside −128..127 throw
 * OverflowException, while a string that fails to parse yields null. ConvertBinary reinterprets
 * another number's bytes instead of converting its value.
 */
using System;
using System.Globalization;
using Lanrovel.Oscilloscope2.Common;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Math = System.Math;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Data
{
  public class SByteNumberSet : INumberSet
  {
    #region Constructor

    #endregion

    #region " Convert methods "

    public INumber CreateNumber(INumber a)
    {
      if (a == null)
        throw new ArgumentNullException("a");

      // Goes through int, so an INumber holding 200 throws OverflowException.
      return new SByteNumber(Convert.ToSByte(a.ToInt32()));
    }

    public INumber CreateNumber(float a)
    {
      // Convert.ToInt32 rounds halves to even: 2.5f becomes 2 and 3.5f becomes 4.
      return new SByteNumber(Convert.ToSByte(Convert.ToInt32(a)));
    }

    public INumber CreateNumber(double a)
    {
      // Math.Round also rounds halves to even, so 126.5 becomes 126 and 127.5 becomes 128, which
      // then overflows.
      return new SByteNumber(Convert.ToSByte(Math.Round(a)));
    }

    public INumber CreateNumber(int a)
    {
      return new SByteNumber(Convert.ToSByte(a));
    }

    public INumber CreateNumber(Int64 a)
    {
      return new SByteNumber(Convert.ToSByte(a));
    }

    public INumber CreateNumber(String a)
    {
      return CreateNumber(a, CultureInfo.CurrentCulture);
    }

    public INumber CreateNumber(String a, IFormatProvider formatProvider)
    {
      SByte result;
      // NumberStyles.Integer allows surrounding white space and a leading sign. Non-integer text,
      // or text outside −128..127 such as "200", returns null.
      if (SByte.TryParse(a, NumberStyles.Integer, formatProvider, out result))
      {
        return new SByteNumber(result);
      }
      return null;
    }

    public INumber CreateNumber(NumberSymbol numberSymbol)
    {
      SByteNumber number;
      switch (numberSymbol)
      {
        case NumberSymbol.MinValue:
          number = new SByteNumber(SByte.MinValue);
          break;
        case NumberSymbol.Zero:
          number = new SByteNumber(0);
          break;
        case NumberSymbol.One:
          number = new SByteNumber(1);
          break;
        // π and e both round to 3.
        case NumberSymbol.PI:
          number = new SByteNumber(Convert.ToSByte(Math.Round(Math.PI)));
          break;
        case NumberSymbol.E:
          number = new SByteNumber(Convert.ToSByte(Math.Round(Math.E)));
          break;
        case NumberSymbol.MaxValue:
          number = new SByteNumber(SByte.MaxValue);
          break;
        // SByte has no infinity, so both infinities saturate to the ends of the range.
        case NumberSymbol.PositiveInfinity:
          number = new SByteNumber(SByte.MaxValue);
          break;
        case NumberSymbol.NegativeInfinitiy:
          number = new SByteNumber(SByte.MinValue);
          break;
        default:
          // Any symbol not listed gives the default value 0.
          number = new SByteNumber();
          break;
      }
      return number;
    }

    public INumber CreateNumber(ref byte[] array, int offset)
    {
      // Reads exactly one byte at offset; an offset outside the array throws
      // IndexOutOfRangeException.
      return new SByteNumber((SByte)array[offset]);
    }

    public INumber CreateNumber(Object a)
    {
      // Converts through IConvertible, parsing strings with the invariant culture; null gives 0.
      return new SByteNumber(Convert.ToSByte(a, CultureInfo.InvariantCulture));
    }

    public Int32 SignificantDecimalDigitsMaximumCount { get { return 0; } }

    /// <summary>
    /// A tolerance of 1 is the smallest nonzero step between SByte values.
    /// </summary>
    public INumber ToleranceOffsetValue { get { return CreateNumber(1); } }

    public INumber MinValue { get { return new SByteNumber(SByte.MinValue); } }

    public INumber MaxValue { get { return new SByteNumber(SByte.MaxValue); } }

    public byte ByteLength { get { return 1; } }

    public bool IsSigned { get { return true; } }

    public bool IsFloat { get { return false; } }

    public bool IsBool { get { return false; } }

    public INumber ConvertBinary(INumber number)
    {
      if (number == null)
        return null;
      byte[] bytes = number.GetBytes();
      // Pads with zero bytes to ByteLength, so an empty array yields 0 instead of failing.
      if (bytes.Length < ByteLength)
      {
        byte[] newBytes = new byte[ByteLength];
        for (int index = 0; index < bytes.Length; ++index)
          newBytes[index] = bytes[index];
        bytes = newBytes;
      }
      // Keeps only the first byte as two's complement. On a little-endian machine an Int16Number
      // of 300 (2C 01) becomes 44, while −1 (FF FF) stays −1.
      return new SByteNumber(unchecked((SByte)bytes[0]));
    }

    public String NumberDisplayFormatString
    {
      get { return "F00"; }
    }

    public String NumberSerializationFormatString
    {
      get { return "F00"; }
    }
    #endregion

    #region Methods inserted manually

    /// <summary>
    /// Returns a short type label rather than a value.
    /// </summary>
    public override string ToString()
    {
      return "SINT";
    }
    #endregion
  }
}
