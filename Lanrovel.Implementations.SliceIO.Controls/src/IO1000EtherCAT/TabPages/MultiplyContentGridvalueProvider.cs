/*
 * Edits a numeric parameter through a text box in the grid's editor panel, showing the stored
 * value multiplied by a factor and writing the typed value back divided by that factor. BeginEdit
 * places the text box in the panel and attaches key, text and validation handlers, and EndEdit
 * detaches them. Input is checked against a pattern and an inclusive range as it is typed, with
 * invalid text shown in a red italic font. Enter or leaving the box writes the value only when it
 * differs from the text present when editing began. The write result comes back through
 * NotifyFinished, which only traces errors.
 */
using Lanrovel.Model.Parameter;
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.TabPages
{
    internal class MultiplyContentGridvalueProvider : BaseGridValueProvider, IParameterResultNotification
    {
        readonly TextBox counterTextBox;
        readonly System.Drawing.Font editFont;
        readonly int minCellValue;
        readonly long maxCellValue;
        readonly long maxCodeValue;
        readonly double valueToBeMultiplied;
        readonly System.Drawing.Font originalFont;
        bool isShiftInsertPressed;
        /// <summary>
        /// Accepts digits, at most one dot and at most one digit after it, so "12.5" passes and
        /// "12.55" does not; the empty string also matches here but is rejected later.
        /// </summary>
        static readonly Regex regXForFloatValue = new Regex("^[0-9]*[.]?[0-9]?$");
        string previousSelection = string.Empty;
        public MultiplyContentGridvalueProvider(DataGridViewCell cell, IParameterValue parameter, double valueToBeMultiplied, int minCellValue, long maxCellValue, long maxCodeValue) : base(cell, parameter)
        {
            this.minCellValue = minCellValue;
            this.maxCellValue = maxCellValue;
            this.maxCodeValue = maxCodeValue;
            this.valueToBeMultiplied = valueToBeMultiplied;
            // One text box is created per provider and reused for every edit; its Tag starts as
            // the cell and is later used by Shift+Insert to hold text.
            counterTextBox = new TextBox
            {
                Dock = DockStyle.Fill,
                Tag = cell,
                MaxLength = 8,
                BackColor = ModuleGridControl.OnlineWriteableBackColor
            };
            originalFont = counterTextBox.Font;
            editFont = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, (byte)0);
        }
        public override void BeginEdit()
        {
            int cells = 0;
            counterTextBox.Text = Convert.ToString(Cell.Value);
            Cell.DataGridView.EditorPanel().Controls.Clear();
            Cell.DataGridView.EditorPanel().Controls.Add(counterTextBox);
            if (Cell.DataGridView.EditorPanel().Controls[cells] is TextBox)
            {
                Cell.DataGridView.EditorPanel().Controls[cells].Focus();
                (Cell.DataGridView.EditorPanel().Controls[cells] as TextBox).SelectAll();
            }
            // Handlers are added on every BeginEdit and removed in EndEdit, so the two must stay
            // paired or a second edit would fire each handler twice.
            counterTextBox.TextChanged += counterTextBox_TextChanged;
            counterTextBox.KeyPress += counterTextBox_KeyPress;
            counterTextBox.PreviewKeyDown += counterTextBox_PreviewKeyDown;
            counterTextBox.Validating += counterTextBox_Validating;
            // This snapshot is what IsValueChanged compares against, so it must be taken after the
            // text is loaded from the cell.
            previousSelection = counterTextBox.Text;
        }
        public override void EndEdit()
        {
            if (Cell != null)
            {
                Cell.DataGridView.CancelEdit();
            }
            counterTextBox.TextChanged -= counterTextBox_TextChanged;
            counterTextBox.KeyPress -= counterTextBox_KeyPress;
            counterTextBox.PreviewKeyDown -= counterTextBox_PreviewKeyDown;
            counterTextBox.Validating -= counterTextBox_Validating;
        }
        public bool IsValueChanged => previousSelection != counterTextBox.Text;
        void counterTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Cell.DataGridView.CancelEdit();
                Cell.DataGridView.EndEdit();
                return;
            }
            // Shift+Insert saves the current text so that the TextChanged caused by the paste can
            // put it back, which discards pasted content.
            if (e.Shift && e.KeyCode == Keys.Insert)
            {
                isShiftInsertPressed = true;
                counterTextBox.Tag = counterTextBox.Text;
                return;
            }
            if (e.KeyCode == Keys.Return)
            {
                // Enter ends the edit whether or not the text is valid; invalid text is only
                // marked and not written.
                if (!ValidateCounterField())
                {
                    ChangeToErrorFont();
                }
                else
                {
                    WriteValue(counterTextBox.Text);
                }
                Cell.DataGridView.EndEdit();
            }
        }
        void counterTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!ValidateCounterField())
            {
                ChangeToErrorFont();
                e.Cancel = true;
                // Cancelling keeps focus in the box, and clearing leaves it empty, which fails
                // validation again until a valid number is typed.
                counterTextBox.Clear();
                counterTextBox.Focus();
            }
            else
            {
                WriteValue(counterTextBox.Text);
                Cell.DataGridView.EndEdit();
            }
        }
        void counterTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The normal font and color are restored before each key, except when the text is at
            // the 8-character limit.
            if (counterTextBox.Text.Length != counterTextBox.MaxLength)
            {
                counterTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
                counterTextBox.Font = originalFont;
            }
            // Key 8 is backspace; every other character apart from digits, Enter and '.' is
            // swallowed.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '\r') && (e.KeyChar != '.'))
            {
                if (!ValidateCounterField())
                {
                    ChangeToErrorFont();
                }
                e.Handled = true;
            }
            else if ((e.KeyChar == '\r') && !ValidateCounterField())
            {
                ChangeToErrorFont();
            }
        }
        void counterTextBox_TextChanged(object sender, EventArgs e)
        {
            if (isShiftInsertPressed)
            {
                isShiftInsertPressed = false;
                // Setting Text raises TextChanged again, but the flag is already cleared, so that
                // second call only validates the restored text.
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
        protected override string GetValueString(IParameterValue parameterValue)
        {
            // An invalid parameter puts the provider into its error state with empty error text
            // and shows an empty cell; a null parameter shows "0".
            if (parameterValue != null && !parameterValue.IsValid)
            {
                SetError("");
                return "";
            }
            // Math.Round to zero digits rounds halves to even, so a raw value of 5 with factor 0.5
            // gives 2.5 and shows "2".
            return parameterValue != null ? Convert.ToString(
                Math.Round(
                (Convert.ToDouble(parameterValue.Value ?? parameterValue.Parameter.DefaultValue.Value) * valueToBeMultiplied), 0)) : "0";
        }
        void ChangeToErrorFont()
        {
            counterTextBox.ForeColor = System.Drawing.Color.Red;
            counterTextBox.Font = editFont;
        }
        /// <summary>
        /// Returns true only for non-empty text that matches the pattern, parses as a double and
        /// lies within minCellValue..maxCellValue inclusive.
        /// </summary>
        bool ValidateCounterField()
        {
            if (!regXForFloatValue.IsMatch(counterTextBox.Text))
            {
                return false;
            }
            if (!string.IsNullOrEmpty(counterTextBox.Text))
            {
                double inputValue;
                if (!double.TryParse(counterTextBox.Text, out inputValue))
                {
                    return false;
                }
                if (inputValue < minCellValue || inputValue > maxCellValue)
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
        void WriteValue(string newValue)
        {
            if (!IsValueChanged)
            {
                return;
            }
            try
            {
                Cell.Value = newValue;
                // The shown value is divided by the factor, rounded to one decimal, then converted
                // to UInt32, which rounds to a whole number; with factor 10, "50" becomes 5. The
                // result is converted to the parameter's own data type.
                var valueToWrite = Convert.ChangeType(Convert.ToUInt32(Math.Round(Convert.ToDouble(Cell.Value) / valueToBeMultiplied, 1)), ParameterValue.Parameter.ValueDataType);
                var parameterValue = ParameterManager.CreateParameterValue(ParameterValue.Parameter, valueToWrite);
                SetParameterValue(parameterValue);
                // This provider is passed as the notification target, so the result arrives in
                // NotifyFinished.
                ParameterManager.StartWrite(this, parameterValue);
            }
            catch (Exception exception)
            {
                Tracing.Exception(exception);
            }
        }
        public void NotifyFinished(IParameterResult result)
        {
            if (result.HasError)
            {
                Tracing.Error("Error writing parameter's: {0} value. Error: {1}", result.Parameter.DisplayName, result.Error.ToString());
            }
        }
    }
}
