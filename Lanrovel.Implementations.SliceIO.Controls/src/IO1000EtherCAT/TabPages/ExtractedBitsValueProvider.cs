using System;
using System.Collections;
using System.Windows.Forms;
using System.Globalization;
using Lanrovel.Gui.EditControls;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.TabPages
{
    /// <summary>
    /// This is a grid value provider which shows and supports edit of bit values extracted from a
    /// uint32 parameter, like ControlWord bit 8 to 15.
    /// </summary>
    internal class ExtractedBitsValueProvider : BaseGridValueProvider
    {
        #region Member variables

        /// <summary>
        /// Start bit of value to display or edit.
        /// </summary>
        private readonly int startBitInValue;

        /// <summary>
        /// End bit of value to display or edit.
        /// </summary>
        private readonly int endBitInValue;

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="parameter"></param>
        /// <param name="startBitInValue"></param>
        /// <param name="endBitInValue"></param>
        public ExtractedBitsValueProvider(DataGridViewCell cell, IParameterValue parameter, int startBitInValue, int endBitInValue)
            : base(cell, parameter)
        {
            // Both bounds are inclusive bit numbers in the 32-bit value, for example 8 and 15 give
            // an 8-bit field.
            this.startBitInValue = startBitInValue;
            this.endBitInValue = endBitInValue;
        }

        #endregion

        #region BaseDataGridView members

        /// <summary>
        /// Get the string to display in the cell for a value.
        /// </summary>
        /// <param name="parameterValue"></param>
        /// <returns></returns>
        protected override string GetValueString(IParameterValue parameterValue)
        {
            if (!parameterValue.IsValid)
            {
                // An invalid value puts the cell in error state with empty error text and shows
                // the not-defined text instead of a number.
                SetError(string.Empty);
                return Resources.NotDefined;
            }
            // With no current value, the parameter's default is shown; it must convert to a 32-bit
            // unsigned value.
            return GetExtractedBitsValue(Convert.ToUInt32(parameterValue.Value ?? parameterValue.Parameter.DefaultValue.Value))
                .ToString(CultureInfo.InvariantCulture);
        }

        #endregion

        /// <summary>
        /// Extract and combine bits from current value into a value, as from startBitInValue to endBitInValue.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private uint GetExtractedBitsValue(uint value)
        {
            BitArray bits;
            BitArray sourceBits = new BitArray(32);

            try
            {
                // BitConverter gives the bytes in machine order, little-endian on Windows, so bit
                // index i here is bit i of the number.
                bits = new BitArray(BitConverter.GetBytes(value));

                int j = 0;
                // The range is moved down to bit 0, e.g. value 0x1234 with bits 8 to 15 gives 0x12
                // = 18. An end bit above 31 throws and the cell shows 0.
                for (int i = startBitInValue; i <= endBitInValue; i++)
                {
                    sourceBits[j] = bits.Get(i);
                    j += 1;
                }
                // Convert now the extracted bits to uint.
                return ConvertBitArrayToUInt(sourceBits);
            }
            catch (Exception e)
            {
                Tracing.Exception(e);
                return 0;
            }
        }

        /// <summary>
        /// Convert a BitArray to uint value.
        /// </summary>
        /// <param name="bits"></param>
        /// <returns></returns>
        private static uint ConvertBitArrayToUInt(BitArray bits)
        {
            uint value = 0;
            // Bits are summed as powers of two; all 32 positions are read, but only the first end
            // minus start plus one can be set.
            for (int i = 0; i < bits.Length; i++)
                value += (uint)(Math.Pow(2, i) * Convert.ToInt16(bits[i]));

            return value;
        }
    }
}
