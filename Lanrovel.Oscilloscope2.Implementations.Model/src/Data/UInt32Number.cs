/*
 * Wraps a uint as an immutable INumber with arithmetic, comparisons, conversions and formatting,
 * each operation returning a new value. Operands of other types are turned into uint through
 * Convert, which throws OverflowException for negative or too large inputs. Comparisons against
 * another INumber use that number's ToInt32 value, and the tolerance overloads build their bounds
 * with the other operand's own Add and Sub. Range, size and the display format come from a
 * UInt32NumberSet that is created on first use and shared by all values.
 */
namespace Lanrovel.Oscilloscope2.Implementations.Model.Data
{
    using System;
    using System.Globalization;
    using Lanrovel.Oscilloscope2.Contracts.Model.Data;

    internal struct UInt32Number : INumber
    {
        /// <summary>
        /// The only instance state; it never changes after construction, and default(UInt32Number)
        /// holds 0.
        /// </summary>
        private readonly uint _number;
        /// <summary>
        /// Static, so all values share one number-set instance; it is filled on demand by
        /// NumberSet.
        /// </summary>
        private static UInt32NumberSet _factory;

        internal UInt32Number(uint number)
        {
            this._number = number;
        }

        public INumber Add(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // The operand passes through ToInt32 and Convert.ToUInt32, so an operand whose ToInt32
            // is negative throws OverflowException instead of being subtracted.
            return new UInt32Number(this._number + Convert.ToUInt32(a.ToInt32()));
        }

        public INumber Add(float a)
        {
            // Convert.ToInt32 rounds the float half to even before the unsigned check, so
            // Add(2.5f) adds 2 and Add(-0.4f) adds 0.
            return new UInt32Number(this._number + Convert.ToUInt32(Convert.ToInt32(a)));
        }

        public INumber Add(double a)
        {
            return new UInt32Number(this._number + Convert.ToUInt32(Convert.ToInt32(a)));
        }

        public INumber Add(int a)
        {
            return new UInt32Number(this._number + Convert.ToUInt32(a));
        }

        public INumber Add(long a)
        {
            // The long passes through Convert.ToInt32 first, so values above int.MaxValue throw
            // OverflowException even though they would fit in a uint.
            return new UInt32Number(this._number + Convert.ToUInt32(Convert.ToInt32(a)));
        }

        public INumber Sub(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // Same conversion as Add(INumber): a negative ToInt32 from the operand throws
            // OverflowException.
            return new UInt32Number(this._number - Convert.ToUInt32(a.ToInt32()));
        }

        public INumber Sub(float a)
        {
            // The float goes straight into Convert.ToUInt32, which rounds half to even and accepts
            // only values from -0.5 up to just under 4294967295.5.
            return new UInt32Number(this._number - Convert.ToUInt32(a));
        }

        public INumber Sub(double a)
        {
            return new UInt32Number(this._number - Convert.ToUInt32(a));
        }

        public INumber Sub(int a)
        {
            return new UInt32Number(this._number - Convert.ToUInt32(a));
        }

        public INumber Sub(long a)
        {
            return new UInt32Number(this._number - Convert.ToUInt32(a));
        }

        public INumber Mul(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            return new UInt32Number(this._number * Convert.ToUInt32(a.ToInt32()));
        }

        public INumber Mul(float a)
        {
            return new UInt32Number(this._number * Convert.ToUInt32(a));
        }

        public INumber Mul(double a)
        {
            return new UInt32Number(this._number * Convert.ToUInt32(a));
        }

        public INumber Mul(int a)
        {
            return new UInt32Number(this._number * Convert.ToUInt32(a));
        }

        public INumber Mul(long a)
        {
            return new UInt32Number(this._number * Convert.ToUInt32(a));
        }

        public INumber Div(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // Convert.ToUInt32(0) succeeds, so a zero divisor reaches the uint division and throws
            // DivideByZeroException; the quotient truncates, so 7 / 2 gives 3.
            return new UInt32Number(this._number / Convert.ToUInt32(a.ToInt32()));
        }

        public INumber Div(float a)
        {
            // A float below 0.5 rounds to 0 and also ends in DivideByZeroException.
            return new UInt32Number(this._number / Convert.ToUInt32(a));
        }

        public INumber Div(double a)
        {
            return new UInt32Number(this._number / Convert.ToUInt32(a));
        }

        public INumber Div(int a)
        {
            return new UInt32Number(this._number / Convert.ToUInt32(a));
        }

        public INumber Div(long a)
        {
            return new UInt32Number(this._number / Convert.ToUInt32(a));
        }

        public bool IsNaN()
        {
            return false;
        }

        public double ToDouble()
        {
            return Convert.ToDouble(this._number);
        }

        public float ToSingle()
        {
            return Convert.ToSingle(this._number);
        }

        /// <summary>
        /// The explicit cast reinterprets the bits in an unchecked context, so 3000000000 comes
        /// back as -1294967296.
        /// </summary>
        public int ToInt32()
        {
            return (int)this._number;
        }

        /// <summary>
        /// Widening to long keeps every uint value exact.
        /// </summary>
        public long ToInt64()
        {
            return this._number;
        }

        public byte[] GetBytes()
        {
            // Four bytes in machine byte order, the same layout UInt32NumberSet reads back with
            // BitConverter.ToUInt32.
            return BitConverter.GetBytes(this._number);
        }

