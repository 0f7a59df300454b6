using System;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Data
{
    /// <summary>
    /// Represents an arithmetic type that supports comparison and testing for null and infinity, and 
    /// uses the System. IFormattable interface (including expressions in radix 2 or 16 and others) 
    /// to support string conversion. 
    /// IFormattable should be used in particular by NumberSets with special formattings like engineering format.
    /// </summary>
    /// <remarks>
    /// Represents an arithmetic type that supports comparison and testing for null.infinity, Not-A-Number , and overflow
    /// the System. IFormattable interface (including expressions in radix 2 or 16 and others) to
    /// support string conversion. This interface is suitable for implementing data types like 16Bit, 32Bit as well as
    /// eg. rational numbers.
    /// A class (e.g. RationalNumberSet) that implements this interface normally provides arithmetic operators that
    /// implictly converts the arguments to values from the chosen number set base type.
    /// </remarks>
    public interface INumber
    {
        /// <summary>
        /// Both numbers should belong to the same number set; a mismatch is reported with a
        /// NumberException.
        /// </summary>
        INumber Add(INumber a);

        /// <summary>
        /// The float is taken into this number's set before the addition.
        /// </summary>
        INumber Add(float a);

        INumber Add(double a);

        INumber Add(int a);

        INumber Add(long a);

        /// <summary>
        /// Same set rule as Add: operands should belong to one number set.
        /// </summary>
        INumber Sub(INumber a);

        INumber Sub(float a);

        INumber Sub(double a);

        INumber Sub(int a);

        INumber Sub(long a);

        /// <summary>
        /// Same set rule as Add: operands should belong to one number set.
        /// </summary>
        INumber Mul(INumber a);

        INumber Mul(float a);

        INumber Mul(double a);

        INumber Mul(int a);

        INumber Mul(long a);

        /// <summary>
        /// Same set rule as Add; how division by zero behaves depends on the number set.
        /// </summary>
        INumber Div(INumber a);

        INumber Div(float a);

        INumber Div(double a);

        INumber Div(int a);

        INumber Div(long a);

        /// <summary>
        /// Exact comparison; use the tolerance overload for values that carry rounding errors.
        /// </summary>
        Boolean IsEqualTo(INumber a);

        /// <summary>
        /// Equal when the difference is within the tolerance, for example 1.0 and 1.0004 with
        /// tolerance 0.001.
        /// </summary>
        Boolean IsEqualTo(INumber a, INumber tolerance);

        Boolean IsEqualTo(float a);

        Boolean IsEqualTo(double a);

        Boolean IsEqualTo(int a);

        Boolean IsEqualTo(long a);

        /// <summary>
        /// Compares inside this number's set, so both values should come from the same set.
        /// </summary>
        Boolean IsGreaterThan(INumber a);

        /// <summary>
        /// With a tolerance, values that differ by less than it are treated as equal rather than
        /// greater.
        /// </summary>
        Boolean IsGreaterThan(INumber a, INumber tolerance);

        Boolean IsGreaterThan(float a);

        Boolean IsGreaterThan(double a);

        Boolean IsGreaterThan(int a);

        Boolean IsGreaterThan(long a);

        Boolean IsGreaterOrEqualThan(INumber a);

        Boolean IsGreaterOrEqualThan(INumber a, INumber tolerance);

        Boolean IsGreaterOrEqualThan(float a);

        Boolean IsGreaterOrEqualThan(double a);

        Boolean IsGreaterOrEqualThan(int a);

        Boolean IsGreaterOrEqualThan(long a);

        Boolean IsLessThan(INumber a);

        Boolean IsLessThan(INumber a, INumber tolerance);

        Boolean IsLessThan(float a);

        Boolean IsLessThan(double a);

        Boolean IsLessThan(int a);

        Boolean IsLessThan(long a);

        Boolean IsLessOrEqualThan(INumber a);

        Boolean IsLessOrEqualThan(INumber a, INumber tolerance);

        Boolean IsLessOrEqualThan(float a);

        Boolean IsLessOrEqualThan(double a);

        Boolean IsLessOrEqualThan(int a);

        Boolean IsLessOrEqualThan(long a);

        /// <summary>
        /// A NaN result means comparisons give no useful order.
        /// </summary>
        Boolean IsNaN();

        /// <summary>
        /// Converts to the plain type; values outside its range can lose precision or overflow.
        /// </summary>
        Double ToDouble();
        Single ToSingle();
        Int32 ToInt32();
        Int64 ToInt64();
        /// <summary>
        /// Raw byte form in the number set's byte length, the counterpart of CreateNumber from a
        /// byte array.
        /// </summary>
        Byte[] GetBytes();

        /// <summary>
        /// Regional current format.
        /// </summary>
        /// <remarks>
        /// Please note that ToString() does better than ToString(null): It returns always a result in a culture invariant
        /// manner - hidden by the interface - so that numbers can be persisted in text files. When using hex numbers ToString() preceedes the hex number by 0x.
        /// Use this method to get a textual representation that reflects the current state of the culture - if you have 
        /// to.
        /// </remarks>
        /// <returns></returns>
        String ToString(String format);

        /// <summary>
        /// Use to format with a given culture, such as the host's regional culture.
        /// </summary>
        String ToString(String format, IFormatProvider formatProvider);

        /// <summary>
        /// Provides a formated number text and considers the
        /// </summary>
        /// <param name="formatProvider"></param>
        /// <returns></returns>
        String ToString(IFormatProvider formatProvider);

        /// <summary>
        /// The set this number belongs to, which decides arithmetic, formatting and precision.
        /// </summary>
        INumberSet NumberSet { get; }

        /// <summary>
        /// The underlying value in the set's own type.
        /// </summary>
        Object Value { get; }
    }
}
