namespace Lanrovel.Oscilloscope2.Implementations.Model.Data
{
    using System;
    using System.Globalization;

    using Lanrovel.Oscilloscope2.Contracts.Model.Data;

    /// <summary>
    ///   This structure holds a byte with a interpretation of a number and provides
    ///   methods to perform calculations with it.
    /// </summary>
    internal struct ByteNumber : INumber
    {
        #region fields

        /// <summary>
        ///   The value.
        /// </summary>
        private readonly byte _number;

        /// <summary>
        ///   The factory.
        /// </summary>
        private static ByteNumberSet _factory;

        #endregion

        #region constructors and destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ByteNumber"/> struct.
        /// </summary>
        /// <param name="number">
        /// The number.
        /// </param>
        internal ByteNumber(byte number)
        {
            // A default instance holds 0, which is valid for every member.
            this._number = number;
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
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // The other number is truncated through ToInt32 first, so 2.9 adds 2. A sum outside
            // 0..255 throws OverflowException: 250 + 10 throws.
            return new ByteNumber(Convert.ToByte(this._number + a.ToInt32()));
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
            // The float sum rounds to the nearest even integer, so 1 + 1.5 becomes 2 and 2 + 1.5
            // becomes 4. NaN and infinity throw OverflowException.
            return new ByteNumber(Convert.ToByte(this._number + a));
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
            // This rounds the same way. A sum below -0.5 or above 255.5 throws.
            return new ByteNumber(Convert.ToByte(this._number + a));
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
            // A negative addend is allowed if the result stays at 0 or above: 5 + (-3) gives 2,
            // while 2 + (-3) throws.
            return new ByteNumber(Convert.ToByte(this._number + a));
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
            return new ByteNumber(Convert.ToByte(this._number + a));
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

            // The result cannot go below zero: 3 - 5 throws OverflowException instead of wrapping
            // to 254.
            return new ByteNumber(Convert.ToByte(this._number - a.ToInt32()));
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
            // The difference rounds to the nearest even integer, so 7 - 0.5 becomes 6.
            return new ByteNumber(Convert.ToByte(this._number - a));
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
            return new ByteNumber(Convert.ToByte(this._number - a));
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
            return new ByteNumber(Convert.ToByte(this._number - a));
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
            return new ByteNumber(Convert.ToByte(this._number - a));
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

            // The product must stay within 255, so 16 * 16 = 256 throws. A negative multiplier
            // throws for any value other than 0.
            return new ByteNumber(Convert.ToByte(this._number * a.ToInt32()));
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
            // Fractional factors round, so 5 * 0.5 = 2.5 gives 2.
            return new ByteNumber(Convert.ToByte(this._number * a));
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
            return new ByteNumber(Convert.ToByte(this._number * a));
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
            return new ByteNumber(Convert.ToByte(this._number * a));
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
            return new ByteNumber(Convert.ToByte(this._number * a));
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

            // Integer division truncates (7 / 2 gives 3), and a divisor of zero throws
            // DivideByZeroException.
            return new ByteNumber(Convert.ToByte(this._number / a.ToInt32()));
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
            // Dividing by 0f gives infinity or NaN, which makes Convert.ToByte throw
            // OverflowException.
            return new ByteNumber(Convert.ToByte(this._number / a));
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
            // 255 / 2.0 = 127.5 rounds to the even 128.
            return new ByteNumber(Convert.ToByte(this._number / a));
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
            // A negative divisor throws for any nonzero value, because the quotient is negative.
            return new ByteNumber(Convert.ToByte(this._number / a));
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
            return new ByteNumber(Convert.ToByte(this._number / a));
        }

        /// <summary>
        /// This methods returns true when the active number is not a number.
        /// </summary>
        /// <returns>
        /// true if number is not a number.
        /// </returns>
        public bool IsNaN()
        {
            // A single byte always holds a whole number, so this is never true.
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
            // These conversions widen by value and always succeed, so 200 gives 200.0.
            return Convert.ToDouble(this._number);
        }

        /// <summary>
        /// This methods returns the value as a float.
        /// </summary>
        /// <returns>
        /// The value as a float.
        /// </returns>
        public float ToSingle()
        {
            return Convert.ToSingle(this._number);
        }

        /// <summary>
        /// This methods returns the value as a 32bit integer value.
        /// </summary>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int ToInt32()
        {
            // The byte widens to int and always fits.
            return this._number;
        }

