/*
 * Wraps a double in an immutable value type behind INumber, so model code can do arithmetic,
 * comparisons, conversion and formatting without knowing the underlying numeric type. Each
 * arithmetic call turns its operand into a double and returns a new instance, leaving the receiver
 * unchanged. All instances share one static DoubleNumberSet, which AccurateFormat uses for its
 * significant-digit limit and its constants. Text output recognises two custom format codes, "A"
 * for accurate rounding and "S" for unit suffixes, and hands any other code to double.ToString.
 */
using System;
using System.Globalization;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using NumberMath = Lanrovel.Oscilloscope2.Common.Math;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Data
{
  internal struct DoubleNumber : INumber
  {
    /// <summary>
    /// A single factory shared by every instance, returned by NumberSet, so all doubles report the
    /// same set object.
    /// </summary>
    private static readonly DoubleNumberSet MyFactory = new DoubleNumberSet();

    /// <summary>
    /// This is the only state, and it is readonly, so each operation builds a new struct instead of
    /// changing this one.
    /// </summary>
    private readonly double _number;


    internal DoubleNumber( double number )
    {
      _number = number;
    }

    #region INumber

    public INumber Add( INumber a )
    {
      if (a == null)
        throw new ArgumentNullException( "a" );

      return new DoubleNumber( _number + a.ToDouble() );
    }

    public INumber Add( float a )
    {
      return new DoubleNumber( _number + a );
    }

    public INumber Add( double a )
    {
      return new DoubleNumber( _number + a );
    }

    public INumber Add( int a )
    {
      return new DoubleNumber( _number + a );
    }

    public INumber Add( long a )
    {
      return new DoubleNumber( _number + a );
    }

    public INumber Sub( INumber a )
    {
      if (a == null)
        throw new ArgumentNullException( "a" );

      return new DoubleNumber( _number - a.ToDouble() );
    }

    public INumber Sub( float a )
    {
      return new DoubleNumber( _number - a );
    }

    public INumber Sub( double a )
    {
      return new DoubleNumber( _number - a );
    }

    public INumber Sub( int a )
    {
      return new DoubleNumber( _number - a );
    }

    public INumber Sub( long a )
    {
      return new DoubleNumber( _number - a );
    }

    public INumber Mul( INumber a )
    {
      if (a == null)
        throw new ArgumentNullException( "a" );

      return new DoubleNumber( _number * a.ToDouble() );
    }

    public INumber Mul( float a )
    {
      return new DoubleNumber( _number * a );
    }

    public INumber Mul( double a )
    {
      return new DoubleNumber( _number * a );
    }

    public INumber Mul( int a )
    {
      return new DoubleNumber( _number * a );
    }

    public INumber Mul( long a )
    {
      return new DoubleNumber( _number * a );
    }

    public INumber Div( INumber a )
    {
      if (a == null)
        throw new ArgumentNullException( "a" );

      return new DoubleNumber( _number / a.ToDouble() );
    }

    public INumber Div( float a )
    {
      return new DoubleNumber( _number / a );
    }

    public INumber Div( double a )
    {
      return new DoubleNumber( _number / a );
    }

    /// <summary>
    /// The int divisor is widened to double, so dividing by zero does not throw: 5 / 0 gives
    /// positive infinity and 0 / 0 gives NaN.
    /// </summary>
    public INumber Div( int a )
    {
      return new DoubleNumber( _number / a );
    }

    public INumber Div( long a )
    {
      return new DoubleNumber( _number / a );
    }

    public bool IsNaN()
    {
      return double.IsNaN( _number );
    }

    public double ToDouble()
    {
      return _number;
    }

    public float ToSingle()
    {
      return Convert.ToSingle( _number );
    }

    /// <summary>
    /// Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5 becomes 2 and 3.5
    /// becomes 4. It throws OverflowException for NaN or for values outside the int range.
    /// </summary>
    public int ToInt32()
    {
      return Convert.ToInt32( _number );
    }

    public long ToInt64()
    {
      return Convert.ToInt64( _number );
    }

    /// <summary>
    /// Returns the eight raw bytes in the machine's byte order; DoubleNumberSet.CreateNumber from a
    /// byte array reads them back.
    /// </summary>
    public byte[] GetBytes()
    {
      return BitConverter.GetBytes( _number );
    }

    /// <summary>
    /// "A" and "S" are caught here before double.ToString sees them, because that method does not
    /// accept them as format codes.
    /// </summary>
    public string ToString( string format )
    {
      if (format == "A")
        return this.AccurateFormat( CultureInfo.CurrentCulture );

      return format == "S" ? ShortcutFormat( _number, CultureInfo.CurrentCulture ) : _number.ToString( format, CultureInfo.CurrentCulture );
    }

    public string ToString( string format, IFormatProvider formatProvider )
    {
      if (format == "A")
        return this.AccurateFormat( formatProvider );

      return format == "S" ? ShortcutFormat( _number, formatProvider ) : _number.ToString( format, formatProvider );
    }

    /// <summary>
    /// Uses the default double format with no "A" rounding, unlike the parameterless overload.
    /// </summary>
    public string ToString( IFormatProvider formatProvider )
    {
      return _number.ToString( formatProvider );
    }

    public override string ToString()
    {
      return this.AccurateFormat( CultureInfo.CurrentCulture );
    }

    /// <summary>
    /// Picks a suffix from the decimal exponent of the magnitude in steps of three. For 2500, log10
    /// is 3.39 and exp is 3, so the value is divided by 1000 and gives "2.5k". Because the exponent
    /// comes from Math.Abs, -2500 follows the same path and gives "-2.5k". At most five decimals
    /// are kept.
    /// </summary>
    private static string ShortcutFormat( double d, IFormatProvider formatProvider )
    {
      double mlog = Math.Log10( Math.Abs( d ) );
      if (Math.Abs( d ) >= 1)
      {
        int exp = (int) Math.Floor( mlog );
        switch (exp)
        {
          case 0:
          case 1:
          case 2:
            return d.ToString( "#.#####", formatProvider );
          case 3:
          case 4:
          case 5:
            return (d / 1000).ToString( "#.#####", formatProvider ) + "k";
          case 6:
          case 7:
          case 8:
            return (d / 1000000).ToString( "#.#####", formatProvider ) + "M";
          case 9:
          case 10:
          case 11:
            return (d / 1000000000).ToString( "#.#####", formatProvider ) + "G";
          case 12:
          case 13:
          case 14:
            return (d / 1000000000000).ToString( "#.#####", formatProvider ) + "T";
          default:
            return (d / Math.Pow( 10, exp )).ToString( "#.#####", formatProvider ) + "E+" + (exp - 12).ToString() + "T";
        }
      }
      // Magnitudes below one get no suffix, so 0.5 prints as ".5". Zero skips the custom pattern
      // because "#.#####" would print it as an empty string.
      return d != 0 ? d.ToString( "#.#####", formatProvider ) : d.ToString( formatProvider );
    }

    /// <summary>
    /// Rounds to at most 15 significant digits. zeros starts as 15 minus the ceiling of log10 of
    /// the integer part. For 123.456 the integer part 123 has log10 2.09 and ceiling 3, so zeros is
    /// 12.
    /// </summary>
    private string AccurateFormat( IFormatProvider formatProvider )
    {
      INumber number = NumberMath.Abs( NumberMath.Truncate( this ) );
      // An integer part of zero would give a logarithm of minus infinity, so the ceiling is
      // replaced by zero. That leaves all 15 digits for decimals.
      INumber zeros = NumberMath.Neg( number.IsEqualTo( 0 ) ? NumberSet.CreateNumber( 0 ) : NumberMath.Ceiling( NumberMath.Log( number, 10 ) ) ).Add( NumberSet.SignificantDecimalDigitsMaximumCount );

      double roundValue = _number;
      string format = "F00";
      // A positive zeros leaves room for decimals. The count is capped again by a value derived
      // from Mirror of this number, and the result becomes a fixed-point format such as F12.
      if (zeros.IsGreaterThan( 0 ))
      {
        INumber number2 = NumberMath.Abs( NumberMath.Truncate( NumberMath.Mirror( this, zeros.ToInt32() ) ) );
        zeros = NumberMath.Min( (number2.IsEqualTo( 0 ) ? NumberSet.CreateNumber( 0 ) : NumberMath.Ceiling( NumberMath.Log( number2, 10 ) ).Add( 1 )), zeros );
        format = "F" + zeros.ToInt32().ToString( CultureInfo.InvariantCulture ).PadLeft( 2, '0' );
      }
      else if (zeros.IsLessThan( 0 ))
      {
        // A negative zeros means the integer part alone has more than 15 digits, so the value is
        // rounded by scaling. For 1.234e20 the ceiling of log10 is 21 and zeros is -6, so the
        // factor is 1e6. The value is rounded to a multiple of a million and printed with F00.
        double factor = Math.Pow( 10, -zeros.ToInt32() );
        roundValue = Math.Round( roundValue / factor ) * factor;
      }
      return roundValue.ToString( format, formatProvider );
    }

    #region Comparison Members

    public bool IsEqualTo( INumber a )
    {
      if (a == null)
        throw new ArgumentNullException( "a" );

      return _number == a.ToDouble();
    }

    public bool IsEqualTo( INumber a, INumber tolerance ) {
      return this.IsEqualTo(a) ;
    }

    public bool IsEqualTo( float a )
    {
      return _number == a;
    }

    public bool IsEqualTo( double a )
    {
      return _number == a;
    }

    public bool IsEqualTo( int a )
    {
      return _number == a;
    }

    public bool IsEqualTo( long a )
    {
      return _number == a;
    }

    public bool IsGreaterThan( INumber a )
    {
      if (a == null)
        throw new ArgumentNullException( "a" );

      return _number > a.ToDouble();
    }

    public bool IsGreaterThan( INumber a, INumber tolerance ) {
      if (a == null)
        throw new ArgumentNullException( "a" );
      return _number > a.Add( tolerance ).ToDouble() || _number > a.Sub( tolerance ).ToDouble();
    }

    public bool IsGreaterThan( float a )
    {
      return _number > a;
    }

    public bool IsGreaterThan( double a )
    {
      return _number > a;
    }

    public bool IsGreaterThan( int a )
    {
      return _number > a;
    }

    public bool IsGreaterThan( long a )
    {
      return _number > a;
    }

    public bool IsGreaterOrEqualThan( INumber a )
    {
      if (a == null)
        throw new ArgumentNullException( "a" );

      return _number >= a.ToDouble();
    }

    public bool IsGreaterOrEqualThan( INumber a, INumber tolerance ) {
      if( a == null )
        throw new ArgumentNullException("a");
      return _number >= a.Add(tolerance).ToDouble() || _number >= a.Sub(tolerance).ToDouble();
    }

    public bool IsGreaterOrEqualThan( float a )
    {
      return _number >= a;
    }

    public bool IsGreaterOrEqualThan( double a )
    {
      return _number >= a;
    }

    public bool IsGreaterOrEqualThan( int a )
    {
      return _number >= a;
    }

    public bool IsGreaterOrEqualThan( long a )
    {
      return _number >= a;
    }

    public bool IsLessThan( INumber a )
    {
      if (a == null)
        throw new ArgumentNullException( "a" );

      return _number < a.ToDouble();
    }

    public bool IsLessThan( INumber a, INumber tolerance ) {
      if (a == null)
           throw new ArgumentNullException( "a" );
      return _number < a.Add( tolerance ).ToDouble() || _number < a.Sub( tolerance ).ToDouble();
    }

    public bool IsLessThan( float a )
    {
      return _number < a;
    }

    public bool IsLessThan( double a )
    {
      return _number < a;
    }

    public bool IsLessThan( int a )
    {
      return _number < a;
    }

    public bool IsLessThan( long a )
    {
      return _number < a;
    }

    public bool IsLessOrEqualThan( INumber a )
    {
      if (a == null)
        throw new ArgumentNullException( "a" );

      return _number <= a.ToDouble();
    }

    public bool IsLessOrEqualThan( INumber a, INumber tolerance ) {
      if( a == null )
        throw new ArgumentNullException("a");
      return _number <= a.Add(tolerance).ToDouble() || _number <= a.Sub(tolerance).ToDouble();
    }

    public bool IsLessOrEqualThan( float a )
    {
      return _number <= a;
    }

    public bool IsLessOrEqualThan( double a )
    {
      return _number <= a;
    }

    public bool IsLessOrEqualThan( int a )
    {
      return _number <= a;
    }

    public bool IsLessOrEqualThan( long a )
    {
      return _number <= a;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Returns the shared static set, so no set is created per call.
    /// </summary>
    public INumberSet NumberSet
    {
      get { return MyFactory; }
    }

    /// <summary>
    /// Reading Value boxes the double, creating a new object on each access.
    /// </summary>
    public Object Value
    {
      get { return _number; }
    }

    #endregion

    #endregion
  }
}
