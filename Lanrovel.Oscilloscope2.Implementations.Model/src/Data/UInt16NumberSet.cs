/*
 * Builds UInt16Number values from other numbers, strings, symbols, raw bytes and arbitrary
 * objects. It also reports the type's range, size and formats to callers that work through
 * INumberSet. Numeric inputs are rounded and range-checked by Convert.ToUInt16, so values outside
 * 0 to 65535 throw. String parsing signals failure by returning null instead.
 */
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using System;
using System.Globalization;
using System.Reflection;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Data
{
  /// <summary>
  /// Kernklasse für <see cref="UInt16Number"/>.
  /// </summary>
  [Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = false)]
  public class UInt16NumberSet : INumberSet
  {
    #region INumberSet-Member

    #region Erzeugung

    public INumber CreateNumber(INumber a)
    {
      if (a == null) { throw new ArgumentNullException("a"); }
      // Goes through Int32, so another number kind is first narrowed by its own ToInt32 and only
      // then range-checked.
      return new UInt16Number(Convert.ToUInt16(a.ToInt32()));
    }

    /// <summary>
    /// Convert.ToInt32 rounds ties to even first, so 2.5f becomes 2 and 3.5f becomes 4.
    /// </summary>
    public INumber CreateNumber(Single a)
    { return new UInt16Number(Convert.ToUInt16(Convert.ToInt32(a))); }

    public INumber CreateNumber(Double a)
    { return new UInt16Number(Convert.ToUInt16(Math.Round(a))); }

    public INumber CreateNumber(Int32 a)
    { return new UInt16Number(Convert.ToUInt16(a)); }

    public INumber CreateNumber(Int64 a)
    { return new UInt16Number(Convert.ToUInt16(a)); }


    public INumber CreateNumber(String a)
    { return ((INumberSet)this).CreateNumber(a, CultureInfo.CurrentCulture); }

    public INumber CreateNumber(String a, IFormatProvider formatProvider)
    {
      UInt16 u;
      // A failed parse, including a value above 65535 or one with a decimal point, returns null
      // instead of throwing, so callers must check the result.
      if (UInt16.TryParse(a, NumberStyles.Integer, formatProvider, out u))
      { return new UInt16Number(u); }
      return null;
    }

    public INumber CreateNumber(NumberSymbol numberSymbol)
    {
      // Symbols the switch does not handle return this default, which holds 0.
      UInt16Number number = default(UInt16Number);
      switch (numberSymbol)
      {
        case NumberSymbol.Zero: number = new UInt16Number(0); break;
        // An integer type has no infinity, so PositiveInfinity maps to the largest value, 65535,
        // the same as MaxValue.
        case NumberSymbol.PositiveInfinity: number = new UInt16Number(UInt16.MaxValue); break;
        case NumberSymbol.One: number = new UInt16Number(1); break;
        // Math.Round(Math.PI) gives 3, and the E case likewise rounds to 3.
        case NumberSymbol.PI: number = new UInt16Number(Convert.ToUInt16(Math.Round(Math.PI))); break;
        case NumberSymbol.MaxValue: number = new UInt16Number(UInt16.MaxValue); break;
        case NumberSymbol.Min: number = new UInt16Number(UInt16.MinValue); break;
        case NumberSymbol.E: number = new UInt16Number(Convert.ToByte(Math.Round(Math.E))); break;
        case NumberSymbol.Plus: number = new UInt16Number(1); break;
        case NumberSymbol.Minus: number = new UInt16Number(UInt16.MinValue); break;
      }
      return number;
    }

    public INumber CreateNumber(ref Byte[] array, Int32 offset)
    {
      // Reads two bytes starting at offset in the machine's byte order; BitConverter throws when
      // fewer than two bytes remain.
      UInt16 number0 = BitConverter.ToUInt16(array, offset);
      return new UInt16Number(number0);
    }

    public INumber CreateNumber(Object a)
    {
      // Unlike CreateNumber(String), a string passed as Object is parsed with the invariant
      // culture, and a failure throws instead of returning null.
      UInt16 number0 = Convert.ToUInt16(a, CultureInfo.InvariantCulture);
      return new UInt16Number(number0);
    }

    #endregion Erzeugung

    public Int32 SignificantDecimalDigitsMaximumCount
    { get { return 0; } }

    public INumber ToleranceOffsetValue
    { get { return ((INumberSet)this).CreateNumber(1); } }

    public INumber MinValue
    { get { return new UInt16Number(UInt16.MinValue); } }

    public INumber MaxValue
    { get { return new UInt16Number(UInt16.MaxValue); } }

    public Byte ByteLength
    { get { return 2; } }

    public Boolean IsSigned
    { get { return false; } }

    public Boolean IsFloat
    { get { return false; } }

    public Boolean IsBool
    { get { return false; } }

    /// <summary>
    /// Konvertiert <paramref name="number"/> in die binäre Größe des aktuellen 
    /// Typs.
    /// </summary>
    /// <param name="number">Die zu konvertierende Zahl.</param>
    /// <returns>
    /// Liefert einen Instanz vom Typ <see cref="INumber"/>, 
    /// die dieser Typ repräsentiert.
    /// </returns>
    public INumber ConvertBinary(INumber number)
    {
      if (number == null)
      {
        return null;
      }
      // Reinterprets bytes rather than converting the value: only the first two bytes are read. On
      // a little-endian machine, an Int64Number of 70000 (0x11170) becomes 4464 (0x1170), and -1
      // becomes 65535.
      byte[] array = number.GetBytes();
      // A shorter array is zero-padded at its end, so a single byte 5 becomes {5, 0}, which reads
      // as 5 on a little-endian machine.
      if (array.Length < ByteLength)
      {
        Byte[] buffer = new Byte[ByteLength];
        for (Int32 i = 0; i < array.Length; i++)
        { buffer[i] = array[i]; }
        array = buffer;
      }
      return new UInt16Number(BitConverter.ToUInt16(array, 0));
    }

    /// <summary>
    /// F with precision 00 formats with no decimal places.
    /// </summary>
    public String NumberDisplayFormatString
    { get { return "F00"; } }

    public String NumberSerializationFormatString
    { get { return "F00"; } }

    public override string ToString()
    { return "UINT"; }

    #endregion INumberSet-Member
  }
}
