/*
 * Edits a grid cell that shows a parameter value scaled by a fixed factor, using a text box placed
 * in the grid's editor panel. BeginEdit fills and focuses the box and attaches its handlers, and
 * EndEdit cancels the grid edit and detaches them, so the two must be paired. Typed text is
 * checked on every change against a number pattern and an inclusive range, with red italic text
 * marking invalid input. Enter, or the box losing focus, commits: the text is divided by the
 * factor and written through the parameter manager.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000Can.TabPages
{
    internal class MultiplyContentGridvalueProvider : BaseGridValueProvider, IParameterResultNotification
    {
        private readonly TextBox counterTextBox;
        private readonly Font editFont;
        private readonly double valueToBeMultiplied;
        private readonly Font originalFont;
        /// <summary>
        /// Accepts digits with at most one dot and at most one digit after it, e.g. "12.5" or
        /// "12.", but not "12.55"; the empty string also matches, so emptiness is rejected
        /// separately.
        /// </summary>
        private static readonly Regex regXForFloatValue = new Regex("^[0-9]*[.]?[0-9]?$");
        private readonly int minCellValue;
        private readonly long maxCellValue;
        private readonly long maxCodeValue;
        /// <summary>
        /// Set when Shift+Insert is pressed so the next TextChanged puts back the text from before
        /// the paste.
        /// </summary>
        private bool isShiftInsertPressed = false;
        /// <summary>
        /// Text captured at the end of BeginEdit; IsValueChanged compares against it so an
        /// unchanged commit writes nothing.
        /// </summary>
        private string previousSelection = string.Empty;

        public MultiplyContentGridvalueProvider(DataGridViewCell cell, IParameterValue parameter, double valueToBeMultiplied, int minCellValue, long maxCellValue, long maxCodeValue)
            : base(cell, parameter)
        {
            this.minCellValue = minCellValue;
            this.maxCellValue = maxCellValue;
            this.maxCodeValue = maxCodeValue;
            this.valueToBeMultiplied = valueToBeMultiplied;
            this.counterTextBox = new TextBox()
            {
                Dock = DockStyle.Fill,
                Tag = cell,
                MaxLength = 8,
                BackColor = ModuleGridControl.OnlineWriteableBackColor
            };
            this.originalFont = counterTextBox.Font;
            // Used together with a red fore color to flag invalid input; KeyPress switches back to
            // originalFont.
            this.editFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
        }


        public override void BeginEdit()
        {
            this.counterTextBox.Text = Convert.ToString(Cell.Value);
            Cell.DataGridView.EditorPanel().Controls.Clear();
            Cell.DataGridView.EditorPanel().Controls.Add(this.counterTextBox);
            const int index = 0;
            if (Cell.DataGridView.EditorPanel().Controls[index] is TextBox)
            {
                Cell.DataGridView.EditorPanel().Controls[index].Focus();
                (Cell.DataGridView.EditorPanel().Controls[index] as System.Windows.Forms.TextBox).SelectAll();
            }

            this.counterTextBox.TextChanged += new System.EventHandler(this.counterTextBox_TextChanged);
            this.counterTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.counterTextBox_KeyPress);
            this.counterTextBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.counterTextBox_PreviewKeyDown);
            this.counterTextBox.Validating += new CancelEventHandler(this.counterTextBox_Validating);

            previousSelection = this.counterTextBox.Text;
        }

        public override void EndEdit()
        {
            if (Cell != null)
            {
                Cell.DataGridView.CancelEdit();
            }
            if (this.counterTextBox == null)
            {
                return;
            }
            // Removing a fresh delegate instance works because delegate equality is by target and
            // method, so these detach the handlers BeginEdit attached.
            this.counterTextBox.TextChanged -= new System.EventHandler(this.counterTextBox_TextChanged);
            this.counterTextBox.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.counterTextBox_KeyPress);
            this.counterTextBox.PreviewKeyDown -= new System.Windows.Forms.PreviewKeyDownEventHandler(this.counterTextBox_PreviewKeyDown);
            this.counterTextBox.Validating -= new CancelEventHandler(this.counterTextBox_Validating);
        }

        public bool IsValueChanged
        {
            get { return previousSelection != counterTextBox.Text; }
        }

        private void counterTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Escape drops the typed text and closes the editor without writing.
            if (e.KeyCode == Keys.Escape)
            {
                this.Cell.DataGridView.CancelEdit();
                this.Cell.DataGridView.EndEdit();
                return;
            }
            else if (e.Shift && e.KeyCode == Keys.Insert)
            {
                // Saves the text before the paste in Tag, which until now held the cell;
                // TextChanged restores it and moves the caret to the end.
                isShiftInsertPressed = true;
                this.counterTextBox.Tag = this.counterTextBox.Text;
                return;
            }

            if (e.KeyCode != Keys.Return)
            {
                return;
            }

            // Enter always ends the edit; only valid text is written, and invalid text just turns
            // red first.
            if (!ValidateCounterField())
            {
                ChangeToErrorFont();
            }
            else
            {
                WriteValue(counterTextBox.Text);
            }

            this.Cell.DataGridView.EndEdit();
        }

        private void counterTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!ValidateCounterField())
            {
                this.ChangeToErrorFont();
                // Cancelling keeps focus in the box, and the invalid text is cleared so the user
                // starts over.
                e.Cancel = true;
                this.counterTextBox.Clear();
                this.counterTextBox.Focus();
                return;
            }
            this.WriteValue(this.counterTextBox.Text);
            this.Cell.DataGridView.EndEdit();
        }

        private void counterTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any key below the 8-character limit clears a previous error look before the new
            // character is judged.
            if (counterTextBox.Text.Length != counterTextBox.MaxLength)
            {
                counterTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
                counterTextBox.Font = originalFont;
            }

            if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                // Besides digits, only backspace (8), Enter and '.' reach the text box; every
                // other character is swallowed via Handled.
                if (e.KeyChar != 8 && e.KeyChar != '\r' && e.KeyChar != '.')
                {
                    if (!ValidateCounterField())
                    {
                        ChangeToErrorFont();
                    }
                    e.Handled = true;
                    return;
                }
            }

            if (e.KeyChar == '\r' && !ValidateCounterField())
            {
                ChangeToErrorFont();
            }
        }

        private void counterTextBox_TextChanged(object sender, EventArgs e)
        {
            if (isShiftInsertPressed)
            {
                isShiftInsertPressed = false;
                this.counterTextBox.Text = Convert.ToString(counterTextBox.Tag);
                this.counterTextBox.Select(this.counterTextBox.TextLength, 0);
                return;
            }
            if (!ValidateCounterField())
            {
                ChangeToErrorFont();
            }
        }

        protected override String GetValueString(IParameterValue parameterValue)
        {
            // An invalid value shows an empty cell and marks the provider as in error.
            if (!parameterValue.IsValid)
            {
                SetError("");
                return "";
            }

            if (parameterValue != null)
            {
                // A null value falls back to the parameter's default; the product is rounded to a
                // whole number with Math.Round's default to-even rule, e.g. 25 × 4 gives "100" and
                // 0.625 × 4 = 2.5 gives "2".
                return Convert.ToString(Math.Round(Convert.ToDouble(parameterValue.Value ?? parameterValue.Parameter.DefaultValue.Value) * this.valueToBeMultiplied, 0));
            }
            else
            {
                return "0";
            }
        }

        private void ChangeToErrorFont()
        {
            counterTextBox.ForeColor = System.Drawing.Color.Red;
            counterTextBox.Font = this.editFont;
        }

        private Boolean ValidateCounterField()
        {
            if (!regXForFloatValue.IsMatch(this.counterTextBox.Text))
            {
                return false;
            }
            if (!string.IsNullOrEmpty(this.counterTextBox.Text))
            {
                double value;
                if (!double.TryParse(this.counterTextBox.Text, out value))
                {
                    return false;
                }
                // Both bounds are inclusive; double.TryParse reads the text with the current
                // culture's number format.
                if (value < minCellValue || value > maxCellValue)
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

        private void WriteValue(string newValue)
        {
            if (!IsValueChanged)
            {
                return;
            }
            try
            {
                // The cell takes the new text before conversion, so if conversion fails below, the
                // cell still shows it while nothing is written.
                Cell.Value = newValue;
                // Reverses the display scaling: text / factor rounded to one decimal, then
                // Convert.ToUInt32 rounds to the nearest integer (ties to even) and ChangeType
                // matches the parameter's data type. Example: "100" with factor 4 gives 25; "10"
                // gives 2.5, which becomes 2. Negative results raise OverflowException, traced
                // below.
                var value = Convert.ChangeType(Convert.ToUInt32(Math.Round(Convert.ToDouble(Cell.Value) / this.valueToBeMultiplied, 1)), ParameterValue.Parameter.ValueDataType);
                var parameter = ParameterManager.CreateParameterValue(ParameterValue.Parameter, value, null);
                this.SetParameterValue(parameter);
                ParameterManager.StartWrite(this, parameter);
            }
            catch (Exception ex)
            {
                Tracing.Exception(ex);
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
