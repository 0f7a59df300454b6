using System;
using System.Collections;

namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// A value whose bits each carry a meaning.
    /// </summary>
    public interface IBitField : IParameterOption
    {
        int BitCount { get; }

        string GetBitText(int bitIndex);

        BitArray GetBitArray(object value);

        object GetValue(BitArray bitArray);

        string GetBitTextString(Object value);
    }
}
