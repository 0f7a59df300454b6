using System;
using System.Globalization;
using System.Text;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Data
{
    /// <summary>
    ///   This structure holds a byte array with a interpretation of a number and provides
    ///   methods to perform calculations with it.
    /// </summary>
    internal struct ByteArrayNumber : INumber
    {
        #region fields

        /// <summary>
        ///   The value.
        /// </summary>
        private readonly byte[] _number;

        /// <summary>
        ///   The factory.
        /// </summary>
        private static ByteArrayNumberSet _factory;

        #endregion

        #region constructors and destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ByteArrayNumber"/> struct.
        /// </summary>
        /// <param name="number">
        /// The number.
        /// </param>
        internal ByteArrayNumber(byte[] number)
        {
            // The array is stored as given, not copied, so later changes to the caller's array
            // show through this number. A default instance holds null, and every member that reads
            // the array then throws NullReferenceException.
            _number = number;
        }

        #endregion

        #region public methods

        /// <summary>
        /// The performs an addition with a number.
        /// </summary>
        /// <param name="a">
        /// The number to add.
        /// </param>
        /// <returns>
        /// The <see cref="INumber"/>.
        /// </returns>
        public INumber Add(INumber a)
        {
            // This check must come first, because the other number is read inside the loop.
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // The result always has the same length as this number, and an empty array gives an
            // empty result. The other number is applied to each byte on its own, with no carry
            // from one byte into the next.
            var b = new byte[_number.Length];
            for (var i = 0; i < _number.Length; i++)
            {
                // a.ToInt32() runs again on every pass of the loop. Convert.ToByte throws
                // OverflowException for any sum outside 0..255, so {250, 10} + 10 throws on the
                // first byte.
                b[i] = Convert.ToByte(_number[i] + a.ToInt32());
            }

            return new ByteArrayNumber(b);
        }

        /// <summary>
        /// The performs an addition with a number.
        /// </summary>
        /// <param name="a">
        /// The number to add.
        /// </param>
        /// <returns>
        /// The <see cref="INumber"/>.
        /// </returns>
        public INumber Add(float a)
        {
            var b = new byte[_number.Length];
            for (var i = 0; i < _number.Length; i++)
            {
                // The sum is a float, and Convert.ToByte rounds it to the nearest even integer. So
                // 1 + 1.5 = 2.5 becomes 2, and 2 + 1.5 = 3.5 becomes 4. NaN, infinity and sums
                // outside 0..255 throw OverflowException.
                b[i] = Convert.ToByte(_number[i] + a);
            }

            return new ByteArrayNumber(b);
        }

        /// <summary>
        /// The performs an addition with a number.
        /// </summary>
        /// <param name="a">
        /// The number to add.
        /// </param>
        /// <returns>
        /// The <see cref="INumber"/>.
        /// </returns>
        public INumber Add(double a)
        {
            var b = new byte[_number.Length];
            for (var i = 0; i < _number.Length; i++)
            {
                // This rounds the same way as the float overload, so 10 + 0.5 = 10.5 becomes 10
                // and 11 + 0.5 = 11.5 becomes 12. A result outside 0..255 throws.
                b[i] = Convert.ToByte(_number[i] + a);
            }

            return new ByteArrayNumber(b);
        }

        /// <summary>
        /// The performs an addition with a number.
        /// </summary>
        /// <param name="a">
        /// The number to add.
        /// </param>
        /// <returns>
        /// The <see cref="INumber"/>.
        /// </returns>
        public INumber Add(int a)
        {
            var b = new byte[_number.Length];
            for (var i = 0; i < _number.Length; i++)
            {
                // A negative addend is allowed as long as each byte stays at 0 or above. {5, 3} +
                // (-4) throws on the second byte, because 3 - 4 = -1.
                b[i] = Convert.ToByte(_number[i] + a);
            }

            return new ByteArrayNumber(b);
        }

        /// <summary>
        /// The performs an addition with a number.
        /// </summary>
        /// <param name="a">
        /// The number to add.
        /// </param>
        /// <returns>
        /// The <see cref="INumber"/>.
        /// </returns>
        public INumber Add(long a)
        {
            var b = new byte[_number.Length];
            for (var i = 0; i < _number.Length; i++)
            {
                // The sum is computed as a long, and only the final value has to fit in a byte.
                b[i] = Convert.ToByte(_number[i] + a);
            }

            return new ByteArrayNumber(b);
        }

        /// <summary>
        /// The performs an substraction with a number.
        /// </summary>
        /// <param name="a">
        /// The number to subtract.
        /// </param>
        /// <returns>
        /// The <see cref="INumber"/>.
        /// </returns>
        public INumber Sub(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // The subtrahend is taken through ToInt32, so any fraction in the other number is lost
            // before the subtraction happens.
            var b = new byte[_number.Length];
            for (var i = 0; i < _number.Length; i++)
            {
                // Any byte smaller than the subtrahend gives a negative value and
                // OverflowException, for example {10, 2} - 5.
                b[i] = Convert.ToByte(_number[i] - a.ToInt32());
            }

            return new ByteArrayNumber(b);
        }

        /// <summary>
        /// The performs an substraction with a number.
        /// </summary>
        /// <param name="a">
        /// The number to subtract.
        /// </param>
        /// <returns>
        /// The <see cref="INumber"/>.
        /// </returns>
        public INumber Sub(float a)
        {
            var b = new byte[_number.Length];
            for (var i = 0; i < _number.Length; i++)
            {
                // The difference rounds to the nearest even integer, so 7 - 0.5 = 6.5 becomes 6.
                b[i] = Convert.ToByte(_number[i] - a);
            }

            return new ByteArrayNumber(b);
        }

        /// <summary>
        /// The performs an substraction with a number.
        /// </summary>
        /// <param name="a">
        /// The number to subtract.
        /// </param>
        /// <returns>
        /// The <see cref="INumber"/>.
        /// </returns>
        public INumber Sub(double a)
        {
            var b = new byte[_number.Length];
            for (var i = 0; i < _number.Length; i++)
            {
                // This rounds the same way, and a difference below -0.5 or a NaN throws
                // OverflowException.
                b[i] = Convert.ToByte(_number[i] - a);
            }

            return new ByteArrayNumber(b);
        }

        /// <summary>
        /// The performs an substraction with a number.
        /// </summary>
        /// <param name="a">
        /// The number to subtract.
        /// </param>
        /// <returns>
        /// The <see cref="INumber"/>.
        /// </returns>
        public INumber Sub(int a)
        {
            var b = new byte[_number.Length];
            for (var i = 0; i < _number.Length; i++)
            {
                // Subtracting a negative int adds to each byte, so {250} - (-10) throws.
                b[i] = Convert.ToByte(_number[i] - a);
            }

            return new ByteArrayNumber(b);
        }

        /// <summary>
        /// The performs an substraction with a number.
        /// </summary>
        /// <param name="a">
        /// The number to subtract.
        /// </param>
        /// <returns>
        /// The <see cref="INumber"/>.
        /// </returns>
        public INumber Sub(long a)
        {
            var b = new byte[_number.Length];
            for (var i = 0; i < _number.Length; i++)
            {
                b[i] = Convert.ToByte(_number[i] - a);
            }

            return new ByteArrayNumber(b);
        }

        /// <summary>
        /// The performs an multiplication with a number.
        /// </summary>
        /// <param name="a">
        /// The number to multiply with.
        /// </param>
        /// <returns>
        /// The <see cref="INumber"/>.
        /// </returns>
        public INumber Mul(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // Multiplication overflows quickly: {16, 17} * 16 throws on the second byte, because
            // 17 * 16 = 272.
            var b = new byte[_number.Length];
            for (var i = 0; i < _number.Length; i++)
            {
                // The multiplier is the other number truncated by ToInt32. A negative multiplier
                // throws for every byte except 0.
                b[i] = Convert.ToByte(_number[i] * a.ToInt32());
            }

            return new ByteArrayNumber(b);
        }

        /// <summary>
        /// The performs an multiplication with a number.
        /// </summary>
        /// <param name="a">
        /// The number to multiply with.
        /// </param>
        /// <returns>
        /// The <see cref="INumber"/>.
        /// </returns>
        public INumber Mul(float a)
        {
            var b = new byte[_number.Length];
            for (var i = 0; i < _number.Length; i++)
            {
                // The product rounds to the nearest even integer, so 5 * 0.5 = 2.5 becomes 2 and 7
                // * 0.5 = 3.5 becomes 4.
                b[i] = Convert.ToByte(_number[i] * a);
            }

            return new ByteArrayNumber(b);
        }

        /// <summary>
        /// The performs an multiplication with a number.
        /// </summary>
        /// <param name="a">
        /// The number to multiply with.
        /// </param>
        /// <returns>
        /// The <see cref="INumber"/>.
        /// </returns>
        public INumber Mul(double a)
        {
            var b = new byte[_number.Length];
            for (var i = 0; i < _number.Length; i++)
            {
                // Scaling by a fraction stays in range, while a negative factor throws for any
                // byte that is not 0.
                b[i] = Convert.ToByte(_number[i] * a);
            }

            return new ByteArrayNumber(b);
        }

        /// <summary>
        /// The performs an multiplication with a number.
        /// </summary>
        /// <param name="a">
        /// The number to multiply with.
        /// </param>
        /// <returns>
        /// The <see cref="INumber"/>.
        /// </returns>
        public INumber Mul(int a)
        {
            var b = new byte[_number.Length];
            for (var i = 0; i < _number.Length; i++)
            {
                // The product is an int, so only the final value has to fit in 0..255.
                b[i] = Convert.ToByte(_number[i] * a);
            }

            return new ByteArrayNumber(b);
        }

        /// <summary>
        /// The performs an multiplication with a number.
        /// </summary>
        /// <param name="a">
        /// The number to multiply with.
        /// </param>
        /// <returns>
        /// The <see cref="INumber"/>.
        /// </returns>
        public INumber Mul(long a)
        {
            var b = new byte[_number.Length];
            for (var i = 0; i < _number.Length; i++)
            {
                b[i] = Convert.ToByte(_number[i] * a);
            }

            return new ByteArrayNumber(b);
        }

        /// <summary>
        /// The performs an division with a number.
        /// </summary>
        /// <param name="a">
        /// The number to divide.
        /// </param>
        /// <returns>
        /// The <see cref="INumber"/>.
        /// </returns>
        public INumber Div(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // Each byte is divided by the same integer divisor.
            var b = new byte[_number.Length];
            for (var i = 0; i < _number.Length; i++)
            {
                // Integer division truncates, so 7 / 2 gives 3. A divisor of zero throws
                // DivideByZeroException, and any negative divisor makes a nonzero byte throw
                // OverflowException.
                b[i] = Convert.ToByte(_number[i] / a.ToInt32());
            }

            return new ByteArrayNumber(b);
        }

        /// <summary>
        /// The performs an division with a number.
        /// </summary>
        /// <param name="a">
        /// The number to divide.
        /// </param>
        /// <returns>
        /// The <see cref="INumber"/>.
        /// </returns>
        public INumber Div(float a)
        {
            var b = new byte[_number.Length];
            for (var i = 0; i < _number.Length; i++)
            {
                // Float division by zero gives infinity or NaN, and Convert.ToByte then throws
                // OverflowException rather than DivideByZeroException. 5 / 2f = 2.5 rounds to 2.
                b[i] = Convert.ToByte(_number[i] / a);
            }

            return new ByteArrayNumber(b);
        }

        /// <summary>
        /// The performs an division with a number.
        /// </summary>
        /// <param name="a">
        /// The number to divide.
        /// </param>
        /// <returns>
        /// The <see cref="INumber"/>.
        /// </returns>
        public INumber Div(double a)
        {
            var b = new byte[_number.Length];
            for (var i = 0; i < _number.Length; i++)
            {
                // This behaves like the float overload: 0 / 0.0 gives NaN, which throws
                // OverflowException.
                b[i] = Convert.ToByte(_number[i] / a);
            }

            return new ByteArrayNumber(b);
        }

        /// <summary>
        /// The performs an division with a number.
        /// </summary>
        /// <param name="a">
        /// The number to divide.
        /// </param>
        /// <returns>
        /// The <see cref="INumber"/>.
        /// </returns>
        public INumber Div(int a)
        {
            var b = new byte[_number.Length];
            for (var i = 0; i < _number.Length; i++)
            {
                // The quotient truncates toward zero before the conversion, so 255 / 2 gives 127.
                b[i] = Convert.ToByte(_number[i] / a);
            }

            return new ByteArrayNumber(b);
        }

        /// <summary>
        /// The performs an division with a number.
        /// </summary>
        /// <param name="a">
        /// The number to divide.
        /// </param>
        /// <returns>
        /// The <see cref="INumber"/>.
        /// </returns>
        public INumber Div(long a)
        {
            var b = new byte[_number.Length];
            for (var i = 0; i < _number.Length; i++)
            {
                b[i] = Convert.ToByte(_number[i] / a);
            }

            return new ByteArrayNumber(b);
        }

        /// <summary>
        /// This methods returns true when the active number is not a number.
        /// </summary>
        /// <returns>
        /// true if number is not a number.
        /// </returns>
        public bool IsNaN()
        {
            // A byte array always reports false here, even when its leading eight bytes, read as a
            // double, are NaN.
            return false;
        }

        /// <summary>
        /// This methods returns the value as a double.
        /// </summary>
        /// <returns>
        /// The value as a double.
        /// </returns>
        public double ToDouble()
        {
            // The first eight bytes are read as an IEEE double in machine byte order, not as the
            // bytes' numeric values. An array shorter than eight bytes throws ArgumentException.
            return BitConverter.ToDouble(_number, 0);
        }

        /// <summary>
        /// This methods returns the value as a float.
        /// </summary>
        /// <returns>
        /// The value as a float.
        /// </returns>
        public float ToSingle()
        {
            // The first four bytes are read as a single in machine byte order, and fewer than four
            // bytes throws.
            return BitConverter.ToSingle(_number, 0);
        }

        /// <summary>
        /// This methods returns the value as a 32bit integer value.
        /// </summary>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int ToInt32()
        {
            // This is a bit reinterpretation: on a little-endian machine {1, 0, 0, 0} gives 1 and
            // {0, 1, 0, 0} gives 256. Fewer than four bytes throws. The arithmetic members call
            // this on the other number.
            return BitConverter.ToInt32(_number, 0);
        }

        /// <summary>
        /// This methods returns the value as a 64bit integer value.
        /// </summary>
        /// <returns>
        /// The <see cref="long"/>.
        /// </returns>
        public long ToInt64()
        {
            // This needs at least eight bytes. Every comparison against an INumber goes through
            // it, on both sides.
            return BitConverter.ToInt64(_number, 0);
        }

        /// <summary>
        /// Returns the underlying byte array.
        /// </summary>
        /// <returns>
        /// The Byte array.
        /// </returns>
        public byte[] GetBytes()
        {
            // The stored array itself is returned, not a copy. Writing to it changes this number.
            return _number;
        }

        /// <summary>
        /// The To String.
        /// </summary>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string ToString(string format)
        {
            var sb = new StringBuilder();
            // An empty array skips the loop and gives an empty string.
            if (_number.Length > 0)
            {
                // The loop walks from the last index down, so the highest-indexed byte is printed
                // first. On a little-endian machine that puts the most significant byte first.
                for (var i = _number.Length - 1; i >= 0; i--)
                {
                    // Each byte is formatted on its own and the pieces are joined with no
                    // separator. With "X2", {0x01, 0x02} prints "0201", and with "D", {1, 12}
                    // prints "121", which cannot be told apart from {11, 2}.
                    sb.Append(_number[i].ToString(format, CultureInfo.CurrentCulture));
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// The To String.
        /// </summary>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <param name="formatProvider">
        /// The format provider.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            var sb = new StringBuilder();
            if (_number.Length > 0)
            {
                // The order is the same as ToString(string): the last byte comes first.
                for (var i = _number.Length - 1; i >= 0; i--)
                {
                    sb.Append(_number[i].ToString(format, formatProvider));
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// The To String.
        /// </summary>
        /// <param name="formatProvider">
        /// The format provider.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string ToString(IFormatProvider formatProvider)
        {
            var sb = new StringBuilder();
            if (_number.Length > 0)
            {
                for (var i = _number.Length - 1; i >= 0; i--)
                {
                    // Bytes are formatted with the provider's default format, so {5, 10} prints
                    // "105".
                    sb.Append(_number[i].ToString(formatProvider));
                }
            }

            return sb.ToString();
        }

        /// <summary>
        ///   Converts the numeric value of this instance to its equivalent string representation
        ///   using the display format of the number set and the current culture.
        /// </summary>
        /// <returns>
        ///   A string that represents the value of this instance.
        /// </returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            if (_number.Length > 0)
            {
                for (var i = _number.Length - 1; i >= 0; i--)
                {
                    // The display format comes from the shared number set, so every byte array
                    // uses the same per-byte format.
                    sb.Append(_number[i].ToString(NumberSet.NumberDisplayFormatString, CultureInfo.CurrentCulture));
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// This method is used to compare the int64bit values of 2 INumber values.
        /// </summary>
        /// <param name="a">
        /// The new  INumber to compare.
        /// </param>
        /// <returns>
        /// The true if numbers are qual otherwiese false.
        /// </returns>
        public bool IsEqualTo(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // Both sides are compared as 64-bit integers, so this number needs at least eight
            // bytes, and the other number's ToInt64 decides how it is read.
            return ToInt64() == a.ToInt64();
        }

        /// <summary>
        /// This method is used to compare the int64bit values of 2 INumber values. The tolerance is ignored.
        /// </summary>
        /// <param name="a">
        /// The new  INumber to compare.
        /// </param>
        /// <param name="tolerance">
        /// The  indicates tolerance for comparison.
        /// </param>
        /// <returns>
        /// The true if numbers are qual otherwiese false.
        /// </returns>
        public bool IsEqualTo(INumber a, INumber tolerance)
        {
            // The tolerance is never read, and a null tolerance is accepted.
            return this.IsEqualTo(a);
        }

        /// <summary>
        /// The is equal to.
        /// </summary>
        /// <param name="a">
        /// The a.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsEqualTo(float a)
        {
            // This compares the bit pattern of the first four bytes read as a single, not the byte
            // values. NaN never equals anything, itself included.
            return ToSingle() == a;
        }

        /// <summary>
        /// The is equal to.
        /// </summary>
        /// <param name="a">
        /// The a.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsEqualTo(double a)
        {
            // The double comparison reads the first eight bytes.
            return ToDouble() == a;
        }

        /// <summary>
        /// The is equal to.
        /// </summary>
        /// <param name="a">
        /// The a.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsEqualTo(int a)
        {
            // The int overloads read only four bytes, while the INumber overloads read eight, so
            // the same array can need different lengths depending on the overload called.
            return ToInt32() == a;
        }

        /// <summary>
        /// The is equal to.
        /// </summary>
        /// <param name="a">
        /// The a.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsEqualTo(long a)
        {
            return ToInt64() == a;
        }

        /// <summary>
        /// This method is used to compare the int64bit values of 2 INumber values.
        /// </summary>
        /// <param name="a">
        /// The new  INumber to compare.
        /// </param>
        /// <returns>
        /// The true if this number is greater otherwiese false.
        /// </returns>
        public bool IsGreaterThan(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // This needs eight bytes on this side as well as a 64-bit value from the other side.
            return ToInt64() > a.ToInt64();
        }

        /// <summary>
        /// This method is used to compare the int64bit values of 2 INumber values with a specified toleranz.
        /// </summary>
        /// <param name="a">
        /// The new  INumber to compare.
        /// </param>
        /// <param name="tolerance">
        /// The  indicates tolerance for comparison.
        /// </param>
        /// <returns>
        /// The true if this number is greater otherwiese false.
        /// </returns>
        public bool IsGreaterThan(INumber a, INumber tolerance)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // Both a.Add(tolerance) and a.Sub(tolerance) are always computed before the
            // comparisons. An exception from either one, such as a byte overflow in the other
            // number, propagates even when one bound alone would settle the result. With a
            // nonnegative tolerance the result is true when this number exceeds a - tolerance: 10
            // against 12 with a tolerance of 3 is true, because 10 > 9.
            return this.IsGreaterThan(a.Add(tolerance)) || this.IsGreaterThan(a.Sub(tolerance));
        }

        /// <summary>
        /// The is greater than.
        /// </summary>
        /// <param name="a">
        /// The a.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsGreaterThan(float a)
        {
            // Comparing with NaN, on either side, always gives false.
            return ToSingle() > a;
        }

        /// <summary>
        /// The is greater than.
        /// </summary>
        /// <param name="a">
        /// The a.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsGreaterThan(double a)
        {
            return ToDouble() > a;
        }

        /// <summary>
        /// The is greater than.
        /// </summary>
        /// <param name="a">
        /// The a.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsGreaterThan(int a)
        {
            return ToInt32() > a;
        }

        /// <summary>
        /// The is greater than.
        /// </summary>
        /// <param name="a">
        /// The a.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsGreaterThan(long a)
        {
            return ToInt64() > a;
        }

        /// <summary>
        /// This method is used to compare the int64bit values of 2 INumber values.
        /// </summary>
        /// <param name="a">
        /// The new  INumber to compare.
        /// </param>
        /// <returns>
        /// The true if this number is greater or equal otherwiese false.
        /// </returns>
        public bool IsGreaterOrEqualThan(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            return ToInt64() >= a.ToInt64();
        }

        /// <summary>
        /// This method is used to compare the int64bit values of 2 INumber values with a specified toleranz.
        /// </summary>
        /// <param name="a">
        /// The new  INumber to compare.
        /// </param>
        /// <param name="tolerance">
        /// The  indicates tolerance for comparison.
        /// </param>
        /// <returns>
        /// The true if this number is greater or equal otherwiese false.
        /// </returns>
        public bool IsGreaterOrEqualThan(INumber a, INumber tolerance)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // With a nonnegative tolerance this reduces to this >= a - tolerance. Both bounds are
            // built first, so an overflow while building a + tolerance still throws.
            return this.IsGreaterOrEqualThan(a.Add(tolerance)) || this.IsGreaterOrEqualThan(a.Sub(tolerance));
        }

        /// <summary>
        /// The is greater or equal than.
        /// </summary>
        /// <param name="a">
        /// The a.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsGreaterOrEqualThan(float a)
        {
            return ToSingle() >= a;
        }

        /// <summary>
        /// The is greater or equal than.
        /// </summary>
        /// <param name="a">
        /// The a.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsGreaterOrEqualThan(double a)
        {
            return ToDouble() >= a;
        }

        /// <summary>
        /// The is greater or equal than.
        /// </summary>
        /// <param name="a">
        /// The a.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsGreaterOrEqualThan(int a)
        {
            return ToInt32() >= a;
        }

        /// <summary>
        /// The is greater or equal than.
        /// </summary>
        /// <param name="a">
        /// The a.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsGreaterOrEqualThan(long a)
        {
            return ToInt64() >= a;
        }

        /// <summary>
        /// This method is used to compare the int64bit values of 2 INumber values.
        /// </summary>
        /// <param name="a">
        /// The new  INumber to compare.
        /// </param>
        /// <returns>
        /// The true if this number is less otherwiese false.
        /// </returns>
        public bool IsLessThan(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // The same eight-byte reading applies here as in the other INumber comparisons.
            return ToInt64() < a.ToInt64();
        }

        /// <summary>
        /// This method is used to compare the int64bit values of 2 INumber values with a specified toleranz.
        /// </summary>
        /// <param name="a">
        /// The new  INumber to compare.
        /// </param>
        /// <param name="tolerance">
        /// The  indicates tolerance for comparison.
        /// </param>
        /// <returns>
        /// The true if this number is less otherwiese false.
        /// </returns>
        public bool IsLessThan(INumber a, INumber tolerance)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // With a nonnegative tolerance this reduces to this < a + tolerance, so 14 against 12
            // with a tolerance of 3 is true. As with the other tolerance overloads, a null
            // tolerance goes to a's own Add and Sub.
            return this.IsLessThan(a.Add(tolerance)) || this.IsLessThan(a.Sub(tolerance));
        }

        /// <summary>
        /// The is less than.
        /// </summary>
        /// <param name="a">
        /// The a.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsLessThan(float a)
        {
            return ToSingle() < a;
        }

        /// <summary>
        /// The is less than.
        /// </summary>
        /// <param name="a">
        /// The a.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsLessThan(double a)
        {
            return ToDouble() < a;
        }

        /// <summary>
        /// The is less than.
        /// </summary>
        /// <param name="a">
        /// The a.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsLessThan(int a)
        {
            return ToInt32() < a;
        }

        /// <summary>
        /// The is less than.
        /// </summary>
        /// <param name="a">
        /// The a.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsLessThan(long a)
        {
            return ToInt64() < a;
        }

        /// <summary>
        /// This method is used to compare the int64bit values of 2 INumber values.
        /// </summary>
        /// <param name="a">
        /// The new  INumber to compare.
        /// </param>
        /// <returns>
        /// The true if this number is less or equal otherwiese false.
        /// </returns>
        public bool IsLessOrEqualThan(INumber a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            return ToInt64() <= a.ToInt64();
        }

        /// <summary>
        /// This method is used to compare the int64bit values of 2 INumber values with a specified toleranz.
        /// </summary>
        /// <param name="a">
        /// The new  INumber to compare.
        /// </param>
        /// <param name="tolerance">
        /// The  indicates tolerance for comparison.
        /// </param>
        /// <returns>
        /// The true if this number is less or equal otherwiese false.
        /// </returns>
        public bool IsLessOrEqualThan(INumber a, INumber tolerance)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // With a nonnegative tolerance this reduces to this <= a + tolerance.
            return this.IsLessOrEqualThan(a.Add(tolerance)) || this.IsLessOrEqualThan(a.Sub(tolerance));
        }

        /// <summary>
        /// The is less or equal than.
        /// </summary>
        /// <param name="a">
        /// The a.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsLessOrEqualThan(float a)
        {
            return ToSingle() <= a;
        }

        /// <summary>
        /// The is less or equal than.
        /// </summary>
        /// <param name="a">
        /// The a.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsLessOrEqualThan(double a)
        {
            return ToDouble() <= a;
        }

        /// <summary>
        /// The is less or equal than.
        /// </summary>
        /// <param name="a">
        /// The a.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsLessOrEqualThan(int a)
        {
            return ToInt32() <= a;
        }

        /// <summary>
        /// The is less or equal than.
        /// </summary>
        /// <param name="a">
        /// The a.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsLessOrEqualThan(long a)
        {
            return ToInt64() <= a;
        }

        #endregion

        #region properties

        /// <summary>
        /// Returns the number set of this number type.
        /// </summary>
        public INumberSet NumberSet
        {
            get
            {
                // The number set is created on the first access and then shared by all instances,
                // through a static field.
                return _factory ?? (_factory = new ByteArrayNumberSet());
            }
        }

        /// <summary>
        /// The value.
        /// </summary>
        public object Value { get { return _number; } }

        #endregion
    }
}
