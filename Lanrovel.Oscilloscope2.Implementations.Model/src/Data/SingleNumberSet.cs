using System;
using System.Globalization;
using System.Reflection;
using System.Text;

using Lanrovel.Oscilloscope2.Contracts.Model.Data;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Data
{
    #pragma warning disable RedundantNameQualifier

    /// <summary>
    ///     Factory class to create new INumber Objects for values to append
    /// </summary>
    [Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = false)]
    public class SingleNumberSet
        : INumberSet
    {
        #region INumberSet Members

        public INumber CreateNumber(INumber a)
        {
            if (a == null)
                throw new ArgumentNullException(nameof(a));

            // Narrows any number through ToSingle, so double or long precision beyond float is
            // lost.
            return new SingleNumber(a.ToSingle());
        }

        public INumber CreateNumber(float a)
        {
            return new SingleNumber(a);
        }

        public INumber CreateNumber(double a)
        {
            return new SingleNumber(Convert.ToSingle(a));
        }

        public INumber CreateNumber(int a)
        {
            return new SingleNumber(Convert.ToSingle(a));
        }

        public INumber CreateNumber(long a)
        {
            return new SingleNumber(Convert.ToSingle(a));
        }

        public INumber CreateNumber(string a)
        {
            return CreateNumber(a, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Returns null, rather than throwing, for null or unparsable text; NumberStyles.Float
        /// accepts signs, decimals and exponents but not thousands separators.
        /// </summary>
        public INumber CreateNumber(string a, IFormatProvider formatProvider)
        {
            if (Single.TryParse(a, NumberStyles.Float, formatProvider, out var result))
            {
                return new SingleNumber(result);
            }

            return null;
        }

        public INumber CreateNumber(NumberSymbol numberSymbol)
        {
            // Enum values that are not handled here return the default struct, which is zero.
            var result = new SingleNumber();
            switch (numberSymbol)
            {
                case NumberSymbol.PlusInfinity:
                    result = new SingleNumber(Single.PositiveInfinity);
                    break;
                case NumberSymbol.NAN:
                    result = new SingleNumber(Single.NaN);
                    break;
                case NumberSymbol.E:
                    result = new SingleNumber(Convert.ToSingle(Math.E));
                    break;
                case NumberSymbol.Epsilon:
                    result = new SingleNumber(Single.Epsilon);
                    break;
                case NumberSymbol.One:
                    result = new SingleNumber(Convert.ToSingle(1.0f));
                    break;
                case NumberSymbol.Pi:
                    result = new SingleNumber(Convert.ToSingle(Math.PI));
                    break;
                case NumberSymbol.Zero:
                    result = new SingleNumber(Convert.ToSingle(0.0f));
                    break;
                case NumberSymbol.MinusInfinity:
                    result = new SingleNumber(Single.NegativeInfinity);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Reads 4 bytes at offset in the machine's byte order; the ref is not needed, because the
        /// array is not replaced.
        /// </summary>
        public INumber CreateNumber(ref byte[] array, int offset)
        {
            return new SingleNumber(BitConverter.ToSingle(array, offset));
        }

        public INumber CreateNumber(Object a)
        {
            // Strings are parsed with invariant culture here, unlike CreateNumber(string), which
            // uses the current culture.
            return new SingleNumber(Convert.ToSingle(a, CultureInfo.InvariantCulture));
        }

        /// <summary>
        ///     Minimum number this type can store
        /// </summary>
        public INumber MinValue => new SingleNumber(Single.MinValue);

        /// <summary>
        ///     Maximum number this type can store
        /// </summary>
        public INumber MaxValue => new SingleNumber(Single.MaxValue);

        /// <summary>
        ///     Byte size this type uses
        /// </summary>
        public byte ByteLength => 4;

        /// <summary>
        ///     Can this type store signedvalues
        /// </summary>
        public bool IsSigned => true;

        /// <summary>
        ///     Can this type store floating point values
        /// </summary>
        public bool IsFloat => true;

        /// <summary>
        ///     Can this type store boolean values
        /// </summary>
        public bool IsBool => false;

        /// <summary>
        ///     Convert a given binary number (as INumber) to the fitting representation šf this
        ///     INumberSet. Source and destination bit representation are alway MSB first so binary
        ///     operations might be used in any oder to convert the value.
        ///     If the new size isn't large enough to store the given number or the given
        ///     representation is invalid e.g too narrow integers the result is undefined.
        /// </summary>
        /// <returns></returns>
        public INumber ConvertBinary(INumber number)
        {
            if (number == null)
                return null;

            // Shorter inputs are zero-padded at the end up to 4 bytes; longer inputs use only
            // their first 4 bytes.
            var bytes = number.GetBytes();
            // For FLOAT we need exactly 4 bytes
            if (bytes.Length < ByteLength)
            {
                var newBytes = new byte[ByteLength];
                for (var i = 0; i < bytes.Length; i++)
                {
                    newBytes[i] = bytes[i];
                }
                bytes = newBytes;
            }
            return new SingleNumber(BitConverter.ToSingle(bytes, 0));
        }

        /// <summary>
        ///     maximum allowed numbers after the floating point that can clearly be represented.
        /// </summary>
        public int SignificantDecimalDigitsMaximumCount => 7;

        /// <summary>
        ///     format string to convert a number into a readable string maximizing its precision
        ///     regarding the type precision.
        /// </summary>
        public string NumberDisplayFormatString => "A";

        /// <summary>
        ///     format string to convert a number into a readable string to be serialized in xml.
        ///     guaranties full precision for the given type (round trip)
        /// </summary>
        public string NumberSerializationFormatString => "R";

        /// <summary>
        ///     friendly name of this INumberSet. Used in GUI dialogs e.g. for ToAdjusterSetting dialog
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
           return "FLOAT";
        }

        /// <summary>
        /// The fixed 0.01 is meant for the tolerance overloads of the comparisons.
        /// </summary>
        public INumber ToleranceOffsetValue => CreateNumber(0.01f);
        #endregion
    }
}
