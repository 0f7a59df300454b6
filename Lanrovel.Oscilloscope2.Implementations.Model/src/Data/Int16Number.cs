/*
 * Wraps one Int16 as an immutable INumber value. Each arithmetic call computes in a wider type
 * chosen by C# promotion (int, long, float or double) and then narrows the result back with
 * Convert.ToInt16. So results outside −32768..32767 throw OverflowException, and fractional
 * results are rounded to nearest, with halves going to even, instead of being truncated.
 * Comparisons stay in the wider type and never narrow. The format used by ToString() comes from
 * one Int16NumberSet, which NumberSet creates on first use and shares among all values.
 */
using System;
using System.Globalization;
using Lanrovel.Oscilloscope2.Common;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Data
{
  /// <summary>
  /// As a struct, default(Int16Number) holds 0, and every operation returns a new value instead of
  /// changing this one.
  /// </summary>
  internal struct Int16Number : INumber
  {
    #region Member Variables

    private readonly Int16 _number;
    /// <summary>
    /// Static, so it is shared by every Int16Number value; it stays null until NumberSet is first
    /// read.
    /// </summary>
    static Int16NumberSet _factory = null;
    #endregion

    #region Constructor
    internal Int16Number(Int16 number)
    {
      _number = number;
    }
    #endregion

    #region " Mathematical methods "

    public INumber Add(INumber a)
    {
      if (a == null)
        throw new ArgumentNullException("a");

      // a.ToInt32() brings any INumber to int before adding. For example, 32000 + 1000 = 33000
      // lies outside Int16, so Convert.ToInt16 throws OverflowException.
      return new Int16Number(Convert.ToInt16(_number + a.ToInt32()));
    }

    public INumber Add(float a)
    {
      // short + float is a float, and Convert.ToInt16 rounds to nearest with halves to even, so 3
      // + 0.5f gives 4 while 2 + 0.5f gives 2.
      return new Int16Number(Convert.ToInt16(_number + a));
    }

    public INumber Add(double a)
    {
      return new Int16Number(Convert.ToInt16(_number + a));
    }

    public INumber Add(int a)
    {
      return new Int16Number(Convert.ToInt16(_number + a));
    }

    public INumber Add(long a)
    {
      // The sum is a long here, so even a very large a is added exactly before Convert.ToInt16
      // checks the range.
      return new Int16Number(Convert.ToInt16(_number + a));
    }

    public INumber Sub(INumber a)
    {
      if (a == null)
        throw new ArgumentNullException("a");

      return new Int16Number(Convert.ToInt16(_number - a.ToInt32()));
    }

    public INumber Sub(float a)
    {
      return new Int16Number(Convert.ToInt16(_number - a));
    }

    public INumber Sub(double a)
    {
      return new Int16Number(Convert.ToInt16(_number - a));
    }

    public INumber Sub(int a)
    {
      return new Int16Number(Convert.ToInt16(_number - a));
    }

    public INumber Sub(long a)
    {
      return new Int16Number(Convert.ToInt16(_number - a));
    }

    public INumber Mul(INumber a)
    {
      if (a == null)
        throw new ArgumentNullException("a");

      return new Int16Number(Convert.ToInt16(_number * a.ToInt32()));
    }

    public INumber Mul(float a)
    {
      return new Int16Number(Convert.ToInt16(_number * a));
    }

    public INumber Mul(double a)
    {
      return new Int16Number(Convert.ToInt16(_number * a));
    }

    public INumber Mul(int a)
    {
      return new Int16Number(Convert.ToInt16(_number * a));
    }

    public INumber Mul(long a)
    {
      return new Int16Number(Convert.ToInt16(_number * a));
    }

    public INumber Div(INumber a)
    {
      if (a == null)
        throw new ArgumentNullException("a");

      // Integer division truncates toward zero (7 / 2 = 3, −7 / 2 = −3). A zero divisor throws
      // DivideByZeroException, and −32768 / −1 = 32768 fails the narrowing with OverflowException.
      return new Int16Number(Convert.ToInt16(_number / a.ToInt32()));
    }

    public INumber Div(float a)
    {
      // Unlike Div(int), this divides in floating point, so 7 / 2f = 3.5 rounds to 4. A zero
      // divisor gives infinity or NaN, which Convert.ToInt16 rejects with OverflowException.
      return new Int16Number(Convert.ToInt16(_number / a));
    }

    public INumber Div(double a)
    {
      return new Int16Number(Convert.ToInt16(_number / a));
    }

    public INumber Div(int a)
    {
      return new Int16Number(Convert.ToInt16(_number / a));
    }

    public INumber Div(long a)
    {
      return new Int16Number(Convert.ToInt16(_number / a));
    }

    public bool IsNaN()
    {
      // Integers have no NaN, so this always returns false.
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
      // Returns two bytes in the machine's byte order, as BitConverter lays them out.
      return BitConverter.GetBytes(_number);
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
      // Reads the display format from the shared number set, so the first call creates that set.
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
        // Comparing two ints cannot overflow; the catch covers an OverflowException thrown inside
        // a's own ToInt32, which is then reported as not equal.
        return _number == a.ToInt32();
      }
      catch (OverflowException)
      {
        return false;
      }
    }

    /// <summary>
    /// Succeeds when the distance is within tolerance. For example, this = 10, a = 12, tolerance =
    /// 3 gives |−2| = 2, and 3 ≥ 2, so the result is true.
    /// </summary>
    public bool IsEqualTo(INumber a, INumber tolerance)
    {
      if (a == null)
        throw new ArgumentNullException("a");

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

      // Both bounds are built by a's own Add and Sub, so they follow a's range rules. For a
      // non-negative tolerance the || reduces to "greater than a − tolerance". For example, 9
      // against a = 10, tolerance = 2 fails against 12 but passes against 8, so the result is
      // true.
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
      // Widened to Int64 so that any long compares exactly.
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

      // As in IsGreaterThan with tolerance, for a non-negative tolerance the result is true
      // whenever this ≥ a − tolerance.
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

      // For a non-negative tolerance this means "less than a + tolerance". For example, 11 against
      // a = 10, tolerance = 2 is not below 8 but is below 12, so the result is true.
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

      // For a non-negative tolerance the result is true whenever this ≤ a + tolerance.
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
        // Creates the set lazily once; after that every Int16Number returns the same instance.
        if (_factory == null)
          _factory = new Int16NumberSet();
        return _factory;
      }
    }

    /// <summary>
    /// Boxes the raw Int16, so a caller unboxing it must use Int16, not int.
    /// </summary>
    public Object Value { get { return _number; } }
    #endregion
  }
}
