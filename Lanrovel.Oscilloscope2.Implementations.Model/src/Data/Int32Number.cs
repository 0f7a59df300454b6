/*
 * Implements the INumber arithmetic and comparison contract over a 32-bit signed integer, with
 * Int32NumberSet acting as factory, range source and format provider. Operations never modify the
 * value but return a new Int32Number; INumber operands are first narrowed with their own ToInt32,
 * while float, double and long operands are combined in the wider type and brought back with
 * Convert.ToInt32. Every value reaches its set through NumberSet, which fills a single static
 * Int32NumberSet on first read and shares it among all values. The comparisons against another
 * INumber first test the set's MinValue and MaxValue before calling ToInt32.
 */
using System;
using System.Reflection;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Implementations.Model.Annotations;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Data
{
    // ReSharper disable InconsistentNaming
    internal struct Int32Number : INumber
    {
        /// <summary>
        /// The wrapped value; the struct never changes it, which is why every arithmetic method
        /// below returns a new Int32Number instead.
        /// </summary>
        private readonly int _number;
        /// <summary>
        /// Static, so one Int32NumberSet serves every Int32Number; it stays null until NumberSet is
        /// first read.
        /// </summary>
        private static Int32NumberSet _factory;

        internal Int32Number(int number)
        {
            _number = number;
        }

        public INumber Add(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // The other operand is narrowed by its own ToInt32 before the integer sum, so the
            // result depends on how that type converts to Int32.
            return new Int32Number(_number + a.ToInt32());
        }

        public INumber Add(float a)
        {
            // The sum is taken in float and Convert.ToInt32 rounds to nearest with ties to even: 1
            // + 1.5 = 2.5 gives 2, while 2 + 1.5 = 3.5 gives 4; a result outside the Int32 range
            // throws OverflowException.
            return new Int32Number(Convert.ToInt32(_number + a));
        }

        public INumber Add(double a)
        {
            return new Int32Number(Convert.ToInt32(_number + a));
        }

        public INumber Add(int a)
        {
            return new Int32Number(_number + a);
        }

        public INumber Add(long a)
        {
            // The sum is a long, so leaving the Int32 range makes Convert.ToInt32 throw
            // OverflowException rather than wrap.
            return new Int32Number(Convert.ToInt32(_number + a));
        }

        public INumber Sub(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            return new Int32Number(_number - a.ToInt32());
        }

        public INumber Sub(float a)
        {
            return new Int32Number(Convert.ToInt32(_number - a));
        }

        public INumber Sub(double a)
        {
            return new Int32Number(Convert.ToInt32(_number - a));
        }

        public INumber Sub(int a)
        {
            return new Int32Number(_number - a);
        }

        public INumber Sub(long a)
        {
            return new Int32Number(Convert.ToInt32(_number - a));
        }

        public INumber Mul(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            return new Int32Number(_number * a.ToInt32());
        }

        public INumber Mul(float a)
        {
            return new Int32Number(Convert.ToInt32(_number * a));
        }

        public INumber Mul(double a)
        {
            return new Int32Number(Convert.ToInt32(_number * a));
        }

        public INumber Mul(int a)
        {
            return new Int32Number(_number * a);
        }

        public INumber Mul(long a)
        {
            return new Int32Number(Convert.ToInt32(_number * a));
        }

        public INumber Div(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // Integer division truncates toward zero, e.g. 7 / 2 = 3 and -7 / 2 = -3; a divisor
            // whose ToInt32 is 0 throws DivideByZeroException.
            return new Int32Number(_number / a.ToInt32());
        }

        public INumber Div(float a)
        {
            // Dividing by 0 gives infinity or NaN, which Convert.ToInt32 rejects with
            // OverflowException; otherwise the quotient is rounded, so 7 / 2.0 = 3.5 gives 4.
            return new Int32Number(Convert.ToInt32(_number / a));
        }

        public INumber Div(double a)
        {
            return new Int32Number(Convert.ToInt32(_number / a));
        }

        public INumber Div(int a)
        {
            return new Int32Number(_number / a);
        }

        public INumber Div(long a)
        {
            return new Int32Number(Convert.ToInt32(_number / a));
        }

        /// <summary>
        /// An integer has no NaN state, so the answer is constant.
        /// </summary>
        public bool IsNaN()
        {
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
            return _number;
        }

        public long ToInt64()
        {
            return Convert.ToInt64(_number);
        }

        public byte[] GetBytes()
        {
            // Four bytes in the platform's byte order, the same layout that Int32NumberSet reads
            // back in CreateNumber(ref byte[], int) and ConvertBinary.
            return BitConverter.GetBytes(_number);
        }

        public string ToString(string format)
        {
            return _number.ToString(format, System.Globalization.CultureInfo.CurrentCulture);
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
            // Uses the set's display format "F00", fixed-point with no decimals, so 42 prints as
            // 42 in the current culture.
            return _number.ToString(NumberSet.NumberDisplayFormatString, System.Globalization.CultureInfo.CurrentCulture);
        }

        public bool IsEqualTo(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // A value of a beyond the Int32 range is answered as unequal before a.ToInt32 is
            // reached; the catch below still maps any OverflowException from that conversion to
            // unequal.
            if (a.IsGreaterThan(NumberSet.MaxValue.ToInt32()))
            {
                return false;
            }

            if (a.IsLessThan(NumberSet.MinValue.ToInt32()))
            {
                return false;
            }

            try
            {
                return _number == a.ToInt32();
            }
            catch (OverflowException)
            {
                return false;
            }
        }

        public bool IsEqualTo(INumber a, INumber tolerance)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            if (tolerance == null)
            {
                throw new ArgumentNullException("tolerance");
            }

            // Compares the absolute difference a − this with tolerance, the subtraction running on
            // a's own type; a = 7, this = 5, tolerance = 2 gives 2 ≤ 2, so the values count as
            // equal.
            return Common.Math.Abs(a.Sub(this)).IsLessOrEqualThan(tolerance);
        }

        public bool IsEqualTo(float a)
        {
            // The int is widened to float, so above 2^24 several neighbouring ints can compare
            // equal to the same float.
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

        public bool IsEqualTo(long a)
        {
            return _number == a;
        }

        public bool IsGreaterThan(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // Nothing in Int32 exceeds an a above Int32.MaxValue, and every Int32 exceeds an a
            // below Int32.MinValue, so both cases are answered before a.ToInt32 could overflow.
            if (a.IsGreaterThan(NumberSet.MaxValue.ToInt32()))
            {
                return false;
            }

            if (a.IsLessThan(NumberSet.MinValue.ToInt32()))
            {
                return true;
            }

            return _number > a.ToInt32();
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

            // True if this exceeds either a + tolerance or a − tolerance; with this = 5, a = 5,
            // tolerance = 1, 5 > 6 fails but 5 > 4 holds, so the result is true.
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

        public bool IsGreaterThan(long a)
        {
            return _number > a;
        }

        public bool IsGreaterOrEqualThan(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            if (a.IsGreaterThan(NumberSet.MaxValue.ToInt32()))
            {
                return false;
            }

            if (a.IsLessThan(NumberSet.MinValue.ToInt32()))
            {
                return true;
            }

            return _number >= a.ToInt32();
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

        public bool IsGreaterOrEqualThan(long a)
        {
            return _number >= a;
        }

        public bool IsLessThan(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // Mirror of IsGreaterThan: an a above the Int32 range is greater than every Int32, and
            // an a below that range is smaller than every Int32.
            if (a.IsGreaterThan(NumberSet.MaxValue.ToInt32()))
            {
                return true;
            }

            if (a.IsLessThan(NumberSet.MinValue.ToInt32()))
            {
                return false;
            }

            return _number < a.ToInt32();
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

            // Same either-bound rule as IsGreaterThan with tolerance: this = 5, a = 5, tolerance =
            // 1 gives 5 < 6, so true.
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

        public bool IsLessThan(long a)
        {
            return _number < a;
        }

        public bool IsLessOrEqualThan(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            if (a.IsGreaterThan(NumberSet.MaxValue.ToInt32()))
            {
                return true;
            }

            if (a.IsLessThan(NumberSet.MinValue.ToInt32()))
            {
                return false;
            }

            return _number <= a.ToInt32();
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

        public bool IsLessOrEqualThan(long a)
        {
            return _number <= a;
        }

        public INumberSet NumberSet => _factory ?? (_factory = new Int32NumberSet());

        public object Value => _number;
    }

    [Obfuscation(ApplyToMembers = false, Exclude = true, Feature = "renaming")]
    // ReSharper disable once InconsistentNaming
    public class Int32NumberSet : INumberSet
    {
        /// <summary>
        /// Narrows a through its own ToInt32, so how a fractional or out-of-range source ends up is
        /// decided by that type's conversion.
        /// </summary>
        public INumber CreateNumber(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            return new Int32Number(a.ToInt32());
        }

        public INumber CreateNumber(float a)
        {
            // Convert.ToInt32 already rounds to nearest with ties to even, so 2.5f gives 2 and
            // 3.5f gives 4.
            return new Int32Number(Convert.ToInt32(a));
        }

        public INumber CreateNumber(double a)
        {
            // Math.Round also rounds ties to even, so 2.5 becomes 2; values outside the Int32
            // range throw OverflowException.
            return new Int32Number(Convert.ToInt32(Math.Round(a)));
        }

        public INumber CreateNumber(int a)
        {
            return new Int32Number(a);
        }

        public INumber CreateNumber(long a)
        {
            return new Int32Number(Convert.ToInt32(a));
        }

        public INumber CreateNumber(string a)
        {
            return CreateNumber(a, System.Globalization.CultureInfo.CurrentCulture);
        }

        public INumber CreateNumber(string a, IFormatProvider formatProvider)
        {
            int tmp;
            // NumberStyles.Integer accepts surrounding whitespace and a leading sign but no
            // decimal point or group separators, so "12" parses while "1,000" or "1.5" returns
            // null instead of throwing.
            if (int.TryParse(a, System.Globalization.NumberStyles.Integer, formatProvider, out tmp))
            {
                return new Int32Number(tmp);
            }

            return null;
        }

        public INumber CreateNumber(NumberSymbol numberSymbol)
        {
            // E and Pi both round to 3, true maps to 1 and false to 0, and any symbol not listed
            // falls to 0.
            switch (numberSymbol)
            {
                case NumberSymbol.MinValue:
                    return new Int32Number(Int32.MinValue);
                case NumberSymbol.Zero:
                    return new Int32Number(0);
                case NumberSymbol.One:
                    return new Int32Number(1);
                case NumberSymbol.MaxValue:
                    return new Int32Number(Int32.MaxValue);
                case NumberSymbol.E:
                    return new Int32Number(Convert.ToInt32(Math.Round(Math.E)));
                case NumberSymbol.Pi:
                    return new Int32Number(Convert.ToInt32(Math.Round(Math.PI)));
                case NumberSymbol.TrueValue:
                    return new Int32Number(1);
                case NumberSymbol.FalseValue:
                    return new Int32Number(0);
                default:
                    return new Int32Number(0);
            }
        }

        public INumber CreateNumber(ref byte[] array, int offset)
        {
            // Reads four bytes starting at offset in the platform's byte order; BitConverter
            // throws if fewer than four bytes remain after offset.
            return new Int32Number(BitConverter.ToInt32(array, offset));
        }

        public INumber CreateNumber(object a)
        {
            // Converts with the invariant culture, so a string such as "42" parses alike on every
            // machine; a fractional value is rounded and an out-of-range one throws
            // OverflowException.
            return new Int32Number(System.Convert.ToInt32(a, System.Globalization.CultureInfo.InvariantCulture));
        }

        public int SignificantDecimalDigitsMaximumCount => 0;

        /// <summary>
        /// One is the smallest step between two distinct integers, so it serves as the tolerance
        /// offset for this set.
        /// </summary>
        public INumber ToleranceOffsetValue => CreateNumber(1);

        /// <summary>
        /// A new instance on each read; the INumber comparisons use these bounds so that a.ToInt32
        /// is only called on values that fit.
        /// </summary>
        public INumber MinValue => new Int32Number(Int32.MinValue);

        public INumber MaxValue => new Int32Number(Int32.MaxValue);

        public byte ByteLength => 4;

        public bool IsSigned => true;

        public bool IsFloat => false;

        public bool IsBool => false;

        /// <summary>
        /// Reinterprets the raw bytes of another number as an Int32 rather than converting its
        /// value, so a float's bit pattern becomes an unrelated integer; a null input gives null.
        /// </summary>
        public INumber ConvertBinary(INumber number)
        {
            if (number == null)
            {
                return null;
            }

            var byteArray = number.GetBytes();
            // Shorter inputs are zero-filled at the higher indices, so on a little-endian machine
            // a 16-bit -1 (FF FF) becomes 65535; longer inputs keep only their first four bytes.
            if (byteArray.Length < ByteLength)
            {
                var tmp = new byte[ByteLength];
                for (int i = 0; i < byteArray.Length; i++)
                {
                    tmp[i] = byteArray[i];
                }

                byteArray = tmp;
            }

            return new Int32Number(BitConverter.ToInt32(byteArray, 0));
        }

        /// <summary>
        /// F with precision 00 prints an integer with no decimals; the same string is used for
        /// display and serialization.
        /// </summary>
        public string NumberDisplayFormatString => "F00";

        public string NumberSerializationFormatString => "F00";

        public override string ToString()
        {
            return "DINT";
        }
    }
}
