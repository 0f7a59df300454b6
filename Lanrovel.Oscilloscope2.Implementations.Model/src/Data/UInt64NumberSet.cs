/*
 * Creates and describes unsigned 64-bit integer numbers behind the INumberSet contract, producing
 * UInt64Number values from numbers, primitives, strings, symbols, byte buffers and objects.
 * Fractional input is rounded. Negative values passed to the converting overloads are rejected,
 * either by an OverflowException from Convert or by a null from string parsing. The properties
 * give the fixed traits: eight bytes, unsigned, integral, range 0 to UInt64.MaxValue.
 * ConvertBinary reinterprets another number's raw bytes as a UInt64.
 */
using System;
using System.Globalization;
using System.Reflection;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Data
{
    [Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = false)]
    public class UInt64NumberSet : INumberSet
    {
        #region --- construction ---

        public INumber CreateNumber(INumber a)
        {
            if (a == null) throw new ArgumentNullException("a");
            // A UInt64Number above Int64.MaxValue has a negative Int64 form, so, like any negative
            // input, it throws OverflowException here.
            return new UInt64Number(Convert.ToUInt64(a.ToInt64()));
        }

        public INumber CreateNumber(float a)
        {
            // Rounds to the nearest integer with ties to even; NaN or values below -0.5 throw
            // OverflowException.
            return new UInt64Number(Convert.ToUInt64(a));
        }

        public INumber CreateNumber(double a)
        {
            // Math.Round rounds half to even, so 2.5 gives 2 and -0.5 gives 0, while -1 throws.
            return new UInt64Number(Convert.ToUInt64(Math.Round(a)));
        }

        public INumber CreateNumber(int a)
        {
            return new UInt64Number(Convert.ToUInt64(a));
        }

        public INumber CreateNumber(long a)
        {
            return new UInt64Number(Convert.ToUInt64(a));
        }

        public INumber CreateNumber(string a)
        {
            return CreateNumber(a, CultureInfo.CurrentCulture);
        }

        public INumber CreateNumber(string a, IFormatProvider formatProvider)
        {
            UInt64 value;
            // NumberStyles.Integer parsing into UInt64 rejects negatives, decimals and group
            // separators, so input such as "-1" or "1,000" returns null.
            if (UInt64.TryParse(a, NumberStyles.Integer, formatProvider, out value))
                return new UInt64Number(value);

            return null;
        }

        public INumber CreateNumber(NumberSymbol numberSymbol)
        {
            switch (numberSymbol)
            {
                case NumberSymbol.Min:
                    return new UInt64Number(Convert.ToUInt64(0));
                case NumberSymbol.E:
                    return new UInt64Number(Convert.ToUInt64(Math.Round(Math.E)));
                case NumberSymbol.Pi:
                    return new UInt64Number(Convert.ToUInt64(Math.Round(Math.PI)));
                case NumberSymbol.Max:
                    // Max gives 9223372036854775807, the Int64 maximum, while the MaxValue
                    // property gives UInt64.MaxValue.
                    return new UInt64Number((UInt64)Int64.MaxValue);
                case NumberSymbol.Epsilon:
                    return new UInt64Number(Convert.ToUInt64(1));
#pragma warning disable 1718
                case NumberSymbol.NaN:
                    return new UInt64Number(Convert.ToUInt64(0));
                case NumberSymbol.NaNMin:
                    return new UInt64Number(Convert.ToUInt64(0));
                case NumberSymbol.NaNMax:
                    return new UInt64Number(Convert.ToUInt64(1));
#pragma warning restore 1718
                default:
                    // default(UInt64Number) wraps 0, so an unlisted symbol gives zero rather than
                    // throwing.
                    return default(UInt64Number);
            }
        }

        public INumber CreateNumber(ref byte[] array, int offset)
        {
            // Reads eight bytes from offset in machine byte order, and throws if fewer than eight
            // remain.
            return new UInt64Number(BitConverter.ToUInt64(array, offset));
        }

        public INumber CreateNumber(Object a)
        {
            // A null object gives 0; negative values, including negative text, throw
            // OverflowException.
            return new UInt64Number(Convert.ToUInt64(a, CultureInfo.InvariantCulture));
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
            get { return new UInt64Number(0); }
        }

        public INumber MaxValue
        {
            get { return new UInt64Number(UInt64.MaxValue); }
        }

        public Byte ByteLength
        {
            get { return 8; }
        }

        public Boolean IsSigned
        {
            get { return false; }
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


            // A shorter array is zero-padded in its high indices. On a little-endian machine this
            // zero-extends, so the two bytes FF FF give 65535.
            if (number2.Length < ByteLength)
            {
                byte[] val1 = new byte[ByteLength];
                for (int i = 0; i < number2.Length; i++)
                    val1[i] = number2[i];
                number2 = val1;
            }

            return new UInt64Number(BitConverter.ToUInt64(number2, 0));
        }

        public string NumberDisplayFormatString
        {
            // F00 prints no decimals, matching the zero fraction digits reported above.
            get { return "F00"; }
        }

        public string NumberSerializationFormatString
        {
            get { return "F00"; }
        }

        public override string ToString()
        {
            return "ULINT";
        }

        #endregion
    }
}
