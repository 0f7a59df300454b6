/*
 * Wraps an unsigned 64-bit integer as an immutable INumber value with arithmetic, comparisons and
 * conversions. Arithmetic with another INumber goes through that number's ToInt64 bit pattern,
 * while the primitive overloads convert their argument with Convert.ToUInt64, which rounds
 * fractions and throws on negative input. Comparisons against an INumber place a negative ToInt64
 * from a non-UInt64Number below every unsigned value, and the tolerance overloads combine the
 * plain comparisons with the bound moved up or down by the tolerance. Formatting and the NumberSet
 * property share one lazily created UInt64NumberSet.
 */
using System;
using System.Globalization;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Data
{
    internal struct UInt64Number : INumber
    {
        #region --- members ---

        /// <summary>
        /// Never changes after construction; every operation returns a new instance.
        /// </summary>
        private readonly UInt64 _number;
        /// <summary>
        /// Shared by all values and created on the first NumberSet access.
        /// </summary>
        private static UInt64NumberSet _factory;

        #endregion



        #region --- construction ---

        internal UInt64Number(UInt64 number)
        {
            _number = number;
        }

        #endregion



        #region --- calculation ---

        public INumber Add(INumber a)
        {
            if (a == null) throw new ArgumentNullException("a");

            // In an unchecked context the other number's Int64 bit pattern is reinterpreted as
            // UInt64. A signed -1 therefore becomes UInt64.MaxValue, and the sum wraps around to
            // _number - 1.
            return new UInt64Number(_number + (UInt64)a.ToInt64());
        }

        public INumber Add(float a)
        {
            // Convert.ToUInt64 rounds the float to the nearest integer with ties to even. It
            // throws OverflowException for NaN or for values below -0.5, so a primitive argument
            // cannot be negative.
            return new UInt64Number(_number + Convert.ToUInt64(a));
        }

        public INumber Add(double a)
        {
            return new UInt64Number(_number + Convert.ToUInt64(a));
        }

        public INumber Add(int a)
        {
            // Unlike the INumber overload, a negative int throws OverflowException here rather
            // than wrapping.
            return new UInt64Number(_number + Convert.ToUInt64(a));
        }

        public INumber Add(long a)
        {
            return new UInt64Number(_number + Convert.ToUInt64(a));
        }

        public INumber Sub(INumber a)
        {
            if (a == null) throw new ArgumentNullException("a");

            // When the subtrahend is larger, the unsigned result wraps in an unchecked context: 3
            // - 5 gives 18446744073709551614.
            return new UInt64Number(_number - (UInt64)a.ToInt64());
        }

        public INumber Sub(float a)
        {
            return new UInt64Number(_number - Convert.ToUInt64(a));
        }

        public INumber Sub(double a)
        {
            return new UInt64Number(_number - Convert.ToUInt64(a));
        }

        public INumber Sub(int a)
        {
            return new UInt64Number(_number - Convert.ToUInt64(a));
        }

        public INumber Sub(long a)
        {
            return new UInt64Number(_number - Convert.ToUInt64(a));
        }

        public INumber Mul(INumber a)
        {
            if (a == null) throw new ArgumentNullException("a");

            return new UInt64Number(_number * (UInt64)a.ToInt64());
        }

        public INumber Mul(float a)
        {
            return new UInt64Number(_number * Convert.ToUInt64(a));
        }

        public INumber Mul(double a)
        {
            return new UInt64Number(_number * Convert.ToUInt64(a));
        }

        public INumber Mul(int a)
        {
            return new UInt64Number(_number * Convert.ToUInt64(a));
        }

        public INumber Mul(long a)
        {
            return new UInt64Number(_number * Convert.ToUInt64(a));
        }

        public INumber Div(INumber a)
        {
            if (a == null) throw new ArgumentNullException("a");

            // Integer division truncates, so 7 / 2 gives 3, and a zero divisor throws
            // DivideByZeroException.
            return new UInt64Number(_number / (UInt64)a.ToInt64());
        }

        public INumber Div(float a)
        {
            // The float is rounded before dividing, so 0.4f becomes 0 and throws
            // DivideByZeroException, while 2.6f divides by 3.
            return new UInt64Number(_number / Convert.ToUInt64(a));
        }

        public INumber Div(double a)
        {
            return new UInt64Number(_number / Convert.ToUInt64(a));
        }

        public INumber Div(int a)
        {
            return new UInt64Number(_number / Convert.ToUInt64(a));
        }

        public INumber Div(long a)
        {
            return new UInt64Number(_number / Convert.ToUInt64(a));
        }

        #endregion



        #region --- comparison ---

        public bool IsNaN()
        {
            // An integer has no NaN, so this is always false.
            return false;
        }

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
            // Convert.ToInt32 throws OverflowException for values above Int32.MaxValue.
            return Convert.ToInt32(_number);
        }

        public long ToInt64()
        {
            // In an unchecked context the cast keeps the 64-bit pattern, so values above
            // Int64.MaxValue come out negative; UInt64.MaxValue gives -1. The INumber comparisons
            // below depend on this to recover the value.
            return (long) _number;
        }

        public byte[] GetBytes()
        {
            // Produces eight bytes in machine byte order, the layout that CreateNumber(ref byte[],
            // int) and ConvertBinary read back.
            return BitConverter.GetBytes(_number);
        }


        public string ToString(string format)
        {
            return _number.ToString(format, CultureInfo.CurrentCulture);
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            return _number.ToString(format, formatProvider);
        }

        public string ToString(IFormatProvider formatProvider)
        {
            return _number.ToString(formatProvider);
        }

        public override string ToString()
        {
            // Uses the set's F00 display format, so no decimals are printed.
            return _number.ToString(NumberSet.NumberDisplayFormatString, CultureInfo.CurrentCulture);
        }

        public bool IsEqualTo(INumber a)
        {
            if (a == null) throw new ArgumentNullException("a");

            // Both sides are compared as Int64 bit patterns. The catch turns an OverflowException
            // thrown by a.ToInt64 into false.
            try
            {
                return ((long)_number) == a.ToInt64();
            }
            catch (OverflowException)
            {
                return false;
            }
        }

        public bool IsEqualTo(INumber a, INumber tolerance)
        {
            // The smaller value is taken from the larger one, so the difference cannot wrap
            // around below zero; a difference equal to the tolerance counts as equal.
            return (IsGreaterOrEqualThan(a) ? Sub(a) : a.Sub(this)).IsLessOrEqualThan(tolerance);
        }

        public bool IsEqualTo(float a)
        {
            // The cast to float loses precision above 2^24, so 16777217 compares equal to
            // 16777216f.
            return ((float)_number) == a;
        }

        public bool IsEqualTo(double a)
        {
            // _number is widened to double, which is exact only up to 2^53.
            return _number == a;
        }

        public bool IsEqualTo(int a)
        {
            // A negative argument throws OverflowException from Convert.ToUInt64 instead of
            // returning false.
            return _number == Convert.ToUInt64(a);
        }

        public bool IsEqualTo(long a)
        {
            return _number == Convert.ToUInt64(a);
        }

        public bool IsGreaterThan(INumber a)
        {
            if (a == null) throw new ArgumentNullException("a");

            // A negative Int64 form from a signed number lies below every unsigned value, so the
            // result is true without comparing. A UInt64Number has a negative form only above
            // Int64.MaxValue, and casting back restores its value, so -1 returns to
            // UInt64.MaxValue.
            long other = a.ToInt64();
            if (other < 0 && !(a is UInt64Number)) return true;
            return _number > (UInt64)other;
        }

        public bool IsGreaterThan(INumber a, INumber tolerance)
        {
            if (a == null) throw new ArgumentNullException("a");

            // True if this exceeds either a + tolerance or a - tolerance, so exceeding the lower
            // bound is enough. Example: 10 against 11 with tolerance 2 fails against 13 but passes
            // against 9.
            return IsGreaterThan(a.Add(tolerance)) || IsGreaterThan(a.Sub(tolerance));
        }

        public bool IsGreaterThan(float a)
        {
            return ((float)_number) > a;
        }

        public bool IsGreaterThan(double a)
        {
            return _number > a;
        }

        public bool IsGreaterThan(int a)
        {
            return _number > Convert.ToUInt64(a);
        }

        public bool IsGreaterThan(long a)
        {
            return _number > Convert.ToUInt64(a);
        }

        public bool IsGreaterOrEqualThan(INumber a)
        {
            if (a == null) throw new ArgumentNullException("a");

            long other = a.ToInt64();
            if (other < 0 && !(a is UInt64Number)) return true;
            return _number >= (UInt64)other;
        }

        public bool IsGreaterOrEqualThan(INumber a, INumber tolerance)
        {
            if (a == null) throw new ArgumentNullException("a");
            if (tolerance == null) throw new ArgumentNullException("tolerance");
            // Passes when this is at least a - tolerance, so 9 against 11 with tolerance 2 is
            // true.
            return IsGreaterOrEqualThan(a.Add(tolerance)) || IsGreaterOrEqualThan(a.Sub(tolerance));
        }

        public bool IsGreaterOrEqualThan(float a)
        {
            return ((float)_number) >= a;
        }

        public bool IsGreaterOrEqualThan(double a)
        {
            return _number >= a;
        }

        public bool IsGreaterOrEqualThan(int a)
        {
            return _number >= Convert.ToUInt64(a);
        }

        public bool IsGreaterOrEqualThan(long a)
        {
            return _number >= Convert.ToUInt64(a);
        }

        public bool IsLessThan(INumber a)
        {
            if (a == null) throw new ArgumentNullException("a");

            long other = a.ToInt64();
            // A negative form from a signed number lies below every unsigned value, so this value
            // can never be less.
            if (other < 0 && !(a is UInt64Number)) return false;
            return _number < (UInt64)other;
        }

        public bool IsLessThan(INumber a, INumber tolerance)
        {
            if (a == null) throw new ArgumentNullException("a");

            // Passes when this is below a + tolerance, so 12 against 11 with tolerance 2 is true
            // through 13.
            return IsLessThan(a.Add(tolerance)) || IsLessThan(a.Sub(tolerance));
        }

        public bool IsLessThan(float a)
        {
            return ((float)_number) < a;
        }

        public bool IsLessThan(double a)
        {
            return _number < a;
        }

        public bool IsLessThan(int a)
        {
            return _number < Convert.ToUInt64(a);
        }

        public bool IsLessThan(long a)
        {
            return _number < Convert.ToUInt64(a);
        }

        public bool IsLessOrEqualThan(INumber a)
        {
            if (a == null) throw new ArgumentNullException("a");

            long other = a.ToInt64();
            if (other < 0 && !(a is UInt64Number)) return false;
            return _number <= (UInt64)other;
        }

        public bool IsLessOrEqualThan(INumber a, INumber tolerance)
        {
            if (a == null) throw new ArgumentNullException("a");
            if (tolerance == null) throw new ArgumentNullException("tolerance");
            // Passes when this is at most a + tolerance, so 13 against 11 with tolerance 2 is
            // true.
            return IsLessOrEqualThan(a.Add(tolerance)) || IsLessOrEqualThan(a.Sub(tolerance));
        }

        public bool IsLessOrEqualThan(float a)
        {
            return ((float) _number) <= a;
        }

        public bool IsLessOrEqualThan(double a)
        {
            return _number <= a;
        }

        public bool IsLessOrEqualThan(int a)
        {
            return _number <= Convert.ToUInt64(a);
        }

        public bool IsLessOrEqualThan(long a)
        {
            return _number <= Convert.ToUInt64(a);
        }

        #endregion



        #region --- properties ---

        public INumberSet NumberSet
        {
            get { return _factory ?? (_factory = new UInt64NumberSet()); }
        }

        public object Value
        {
            // Returns the value boxed as a UInt64, not as a long.
            get { return _number; }
        }

        #endregion
    }
}
