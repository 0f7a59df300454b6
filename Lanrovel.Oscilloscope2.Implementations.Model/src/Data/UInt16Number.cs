/*
 * Wraps an unsigned 16-bit value in an immutable struct implementing INumber. Arithmetic runs in a
 * wider type (int, long, float or double, depending on the operand), and Convert.ToUInt16 turns
 * the result back into a UInt16. Anything outside 0 to 65535 therefore throws OverflowException
 * instead of wrapping. INumber operands come in through their ToInt32, and comparisons use the
 * same widening. A single lazily created UInt16NumberSet, shared by all values, supplies the
 * display format.
 */
using Lanrovel.Oscilloscope2.Common;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using System;
using System.Globalization;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Data
{
  /// <summary>
  /// Kapselt eine <b>16</b>-Bit (<b>2</b>-Byte) unsigned Nummer.
  /// </summary>
  internal struct UInt16Number : INumber
  {
    /// <summary>
    /// Never changes after construction; every arithmetic call returns a new struct.
    /// </summary>
    private readonly UInt16 _number;
    #region Fabriken
    /// <summary>
    /// Shared by every UInt16Number and filled on the first read of NumberSet.
    /// </summary>
    private static UInt16NumberSet _factory;
    #endregion Fabriken

    /// <summary>
    /// Standard-Konstruktor.
    /// </summary>
    /// <param name="number">data</param>
    internal UInt16Number(UInt16 number)
    {
      _number = number;
    }

    #region INumber-Member

    public Object Value
    { get { return _number; } }

    public INumber Add(INumber a)
    {
      if (a == null) { throw new ArgumentNullException("a"); }
      // The sum is an int, so a negative intermediate value is possible, but Convert.ToUInt16 then
      // rejects it: 3 + (-5) throws OverflowException.
      return new UInt16Number(Convert.ToUInt16(_number + a.ToInt32()));
    }

    /// <summary>
    /// The sum is a float, and Convert.ToUInt16 rounds it with ties to even, so 10 + 0.5f gives 10
    /// and 11 + 0.5f gives 12.
    /// </summary>
    public INumber Add(Single a)
    { return new UInt16Number(Convert.ToUInt16(_number + a)); }

    public INumber Add(Double a)
    { return new UInt16Number(Convert.ToUInt16(_number + a)); }

    public INumber Add(Int32 a)
    { return new UInt16Number(Convert.ToUInt16(_number + a)); }

    public INumber Add(Int64 a)
    { return new UInt16Number(Convert.ToUInt16(_number + a)); }

    public INumber Sub(INumber a)
    {
      if (a == null) { throw new ArgumentNullException("a"); }
      // Subtracting a larger value gives a negative int, e.g. 3 - 5 = -2, and the conversion
      // throws OverflowException instead of wrapping to 65534.
      return new UInt16Number(Convert.ToUInt16(_number - a.ToInt32()));
    }

    public INumber Sub(Single a)
    { return new UInt16Number(Convert.ToUInt16(_number - a)); }

    public INumber Sub(Double a)
    { return new UInt16Number(Convert.ToUInt16(_number - a)); }

    public INumber Sub(Int32 a)
    { return new UInt16Number(Convert.ToUInt16(_number - a)); }

    public INumber Sub(Int64 a)
    { return new UInt16Number(Convert.ToUInt16(_number - a)); }


    public INumber Mul(INumber a)
    {
      if (a == null) { throw new ArgumentNullException("a"); }
      return new UInt16Number(Convert.ToUInt16(_number * a.ToInt32()));
    }

    public INumber Mul(Single a)
    { return new UInt16Number(Convert.ToUInt16(_number * a)); }

    public INumber Mul(Double a)
    { return new UInt16Number(Convert.ToUInt16(_number * a)); }

    /// <summary>
    /// The product is an int, so 300 * 300 = 90000 exceeds 65535 and throws OverflowException.
    /// </summary>
    public INumber Mul(Int32 a)
    { return new UInt16Number(Convert.ToUInt16(_number * a)); }

    public INumber Mul(Int64 a)
    { return new UInt16Number(Convert.ToUInt16(_number * a)); }

    public INumber Div(INumber a)
    {
      if (a == null) { throw new ArgumentNullException("a"); }
      // Integer division truncates, so 7 / 2 gives 3; a zero divisor throws DivideByZeroException.
      return new UInt16Number(Convert.ToUInt16(_number / a.ToInt32()));
    }

    public INumber Div(Single a)
    { return new UInt16Number(Convert.ToUInt16(_number / a)); }

    /// <summary>
    /// Floating-point division keeps the fraction until the conversion rounds it, so 7 / 2.0 = 3.5
    /// becomes 4, unlike the integer overloads. Dividing by 0.0 gives infinity, which the
    /// conversion rejects with OverflowException.
    /// </summary>
    public INumber Div(Double a)
    { return new UInt16Number(Convert.ToUInt16(_number / a)); }

    public INumber Div(Int32 a)
    { return new UInt16Number(Convert.ToUInt16(_number / a)); }

    public INumber Div(Int64 a)
    { return new UInt16Number(Convert.ToUInt16(_number / a)); }

    #endregion INumber-Member

    #region Object/IFormattable-Member

    public Boolean IsNaN()
    { return false; }

    public Double ToDouble()
    { return Convert.ToDouble(_number); }

    public Single ToSingle()
    { return Convert.ToSingle(_number); }

    /// <summary>
    /// Every UInt16 fits in Int32, so this widening never throws, and a UInt16Number passed to the
    /// INumber overloads always converts.
    /// </summary>
    public Int32 ToInt32()
    { return _number; }

    public Int64 ToInt64()
    { return Convert.ToInt64(_number); }

    /// <summary>
    /// Konvertiert eine Instanz in ein Byte-Array.
    /// </summary>
    /// <returns>
    /// Liefert eine Byte-Array-Strukturdarstellung der aktuellen Zahl.
    /// </returns>
    public Byte[] GetBytes()
    { return BitConverter.GetBytes(_number); }

    public String ToString(String format)
    { return _number.ToString(format, CultureInfo.CurrentCulture); }

    public String ToString(String format, IFormatProvider formatProvider)
    { return _number.ToString(format, formatProvider); }

    public String ToString(IFormatProvider formatProvider)
    { return _number.ToString(formatProvider); }

    /// <summary>
    /// With UInt16NumberSet's "F00" format, this prints an integer with no decimal places, e.g.
    /// 1234 as "1234".
    /// </summary>
    public override string ToString()
    { return _number.ToString(NumberSet.NumberDisplayFormatString, CultureInfo.CurrentCulture); }

    #endregion Object/IFormattable-Member


    #region IComparable-Member

    public Boolean IsEqualTo(INumber a)
    {
      if (a == null) { throw new ArgumentNullException("a"); }
      // An operand whose ToInt32 throws OverflowException, such as an Int64Number outside the
      // Int32 range, counts as unequal.
      try { return _number == a.ToInt32(); }
      catch (OverflowException) { return false; }
    }

    public Boolean IsEqualTo(INumber a, INumber tolerance)
    {
      if (a == null) { throw new ArgumentNullException("a"); }
      if (tolerance == null) { throw new ArgumentNullException("tolerance"); }
      // The difference is taken as an int, so it cannot overflow. Example: a = 10, this = 12,
      // tolerance = 2 gives |-2| <= 2, so the result is true.
      return tolerance.IsGreaterOrEqualThan(System.Math.Abs(_number - a.ToInt32()));
    }

    public Boolean IsEqualTo(Single a)
    { return _number == a; }

    public Boolean IsEqualTo(Double a)
    { return _number == a; }

    public Boolean IsEqualTo(Int32 a)
    { return _number == a; }

    public Boolean IsEqualTo(Int64 a)
    { return _number == a; }


    public Boolean IsGreaterThan(INumber a)
    {
      if (a == null) { throw new ArgumentNullException("a"); }
      return _number > a.ToInt32();
    }

    public Boolean IsGreaterThan(INumber a, INumber tolerance)
    {
      if (a == null) { throw new ArgumentNullException("a"); }
      if (tolerance == null) { throw new ArgumentNullException("tolerance"); }
      // a.Add and a.Sub run in a's number type, and || evaluates a.Sub only when the first test
      // fails. For a UInt16Number a = 1 with tolerance 2, reaching a.Sub throws OverflowException
      // before any comparison.
      return ((INumber)this).IsGreaterThan(a.Add(tolerance)) || ((INumber)this).IsGreaterThan(a.Sub(tolerance));
    }

    /// <summary>
    /// The ushort is promoted to Single, so fractional values compare exactly, e.g. 3 &gt; 2.5f is
    /// true.
    /// </summary>
    public Boolean IsGreaterThan(Single a)
    { return _number > a; }

    public Boolean IsGreaterThan(Double a)
    { return _number > a; }

    public Boolean IsGreaterThan(Int32 a)
    { return _number > a; }

    public Boolean IsGreaterThan(Int64 a)
    { return _number > a; }


    public Boolean IsGreaterOrEqualThan(INumber a)
    {
      if (a == null) { throw new ArgumentNullException("a"); }
      return _number >= a.ToInt32();
    }

    public Boolean IsGreaterOrEqualThan(INumber a, INumber tolerance)
    {
      if (a == null) { throw new ArgumentNullException("a"); }
      if (tolerance == null) { throw new ArgumentNullException("tolerance"); }
      return ((INumber)this).IsGreaterOrEqualThan(a.Add(tolerance)) || ((INumber)this).IsGreaterOrEqualThan(a.Sub(tolerance));
    }

    public Boolean IsGreaterOrEqualThan(Single a)
    { return _number >= a; }

    public Boolean IsGreaterOrEqualThan(Double a)
    { return _number >= a; }

    public Boolean IsGreaterOrEqualThan(Int32 a)
    { return _number >= a; }

    public Boolean IsGreaterOrEqualThan(Int64 a)
    { return _number >= a; }


    public Boolean IsLessThan(INumber a)
    {
      if (a == null) { throw new ArgumentNullException("a"); }
      return _number < a.ToInt32();
    }

    public Boolean IsLessThan(INumber a, INumber tolerance)
    {
      if (a == null) { throw new ArgumentNullException("a"); }
      if (tolerance == null) { throw new ArgumentNullException("tolerance"); }
      return ((INumber)this).IsLessThan(a.Add(tolerance)) || ((INumber)this).IsLessThan(a.Sub(tolerance));
    }

    public Boolean IsLessThan(Single a)
    { return _number < a; }

    public Boolean IsLessThan(Double a)
    { return _number < a; }

    public Boolean IsLessThan(Int32 a)
    { return _number < a; }

    public Boolean IsLessThan(Int64 a)
    { return _number < a; }


    public Boolean IsLessOrEqualThan(INumber a)
    {
      if (a == null) { throw new ArgumentNullException("a"); }
      return _number <= a.ToInt32();
    }

    public Boolean IsLessOrEqualThan(INumber a, INumber tolerance)
    {
      if (a == null) { throw new ArgumentNullException("a"); }
      if (tolerance == null) { throw new ArgumentNullException("tolerance"); }
      return ((INumber)this).IsLessOrEqualThan(a.Add(tolerance)) || ((INumber)this).IsLessOrEqualThan(a.Sub(tolerance));
    }

    public Boolean IsLessOrEqualThan(Single a)
    { return _number <= a; }

    public Boolean IsLessOrEqualThan(Double a)
    { return _number <= a; }

    public Boolean IsLessOrEqualThan(Int32 a)
    { return _number <= a; }

    public Boolean IsLessOrEqualThan(Int64 a)
    { return _number <= a; }

    #endregion IComparable-Member

    /// <summary>
    /// Creates UInt16NumberSet on first access and caches it; ToString() reads its format through
    /// here.
    /// </summary>
    public INumberSet NumberSet
    { get { return _factory ?? (_factory = new UInt16NumberSet()); } }
  }
}
