using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Lanrovel.Model.Parameter;
using Unity;
using Lanrovel.Services.Parameter;
using Lanrovel.Engineering;
using Lanrovel.Services.Action;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000Can.TabPages
{
    using System.Collections.ObjectModel; // System's ReadOnlyCollection, not Lanrovel.Engineering's
    /// <summary>
    /// Edits one 32-bit counter held in four byte parameters, shown as a decimal value from 0 to
    /// 4294967295.
    /// </summary>
    internal class FourByteToWordGridValueProvider : IGridValueProvider, IParameterResultNotification
    {
        #region Construction/Destruction

        /// <summary>
        /// Allocates an instance of FourByteToWordGridValueProvider class.
        /// </summary>
        public FourByteToWordGridValueProvider(DataGridViewCell cell, IParameterValue parameterSignalByte3, IParameterValue parameterSignalByte2, IParameterValue parameterSignalByte1, IParameterValue parameterSignalByte0)
        {
            this.tracing = SystemManager.GetTracing(this);

            // initialize the instance
            if (SystemManager.IsInitialized)
                SystemManager.InjectServices(this);

            Cell = cell;
            actionManager = SystemManager.GetService<IActionManager>();
            parameterCounterBytes = new IParameterValue[noOfBytes];
            List<IParameterValue> ParametersList = new List<IParameterValue>(noOfBytes);
            // Index 0 holds byte 3, the most significant byte, so the array runs from high to low
            // byte.
            parameterCounterBytes[0] = parameterSignalByte3;
            ParametersList.Add(parameterCounterBytes[0]);
            parameterCounterBytes[1] = parameterSignalByte2;
            ParametersList.Add(parameterCounterBytes[1]);
            parameterCounterBytes[2] = parameterSignalByte1;
            ParametersList.Add(parameterCounterBytes[2]);
            parameterCounterBytes[3] = parameterSignalByte0;
            ParametersList.Add(parameterCounterBytes[3]);
            parameters = ParametersList.AsReadOnly();
            // Italic font used to mark invalid input; ChangeToErrorFont switches to it and
            // KeyPress switches back.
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
            // With a null argument SetParameterValue only clears HasError, so the flag is set to
            // true afterwards.
            SetParameterValue(null);
            HasError = true;
            lastErrorText = errorText;
        }

        /// <summary>
        /// Initializes a new edit.
        /// </summary>
        public void BeginEdit()
        {
            int textEditorIndex = 0;
            // create the control
            counterTextBox = new TextBox()
            {
                Dock = DockStyle.Fill,
                Tag = Cell,
                MaxLength = 10,
                BackColor = ModuleGridControl.OnlineWriteableBackColor
            };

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

            // register to the events

            counterTextBox.TextChanged += new EventHandler(counterTextBox_TextChanged);
            counterTextBox.KeyPress += new KeyPressEventHandler(counterTextBox_KeyPress);
            counterTextBox.PreviewKeyDown += new PreviewKeyDownEventHandler(counterTextBox_PreviewKeyDown);
            counterTextBox.Validating += new CancelEventHandler(counterTextBox_Validating);

            // The editor starts with the cell text, which may be the error text or "null" rather
            // than a number.
            counterTextBox.Text = Cell.Value.ToString();

            // add the control onto the datagridview
            Cell.DataGridView.EditorPanel().Controls.Clear();
            // After Clear the text box is the only control, so textEditorIndex 0 always finds it.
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
            if (Cell != null)
            {
                Cell.DataGridView.CancelEdit();
            }

            // Unsubscribing with new delegate instances works because delegate removal compares
            // target and method; counterTextBox is assumed to exist, as BeginEdit always creates
            // it.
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

        /// <summary>
        /// Gets/Sets the online mode indicator.
        /// </summary>
        public bool IsOnline
        {
            get;
            set;
        }

        #endregion

        private void counterTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!ValidateCounterField())
            {
                ChangeToErrorFont();
                // Cancelling keeps focus in the editor, and the text is cleared so an empty field
                // must be corrected or escaped.
                e.Cancel = true;
                counterTextBox.Clear();
                counterTextBox.Focus();
            }
        }

        private void counterTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Query the textbox legibility on every key press and accordingly switch the font.
            // Don't compare the max length to MAX_KEYS_AT_BITS in the following if statement, since
            // it is possible that length property never reach that constant
            if (counterTextBox.Text.Length != counterTextBox.MaxLength)
            {
                counterTextBox.ForeColor = SystemColors.WindowText;
                counterTextBox.Font = originalFont;
            }
            // Only digits, backspace (8) and Enter pass; every other character is swallowed, so
            // typed input cannot be negative or non-numeric.
            e.Handled = (e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '\r');
        }

        private void counterTextBox_TextChanged(object sender, EventArgs e)
        {
            // A Shift+Insert paste bypasses the KeyPress filter, so the text saved in Tag before
            // the paste is restored and the caret moved to its end.
            if (isShiftInsertPressed)
            {
                isShiftInsertPressed = false;
                counterTextBox.Text = Convert.ToString(counterTextBox.Tag);
                counterTextBox.Select(counterTextBox.TextLength, 0);
            }
            else
            {
                if (!ValidateCounterField())
                {
                    ChangeToErrorFont();
                }
            }
        }

        private void counterTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Cell.DataGridView.CancelEdit();
                Cell.DataGridView.EndEdit();
            }
            else if (e.Shift && e.KeyCode == Keys.Insert)
            {
                isShiftInsertPressed = true;
                // Tag holds the pre-paste text here; it first held the cell, which is overwritten.
                counterTextBox.Tag = counterTextBox.Text;
            }
            else if (e.KeyCode == Keys.Return)
            {
                if (ValidateCounterField())
                {
                    // Invalid input on Enter is only marked; nothing is written.
                    WriteValue(counterTextBox.Text);
                }
                else
                {
                    ChangeToErrorFont();
                }        
            }
        }

        private void WriteValue(string newValue)
        {
            try
            {
                // The value becomes a 32-digit binary string, most significant first; for example,
                // 258 gives bytes 0, 0, 1, 2 in the order byte 3 down to byte 0.
                string NewValueAsBinaryRepersentation = Convert.ToString(Convert.ToInt64(newValue), 2);
                NewValueAsBinaryRepersentation = NewValueAsBinaryRepersentation.PadLeft(32, '0');
                int remainingLengthAfterMovingRight = NewValueAsBinaryRepersentation.Length;
                // Walks the string from its high byte while the index counts down from 3.
                int counterBitSetIndex = 3;
                for (int index = 0; index < NewValueAsBinaryRepersentation.Length; index += 8)
                {
                    // The byte's current value is the default when the branch below is skipped;
                    // the remaining length is never decreased, so it stays 32 and every byte is
                    // always taken from the string.
                    byte ByteToBeWritten = (byte)parameterCounterBytes[counterBitSetIndex].Value;
                    if (remainingLengthAfterMovingRight > 8)
                    {
                        //Since we have 4 parameters in our array and not a single param which returns value as an int, the below lines codice Convert 
                        //the binary to int and then manipulate each of the param with the corresponding parts.
                        ByteToBeWritten = Convert.ToByte(NewValueAsBinaryRepersentation.Substring(index, 8), 2);
                    }
                    // Each byte is converted to the parameter's own data type before being
                    // written.
                    IParameterValue writtenParamValue = ParameterManager.CreateParameterValue(parameterCounterBytes[counterBitSetIndex].Parameter, null,
                           Convert.ChangeType(ByteToBeWritten,
                           parameterCounterBytes[counterBitSetIndex].Parameter.ValueDataType, CultureInfo.InvariantCulture));
                    // Four separate writes are started, one per byte, so the counter is not
                    // updated on the device in one step.
                    ParameterManager.StartWrite(this, writtenParamValue);
                    Cell.Value = newValue;

                    // update the local instance
                    if (parameterCounterBytes[counterBitSetIndex] != null)
                        parameterCounterBytes[counterBitSetIndex] = writtenParamValue;
                    counterBitSetIndex--;

                }

            }
            catch (System.Exception ex)
            {
                tracing.Exception(ex);
            }
        }

        //This function gets the parameter  byte values and reprersents them as a string.
        private string GetValueString()
        {
            string valueAsString = string.Empty;
            try
            {
                byte[] valueBytes = new byte[noOfBytes];
                for (int index = 0; index < noOfBytes; index++)
                {
                    if (parameterCounterBytes[index] != null)
                    {
                        // A missing byte counts as zero in the assembled value.
                        valueBytes[index] = Convert.ToByte(parameterCounterBytes[index].Value);
                    }
                }
                // BitArray takes index 0 as bit 0 of the first byte, so byte 3 from the array's
                // index 0 ends up least significant here.
                BitArray bitArrayOfOnlineValue = new BitArray(valueBytes);
                // Bits are read from the highest index down to build a binary string with the most
                // significant bit first.
                for (int index = bitArrayOfOnlineValue.Count - 1; index >= 0; index--)
                {
                    valueAsString += (Convert.ToByte(bitArrayOfOnlineValue.Get(index))).ToString();
                }
                return (Convert.ToInt64(valueAsString, 2).ToString());
            }
            catch (System.Exception ex)
            {
                tracing.Exception(ex);
            }
            // A conversion failure shows the literal text "null" in the cell.
            return "null";
        }

        private void ChangeToErrorFont()
        {
            counterTextBox.ForeColor = Color.Red;
            counterTextBox.Font = editFont;
        }

        private bool ValidateCounterField()
        {
            if (counterTextBox.Text != string.Empty)
            {
                // Input is digits only with at most 10 characters, so it fits in Int64 without
                // overflow; text pasted past the key filter can still fail to parse.
                Int64 value;
                if (!Int64.TryParse(counterTextBox.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value))
                {
                    return false;
                }
                // maxValue is the largest 32-bit unsigned value, so anything accepted fits in the
                // four bytes.
                if (value < 0 || value > maxValue)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;

        }

        #endregion

        #region IGridValueProvider Members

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
            // An error shows the stored error text instead of the value read from the device.
            Cell.Value = HasError ? lastErrorText : GetValueString();
            var executionLevel = ActionManagerExecutionLevel.Client;
            if (actionManager != null)
            {
                executionLevel = actionManager.ExecutionLevel;
            }

            // Any execution level other than Client shows the cell in a read-only colour, even
            // online.
            if (HasError) // Error set as a cell's property allows another priviledge to this type of cell. It has the highest priority
            {
                Cell.Style.BackColor = ModuleGridControl.OnlineErrorWriteableBackColor;
            }
            else if (executionLevel != ActionManagerExecutionLevel.Client)
            {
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
            HasError = false;
            if (paramValue == null)
            {
                return;
            }
            // Only the first matching byte is replaced, and null slots are skipped.
            for (int index = 0; index < noOfBytes; index++)
            {
                if (parameterCounterBytes[index] != null && (paramValue.Parameter == parameterCounterBytes[index].Parameter))
                {
                    parameterCounterBytes[index] = paramValue;
                    break;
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

        private const Int64 minValue = 0;
        private readonly ITracing tracing;
        private Lanrovel.Services.Action.IActionManager actionManager;
        private string lastErrorText = "";
        private const int noOfBytes = 4;
        private bool isShiftInsertPressed;
        private const Int64 maxValue = 4294967295;
        private TextBox counterTextBox;                       
        private Font originalFont = null;          
        private readonly Font editFont;
        private readonly IParameterValue[] parameterCounterBytes;     
        private readonly ReadOnlyCollection<IParameterValue> parameters;

        #endregion

    }
}
