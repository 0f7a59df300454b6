/*
 * Builds 16-bit signed integer values (Int16Number) from other numbers, primitives, text, symbols
 * and raw bytes, and reports that type's range, size, sign and formats. Numeric inputs are rounded
 * to a whole number and then range-checked by Convert, so values outside -32768..32767 raise
 * OverflowException. Text that fails to parse yields null instead of throwing. ConvertBinary
 * reinterprets another number's bytes rather than converting its value.
 */
namespace Lanrovel.Oscilloscope2.Implementations.Model.Data
{
    using System;
    using System.Globalization;
    using System.Reflection;
    using Lanrovel.Oscilloscope2.Contracts.Model.Data;

    [Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = false)]
    public class Int16NumberSet : INumberSet
    {
        public INumber CreateNumber(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // The source goes through its own ToInt32 first, so any number whose integer value
            // falls outside the short range throws OverflowException here.
            return new Int16Number(Convert.ToInt16(a.ToInt32()));
        }

        /// <summary>
        /// Convert.ToInt32 rounds halves to even, so 2.5f gives 2 and 3.5f gives 4; the int is then
        /// range-checked into a short.
        /// </summary>
        public INumber CreateNumber(float a)
        {
            return new Int16Number(Convert.ToInt16(Convert.ToInt32(a)));
        }

        public INumber CreateNumber(double a)
        {
            // Math.Round also rounds halves to even, so 2.5 gives 2 before the short range check.
            return new Int16Number(Convert.ToInt16(Math.Round(a)));
        }

        public INumber CreateNumber(int a)
        {
            return new Int16Number(Convert.ToInt16(a));
        }

        public INumber CreateNumber(long a)
        {
            return new Int16Number(Convert.ToInt16(a));
        }

        public INumber CreateNumber(string a)
        {
            return CreateNumber(a, CultureInfo.CurrentCulture);
        }

        public INumber CreateNumber(string a, IFormatProvider formatProvider)
        {
            short result;
            // NumberStyles.Integer allows surrounding whitespace and a leading sign but no
            // decimals or thousands separators, so "1.0" fails and null is returned; callers must
            // check for null.
            if (short.TryParse(a, NumberStyles.Integer, formatProvider, out result))
            {
                return new Int16Number(result);
            }

            return null;
        }

        public INumber CreateNumber(NumberSymbol numberSymbol)
        {
            Int16Number result;
            switch (numberSymbol)
            {
                case NumberSymbol.Maximum:
                    result = new Int16Number(+short.MaxValue);
                    break;

                case NumberSymbol.Minimum:
                    result = new Int16Number(short.MinValue);
                    break;

                case NumberSymbol.Zero:
                    result = new Int16Number(0);
                    break;

                case NumberSymbol.Unit:
                    result = new Int16Number(1);
                    break;

                // Pi and Euler both round to 3, the closest whole value.
                case NumberSymbol.Pi:
                    result = new Int16Number(Convert.ToInt16(Math.Round(Math.PI)));
                    break;

                case NumberSymbol.Euler:
                    result = new Int16Number(Convert.ToByte(Math.Round(Math.E)));
                    break;

                // Integers have no infinity, so both infinities clamp to the ends of the range; an
                // unknown symbol reaches the default branch and gives 0.
                case NumberSymbol.PositiveInfinity:
                    result = new Int16Number(short.MaxValue);
                    break;

                case NumberSymbol.NegativeInfinity:
                    result = new Int16Number(short.MinValue);
                    break;

                default:
                    result = new Int16Number();
                    break;
            }

            return result;
        }

        /// <summary>
        /// Reads two bytes at offset in the machine's byte order; BitConverter throws if fewer than
        /// two bytes remain after offset.
        /// </summary>
        public INumber CreateNumber(ref byte[] array, int offset)
        {
            return new Int16Number(BitConverter.ToInt16(array, offset));
        }

        public INumber CreateNumber(object a)
        {
            // A null object gives 0, strings are parsed with the invariant culture, and floating
            // values are rounded half to even before the range check.
            return new Int16Number(Convert.ToInt16(a, CultureInfo.InvariantCulture));
        }

        public int SignificantDecimalDigitsMaximumCount => 0;

        public INumber ToleranceOffsetValue => CreateNumber(1);

        public INumber MinValue => new Int16Number(short.MinValue);

        public INumber MaxValue => new Int16Number(short.MaxValue);

        public byte ByteLength => 2;

        public bool IsSigned => true;

        public bool IsFloat => false;

        public bool IsBool => false;

        public INumber ConvertBinary(INumber number)
        {
            if (number == null)
            {
                return null;
            }

            // Only the first ByteLength bytes are reinterpreted, and shorter arrays are
            // zero-filled at the high indices. On a little-endian machine a single byte 0xFF reads
            // as 255, and a UInt32 of 70000 (bytes 70 11 01 00) keeps only 0x1170, which is 4464.
            var bytes = number.GetBytes();
            if (bytes.Length < this.ByteLength)
            {
                var b = new byte[this.ByteLength];
                for (var i = 0; i < bytes.Length; ++i)
                {
                    b[i] = bytes[i];
                }

                bytes = b;
            }

            return new Int16Number(BitConverter.ToInt16(bytes, 0));
        }

        /// <summary>
        /// "F00" is fixed-point with zero decimals, so 42 prints as 42.
        /// </summary>
        public string NumberDisplayFormatString => "F00";

        public string NumberSerializationFormatString => "F00";

        public override string ToString()
        {
            return "INT";
        }
    }
}
