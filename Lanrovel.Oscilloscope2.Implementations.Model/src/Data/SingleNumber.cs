/*
 * Wraps one float in an immutable value type and implements the INumber contract on it:
 * arithmetic, comparison, conversion and text formatting. Every arithmetic overload returns a new
 * SingleNumber instead of changing the stored value. INumber operands are reduced to float through
 * ToSingle, and doubles through Convert.ToSingle. Text output takes one of three paths: the custom
 * "A" code (AccurateFormat, which sizes its decimals from the NumberSet's digit limit), the custom
 * "S" code (ShortcutFormat with metric suffixes), or the standard float format strings.
 * Comparisons that allow equality use the private IsNearlyEqual helpers. The NumberSet property
 * creates one SingleNumberSet on first use and shares it through a static field.
 */
using System;
using System.Globalization;

using Lanrovel.Oscilloscope2.Common;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Math = Lanrovel.Oscilloscope2.Common.Math;


#pragma warning disable RedundantNameQualifier



namespace Lanrovel.Oscilloscope2.Implementations.Model.Data
{
    /// <summary>
    /// Implementation of INumber for combining series data
    /// </summary>
    internal struct SingleNumber
        : INumber
    {
        /// <summary>
        /// The only constructor that takes a value; default(SingleNumber) holds 0.
        /// </summary>
        internal SingleNumber(float number)
        {
            _number = number;
        }

        #region INumber Members

        #region Arithmetic Operation

        /// <summary>
        /// The INumber overloads throw ArgumentNullException on null and reduce the operand to
        /// float first, so an operand backed by a wider type loses precision before the operation.
        /// </summary>
        public INumber Add(INumber a)
        {
            if (a == null)
                throw new ArgumentNullException(nameof(a));

            // Float arithmetic does not throw on overflow; a sum beyond the float range becomes
            // positive or negative infinity.
            return new SingleNumber(_number + a.ToSingle());
        }

        public INumber Add(float a)
        {
            return new SingleNumber(_number + a);
        }

        public INumber Add(double a)
        {
            // Convert.ToSingle narrows the double to the nearest float before the addition, so the
            // result always stays single precision.
            return new SingleNumber(_number + Convert.ToSingle(a));
        }

        public INumber Add(int a)
        {
            // The int operand is converted to float, and integers above 2^24 can round; for
            // example 16777217 becomes 16777216.
            return new SingleNumber(_number + a);
        }

        public INumber Add(long a)
        {
            return new SingleNumber(_number + a);
        }

        public INumber Sub(INumber a)
        {
            if (a == null)
                throw new ArgumentNullException(nameof(a));

            return new SingleNumber(_number - a.ToSingle());
        }

        public INumber Sub(float a)
        {
            return new SingleNumber(_number - a);
        }

        public INumber Sub(double a)
        {
            return new SingleNumber(_number - Convert.ToSingle(a));
        }

        public INumber Sub(int a)
        {
            return new SingleNumber(_number - a);
        }

        public INumber Sub(long a)
        {
            return new SingleNumber(_number - a);
        }

        public INumber Mul(INumber a)
        {
            if (a == null)
                throw new ArgumentNullException(nameof(a));

            return new SingleNumber(_number * a.ToSingle());
        }

        public INumber Mul(float a)
        {
            return new SingleNumber(_number * a);
        }

        public INumber Mul(double a)
        {
            return new SingleNumber(_number * Convert.ToSingle(a));
        }

        public INumber Mul(int a)
        {
            return new SingleNumber(_number * a);
        }

        public INumber Mul(long a)
        {
            return new SingleNumber(_number * a);
        }

        public INumber Div(INumber a)
        {
            if (a == null)
                throw new ArgumentNullException(nameof(a));

            // Float division by zero does not throw; it yields infinity, or NaN for 0/0.
            return new SingleNumber(_number / a.ToSingle());
        }

        public INumber Div(float a)
        {
            return new SingleNumber(_number / a);
        }

        public INumber Div(double a)
        {
            return new SingleNumber(_number / Convert.ToSingle(a));
        }

        public INumber Div(int a)
        {
            // The int divisor is converted to float, so this is floating-point division: a value
            // of 1 divided by 2 gives 0.5, not 0.
            return new SingleNumber(_number / a);
        }

        public INumber Div(long a)
        {
            return new SingleNumber(_number / a);
        }

        #endregion

        #region Utilities

        public bool IsNaN()
        {
            return Single.IsNaN(_number);
        }

        public double ToDouble()
        {
            // Widening float to double is exact, so no digits are added or lost.
            return Convert.ToDouble(_number);
        }

        public float ToSingle()
        {
            return _number;
        }

        public int ToInt32()
        {
            // Convert.ToInt32 rounds to the nearest integer with ties to even (2.5 gives 2, 3.5
            // gives 4) and throws OverflowException for NaN or values out of range.
            return Convert.ToInt32(_number);
        }

        public long ToInt64()
        {
            return Convert.ToInt64(_number);
        }

        public byte[] GetBytes()
        {
            // Returns the four raw bytes of the float in the machine's byte order.
            return BitConverter.GetBytes(_number);
        }

        public string ToString(string format)
        {
            // "A" and "S" are custom codes checked before the string is handed to float.ToString;
            // any other format falls through to standard float formatting.
            if (format == "A") return AccurateFormat(CultureInfo.CurrentCulture);
            if (format == "S") return ShortcutFormat(_number, CultureInfo.CurrentCulture);
            return _number.ToString(format, CultureInfo.CurrentCulture);
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            if (format == "A") return AccurateFormat(formatProvider);
            if (format == "S") return ShortcutFormat(_number, formatProvider);
            return _number.ToString(format, formatProvider);
        }

        public string ToString(IFormatProvider formatProvider)
        {
            // Unlike the parameterless ToString, this overload uses the default float format
            // rather than AccurateFormat.
            return _number.ToString(formatProvider);
        }

        public override string ToString()
        {
            return AccurateFormat(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Picks a suffix in groups of three powers of ten from the floor of log10(|d|); for
        /// example 4567 gives log10 ≈ 3.66, floor 3, so the method returns 4.567 with "k".
        /// </summary>
        private static string ShortcutFormat(double d, IFormatProvider formatProvider)
        {
            var exponent = System.Math.Log10(System.Math.Abs(d));
            // Log10 of zero is negative infinity, but the exponent is only read inside this
            // branch, where |d| is at least 1.
            if (System.Math.Abs(d) >= 1)
            {
                int significant = (int)System.Math.Floor(exponent);
                switch (significant)
                {
                    case int n when (n >= 0 && n < 3):
                        // "#.#####" keeps at most five decimals and drops trailing zeros, so 12.5
                        // prints as "12.5" and 1.2345678 as "1.23457".
                        return d.ToString("#.#####", formatProvider);
                    case int n when (n >= 3 && n < 6):                        
                        return (d / 1000).ToString("#.#####", formatProvider) + "k";
                    case int n when (n >= 6 && n < 9):
                        return (d / 1000000).ToString("#.#####", formatProvider) + "M";
                    case int n when (n >= 9 && n < 12):
                        return (d / 1000000000).ToString("#.#####", formatProvider) + "G";
                    case int n when (n >= 12 && n < 15):
                        return (d / 1000000000000).ToString("#.#####", formatProvider) + "T";
                    default:
                        // Values from 10^15 upward are scaled by their own power of ten and
                        // written relative to the T suffix; for example 2e16 gives significant 16,
                        // mantissa 2, and the text 2E+4T.
                        return (d / System.Math.Pow(10, significant)).ToString("#.#####", formatProvider) + "E+" + (significant - 12).ToString() + "T";

                }
            }
            else
            {
                if (d != 0)
                {
                    // Because "#" before the point prints no leading zero, 0.25 comes out as
                    // ".25".
                    return d.ToString("#.#####", formatProvider);
                }

                // Exact zero takes default formatting, which gives "0".
                return d.ToString(formatProvider);
            }
        }

        /// <summary>
        /// Trades decimal places against integer digits so that the printed text carries about as
        /// many digits as SignificantDecimalDigitsMaximumCount allows (7 for SingleNumberSet).
        /// </summary>
        private string AccurateFormat(IFormatProvider formatProvider)
        {
            // Calulate the significant digits
            INumber abs = Math.Abs(Math.Truncate(this));
            // digits is the limit minus the integer-digit count derived from Math.Log(abs, 10). A
            // zero integer part skips the logarithm and counts as zero digits.
            INumber digits = Math.Neg(abs.IsEqualTo(0) ? NumberSet.CreateNumber(0) : Math.Ceiling(Math.Log(abs,10))).Add(NumberSet.SignificantDecimalDigitsMaximumCount);

            // If the significant digits are on the left side of the comma the remaining digits may be inaccurate
            
            float value = _number;
            // "F00" prints no decimals; it stays in effect when digits is zero and in the rounding
            // branch.
            string format = "F00";
            if (digits.IsGreaterThan(0))
            {
                INumber missing = Math.Abs(Math.Truncate(Math.Mirror(this, digits.ToInt32())));
                digits = Math.Min(missing.IsEqualTo(0) ? NumberSet.CreateNumber(0) : Math.Ceiling(Math.Log(missing,10)).Add(1), digits);
                // The count is padded to two characters, so 3 yields "F03". InvariantCulture keeps
                // the count's digits plain ASCII.
                format = "F" + digits.ToInt32().ToString(CultureInfo.InvariantCulture).PadLeft(2, '0');
            }
            else if (digits.IsLessThan(0))
            {
                // A negative digits count rounds away the low integer places; when digits is -2,
                // rounder is 100 and 123456789 prints as 123456800.
                var rounder = System.Math.Pow(10, -digits.ToInt32());
                // The rounding runs in double, and the result is then cast back to float for
                // formatting.
                value = (float)(System.Math.Round(value/rounder)*rounder);
            }

            return value.ToString(format, formatProvider);
        }

        /// <summary>
        /// Delegates to a.IsEqualTo(float), so the equality rule is the one in the other number's
        /// implementation.
        /// </summary>
        public bool IsEqualTo(INumber a)
        {
            if (a == null)
                throw new ArgumentNullException(nameof(a));

            return a.IsEqualTo(_number);
        }

        public bool IsEqualTo(INumber a, INumber tolerance)
        {
            if (a == null)
                throw new ArgumentNullException(nameof(a));

            if (tolerance == null)
                throw new ArgumentNullException(nameof(tolerance));

            // True when |a − this| ≤ tolerance, with the subtraction done in a's own type; for
            // example a = 1.005, this = 1.0 and tolerance 0.01 give 0.005 ≤ 0.01, which is true.
            return Math.Abs(a.Sub(this)).IsLessOrEqualThan(tolerance);
        }

        public bool IsEqualTo(float a)
        {
            // Equality with plain numbers goes through IsNearlyEqual rather than ==.
            return IsNearlyEqual(_number, a);
        }

        public bool IsEqualTo(double a)
        {
            return IsNearlyEqual(_number, a);
        }

        public bool IsEqualTo(int a)
        {
            return IsNearlyEqual(_number, a);
        }

        public bool IsEqualTo(long a)
        {
            return IsNearlyEqual(_number, a);
        }

        public bool IsGreaterThan(INumber a)
        {
            if (a == null)
                throw new ArgumentNullException(nameof(a));

            // A strict comparison with no tolerance or near-equality allowance.
            return _number > a.ToSingle();
        }

        public bool IsGreaterThan(INumber a, INumber tolerance)
        {
            if (a == null)
                throw new ArgumentNullException(nameof(a));

            if (tolerance == null)
                throw new ArgumentNullException(nameof(tolerance));
            // With a positive tolerance the second test is the looser one, so the result is true
            // whenever the value exceeds a minus tolerance; a = 5 with tolerance 1 gives true for
            // 4.5.
            return (_number > a.Add(tolerance).ToSingle() || _number > a.Sub(tolerance).ToSingle());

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

        public bool IsGreaterThan(long a)
        {
            return _number > a;
        }

        public bool IsGreaterOrEqualThan(INumber a)
        {
            if (a == null)
                throw new ArgumentNullException(nameof(a));

            // The >= test is widened by IsNearlyEqual, so the helper's notion of equality also
            // counts.
            return _number >= a.ToSingle() || IsNearlyEqual(_number, a.ToSingle());
        }

        public bool IsGreaterOrEqualThan(INumber a, INumber tolerance)
        {
            if (a == null)
                throw new ArgumentNullException(nameof(a));

            if (tolerance == null)
                throw new ArgumentNullException(nameof(tolerance));
            return (_number >= a.Add(tolerance).ToSingle() ||
                    _number >= a.Sub(tolerance).ToSingle());

        }

        public bool IsGreaterOrEqualThan(float a)
        {
            return _number >= a || IsNearlyEqual(_number, a);
        }

        public bool IsGreaterOrEqualThan(double a)
        {
            return _number >= a || IsNearlyEqual(_number, a);
        }

        public bool IsGreaterOrEqualThan(int a)
        {
            return _number >= a || IsNearlyEqual(_number, a);
        }

        public bool IsGreaterOrEqualThan(long a)
        {
            return _number >= a || IsNearlyEqual(_number, a);
        }

        public bool IsLessThan(INumber a)
        {
            if (a == null)
                throw new ArgumentNullException(nameof(a));

            return _number < a.ToSingle();
        }

        public bool IsLessThan(INumber a, INumber tolerance)
        {
            if (a == null)
                throw new ArgumentNullException(nameof(a));

            if (tolerance == null)
                throw new ArgumentNullException(nameof(tolerance));
            // With a positive tolerance the first test is the looser one, so the result is true
            // whenever the value is below a plus tolerance; a = 5 with tolerance 1 gives true for
            // 5.5.
            return (_number < a.Add(tolerance).ToSingle() ||
                    _number < a.Sub(tolerance).ToSingle());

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

        public bool IsLessThan(long a)
        {
            return _number < a;
        }

        public bool IsLessOrEqualThan(INumber a)
        {
            if (a == null)
                throw new ArgumentNullException(nameof(a));

            return _number <= a.ToSingle() || IsNearlyEqual(_number, a.ToSingle());
        }


        public bool IsLessOrEqualThan(INumber a, INumber tolerance)
        {
            if (a == null)
                throw new ArgumentNullException(nameof(a));

            if (tolerance == null)
                throw new ArgumentNullException(nameof(tolerance));

            // Same pattern as IsLessThan with tolerance, with equality included at both bounds.
            return (_number <= a.Add(tolerance).ToSingle() ||
                    _number <= a.Sub(tolerance).ToSingle());
        }

        public bool IsLessOrEqualThan(float a)
        {
            return _number <= a || IsNearlyEqual(_number, a);
        }

        public bool IsLessOrEqualThan(double a)
        {
            return _number <= a || IsNearlyEqual(_number, a);
        }

        public bool IsLessOrEqualThan(int a)
        {
            return _number <= a || IsNearlyEqual(_number, a);
        }

        public bool IsLessOrEqualThan(long a)
        {
            return _number <= a || IsNearlyEqual(_number, a);
        }

        /// <summary>
        /// Threshold that IsNearlyEqual uses in its branch for a zero operand.
        /// </summary>
        private const double MinRelError = -4.7683712978141557e-07;

        /// <summary>
        /// Checks exact equality first, so identical values, including equal infinities, return
        /// true at once. A zero operand then goes through an absolute test against MinRelError.
        /// Every other case compares the relative difference diff/(|a|+|b|) with float.Epsilon.
        /// </summary>
        private static bool IsNearlyEqual(float a, double b)
        {
            // Because b is a double, a is widened and the difference is computed in double
            // precision.
            double diff = System.Math.Abs(a - b);

            if (a == b)
            {
                return true;
            }

            if (a == 0 || b == 0 || diff < float.MinValue)
            {
                return diff < MinRelError;
            }

            return diff / (System.Math.Abs(a) + System.Math.Abs(b)) < float.Epsilon;
        }

        private static bool IsNearlyEqual(float a, float b)
        {
            float diff = System.Math.Abs(a - b);

            if (a == b)
            {
                return true;
            }

            if (a == 0 || b == 0 || diff < float.MinValue)
            {
                return diff < MinRelError;
            }

            return diff / (System.Math.Abs(a) + System.Math.Abs(b)) < float.Epsilon;
        }

        private static bool IsNearlyEqual(float a, int b)
        {
            // The int b is converted to float before the subtraction, so large integers may round
            // first.
            float diff = System.Math.Abs(a - b);

            if (a == b)
            {
                return true;
            }

            if (a == 0 || b == 0 || diff < float.MinValue)
            {
                return diff < MinRelError;
            }

            return diff / (System.Math.Abs(a) + System.Math.Abs(b)) < float.Epsilon;
        }

        private static bool IsNearlyEqual(float a, long b)
        {
            float diff = System.Math.Abs(a - b);

            if (a == b)
            {
                return true;
            }

            if (a == 0 || b == 0 || diff < float.MinValue)
            {
                return diff < MinRelError;
            }

            return diff / (System.Math.Abs(a) + System.Math.Abs(b)) < float.Epsilon;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Reference to the NumberSet that creates this.
        /// </summary>
        public INumberSet NumberSet => _factory ?? (_factory = new SingleNumberSet());

        /// <summary>
        /// Returns the float boxed as an object.
        /// </summary>
        public Object Value => _number;

        #endregion

        #endregion

        #region Members

        /// <summary>
        /// The only per-instance state; because it is readonly, every SingleNumber value stays
        /// immutable after construction.
        /// </summary>
        private readonly float _number;
        /// <summary>
        /// Static, so all SingleNumber values share the one SingleNumberSet that the NumberSet
        /// getter creates on first access.
        /// </summary>
        private static SingleNumberSet _factory;

        #endregion
    }
}