        public string ToString(string format)
        {
            return this._number.ToString(format, CultureInfo.CurrentCulture);
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            return this._number.ToString(format, formatProvider);
        }

        public string ToString(IFormatProvider formatProvider)
        {
            return this._number.ToString(formatProvider);
        }

        public override string ToString()
        {
            // Uses the set's "F00" display format, so 42 prints as 42 with no decimals in the
            // current culture.
            return this._number.ToString(this.NumberSet.NumberDisplayFormatString, CultureInfo.CurrentCulture);
        }

        public bool IsEqualTo(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            try
            {
                // Both sides are widened to long for ==, so the comparison is exact; the catch
                // turns any OverflowException from the other number's ToInt32 into false.
                return this._number == a.ToInt32();
            }
            catch (OverflowException)
            {
                return false;
            }
        }

        public bool IsEqualTo(INumber a, INumber tolerance)
        {
            // The difference is taken as a long, so it neither wraps nor overflows.
            return tolerance.IsGreaterOrEqualThan(System.Math.Abs(this._number - a.ToInt64()));
        }

        public bool IsEqualTo(float a)
        {
            // The uint is converted to float, which keeps only 24 bits of precision, so 16777217
            // compares equal to 16777216f.
            return this._number == a;
        }

        public bool IsEqualTo(double a)
        {
            return this._number == a;
        }

        public bool IsEqualTo(int a)
        {
            return this._number == a;
        }

        public bool IsEqualTo(long a)
        {
            return this._number == a;
        }

        public bool IsGreaterThan(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // Both sides are compared as longs, so a negative ToInt32 from the other number counts
            // as below every uint value.
            return this._number > a.ToInt32();
        }

        public bool IsGreaterThan(INumber a, INumber tolerance)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            if (tolerance == null)
            {
                throw new ArgumentNullException("tolerance");
            }

            // True when this exceeds either a + tolerance or a - tolerance, both bounds built by
            // a's own Add and Sub; for this = 9, a = 10 and tolerance = 2 the bounds are 12 and 8,
            // and 9 > 8 gives true.
            return this.IsGreaterThan(a.Add(tolerance)) || this.IsGreaterThan(a.Sub(tolerance));
        }

        public bool IsGreaterThan(float a)
        {
            return this._number > a;
        }

        public bool IsGreaterThan(double a)
        {
            return this._number > a;
        }

        public bool IsGreaterThan(int a)
        {
            return this._number > a;
        }

        public bool IsGreaterThan(long a)
        {
            return this._number > a;
        }

        public bool IsGreaterOrEqualThan(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            return this._number >= a.ToInt32();
        }

        public bool IsGreaterOrEqualThan(INumber a, INumber tolerance)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            if (tolerance == null)
            {
                throw new ArgumentNullException("tolerance");
            }

            // Same two-bound pattern: this = 8, a = 10 and tolerance = 2 give bounds 12 and 8, and
            // 8 >= 8 is true.
            return this.IsGreaterOrEqualThan(a.Add(tolerance)) || this.IsGreaterOrEqualThan(a.Sub(tolerance));
        }

        public bool IsGreaterOrEqualThan(float a)
        {
            return this._number >= a;
        }

        public bool IsGreaterOrEqualThan(double a)
        {
            return this._number >= a;
        }

        public bool IsGreaterOrEqualThan(int a)
        {
            return this._number >= a;
        }

        public bool IsGreaterOrEqualThan(long a)
        {
            return this._number >= a;
        }

        public bool IsLessThan(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            return this._number < a.ToInt32();
        }

        public bool IsLessThan(INumber a, INumber tolerance)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            if (tolerance == null)
            {
                throw new ArgumentNullException("tolerance");
            }

            // Either bound is enough: this = 11, a = 10 and tolerance = 2 give true because 11 <
            // 12.
            return this.IsLessThan(a.Add(tolerance)) || this.IsLessThan(a.Sub(tolerance));
        }

        public bool IsLessThan(float a)
        {
            return this._number < a;
        }

        public bool IsLessThan(double a)
        {
            return this._number < a;
        }

        public bool IsLessThan(int a)
        {
            return this._number < a;
        }

        public bool IsLessThan(long a)
        {
            return this._number < a;
        }

        public bool IsLessOrEqualThan(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            return this._number <= a.ToInt32();
        }

        public bool IsLessOrEqualThan(INumber a, INumber tolerance)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            if (tolerance == null)
            {
                throw new ArgumentNullException("tolerance");
            }

            // Same two-bound pattern; this is accepted if it is at most a + tolerance or at most a
            // - tolerance.
            return this.IsLessOrEqualThan(a.Add(tolerance)) || this.IsLessOrEqualThan(a.Sub(tolerance));
        }

        public bool IsLessOrEqualThan(float a)
        {
            return this._number <= a;
        }

        public bool IsLessOrEqualThan(double a)
        {
            return this._number <= a;
        }

        public bool IsLessOrEqualThan(int a)
        {
            return this._number <= a;
        }

        public bool IsLessOrEqualThan(long a)
        {
            return this._number <= a;
        }

        /// <summary>
        /// The set is created on the first read; the null check and assignment are not
        /// synchronized, so concurrent first reads may each build a set, and the last assignment
        /// stays.
        /// </summary>
        public INumberSet NumberSet => _factory ?? (_factory = new UInt32NumberSet());

        /// <summary>
        /// Returns the uint boxed as object, so callers must unbox it as uint.
        /// </summary>
        public object Value => this._number;
    }
}
