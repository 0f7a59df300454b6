/*
 * Wraps a 64-bit signed integer in an immutable value type so it can be mixed with other number
 * kinds through INumber. Each arithmetic call returns a new Int64Number. An INumber operand comes
 * in through its ToInt64, a Single or Double through Convert.ToInt64, and Int32 or Int64 operands
 * are used directly. The tolerance comparisons are built from Add, Sub and the plain comparisons.
 * Formatting without a format string reads a lazily created number set that all values share.
 */
using Lanrovel.Oscilloscope2.Common;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using System;
using System.Globalization;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Data
{
  internal struct Int64Number : INumber
  {
    /// <summary>
    /// The only instance state; no method changes it, so every operation yields a fresh struct.
    /// </summary>
    private readonly Int64 _number;
    /// <summary>
    /// Static, so one number set object serves every Int64Number; it stays null until NumberSet is
    /// first read.
    /// </summary>
    private static Int64NumberSet _factory;

    /// <summary>
    /// Erzeugt eine Zahl auf der Basis von <b>Int64</b>.
    /// </summary>
    internal Int64Number(Int64 number)
    {
      _number = number;
    }

    #region INumber-Member

    /// <summary>
    /// Creates the set on first access and caches it in _factory; the parameterless ToString()
    /// reads its display format through this property.
    /// </summary>
    public INumberSet NumberSet
    { get { return _factory ?? (_factory = new Int64NumberSet()); } }

    public Object Value
    { get { return _number; } }

    public INumber Add(INumber a)
    {
      if (a == null) { throw new ArgumentNullException("a"); }
      // The operand is narrowed by its own ToInt64, so a value that does not fit can throw
      // OverflowException there; the sum itself is computed in 64-bit integer arithmetic.
      return new Int64Number(_number + a.ToInt64());
    }

    /// <summary>
    /// Convert.ToInt64 rounds to the nearest integer, ties to even, before adding: Add(2.5f) adds 2
    /// and Add(3.5f) adds 4. NaN or out-of-range values throw OverflowException.
    /// </summary>
    public INumber Add(Single a)
    { return new Int64Number(_number + Convert.ToInt64(a)); }

    public INumber Add(Double a)
    { return new Int64Number(_number + Convert.ToInt64(a)); }

    public INumber Add(Int32 a)
    { return new Int64Number(_number + a); }

    public INumber Add(Int64 a)
    { return new Int64Number(_number + a); }

    public INumber Sub(INumber a)
    {
      if (a == null) { throw new ArgumentNullException("a"); }
      return new Int64Number(_number - a.ToInt64());
    }

    public INumber Sub(Single a)
    { return new Int64Number(_number - Convert.ToInt64(a)); }

    public INumber Sub(Double a)
    { return new Int64Number(_number - Convert.ToInt64(a)); }

    public INumber Sub(Int32 a)
    { return new Int64Number(_number - a); }

    public INumber Sub(Int64 a)
    { return new Int64Number(_number - Convert.ToInt64(a)); }


    public INumber Mul(INumber a)
    {
      if (a == null) { throw new ArgumentNullException("a"); }
      return new Int64Number(_number * a.ToInt64());
    }

    public INumber Mul(Single a)
    { return new Int64Number(_number * Convert.ToInt64(a)); }

    public INumber Mul(Double a)
    { return new Int64Number(_number * Convert.ToInt64(a)); }

    public INumber Mul(Int32 a)
    { return new Int64Number(_number * a); }

    public INumber Mul(Int64 a)
    { return new Int64Number(_number * a); }

    public INumber Div(INumber a)
    {
      if (a == null) { throw new ArgumentNullException("a"); }
      // Integer division truncates toward zero, so 7 / 2 gives 3 and -7 / 2 gives -3; an operand
      // whose ToInt64 returns 0 throws DivideByZeroException.
      return new Int64Number(_number / a.ToInt64());
    }

    public INumber Div(Single a)
    { return new Int64Number(_number / Convert.ToInt64(a)); }

    /// <summary>
    /// The divisor is rounded before dividing, so a Double of 0.4 becomes 0 and throws
    /// DivideByZeroException, while 2.6 divides by 3.
    /// </summary>
    public INumber Div(Double a)
    { return new Int64Number(_number / Convert.ToInt64(a)); }

    public INumber Div(Int32 a)
    { return new Int64Number(_number / a); }

    public INumber Div(Int64 a)
    { return new Int64Number(_number / a); }

    #endregion INumber-Member


    #region Object/IFormattable-Member

    /// <summary>
    /// A 64-bit integer has no NaN representation, so the answer is constant.
    /// </summary>
    public Boolean IsNaN()
    { return false; }

    public Double ToDouble()
    { return Convert.ToDouble(_number); }

    public Single ToSingle()
    { return Convert.ToSingle(_number); }

    /// <summary>
    /// Convert.ToInt32 throws OverflowException for values outside the Int32 range instead of
    /// dropping the high bits.
    /// </summary>
    public Int32 ToInt32()
    { return Convert.ToInt32(_number); }

    public Int64 ToInt64()
    { return _number; }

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
    /// Takes the format string from NumberSet, creating the shared set on the first call if needed;
    /// the current culture supplies the separators.
    /// </summary>
    public override string ToString()
    { return _number.ToString(NumberSet.NumberDisplayFormatString, CultureInfo.CurrentCulture); }

    #endregion Object/IFormattable-Member


    #region IComparable-Member

    public Boolean IsEqualTo(INumber a)
    {
      if (a == null) { throw new ArgumentNullException("a"); }
      // If the operand cannot produce an Int64 it throws OverflowException, and that is reported
      // as unequal instead of being passed on.
      try { return _number == a.ToInt64(); }
      catch (OverflowException) { return false; }
    }

    /// <summary>
    /// Equal when the smaller value taken from the larger one is within the tolerance. A
    /// difference beyond Int64.MaxValue wraps around to a negative value and is never equal.
    /// </summary>
    public Boolean IsEqualTo(INumber a, INumber tolerance)
    {
      // Subtracting the smaller value from the larger keeps the difference non-negative. When a is
      // larger, a's own Sub runs, so the difference takes a's number type. Example: this = 5, a =
      // 8, tolerance = 3: 5 >= 8 is false, a.Sub(this) gives 3, and 3 <= 3 returns true.
      INumber difference = IsGreaterOrEqualThan(a) ? Sub(a) : a.Sub(this);
      return difference.IsGreaterOrEqualThan(0) && difference.IsLessOrEqualThan(tolerance);
    }

    /// <summary>
    /// The long is promoted to Single here, so for large magnitudes neighbouring Int64 values can
    /// compare equal to the same Single.
    /// </summary>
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
      return _number > a.ToInt64();
    }

    public Boolean IsGreaterThan(INumber a, INumber tolerance)
    {
      if (a == null) { throw new ArgumentNullException("a"); }
      if (tolerance == null) { throw new ArgumentNullException("tolerance"); }
      // Both bounds are computed with a's own Add and Sub, and the cast to INumber routes the
      // calls to the INumber overload. The result is true when this exceeds either a + tolerance
      // or a - tolerance; with a = 10 and tolerance = 2, the value 9 passes because 9 > 8.
      return ((INumber)this).IsGreaterThan(a.Add(tolerance)) || ((INumber)this).IsGreaterThan(a.Sub(tolerance));
    }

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
      return _number >= a.ToInt64();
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
      return _number < a.ToInt64();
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
      return _number <= a.ToInt64();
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
  }
}