        /// <summary>
        /// This methods returns the value as a 64bit integer value.
        /// </summary>
        /// <returns>
        /// The <see cref="long"/>.
        /// </returns>
        public long ToInt64()
        {
            return Convert.ToInt64(this._number);
        }

        /// <summary>
        /// Returns the value as a byte array of a 16bit integer.
        /// </summary>
        /// <returns>
        /// The Byte array.
        /// </returns>
        public byte[] GetBytes()
        {
            // The byte is widened to a 16-bit short, so two bytes come back in machine byte order.
            // On a little-endian machine 200 gives {200, 0}.
            return BitConverter.GetBytes((short)this._number);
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
            // The current culture is applied, so the output can differ between machines for
            // culture-sensitive formats.
            return this._number.ToString(format, CultureInfo.CurrentCulture);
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
            return this._number.ToString(format, formatProvider);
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
            return this._number.ToString(formatProvider);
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
            // The display format comes from the shared number set.
            return this._number.ToString(NumberSet.NumberDisplayFormatString, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// This method is used to compare the int32bit values of 2 INumber values.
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

            // Only this equality check catches OverflowException from a.ToInt32(). Another number
            // whose value does not fit an int then counts as not equal. The other comparisons let
            // the exception propagate.
            try
            {
                // The other number is truncated first, so 5.7 compares as 5 and equals a stored 5.
                return this._number == a.ToInt32();
            }
            catch (OverflowException)
            {
                return false;
            }
        }

        /// <summary>
        /// This method is used to compare the int32bit values of 2 INumber values within the tolerance.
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
            // The difference is taken as an int, so it cannot overflow.
            return tolerance.IsGreaterOrEqualThan(System.Math.Abs(this._number - a.ToInt32()));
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
            // The byte is compared exactly with the float, so 5 equals 5.0f but not 5.0001f. NaN
            // is never equal.
            return this._number == a;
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
            return this._number == a;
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
            return this._number == a;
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
            return this._number == a;
        }

        /// <summary>
        /// This method is used to compare the int32bit values of 2 INumber values.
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

            // Because the other number is truncated, a stored 5 is not greater than 4.9, which is
            // read as 4... wait: 4.9 truncates to 4, so 5 > 4 is true. A stored 5 against 5.9
            // compares as 5 > 5, which is false.
            return this._number > a.ToInt32();
        }

        /// <summary>
        /// This method is used to compare the int32bit values of 2 INumber values with a specified toleranz.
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

            // Both shifted bounds are computed first. a.Add and a.Sub run on a's own type, so an
            // overflow there, such as a ByteNumber 2 minus 3, throws even when the other bound
            // would decide the result. With a nonnegative tolerance the result means this > a -
            // tolerance.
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
            // Comparing with NaN always gives false.
            return this._number > a;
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
            return this._number > a;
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
            return this._number > a;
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
            return this._number > a;
        }

        /// <summary>
        /// This method is used to compare the int32bit values of 2 INumber values.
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

            return this._number >= a.ToInt32();
        }

        /// <summary>
        /// This method is used to compare the int32bit values of 2 INumber values with a specified toleranz.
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
            // still built first.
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
            return this._number >= a;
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
            return this._number >= a;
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
            return this._number >= a;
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
            return this._number >= a;
        }

        /// <summary>
        /// This method is used to compare the int32bit values of 2 INumber values.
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

            // The truncated value of the other number is used, so a stored 5 is not less than 5.5.
            return this._number < a.ToInt32();
        }

        /// <summary>
        /// This method is used to compare the int32bit values of 2 INumber values with a specified toleranz.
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

            // With a nonnegative tolerance this reduces to this < a + tolerance. An overflow while
            // building a - tolerance still propagates.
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
            return this._number < a;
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
            return this._number < a;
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
            return this._number < a;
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
            return this._number < a;
        }

        /// <summary>
        /// This method is used to compare the int32bit values of 2 INumber values.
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

            return this._number <= a.ToInt32();
        }

        /// <summary>
        /// This method is used to compare the int32bit values of 2 INumber values with a specified toleranz.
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
            return this._number <= a;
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
            return this._number <= a;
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
            return this._number <= a;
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
            return this._number <= a;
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
                // The number set is created on the first access and then shared through a static
                // field by all ByteNumber instances.
                return _factory ?? (_factory = new ByteNumberSet());
            }
        }

        /// <summary>
        /// The value.
        /// </summary>
        public object Value { get { return this._number; } }

        #endregion
    }
}
