/*
 * Creates and describes signed 64-bit integer numbers behind the INumberSet contract. Each
 * CreateNumber overload turns a number, primitive, string, symbol, byte buffer or object into an
 * Int64Number, and rounds fractional input to the nearest integer. The properties report the
 * type's fixed traits: eight bytes, signed, no fraction digits and the full Int64 range, plus the
 * format strings. ConvertBinary reinterprets another number's raw bytes as an Int64. The class has
 * no fields, so one instance can serve any number of values.
 */
using System;
using System.Globalization;
using System.Reflection;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Data
{
    [Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = false)]
    public class Int64NumberSet : INumberSet
    {
        #region --- construction ---

        public INumber CreateNumber(INumber a)
        {
            if (a == null) throw new ArgumentNullException("a");

            return new Int64Number(a.ToInt64());
        }

        /// <summary>
        /// Convert.ToInt64 rounds to the nearest integer with ties to even, so 2.5f gives 2 and
        /// 3.5f gives 4. NaN or out-of-range input throws OverflowException.
        /// </summary>
        public INumber CreateNumber(float a)
        {
            return new Int64Number(Convert.ToInt64(a));
        }

        /// <summary>
        /// Math.Round also rounds half to even, so 2.5 gives 2 and -1.5 gives -2 before the
        /// conversion.
        /// </summary>
        public INumber CreateNumber(double a)
        {
            return new Int64Number(Convert.ToInt64(Math.Round(a)));
        }

        public INumber CreateNumber(int a)
        {
            return new Int64Number(a);
        }

        public INumber CreateNumber(long a)
        {
            return new Int64Number(a);
        }

        public INumber CreateNumber(string a)
        {
            return CreateNumber(a, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// NumberStyles.Integer allows surrounding white space and a leading sign, but no decimal
        /// point or group separator. Input such as "1,000" or "12.0" gives null, so callers must
        /// check for null.
        /// </summary>
        public INumber CreateNumber(string a, IFormatProvider formatProvider)
        {
            Int64 value;
            if (Int64.TryParse(a, NumberStyles.Integer, formatProvider, out value))
                return new Int64Number(value);

            return null;
        }

        public INumber CreateNumber(NumberSymbol numberSymbol)
        {
            switch (numberSymbol)
            {
                case NumberSymbol.Min:
                    return new Int64Number(Int64.MinValue);
                // E and Pi both round to 3.
                case NumberSymbol.E:
                    return new Int64Number(Convert.ToInt64(Math.Round(Math.E)));
                case NumberSymbol.Pi:
                    return new Int64Number(Convert.ToInt64(Math.Round(Math.PI)));
                case NumberSymbol.Max:
                    return new Int64Number(Int64.MaxValue);
                case NumberSymbol.Epsilon:
                    return new Int64Number(1);
#pragma warning disable 1718
                case NumberSymbol.NaN:
                    return new Int64Number(0);
                case NumberSymbol.NaNMin:
                    return new Int64Number(0);
                case NumberSymbol.NaNMax:
                    return new Int64Number(1);
#pragma warning restore 1718
                default:
                    return default(Int64Number);
            }
        }

        /// <summary>
        /// Reads the eight bytes starting at offset in machine byte order, and throws if fewer than
        /// eight bytes follow offset. The array reference is not reassigned.
        /// </summary>
        public INumber CreateNumber(ref byte[] array, int offset)
        {
            return new Int64Number(BitConverter.ToInt64(array, offset));
        }

        public INumber CreateNumber(Object a)
        {
            // A null object gives 0, strings are parsed with the invariant culture, and objects
            // that are not IConvertible throw InvalidCastException.
            return new Int64Number(Convert.ToInt64(a, CultureInfo.InvariantCulture));
        }

        #endregion



        #region --- properties ---

        public int SignificantDecimalDigitsMaximumCount
        {
            get { return 0; }
        }

        public INumber ToleranceOffsetValue
        {
            get { return CreateNumber(1); }
        }

        public INumber MinValue
        {
            get { return new Int64Number(Int64.MinValue); }
        }

        public INumber MaxValue
        {
            get { return new Int64Number(Int64.MaxValue); }
        }

        public Byte ByteLength
        {
            get { return 8; }
        }

        public Boolean IsSigned
        {
            get { return true; }
        }

        public Boolean IsFloat
        {
            get { return false; }
        }

        public Boolean IsBool
        {
            get { return false; }
        }

        public INumber ConvertBinary(INumber number)
        {
            byte[] number2;

            if (number == null)
                return null;

            number2 = number.GetBytes();


            // A shorter byte array is copied into the low indices of an eight-byte buffer whose
            // high bytes stay zero. On a little-endian machine this zero-extends, so the four
            // bytes FF FF FF FF become 4294967295, not -1. Only the first eight bytes of a longer
            // array are read.
            if (number2.Length < ByteLength)
            {
                byte[] val1 = new byte[ByteLength];
                for (int i = 0; i < number2.Length; i++)
                    val1[i] = number2[i];
                number2 = val1;
            }

            return new Int64Number(BitConverter.ToInt64(number2, 0));
        }

        public string NumberDisplayFormatString
        {
            // F with precision 00 prints fixed-point with no decimals, so 1234 prints as "1234".
            get { return "F00"; }
        }

        public string NumberSerializationFormatString
        {
            get { return "F00"; }
        }

        public override string ToString()
        {
            return "LINT";
        }

        #endregion
    }
}
