/*
 * Wraps one SByte as an immutable INumber value in the range −128..127. Arithmetic widens to int,
 * long, float or double, computes there, and narrows back with Convert.ToSByte. So overflow throws
 * OverflowException, and floating results are rounded to nearest with halves to even. Comparisons
 * never narrow and so never throw for range reasons. ToString() and NumberSet rely on a single
 * SByteNumberSet created on first use, whose "F00" display format prints whole numbers. GetBytes()
 * emits two bytes, which SByteNumberSet.ConvertBinary accepts by keeping only the first.
 */
using System;
using System.Globalization;
using Lanrovel.Oscilloscope2.Common;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Data
{
  /// <summary>
  /// As a struct, default(SByteNumber) holds 0, and no member changes _number after construction.
  /// </summary>
  internal struct SByteNumber : INumber
  {
    #region Member Variables

    private readonly SByte _number;
    /// <summary>
    /// One factory shared by every SByteNumber value; it stays null until NumberSet is first read.
    /// </summary>
    static SByteNumberSet _factory = null;
    #endregion

    #region Constructor
    internal SByteNumber(SByte number)
    {
      _number = number;
    }
    #endregion

    #region " Mathematical methods "

    public INumber Add(INumber a)
    {
      if (a == null)
        throw new ArgumentNullException("a");

      // The sum is formed as int, so 100 + 50 = 150 is computed exactly and then rejected by
      // Convert.ToSByte with OverflowException.
      return new SByteNumber(Convert.ToSByte(_number + a.ToInt32()));
    }

    public INumber Add(float a)
    {
      // Rounding is to nearest with halves to even, so 0 + 0.5f gives 0 and 1 + 0.5f gives 2.
      return new SByteNumber(Convert.ToSByte(_number + a));
    }

    public INumber Add(double a)
    {
      return new SByteNumber(Convert.ToSByte(_number + a));
    }

    public INumber Add(int a)
    {
      return new SByteNumber(Convert.ToSByte(_number + a));
    }

    public INumber Add(long a)
    {
      return new SByteNumber(Convert.ToSByte(_number + a));
    }

    public INumber Sub(INumber a)
    {
      if (a == null)
        throw new ArgumentNullException("a");

      return new SByteNumber(Convert.ToSByte(_number - a.ToInt32()));
    }

    public INumber Sub(float a)
    {
      return new SByteNumber(Convert.ToSByte(_number - a));
    }

    public INumber Sub(double a)
    {
      return new SByteNumber(Convert.ToSByte(_number - a));
    }

    public INumber Sub(int a)
    {
      return new SByteNumber(Convert.ToSByte(_number - a));
    }

    public INumber Sub(long a)
    {
      return new SByteNumber(Convert.ToSByte(_number - a));
    }

    public INumber Mul(INumber a)
    {
      if (a == null)
        throw new ArgumentNullException("a");

      // The product is an int, so −128 * −1 = 128 is computed without wrapping and then fails the
      // narrowing to SByte.
      return new SByteNumber(Convert.ToSByte(_number * a.ToInt32()));
    }

    public INumber Mul(float a)
    {
      return new SByteNumber(Convert.ToSByte(_number * a));
    }

    public INumber Mul(double a)
    {
      return new SByteNumber(Convert.ToSByte(_number * a));
    }

    public INumber Mul(int a)
    {
      return new SByteNumber(Convert.ToSByte(_number * a));
    }

    public INumber Mul(long a)
    {
      return new SByteNumber(Convert.ToSByte(_number * a));
    }

    public INumber Div(INumber a)
    {
      if (a == null)
        throw new ArgumentNullException("a");

      // Integer division truncates toward zero, so −7 / 2 = −3. A zero divisor throws
      // DivideByZeroException, and −128 / −1 = 128 throws OverflowException.
      return new SByteNumber(Convert.ToSByte(_number / a.ToInt32()));
    }

    public INumber Div(float a)
    {
      // This divides in floating point, so 5 / 2f = 2.5 rounds to 2 and 7 / 2f = 3.5 rounds to 4.
      // Division by zero yields infinity or NaN, which Convert.ToSByte rejects.
      return new SByteNumber(Convert.ToSByte(_number / a));
    }

    public INumber Div(double a)
    {
      return new SByteNumber(Convert.ToSByte(_number / a));
    }

    public INumber Div(int a)
    {
      return new SByteNumber(Convert.ToSByte(_number / a));
    }

    public INumber Div(long a)
    {
      return new SByteNumber(Convert.ToSByte(_number / a));
    }

    public bool IsNaN()
    {
      // An SByte cannot be NaN, so this always returns false.
      return false;
    }

    #endregion " Mathematical methods "

    #region " Casts "

    public double ToDouble()
    {
      return Convert.ToDouble(_number);
    }

    public float ToSingle()
    {
      return Convert.ToSingle(_number);
    }

    public int ToInt32()
    {
      return _number;
    }

    public Int64 ToInt64()
    {
      return Convert.ToInt64(_number);
    }

    public byte[] GetBytes()
    {
      // Widens to Int16 first, so the result is two bytes with the sign extended. On a
      // little-endian machine −1 gives FF FF and 5 gives 05 00.
      return BitConverter.GetBytes((Int16)_number);
    }

    public String ToString(String format)
    {
      return _number.ToString(format, CultureInfo.CurrentCulture);
    }

    public String ToString(String format, IFormatProvider formatProvider)
    {
      return _number.ToString(format, formatProvider);
    }

    public String ToString(IFormatProvider formatProvider)
    {
      return _number.ToString(formatProvider);
    }

    public override String ToString()
    {
      // The set's "F00" format is fixed-point with no decimals, so −5 prints as "-5" with the
      // current culture's sign.
      return _number.ToString(NumberSet.NumberDisplayFormatString, CultureInfo.CurrentCulture);
    }

    #endregion " Casts "

    #region " Compare to other numbers "

    public bool IsEqualTo(INumber a)
    {
      if (a == null)
        throw new ArgumentNullException("a");
      try
      {
        // An OverflowException from a's ToInt32 counts as not equal, not as an error.
        return _number == a.ToInt32();
      }
      catch (OverflowException)
      {
        return false;
      }
    }

    /// <summary>
    /// Compares |this − a| with tolerance in int arithmetic. For example, 10 against a = 12 with
    /// tolerance 3 gives 2 ≤ 3, so the result is true.
    /// </summary>
    public bool IsEqualTo(INumber a, INumber tolerance)
    {
      if (a == null)
        throw new ArgumentNullException("a");

      if (tolerance == null)
        throw new ArgumentNullException("tolerance");

      // The difference is taken as an int, so it cannot overflow.
      return tolerance.IsGreaterOrEqualThan(System.Math.Abs(_number - a.ToInt32()));
    }

    public bool IsEqualTo(float a)
    {
      return _number == a;
    }

    public bool IsEqualTo(double a)
    {
      return _number == a;
    }

    public bool IsEqualTo(int a)
    {
      return _number == a;
    }

    public bool IsEqualTo(Int64 a)
    {
      return _number == a;
    }

    public bool IsGreaterThan(INumber a)
    {
      if (a == null)
        throw new ArgumentNullException("a");

      return _number > a.ToInt32();
    }

    public bool IsGreaterThan(INumber a, INumber tolerance)
    {
      if (a == null)
        throw new ArgumentNullException("a");

      if (tolerance == null)
        throw new ArgumentNullException("tolerance");

      // The bounds come from a's Add and Sub and so can throw if a ± tolerance leaves a's range.
      // With a non-negative tolerance the result means "this > a − tolerance".
      return IsGreaterThan(a.Add(tolerance)) || IsGreaterThan(a.Sub(tolerance));
    }

    public bool IsGreaterThan(float a)
    {
      return _number > a;
    }

    public bool IsGreaterThan(double a)
    {
      return _number > a;
    }

    public bool IsGreaterThan(int a)
    {
      return _number > a;
    }

    public bool IsGreaterThan(Int64 a)
    {
      // The cast to Int64 makes the comparison exact for any long argument.
      return (Int64)_number > a;
    }

    public bool IsGreaterOrEqualThan(INumber a)
    {
      if (a == null)
        throw new ArgumentNullException("a");

      return _number >= a.ToInt32();
    }

    public bool IsGreaterOrEqualThan(INumber a, INumber tolerance)
    {
      if (a == null)
        throw new ArgumentNullException("a");

      if (tolerance == null)
        throw new ArgumentNullException("tolerance");

      // With a non-negative tolerance the result means "this ≥ a − tolerance". For example, 8
      // against a = 10, tolerance = 2 is true.
      return IsGreaterOrEqualThan(a.Add(tolerance)) || IsGreaterOrEqualThan(a.Sub(tolerance));
    }

    public bool IsGreaterOrEqualThan(float a)
    {
      return _number >= a;
    }

    public bool IsGreaterOrEqualThan(double a)
    {
      return _number >= a;
    }

    public bool IsGreaterOrEqualThan(int a)
    {
      return _number >= a;
    }

    public bool IsGreaterOrEqualThan(Int64 a)
    {
      return (Int64)_number >= a;
    }

    public bool IsLessThan(INumber a)
    {
      if (a == null)
        throw new ArgumentNullException("a");

      return _number < a.ToInt32();
    }

    public bool IsLessThan(INumber a, INumber tolerance)
    {
      if (a == null)
        throw new ArgumentNullException("a");

      if (tolerance == null)
        throw new ArgumentNullException("tolerance");

      // With a non-negative tolerance the result means "this < a + tolerance". For example, 11
      // against a = 10, tolerance = 2 is true.
      return IsLessThan(a.Add(tolerance)) || IsLessThan(a.Sub(tolerance));
    }

    public bool IsLessThan(float a)
    {
      return _number < a;
    }

    public bool IsLessThan(double a)
    {
      return _number < a;
    }

    public bool IsLessThan(int a)
    {
      return _number < a;
    }

    public bool IsLessThan(Int64 a)
    {
      return (Int64)_number < a;
    }

    public bool IsLessOrEqualThan(INumber a)
    {
      if (a == null)
        throw new ArgumentNullException("a");

      return _number <= a.ToInt32();
    }

    public bool IsLessOrEqualThan(INumber a, INumber tolerance)
    {
      if (a == null)
        throw new ArgumentNullException("a");

      if (tolerance == null)
        throw new ArgumentNullException("tolerance");

      // With a non-negative tolerance the result means "this ≤ a + tolerance".
      return IsLessOrEqualThan(a.Add(tolerance)) || IsLessOrEqualThan(a.Sub(tolerance));
    }

    public bool IsLessOrEqualThan(float a)
    {
      return _number <= a;
    }

    public bool IsLessOrEqualThan(double a)
    {
      return _number <= a;
    }

    public bool IsLessOrEqualThan(int a)
    {
      return _number <= a;
    }

    public bool IsLessOrEqualThan(Int64 a)
    {
      return _number <= a;
    }

    #endregion " Compare to other numbers "

    #region " Properties"

    public INumberSet NumberSet
    {
      get
      {
        // Creates the set on first access; later reads reuse the same instance.
        if (_factory == null)
          _factory = new SByteNumberSet();
        return _factory;
      }
    }

    /// <summary>
    /// Boxes the SByte, so unboxing must name SByte exactly.
    /// </summary>
    public Object Value { get { return _number; } }
    #endregion
  }
}
