/*
 * Edits a 32-bit device code held in four byte parameters and shows it scaled by a factor, rounded
 * to a whole number. UpdateCell assembles the four bytes with slot 3 as the most significant,
 * multiplies by the factor, and colours the cell by error, execution level and online state.
 * BeginEdit puts a numeric text box in the grid's editor panel; Return writes its value and Escape
 * cancels. WriteValue divides the typed value by the factor, caps it at maxCodeValue and starts
 * one write per byte, most significant first. SetParameterValue stores fresh byte values, and
 * SetError makes the cell show error text instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Lanrovel.Model.Parameter;
using Unity;
using Lanrovel.Services.Parameter;
using Lanrovel.Engineering;
using Lanrovel.Services.Action;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000Can.TabPages
{
    using System.Collections.ObjectModel; // System's ReadOnlyCollection, not Lanrovel.Engineering's
    internal class FourByteToWordMultiplyGridValueProvider : IGridValueProvider, IParameterResultNotification
    {

        #region Construction/Destruction

        /// <summary>
        /// Allocates an instance of FourByteToWordMultiplyGridValueProvider class.
        /// </summary>
        public FourByteToWordMultiplyGridValueProvider(DataGridViewCell cell, IParameterValue parameterSignalByte3, IParameterValue parameterSignalByte2, IParameterValue parameterSignalByte1, IParameterValue parameterSignalByte0, Double valueToBeMultiplied, Int32 minCellValue, Int64 maxCellValue, Int64 maxCodeValue)
        {
            // Tracing is taken first; the catch blocks in GetValueString and WriteValue log
            // through it.
            this.tracing = SystemManager.GetTracing(this);

            // initialize the instance
            if (SystemManager.IsInitialized)
                SystemManager.InjectServices(this);
            // ParameterManager is filled only by the injection above through its Dependency
            // attribute; when SystemManager is not initialized no injection happens and it stays
            // null.
            actionManager = SystemManager.GetService<IActionManager>();
            Cell = cell;
            this.minCellValue = minCellValue;
            this.maxCellValue = maxCellValue;
            this.maxCodeValue = maxCodeValue;
            this.valueToBeMultiplied = valueToBeMultiplied;
            // Slot index equals byte significance: slot 0 holds byte 0 and slot 3 holds byte 3,
            // the order GetValueString and WriteValue rely on; Parameters lists the same four
            // values in that order.
            parameterCounterBytes = new IParameterValue[noOfBytes];
            List<IParameterValue> ParametersList = new List<IParameterValue>(noOfBytes);
            parameterCounterBytes[0] = parameterSignalByte0;
            ParametersList.Add(parameterCounterBytes[0]);
            parameterCounterBytes[1] = parameterSignalByte1;
            ParametersList.Add(parameterCounterBytes[1]);
            parameterCounterBytes[2] = parameterSignalByte2;
            ParametersList.Add(parameterCounterBytes[2]);
            parameterCounterBytes[3] = parameterSignalByte3;
            ParametersList.Add(parameterCounterBytes[3]);
            parameters = ParametersList.AsReadOnly();
            // Italic font used to flag invalid input; originalFont restores the normal look.
            editFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
        }

        #region IGridValueProvider Members

        /// <summary>
        /// Gets/Sets the ParameterManager.
        /// </summary>
        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        /// <summary>
        /// Gets a value indicating whether the ParameterValue has an error.
        /// </summary>
        public bool HasError
        {
            get;
            protected set;
        }

        /// <summary>
        /// This will set the parameter to null, so that when the online values are read from the
        /// module, this parameter's value will not be updated, causing just the default text to
        /// be shown on the cell and the cell's background color to be set to an error color for
        /// warning that the communication has failed.
        /// </summary>
        public virtual void SetError(string errorText)
        {
            // SetParameterValue clears HasError, so HasError must be set to true after this call;
            // with null it changes nothing else and the byte slots keep their values.
            SetParameterValue(null);
            HasError = true;
            lastErrorText = errorText;
        }

        /// <summary>
        /// Initializes a new edit.
        /// </summary>
        public void BeginEdit()
        {
            // Index of the text box in the editor panel; the panel is cleared before the box is
            // added, so it is the only child.
            int textEditorIndex = 0;
            // create the control
            counterTextBox = new TextBox()
            {
                Dock = DockStyle.Fill,
                Tag = Cell,
                MaxLength = 8,
                BackColor = ModuleGridControl.OnlineWriteableBackColor
            };
            // register to the events
            counterTextBox.TextChanged += new EventHandler(counterTextBox_TextChanged);
            counterTextBox.KeyPress += new KeyPressEventHandler(counterTextBox_KeyPress);
            counterTextBox.PreviewKeyDown += new PreviewKeyDownEventHandler(counterTextBox_PreviewKeyDown);
            counterTextBox.Validating += new CancelEventHandler(counterTextBox_Validating);

            // The handlers are already hooked, so setting Text runs the TextChanged validation on
            // the starting text, which is the shown value or the error text.
            counterTextBox.Text = Cell.Value.ToString();


            // Background priority: error over online over offline; this replaces the colour set in
            // the initializer.
            if (HasError)
            {
                counterTextBox.BackColor = ModuleGridControl.OnlineErrorWriteableBackColor;
            }
            else if (IsOnline)
            {
                counterTextBox.BackColor = ModuleGridControl.OnlineWriteableBackColor;
            }
            else
            {
                counterTextBox.BackColor = ModuleGridControl.OfflineWriteableBackColor;
            }

            originalFont = counterTextBox.Font;

            // add the control onto the datagridview
            Cell.DataGridView.EditorPanel().Controls.Clear();
            Cell.DataGridView.EditorPanel().Controls.Add(counterTextBox);

            if (Cell.DataGridView.EditorPanel().Controls[textEditorIndex] is TextBox)
            {
                // move the focus to the textbox and select its content
                Cell.DataGridView.EditorPanel().Controls[textEditorIndex].Focus();
                (Cell.DataGridView.EditorPanel().Controls[textEditorIndex] as TextBox).SelectAll();
            }
        }

        /// <summary>
        /// Ends current edit.
        /// </summary>
        public void EndEdit()
        {
            // The grid's pending edit is cancelled before the handlers are removed.
            if (Cell != null)
            {
                Cell.DataGridView.CancelEdit();
            }

            // The text box is null when BeginEdit has never run on this instance.
            if (counterTextBox == null)
            {
                return;
            }

            counterTextBox.TextChanged -= new EventHandler(counterTextBox_TextChanged);
            counterTextBox.KeyPress -= new KeyPressEventHandler(counterTextBox_KeyPress);
            counterTextBox.PreviewKeyDown -= new PreviewKeyDownEventHandler(counterTextBox_PreviewKeyDown);
            counterTextBox.Validating -= new CancelEventHandler(counterTextBox_Validating);
        }

        /// <summary>
        /// Sets the focus to the control.
        /// </summary>
        public void SetFocus()
        {
            // do nothing
        }

        #endregion

        /// <summary>
        /// Keys are seen before the text box handles them. Escape cancels and closes the grid edit,
        /// and Shift+Insert saves the current text so the paste can be undone in TextChanged.
        /// Return writes the text only if it validates and otherwise marks it red; it does not
        /// close the grid edit itself.
        /// </summary>
        private void counterTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Cell.DataGridView.CancelEdit();
                Cell.DataGridView.EndEdit();
            }
            else if (e.Shift && e.KeyCode == Keys.Insert)
            {
                // Tag is reused to hold the saved text; from here on it no longer holds the cell
                // set in BeginEdit.
                isShiftInsertPressed = true;
                counterTextBox.Tag = counterTextBox.Text;
            }
            else if (e.KeyCode == Keys.Return)
            {
                if (ValidateCounterField())
                {
                    WriteValue(counterTextBox.Text);
                }
                else
                {
                    ChangeToErrorFont();
                }
            }
        }

        /// <summary>
        /// Leaving the box with invalid text is refused: the edit stays open, the text is cleared
        /// and focus returns. A valid value is not written here; only Return writes.
        /// </summary>
        private void counterTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!ValidateCounterField())
            {
                ChangeToErrorFont();
                e.Cancel = true;
                counterTextBox.Clear();
                counterTextBox.Focus();
            }
        }

        /// <summary>
        /// The normal colour and font come back on each key press, unless the text already has
        /// MaxLength (8) characters.
        /// </summary>
        private void counterTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Don't compare the max length to MAX_KEYS_AT_BITS in the following if statement, since
            // it is possible that length property never reach that constant
            if (counterTextBox.Text.Length != counterTextBox.MaxLength)
            {
                counterTextBox.ForeColor = SystemColors.WindowText;
                counterTextBox.Font = originalFont;
            }
            // Digits, the first character of the current culture's decimal separator, backspace
            // and Return pass through; setting Handled suppresses any other key.
            if ((e.KeyChar >= '0' && e.KeyChar <= '9') || ((e.KeyChar == System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator[0])
                || e.KeyChar == '\b' || e.KeyChar == '\r'))
            {
                return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// The first change after Shift+Insert restores the saved text and puts the caret at the
        /// end, so pasted text is discarded; otherwise each change is checked and invalid text
        /// turns red.
        /// </summary>
        private void counterTextBox_TextChanged(object sender, EventArgs e)
        {
            if (isShiftInsertPressed)
            {
                isShiftInsertPressed = false;
                counterTextBox.Text = Convert.ToString(counterTextBox.Tag);
                counterTextBox.Select(counterTextBox.TextLength, 0);
            }
            else if (!ValidateCounterField())
            {
                ChangeToErrorFont();
            }
        }

        //This function gets the parameter byte values and reprersents them as a string.
        private string GetValueString()
        {
            string valueAsString = string.Empty;
            try
            {
                // Null slots stay 0. BitArray numbers bits from the least significant bit of
                // valueBytes[0], so reading indexes 31 down to 0 builds the binary string most
                // significant bit first.
                byte[] valueBytes = new byte[noOfBytes];
                for (int index = 0; index < noOfBytes; index++)
                {
                    if (parameterCounterBytes[index] != null)
                    {
                        valueBytes[index] = Convert.ToByte(parameterCounterBytes[index].Value);
                    }
                }
                BitArray bitArrayOfOnlineValue = new BitArray(valueBytes);
                for (int index = bitArrayOfOnlineValue.Count - 1; index >= 0; index--)
                {
                    valueAsString += (Convert.ToByte(bitArrayOfOnlineValue.Get(index))).ToString();
                }

                // Example: bytes 16, 0, 0, 0 in slots 0 to 3 give 16, and with a factor of 0.5 the
                // cell shows 8; Math.Round rounds halves to even, so 2.5 becomes 2.
                return Convert.ToString(Math.Round(Convert.ToInt64(valueAsString, 2) * valueToBeMultiplied, 0));
            }
            catch (Exception ex)
            {
                tracing.Exception(ex);
            }
            // A failure is traced and the cell shows the literal text null.
            return "null";
        }

        private void ChangeToErrorFont()
        {
            counterTextBox.ForeColor = Color.Red;
            counterTextBox.Font = editFont;
        }

        /// <summary>
        /// Checks the text against the pattern, then parses it in the current culture and requires
        /// it to lie within minCellValue to maxCellValue inclusive.
        /// </summary>
        private bool ValidateCounterField()
        {        
            // The pattern allows digits, one optional decimal separator and at most two digits
            // after it, with no sign.
            if (!regXForFloatValue.IsMatch(counterTextBox.Text))
            {
                return false;
            }

            // Empty text matches the pattern and skips this block, so the method returns true for
            // it.
            if (!string.IsNullOrEmpty(counterTextBox.Text))
            {

                Double value;
                if (!Double.TryParse(counterTextBox.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value))
                {
                    return false;
                }
                if ((value < minCellValue || value > maxCellValue))
                {                    
                        return false;
                }            

            }
            return true;
        }

        private void WriteValue(string newValue)
        {            
            try
            {
                // The typed value is divided by the factor, rounded to a whole device code, then
                // capped at maxCodeValue; for example, factor 0.5 and input 10 give code 20,
                // written as bytes 0, 0, 0, 20 from slot 3 down to slot 0.
                Int64 valueToWriteInDevice = Convert.ToInt64(Math.Round(Convert.ToDouble(newValue) / valueToBeMultiplied, 0));
                if (valueToWriteInDevice > maxCodeValue)
                {
                    valueToWriteInDevice = maxCodeValue;
                }
                // Padding to 32 characters gives four 8-character groups; the loop reads them most
                // significant first while counterBitSetIndex counts from slot 3 down to slot 0.
                string NewValueAsBinaryRepersentation = Convert.ToString(valueToWriteInDevice, 2);
                NewValueAsBinaryRepersentation = NewValueAsBinaryRepersentation.PadLeft(32, '0');
                int remainingLengthAfterMovingRight = NewValueAsBinaryRepersentation.Length;
                int counterBitSetIndex = 3;
                for (int index = 0; index < NewValueAsBinaryRepersentation.Length; index += 8)
                {
                    byte ByteToBeWritten = 0;                  
                    if (remainingLengthAfterMovingRight > 8)
                    {
                        ByteToBeWritten = Convert.ToByte(NewValueAsBinaryRepersentation.Substring(index, 8), 2);                       
                    }
                    // Each byte becomes a new value of its own parameter, converted to that
                    // parameter's ValueDataType, and is written separately with this object as the
                    // result target.
                    IParameterValue writtenParamValue = ParameterManager.CreateParameterValue(parameterCounterBytes[counterBitSetIndex].Parameter, null,
                         Convert.ChangeType(ByteToBeWritten,
                         parameterCounterBytes[counterBitSetIndex].Parameter.ValueDataType, CultureInfo.InvariantCulture));                  
                    ParameterManager.StartWrite(this, writtenParamValue);
                    // The cell shows the typed text, not the rescaled code; the next UpdateCell
                    // replaces it with the value computed from the bytes.
                    Cell.Value = newValue;
                    // update the local instance
                    if (parameterCounterBytes[counterBitSetIndex] != null)
                        parameterCounterBytes[counterBitSetIndex] = writtenParamValue;
                       counterBitSetIndex--;                    
                }
            }
            catch (System.Exception ex)
            {
                // A failed conversion or write is only traced; slots written before the failure
                // keep their new values.
                tracing.Exception(ex);
            }
        }

        #endregion

        #region IGridValueProvider Members

        /// <summary>
        /// Gets/Sets the online mode indicator.
        /// </summary>
        public bool IsOnline
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a DataGridCell object
        /// </summary>
        public DataGridViewCell Cell
        {
            private set;
            get;
        }

        /// <summary>
        /// Updates the cell.
        /// </summary>
        public void UpdateCell()
        {
            // The error text takes the place of the value while HasError is set.
            Cell.Value = HasError ? lastErrorText : GetValueString();
            // With no action manager the level counts as Client, the writable case.
            var executionLevel = ActionManagerExecutionLevel.Client;
            if (actionManager != null)
            {
                executionLevel = actionManager.ExecutionLevel;
            }
            if (HasError) // Error set as a cell's property allows another priviledge to this type of cell. It has the highest priority
            {
                Cell.Style.BackColor = ModuleGridControl.OnlineErrorWriteableBackColor;
            }
            else if (executionLevel != ActionManagerExecutionLevel.Client)
            {
                // Outside the Client level the cell gets the read-only colours.
                Cell.Style.BackColor = IsOnline ? ModuleGridControl.OnlineReadonlyBackColor : ModuleGridControl.OfflineReadonlyBackColor;
            }
            else
            {
                if (IsOnline)
                {
                    Cell.Style.BackColor = ModuleGridControl.OnlineWriteableBackColor;
                }
                else
                {
                    Cell.Style.BackColor = ModuleGridControl.OfflineWriteableBackColor;
                }
            }
        }

        /// <summary>
        /// Gets the parameters displayed in the DataGridViewCell.
        /// </summary>
        public ReadOnlyCollection<IParameterValue> Parameters
        {
            get { return parameters; }
        }

        /// <summary>
        /// Sets the parameter value into the indexed parameter and resets  the has error flag
        /// </summary>
        /// <param name="paramValue"></param>
        public void SetParameterValue(IParameterValue paramValue)
        {
            // HasError is cleared before the null check, so any call, including the one from
            // SetError, resets it.
            HasError = false;
            if (paramValue == null)
            {
                return;
            }
            // Parameters are compared by reference, as == on interface types is.
            for (int index = 0; index < noOfBytes; index++)
            {
                // Every matching slot is replaced; a null slot is skipped, as in the unscaled
                // provider.
                if (parameterCounterBytes[index] != null && paramValue.Parameter == parameterCounterBytes[index].Parameter)
                {                    
                    parameterCounterBytes[index] = paramValue;
                }
            }
        }
        #endregion

        #region Implementation of IParameterResultNotification

        public void NotifyFinished(IParameterResult result)
        {
        }

        #endregion

        #region Private Attributes
        /// <summary>
        /// Built once from the decimal separator of the culture that is current when the type is
        /// first used; a later culture change does not rebuild it.
        /// </summary>
        private static readonly Regex regXForFloatValue = new Regex("^[0-9]*[" + Regex.Escape(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator) + "]?[0-9]?[0-9]?$");
        private Lanrovel.Services.Action.IActionManager actionManager;
        private readonly ITracing tracing;
        private const int noOfBytes = 4;
        /// <summary>
        /// Inclusive range for the value typed in the cell, before it is divided by the factor.
        /// </summary>
        private readonly int minCellValue;
        private readonly Int64 maxCellValue;
        /// <summary>
        /// Cap for the code written to the device after the division.
        /// </summary>
        private readonly Int64 maxCodeValue;
        /// <summary>
        /// Factor between device code and shown value: shown equals code times factor, and code
        /// equals typed value divided by factor.
        /// </summary>
        private readonly Double valueToBeMultiplied;
        private string lastErrorText = "";
        /// <summary>
        /// Set by Shift+Insert in PreviewKeyDown and cleared by the next TextChanged.
        /// </summary>
        private bool isShiftInsertPressed;
        private TextBox counterTextBox;
        /// <summary>
        /// Font of the text box as created in BeginEdit, restored on key presses.
        /// </summary>
        private Font originalFont;
        private readonly Font editFont;
        /// <summary>
        /// Byte values indexed by significance; SetParameterValue and WriteValue replace entries,
        /// while Parameters keeps the values given at construction.
        /// </summary>
        private readonly IParameterValue[] parameterCounterBytes;
        private readonly ReadOnlyCollection<IParameterValue> parameters;
        #endregion

    }
}
