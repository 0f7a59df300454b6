/*
 * Creates DoubleNumber values from numbers, text, symbols, raw bytes and arbitrary objects. It
 * also describes the double type: its byte width, digit limit, range bounds and format codes.
 * Every factory call returns a new DoubleNumber, and the set keeps no state of its own.
 */
using System;
using System.Globalization;
using System.Reflection;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Data
{
  [Obfuscation( Feature = "renaming", Exclude = true, ApplyToMembers = false )]
  public class DoubleNumberSet : INumberSet
  {
    #region Numbers
    public INumber CreateNumber( INumber a )
    {
      if (a == null)
        throw new ArgumentNullException( "a" );

      return new DoubleNumber( a.ToDouble() );
    }

    public INumber CreateNumber( float a )
    {
      return new DoubleNumber( Convert.ToDouble( a ) );
    }

    public INumber CreateNumber( double a )
    {
      return new DoubleNumber( a );
    }

    public INumber CreateNumber( int a )
    {
      return new DoubleNumber( Convert.ToDouble( a ) );
    }

    public INumber CreateNumber( long a )
    {
      return new DoubleNumber( Convert.ToDouble( a ) );
    }

    public INumber CreateNumber( string a )
    {
      return CreateNumber( a, CultureInfo.CurrentCulture );
    }

    /// <summary>
    /// Returns null instead of throwing when the text does not parse. NumberStyles.Float accepts a
    /// sign, a decimal point, an exponent and surrounding whitespace, but not thousands separators.
    /// </summary>
    public INumber CreateNumber( string a, IFormatProvider formatProvider ) {
      double result;
      return double.TryParse(a, NumberStyles.Float, formatProvider, out result ) ? new DoubleNumber(result) : null;
    }

    public INumber CreateNumber( NumberSymbol numberSymbol )
    {
      switch (numberSymbol)
      {
        case NumberSymbol.NaN:
          return new DoubleNumber( double.NaN );
        case NumberSymbol.Zero:
          return new DoubleNumber( 0 );
        case NumberSymbol.One:
          return new DoubleNumber( 1 );
        case NumberSymbol.Pi:
          return new DoubleNumber( Math.PI );
        case NumberSymbol.E:
          return new DoubleNumber( Math.E );
        case NumberSymbol.Epsilon:
          return new DoubleNumber( double.Epsilon );
        case NumberSymbol.EpsilonNegative:
          return new DoubleNumber( double.NegativeInfinity );
        case NumberSymbol.EpsilonPositive:
          return new DoubleNumber( double.PositiveInfinity );
        default:
          // Any symbol not listed gives the default struct, whose value is zero.
          return default( DoubleNumber );
      }
    }

    /// <summary>
    /// Reads eight bytes at offset in the machine's byte order, matching DoubleNumber.GetBytes. An
    /// array without eight bytes after offset throws.
    /// </summary>
    public INumber CreateNumber( ref byte[] array, int offset )
    {
      return new DoubleNumber( BitConverter.ToDouble( array, offset ) );
    }

    /// <summary>
    /// Converts with the invariant culture, so a string argument must use a period as its decimal
    /// separator. Values that cannot be converted throw.
    /// </summary>
    public INumber CreateNumber( Object a )
    {
      return new DoubleNumber( Convert.ToDouble( a, CultureInfo.InvariantCulture ) );
    }
    #endregion

    #region Properties

    /// <summary>
    /// AccurateFormat rounds to this many significant digits.
    /// </summary>
    public int SignificantDecimalDigitsMaximumCount
    {
      get { return 15; }
    }

    public INumber MinValue
    {
      get { return new DoubleNumber( -1e50 ); }
    }
    public INumber MaxValue
    {
      get { return new DoubleNumber( 1e50 ); }
    }

    public byte ByteLength
    {
      get { return 8; }
    }

    public bool IsSigned
    {
      get { return true; }
    }
    public bool IsFloat
    {
      get { return true; }
    }
    public bool IsBool
    {
      get { return false; }
    }

    #endregion

    /// <summary>
    /// Reinterprets the other number's bytes as a double rather than converting its value. A
    /// shorter array is zero-filled at the high indices: a 4-byte source fills indices 0 to 3 and
    /// leaves 4 to 7 at zero. Only the first eight bytes of a longer array are read.
    /// </summary>
    public INumber ConvertBinary( INumber number )
    {
      if (number == null)
        return null;

      byte[] bytes = number.GetBytes();

      if (bytes.Length < this.ByteLength) // pad to LSB
      {
        byte[] newBytes = new byte[this.ByteLength];
        Array.Copy( bytes, newBytes, bytes.Length );
        bytes = newBytes;
      }

      return new DoubleNumber( BitConverter.ToDouble( bytes, 0 ) );
    }

    /// <summary>
    /// "A" selects the accurate rounding path in DoubleNumber.ToString. "R" below is the round-trip
    /// format, so serialized text parses back to the same double.
    /// </summary>
    public string NumberDisplayFormatString
    {
      get
      {
        return "A";
      }
    }

    public string NumberSerializationFormatString
    {
      get
      {
        return "R";
      }
    }

    public override String ToString()
    {
      return "DOUBLE";
    }



    public INumber ToleranceOffsetValue
    {
      get { return CreateNumber( 1e-6 ); }
    }
  }
}
