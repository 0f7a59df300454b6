/*
 * Shows in a read-only cell the difference between a 32-bit value assembled from four byte
 * parameters and a second parameter, scaled by a factor. The constructor takes the bytes from most
 * to least significant and the cell is never edited, so BeginEdit, EndEdit and SetFocus do
 * nothing. SetParameterValue takes new values and clears the error state, and UpdateCell
 * recomputes the text and picks a read-only back color from the error and online state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Action;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000Can.TabPages
{
    using System.Collections.ObjectModel; // System's ReadOnlyCollection, not Lanrovel.Engineering's
    internal class SubtractContentGridValueProvider : IGridValueProvider
    {
        private readonly Lanrovel.Engineering.ITracing tracing;
        private const int noOfBytes = 4;
        private readonly float multiplicationFactor;
        /// <summary>
        /// Index 0 holds the least significant byte and index 3 the most significant.
        /// </summary>
        private readonly IParameterValue[] parameter1Bytes;
        private IParameterValue parameter2;
        private readonly long maxCodeValue;
        private IActionManager actionManager;
        /// <summary>
        /// Snapshot of the constructor's five objects, bytes 0 to 3 then the second operand; later
        /// replacements in SetParameterValue do not change it.
        /// </summary>
        private readonly ReadOnlyCollection<IParameterValue> parameters;
        private string lastErrorText = "";

        public SubtractContentGridValueProvider(DataGridViewCell cell, IParameterValue parameterSignalByte3, IParameterValue parameterSignalByte2, 
                IParameterValue parameterSignalByte1, IParameterValue parameterSignalByte0, IParameterValue param2, float multiplicationFactor, long maxCodeValue)
        {
            this.tracing = SystemManager.GetTracing(this);
            actionManager = Lanrovel.Engineering.SystemManager.GetService<IActionManager>();
            Cell = cell;
            parameter1Bytes = new IParameterValue[noOfBytes];
            this.maxCodeValue = maxCodeValue;
            parameter1Bytes[0] = parameterSignalByte0;
            parameter1Bytes[1] = parameterSignalByte1;
            parameter1Bytes[2] = parameterSignalByte2;
            parameter1Bytes[3] = parameterSignalByte3;
            parameter2 = param2;
            Cell.ReadOnly = true;

            var paramValues = new List<IParameterValue>(5) { parameter1Bytes[0], parameter1Bytes[1], parameter1Bytes[2], parameter1Bytes[3], parameter2 };
            parameters = paramValues.AsReadOnly();
            this.multiplicationFactor = multiplicationFactor;
        }

        public bool IsOnline
        {
            get;
            set;
        }

        public DataGridViewCell Cell
        {
            get;
            private set;
        }

        public void UpdateCell()
        {
            // While in error the cell shows the last error text instead of a computed value.
            Cell.Value = HasError ? this.lastErrorText : GetValueString();

            ActionManagerExecutionLevel executionLevel = ActionManagerExecutionLevel.Online;
            // Without an action manager service the level counts as online.
            if (actionManager != null)
                executionLevel = actionManager.ExecutionLevel;

            if (HasError)
            {
                Cell.Style.BackColor = ModuleGridControl.OnlineErrorReadonlyBackColor;
                return;
            }

            if (executionLevel != ActionManagerExecutionLevel.Online)
            {
                Cell.Style.BackColor = IsOnline ? ModuleGridControl.OnlineReadonlyBackColor : ModuleGridControl.OfflineReadonlyBackColor;
                return;
            }

            if (IsOnline)
            {
                Cell.Style.BackColor = ModuleGridControl.OnlineReadonlyBackColor;
                return;
            }

            Cell.Style.BackColor = ModuleGridControl.OfflineReadonlyBackColor;
        }

        public bool HasError
        {
            get;
            protected set;
        }

        public virtual void SetError(string errorText)
        {
            // SetParameterValue(null) clears HasError, so it has to run before the flag is set
            // here.
            SetParameterValue(null);
            HasError = true;
            lastErrorText = errorText;
        }

        public void BeginEdit()
        {

        }

        public void EndEdit()
        {
        }

        public void SetFocus()
        {
        }

        public ReadOnlyCollection<IParameterValue> Parameters
        {
            get { return parameters; }
        }

        public void SetParameterValue(IParameterValue paramValue)
        {
            // Every call, even with null, clears the error state so the next UpdateCell computes a
            // value again.
            HasError = false;
            if (paramValue == null)
            {
                return;
            }
            if (paramValue.Parameter == parameter1Bytes[0])
            {
                parameter1Bytes[0] = paramValue;
            }
            else if (paramValue.Parameter == parameter1Bytes[1])
            {
                parameter1Bytes[1] = paramValue;
            }
            else if (paramValue.Parameter == parameter1Bytes[2])
            {
                parameter1Bytes[2] = paramValue;
            }
            else if (paramValue.Parameter == parameter1Bytes[3])
            {
                parameter1Bytes[3] = paramValue;
            }
            else if (paramValue.Parameter == parameter2)
            {
                parameter2 = paramValue;
            }
        }

        private String GetValueString()
        {
            string operand1bits = string.Empty;
            try
            {
                //Extract values
                byte[] byteArray = new byte[noOfBytes];
                for (int index = 0; index < noOfBytes; index++)
                {
                    // Convert.ToByte turns a null Value into 0 and throws OverflowException
                    // outside 0–255, which the catch below turns into "null".
                    byteArray[index] = parameter1Bytes[index] == null ?
                        Convert.ToByte(parameter1Bytes[index].Value) : Convert.ToByte(parameter1Bytes[index].Value);
                }

                // BitArray numbers the bits from bit 0 of byteArray[0] upward, so walking from the
                // top index down yields a 32-character binary string with byte 3 first.
                BitArray bitArray = new BitArray(byteArray);
                for (int index = bitArray.Count - 1; index >= 0; index--) // Reversing bits from MSb to LSb
                {
                    operand1bits += Convert.ToByte(bitArray.Get(index)).ToString();
                }

                if (parameter2 == null)
                {
                    return "null";
                }

                long operand2 = Convert.ToInt64(parameter2.Value);
                // Parsed base 2, the string equals byte3·2^24 + byte2·2^16 + byte1·2^8 + byte0;
                // e.g. bytes 0, 0, 1, 2 (byte 3 first) give 258.
                long operand1 = Convert.ToInt64(operand1bits, 2); // Converting binary to Int64 without formula

                //if value is out of the range then set it to maximum
                operand1 = (operand1 > maxCodeValue) ? maxCodeValue : operand1;
                // Each operand is capped at maxCodeValue, e.g. 5000 becomes 1000 when the cap is
                // 1000; no lower cap applies, so the difference can be negative.
                operand2 = (operand2 > maxCodeValue) ? maxCodeValue : operand2;

                // The long difference times the float factor is rounded to a whole number, ties to
                // even; e.g. (258 − 100) × 0.5 gives "79".
                return Convert.ToString(Math.Round((((operand1 - operand2)) * multiplicationFactor), 0));
            }
            catch (Exception exception)
            {
                this.tracing.Exception(exception);
                // Any failure is traced and shows as the text "null", the same as a missing second
                // operand.
                return "null";
            }
        }
    }
}
