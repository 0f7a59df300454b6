namespace Lanrovel.Implementations.Parameter.ParameterOptions
{
  using Lanrovel.Engineering;
  using Lanrovel.Model.Parameter;

  using DorsaVo;

  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Text;

  /// <summary>
  /// Integer parameter treated as bits, with optional texts per bit position; its width is taken
  /// from the type's byte length.
  /// </summary>
  internal class BitField : ParameterOptionBase, IBitField
  {
    private readonly Dictionary<int, string> bitTexts = new Dictionary<int, string>();

    private readonly ITracing tracing;

    private readonly LXDElement lxdElement;


    /// <summary>
    /// Initializes a new instance of the <see cref="BitField"/> class.
    /// </summary>
    /// <param name="parameter">The parameter to use</param>
    /// <param name="lxdElement">The LXD element to use</param>
    public BitField(IParameter parameter, LXDElement lxdElement)
      : base(parameter)
    {
      this.tracing = SystemManager.GetTracing(this);
      this.lxdElement = lxdElement;
      this.Initialize();      
    }

    /// <summary>
    /// Initialize this instance.
    /// </summary>
    private void Initialize()
    {
      LXDDataType lxdDataType = LXDServiceProvider.ResolveTemplateElement<LXDDataType>(this.lxdElement);
      // E.g. a 2-byte type gives 16 bits, and bit indices from 0 to 15 are valid.
      this.BitCount = lxdDataType.GetByteLength() * 8;

      LXDBitTextList lxdBitTexts = LXDServiceProvider.ResolveTemplateElement<LXDBitTextList>(this.lxdElement);
      if (lxdBitTexts != null)
      {
        foreach (LXDBitText bitText in lxdBitTexts.BitTexts)
        {
          // A repeated bit position overwrites the earlier text.
          this.bitTexts[(int)bitText.BitPos] = ParameterBase.GetLocalizedString(bitText);
        }
      }
    }



    public override string GetValueText(object value, NumberFormat numberFormat)
    {
      if (numberFormat == NumberFormat.Default)
        numberFormat = NumberFormat.Hex;

      return ParameterBase.GetValueString(value, numberFormat);
    }


    /// <summary>
    /// Gets the number of bits.
    /// </summary>
    public int BitCount { get; private set; }

    /// <summary>
    /// Gets the text for a specific bit.
    /// </summary>
    /// <param name="bitIndex">An zero based index.</param>
    /// <returns>
    /// The verbose text.
    /// </returns>
    public string GetBitText(int bitIndex)
    {
      this.tracing.EnterMethod(bitIndex);
      if (bitIndex < 0)
      {
        throw new ArgumentOutOfRangeException("bitIndex");
      }

      if (bitIndex >= this.BitCount)
      {
        throw new ArgumentOutOfRangeException("bitIndex");
      }

      string result;
      if (!this.bitTexts.TryGetValue(bitIndex, out result))
      {
        // Bits without a text give an empty string instead of an error.
        result = string.Empty;
      }

      this.tracing.LeaveMethod(result);
      return result;               
    }

    /// <summary>
    /// Transfers the specified value to a BitArray.
    /// </summary>
    /// <param name="value">The value to transfer.</param>
    /// <returns>The BitArray that matches the given value.</returns>
    public BitArray GetBitArray(object value)
    {
      this.tracing.EnterMethod(value);
      if (value == null)
      {
        throw new ArgumentNullException("value");
      }

      BitArray result = null;
      try
      {
        byte[] buffer;
        if (value is int)
        {
          buffer = BitConverter.GetBytes((int)value);
        }
        else if (value is uint)
        {
          buffer = BitConverter.GetBytes((uint)value);
        }
        else if (value is short)
        {
          buffer = BitConverter.GetBytes((short)value);
        }
        else if (value is ushort)
        {
          buffer = BitConverter.GetBytes((ushort)value);
        }
        else if (value is byte)
        {
          buffer = new byte[1];
          buffer[0] = (byte)value;
        }
        else if (value is sbyte)
        {
          // sbyte is stored as its single byte, so the resulting array holds 8 bits.
          buffer = new byte[] { unchecked((byte)(sbyte)value) };
        }
        else if (value is long)
        {
          buffer = BitConverter.GetBytes((long)value);
        }
        else if (value is ulong)
        {
          buffer = BitConverter.GetBytes((ulong)value);
        }
        else
          throw new ArgumentException("Unsupported datatype!");

        // BitArray takes the least significant bit of byte 0 as index 0; with little-endian
        // BitConverter bit i is value bit i.
        result = new BitArray(buffer);
      }
      catch (Exception e)
      {
        // Failures are logged and return null instead of throwing.
        this.tracing.Exception("GetBitArray failed!", e);
      }

      this.tracing.LeaveMethod(result);
      return result;
    }

    /// <summary>
    /// Transfers the specified BitArray to a decimal value.
    /// </summary>
    /// <param name="bitArray">The BitArray to transfer.</param>
    /// <returns>The decimal value.</returns>
    public object GetValue(BitArray bitArray)
    {
      this.tracing.EnterMethod(bitArray);
      if (bitArray == null)
      {
        throw new ArgumentNullException("bitArray");
      }

      object result = null;
      try
      {
        int index;
        Type dataType = this.Parameter.ValueDataType;

        // Rounds the bit count up to whole bytes, e.g. 12 bits gives 2 bytes.
        index = bitArray.Count / 8;
        if (bitArray.Count % 8 != 0)
          index++;
        byte[] buffer = new byte[index];
        bitArray.CopyTo(buffer, 0);

        if (dataType == typeof(int))
        {
          // The To* calls throw when the array holds fewer bytes than the type; the catch then
          // returns null.
          result = BitConverter.ToInt32(buffer, 0);
        }
        else if (dataType == typeof(uint))
        {
          result = BitConverter.ToUInt32(buffer, 0);
        }
        else if (dataType == typeof(short))
        {
          result = BitConverter.ToInt16(buffer, 0);
        }
        else if (dataType == typeof(ushort))
        {
          result = BitConverter.ToUInt16(buffer, 0);
        }
        else if (dataType == typeof(byte))
        {
          result = buffer[0];
        }
        else if (dataType == typeof(sbyte))
        {
          result = (sbyte)buffer[0];
        }
        else if (dataType == typeof(long))
        {
          result = BitConverter.ToInt64(buffer, 0);
        }
        else if (dataType == typeof(ulong))
        {
          result = BitConverter.ToUInt64(buffer, 0);
        }
        else
          throw new ArgumentException("Unsupported datatype!");
      }
      catch (Exception e)
      {
        this.tracing.Exception("GetValue failed!", e);
      }

      this.tracing.LeaveMethod(result);
      return result;     
    }

    /// <summary>
    /// Get the BitText of a BitArray 
    /// </summary>
    /// <param name="value">The value to transfer.</param>
    /// <returns>A string contains all BitTexts.</returns>
    public string GetBitTextString(Object value)
    {
      this.tracing.EnterMethod(value);

      string result = "";
      try
      {
        StringBuilder sb = new StringBuilder();

        bool foundOne = false;
        BitArray bitArray = GetBitArray(value);

        // A null from GetBitArray throws here and is caught, so the result stays "".
        for (int i = 0; i < bitArray.Count; i++)
        {
          if (bitArray.Get(i))
          {
            if (foundOne)
              sb.Append("; ");
            // A set bit at or beyond BitCount makes GetBitText throw, and the whole result
            // stays "".
            sb.Append(GetBitText(i));

            foundOne = true;
          }
        }

        if (foundOne)
          result = sb.ToString();
        else
          result = "-";
      }
      catch (Exception e)
      {
        this.tracing.Exception("GetBitTextString failed!", e);
      }

      this.tracing.LeaveMethod(result);
      return result;
    }
  }
}
