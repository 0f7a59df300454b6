/*
 * Shows an inclusive range of bits from a parameter's value as an unsigned number in a grid cell.
 * GetValueString converts the value to UInt32, and GetExtractedBitsValue copies bits
 * startBitInValue through endBitInValue to positions 0 upward of a 32-bit array.
 * ConvertBitArrayToUInt then sums the set bits as powers of two. For example, value 171 (binary
 * 10101011) with bits 4 to 7 gives 1010, shown as 10.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000Can.TabPages
{
    internal class ExtractedBitsValueProvider : BaseGridValueProvider
    {
        #region Construction/Destruction

        /// <summary>
        /// Allocates an instance of ExtractedBitsValueProvider class.
        /// </summary>
        public ExtractedBitsValueProvider(DataGridViewCell cell, IParameterValue parameter, Int32 startBitInValue, Int32 endBitInValue)
            : base(cell, parameter)
        {
            this.startBitInValue = startBitInValue;
            this.endBitInValue = endBitInValue;
        }

        #endregion

        protected override string GetValueString(IParameterValue parameterValue)
        {
            return (GetExtractedBitsValue(Convert.ToUInt32(parameterValue.Value))).ToString();
        }
        /// <summary>
        /// On little-endian hosts BitConverter yields the low byte first, so BitArray index i is
        /// bit i of the value. If endBitInValue is below startBitInValue the loop never runs and
        /// the result is 0; any exception, such as a bit index beyond 31, is traced and also yields
        /// 0.
        /// </summary>
        private UInt32 GetExtractedBitsValue(UInt32 value)
        {
            BitArray bitsExtracted;
            BitArray copyBitsArray = new BitArray(32);                           
         
            try
            {
                BitArray bits = new BitArray(BitConverter.GetBytes(value));

                for (int i = startBitInValue, j = 0; i <= endBitInValue; i++, j++)
                {
                    copyBitsArray[j] = bits.Get(i);
                }
                bitsExtracted = copyBitsArray;
                return ConvertBitArrayToUInt(bitsExtracted);
            }
            catch (Exception ex)
            {
                Tracing.Exception(ex);
                return 0;
            }
        }
        /// <summary>
        /// Walks all 32 positions; Convert.ToInt16 turns each bit into 0 or 1, so only set bits add
        /// their power of two.
        /// </summary>
        private static UInt32 ConvertBitArrayToUInt(BitArray bits)
        {
            UInt32 value = 0;
            for (int bitIndex = 0; bitIndex < bits.Length; bitIndex++)
            {
                value += (UInt32)(Math.Pow(2, bitIndex) * Convert.ToInt16(bits[bitIndex]));
            }
            return value;
        }
        /// <summary>
        /// Inclusive bit positions, counted from the least significant bit of the value.
        /// </summary>
        private readonly Int32 startBitInValue;
        private readonly Int32 endBitInValue;
    }
}
