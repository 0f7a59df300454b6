using System;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Data
{
    /// <summary>
    /// Defines an intelligent set of numbers that supports creation of INumber instances.
    /// </summary>
    public interface INumberSet
    {
        /// <summary>
        /// Creates an INumber instance from an INumber instance.
        /// </summary>
        /// <param name="a">An INumber instance</param>
        /// <returns>An INumber instance</returns>
        INumber CreateNumber(INumber a);


        /// <summary>
        /// Creates an INumber instance from a float value.
        /// </summary>
        /// <param name="a">A float value</param>
        /// <returns>An INumber instance</returns>
        INumber CreateNumber(float a);

        /// <summary>
        /// Creates an INumber instance from a double value.
        /// </summary>
        /// <param name="a">A double value</param>
        /// <returns>An INumber instance</returns>
        INumber CreateNumber(double a);

        /// <summary>
        /// Creates an INumber instance from an int value.
        /// </summary>
        /// <param name="a">An int value</param>
        /// <returns>An INumber instance</returns>
        INumber CreateNumber(int a);

        /// <summary>
        /// Creates an INumber instance from a long value.
        /// </summary>
        /// <param name="a">A long value</param>
        /// <returns>An INumber instance</returns>
        INumber CreateNumber(long a);

        /// <summary>
        /// Creates an INumber instance from a string representation of a number.
        /// The formatProvider is implemented in number sets like float, hex, time, 
        /// voltage, current, angle, frequency and others
        /// </summary>
        /// <param name="a">String representation of the number</param>
        /// <returns>An INumber instance</returns>
        INumber CreateNumber(string a);

        /// <summary>
        /// Creates an INumber instance from a string representation of a number.
        /// The formatProvider is implemented in number sets like float, hex, time, 
        /// voltage, current, angle, frequency and others
        /// </summary>
        /// <param name="a">String representation of the number</param>
        /// <param name="formatProvider">Provides format information</param>
        /// <returns>An INumber instance</returns>
        INumber CreateNumber(string a, IFormatProvider formatProvider);

        /// <summary>
        /// Creates an INumber instance from a NumberSymbol value.
        /// </summary>
        /// <param name="numberSymbol">A NumberSymbol</param>
        /// <returns>An INumber instance</returns>
        INumber CreateNumber(NumberSymbol numberSymbol);

        /// <summary>
        /// Creates an INumber instance from a byte array value and the offset within the byte array.
        /// </summary>
        /// <param name="array">A byte array</param>
        /// <param name="offset">An offset within the byte array</param>
        /// <returns>A INumber instance</returns>
        INumber CreateNumber(ref byte[] array, int offset);

        /// <summary>
        /// Creates an INumber instance from an object.
        /// The object must derive from INumber, int, string, or double. See details NumbersSets
        /// </summary>
        /// <param name="a">An object</param>
        /// <returns>An INumber instance</returns>
        INumber CreateNumber(Object a);

        /// <summary>
        /// Returns the max. supported number of significant decimal digits of the NumberSet implementation 
        /// If the value is used to display a number it may be used as a hint to round the number to a this amount 
        /// of significant digits
        /// </summary>
        int SignificantDecimalDigitsMaximumCount { get; }

        /// <summary>
        /// Returns an INumber instance that is used to compensate numerical errors.
        /// </summary>
        INumber ToleranceOffsetValue { get; }

        /// <summary>
        /// Returns an INumber instance that represents the minimum value of the set.
        /// </summary>
        INumber MinValue { get; }

        /// <summary>
        /// Returns an INumber instance that represents the maximum value of the set.
        /// </summary>
        INumber MaxValue { get; }

        /// <summary>
        /// Returns the length of a number in bytes.
        /// </summary>
        byte ByteLength { get; }

        /// <summary>
        /// Returns true if the number set is signed.
        /// </summary>
        bool IsSigned { get; }

        /// <summary>
        /// Returns true if the number set is a floating point type number.
        /// </summary>
        bool IsFloat { get; }

        /// <summary>
        /// True when the set holds only true and false values.
        /// </summary>
        bool IsBool { get; }

        /// <summary>
        /// Reinterprets the binary form of the number in this number set rather than converting its
        /// value.
        /// </summary>
        INumber ConvertBinary(INumber number);

        /// <summary>
        /// Format used when numbers are shown to the user.
        /// </summary>
        String NumberDisplayFormatString { get; }

        /// <summary>
        /// Format used when numbers are stored as text, which must read back the same.
        /// </summary>
        String NumberSerializationFormatString { get; }
    }
}
