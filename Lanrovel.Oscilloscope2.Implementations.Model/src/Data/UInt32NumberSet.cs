/*
 * Creates UInt32Number values from other numbers, primitives, text, symbols and raw bytes, and
 * reports the 32-bit unsigned type's range, size, sign and formats. Int sources are cast bit for
 * bit, while float, double, long and object sources go through Convert and throw OverflowException
 * when out of range. Text that fails to parse yields null. ConvertBinary reinterprets another
 * number's bytes, zero-padding short ones.
 */
namespace Lanrovel.Oscilloscope2.Implementations.Model.Data
{
    using System;
    using System.Globalization;
    using System.Reflection;
    using Lanrovel.Oscilloscope2.Contracts.Model.Data;

    [Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = false)]
    public class UInt32NumberSet : INumberSet
    {
        public INumber CreateNumber(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // An explicit cast rather than Convert, so in an unchecked context a negative ToInt32
            // wraps, with -1 giving 4294967295.
            return new UInt32Number((uint)a.ToInt32());
        }

        public INumber CreateNumber(float a)
        {
            // Convert rounds half to even, so 2.5f gives 2, and it throws for values below -0.5 or
            // at least 4294967295.5.
            return new UInt32Number(Convert.ToUInt32(a));
        }

        public INumber CreateNumber(double a)
        {
            // Math.Round also rounds half to even, so 3.5 gives 4 and 2.5 gives 2 before the range
            // check.
            return new UInt32Number(Convert.ToUInt32(Math.Round(a)));
        }

        public INumber CreateNumber(int a)
        {
            // Same bit-for-bit cast as the INumber overload, so -1 gives 4294967295 in an
            // unchecked context.
            return new UInt32Number((uint)a);
        }

        public INumber CreateNumber(long a)
        {
            // Unlike the int overload, this one is range-checked: negative longs and those above
            // uint.MaxValue throw OverflowException.
            return new UInt32Number(Convert.ToUInt32(a));
        }

        public INumber CreateNumber(string a)
        {
            return CreateNumber(a, CultureInfo.CurrentCulture);
        }

        public INumber CreateNumber(string a, IFormatProvider formatProvider)
        {
            uint result;
            // Integer style accepts a leading sign, but any negative other than zero fails to
            // parse as uint, so "-5" returns null.
            if (uint.TryParse(a, NumberStyles.Integer, formatProvider, out result))
            {
                return new UInt32Number(result);
            }

            return null;
        }

        public INumber CreateNumber(NumberSymbol numberSymbol)
        {
            UInt32Number result;
            switch (numberSymbol)
            {
                case NumberSymbol.Maximum:
                    result = new UInt32Number(uint.MaxValue);
                    break;

                case NumberSymbol.Minimum:
                    result = new UInt32Number(uint.MinValue);
                    break;

                case NumberSymbol.Zero:
                    result = new UInt32Number(0);
                    break;

                case NumberSymbol.Unit:
                    result = new UInt32Number(1);
                    break;

                case NumberSymbol.Pi:
                    result = new UInt32Number(Convert.ToUInt32(Math.Round(Math.PI)));
                    break;

                case NumberSymbol.Euler:
                    result = new UInt32Number(Convert.ToUInt32(Math.Round(Math.E)));
                    break;

                // Infinities clamp to the ends of the range; Minimum and NegativeInfinity both
                // give 0, and Pi and Euler both give 3.
                case NumberSymbol.PositiveInfinity:
                    result = new UInt32Number(uint.MaxValue);
                    break;

                case NumberSymbol.NegativeInfinity:
                    result = new UInt32Number(uint.MinValue);
                    break;

                default:
                    result = new UInt32Number();
                    break;
            }

            return result;
        }

        public INumber CreateNumber(ref byte[] array, int offset)
        {
            // Reads four bytes at offset in machine byte order; BitConverter throws if fewer than
            // four bytes remain after offset.
            return new UInt32Number(BitConverter.ToUInt32(array, offset));
        }

        public INumber CreateNumber(object a)
        {
            // A null object gives 0, and strings are parsed with the invariant culture.
            return new UInt32Number(Convert.ToUInt32(a, CultureInfo.InvariantCulture));
        }

        public int SignificantDecimalDigitsMaximumCount => 0;

        public INumber ToleranceOffsetValue => this.CreateNumber(1);

        public INumber MinValue => new UInt32Number(uint.MinValue);

        public INumber MaxValue => new UInt32Number(uint.MaxValue);

        public byte ByteLength => 4;

        public bool IsSigned => false;

        public bool IsFloat => false;

        public bool IsBool => false;

        public INumber ConvertBinary(INumber number)
        {
            if (number == null)
            {
                return null;
            }

            // Short byte arrays are zero-filled at the high indices; on a little-endian machine an
            // Int16 of -1 (FF FF) becomes FF FF 00 00, which reads as 65535.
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

            return new UInt32Number(BitConverter.ToUInt32(bytes, 0));
        }

        /// <summary>
        /// "F00" is fixed-point with zero decimals, so 42 prints as 42.
        /// </summary>
        public string NumberDisplayFormatString => "F00";

        public string NumberSerializationFormatString => "F00";

        public override string ToString()
        {
            // Returns the label "UDINT" rather than any number value.
            return "UDINT";
        }
    }
}
