/*
 * Edits an analog value in a grid cell. The device holds a raw 16-bit integer, while the cell
 * shows and accepts a scaled decimal number. A second parameter selects the signal function, and
 * GetScaling turns its value into the raw span, raw offset, display span, display offset and
 * decimal count that both conversion directions use. GetValueString makes the cell text for
 * UpdateCell. During editing, the text box handlers check input with ValidateField against
 * minValue and maxValue. Return hands the text to WriteValue, which converts it back to a raw
 * value and starts a device write.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Action;
using Lanrovel.Services.Parameter;
using Unity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000Can.TabPages
{
    using System.Collections.ObjectModel; // System's ReadOnlyCollection, not Lanrovel.Engineering's
    /// <summary>
    /// Provides Values for Grigi cell
    /// </summary>
    internal class AnalogValueGridValueProvider : IGridValueProvider, IParameterResultNotification
    {

        #region Fields

        /// <summary>
        /// Accepts digits, at most one decimal separator, and at most two digits after the
        /// separator; the empty string also matches, and no sign or exponent is accepted. The
        /// separator is taken from the current culture when the type is first initialized. Example
        /// with '.' as the separator: "12.5" and "12." match, but "12.345" does not.
        /// </summary>
        private static readonly Regex RegXForFloatValue = 
            new Regex($"^[0-9]*[{Regex.Escape(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)}]?[0-9]?[0-9]?$");

        private readonly ITracing tracing;
        /// <summary>
        /// Created once and reused for every edit; BeginEdit places it in the grid's editor panel.
        /// </summary>
        private readonly TextBox editTextBox;
        /// <summary>
        /// Italic font used together with red text while the entry is invalid; originalFont is the
        /// font KeyPress restores.
        /// </summary>
        private readonly System.Drawing.Font editFont;
        private readonly System.Drawing.Font originalFont;
        /// <summary>
        /// Lower and upper bounds, in display units, for entered values. They come from
        /// GetScaling's display offset and from the offset plus the display span.
        /// </summary>
        private Double minValue;
        private Double maxValue;

        /// <summary>
        /// Text the cell shows while HasError is set; only SetError assigns it.
        /// </summary>
        private string lastErrorText = "";
        /// <summary>
        /// Fixed at construction to the raw value and the signal function, in that order.
        /// SetParameterValue matches incoming values against their Parameter entries.
        /// </summary>
        private readonly ReadOnlyCollection<IParameterValue> parameters;
        /// <summary>
        /// Current raw value from the device; SetError sets it to null, and GetValueString then
        /// returns an empty string.
        /// </summary>
        private IParameterValue parameterRawValue;
        /// <summary>
        /// Current signal function value; its Value selects the row of constants in GetScaling.
        /// </summary>
        private IParameterValue parameterSignalFunction;
        private IActionManager actionManager;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="parameterRawValue"></param>
        /// <param name="parameterSignalFunction"></param>
        public AnalogValueGridValueProvider(
            DataGridViewCell cell, 
            IParameterValue parameterRawValue, 
            IParameterValue parameterSignalFunction)
        {

            // ParameterManager is injected only when the system manager is initialized; otherwise
            // it stays unset.
            if (SystemManager.IsInitialized)
            {
                SystemManager.InjectServices(this);
            }

            // May be null; UpdateCell then treats the execution level as Online.
            actionManager = SystemManager.GetService<IActionManager>();

            // tracing has to be assigned before the GetScaling call below, because GetScaling
            // traces any exception it catches.
            this.tracing = SystemManager.GetTracing(this);
            this.Cell = cell;
            this.parameterRawValue = parameterRawValue;
            this.parameterSignalFunction = parameterSignalFunction;

            // Only the display span and display offset are kept here. With a missing or unlisted
            // signal function, GetScaling returns span 1 and offset 0, so entries are limited to
            // the range 0 through 1.
            GetScaling(out Double rangeRaw, out Double offsetRaw, out maxValue, out minValue, out Int32 digits);
            // Turns the span into the upper bound. Example for signal function "48": offset 4 and
            // span 16 give minValue 4 and maxValue 20; for "80", -200 and 1050 give -200 and 850.
            maxValue += minValue;
            List<IParameterValue> tmpList = new List<IParameterValue>() { parameterRawValue, parameterSignalFunction };
            parameters = tmpList.AsReadOnly();

            // MaxLength 8 bounds the typed text, and KeyPress compares against the same value to
            // decide whether to restore the normal font.
            this.editTextBox = new TextBox
            {
                Dock = DockStyle.Fill,
                Tag = cell,
                MaxLength = 8,
                BackColor = ModuleGridControl.OnlineWriteableBackColor
            };

            this.editTextBox.TextChanged += this.editTextBox_TextChanged;
            this.editTextBox.KeyPress += this.editTextBox_KeyPress;
            this.editTextBox.PreviewKeyDown += this.editTextBox_PreviewKeyDown;
            this.editTextBox.Validating += this.editTextBox_Validating;
            this.originalFont = this.editTextBox.Font;
            this.editFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Italic,
                System.Drawing.GraphicsUnit.Point, (byte)(0));

        }

        #region Properties

        /// <summary>
        /// ParameterManager
        /// </summary>
        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        /// <summary>
        /// The cell colum
        /// </summary>
        public DataGridViewCell Cell { get; private set; }

        /// <summary>
        /// Indicates if the cell has an error
        /// </summary>
        public bool HasError { get; protected set; }

        /// <summary>
        /// Clears both parameter values, so GetValueString returns "" until SetParameterValue
        /// stores new ones.
        /// </summary>
        public virtual void SetError(String errorText)
        {
            HasError = true;
            this.lastErrorText = errorText;
            this.parameterRawValue = null;
            this.parameterSignalFunction = null;
        }

        /// <summary>
        /// Indicates if the cell has to be updated
        /// </summary>
        public Boolean IsOnline { get; set; }

        #endregion

        #region Methods


        /// <summary>
        /// The cell text is the error text while HasError is set, otherwise the scaled value. Back
        /// color precedence is: error first; then any execution level other than Online, which
        /// gives read-only colors even for writable cells; then IsOnline combined with the cell's
        /// ReadOnly flag.
        /// </summary>
        public void UpdateCell()
        {
            // Default used when no action manager was available at construction.
            ActionManagerExecutionLevel actionExecutionLevel = ActionManagerExecutionLevel.Online;

            if (actionManager != null)
            {
                actionExecutionLevel = actionManager.ExecutionLevel;
            }

            this.Cell.Value = this.HasError ? this.lastErrorText : GetValueString();

            if (this.HasError)
            {
                this.Cell.Style.BackColor = this.Cell.ReadOnly ?
                                    ModuleGridControl.OnlineErrorReadonlyBackColor :
                                    ModuleGridControl.OnlineErrorWriteableBackColor;

                return;
            }
            else if (ActionManagerExecutionLevel.Online != actionExecutionLevel)
            {
                this.Cell.Style.BackColor = this.IsOnline ? ModuleGridControl.OnlineReadonlyBackColor :
                                                            ModuleGridControl.OfflineReadonlyBackColor;
                return;
            }
            else if (this.IsOnline)
            {
                this.Cell.Style.BackColor = this.Cell.ReadOnly ? ModuleGridControl.OnlineReadonlyBackColor :
                                                                    ModuleGridControl.OnlineWriteableBackColor;
            }
            else
            {
                this.Cell.Style.BackColor = this.Cell.ReadOnly ? ModuleGridControl.OfflineReadonlyBackColor :
                                                                    ModuleGridControl.OfflineWriteableBackColor;
            }
        }

        /// <inheritdoc />
        public void BeginEdit()
        {
            // The edit starts from the cell's current text, which is either the scaled value or
            // the error text.
            this.editTextBox.Text = this.Cell.Value.ToString();

            if (this.HasError)
            {
                this.editTextBox.BackColor = ModuleGridControl.OnlineErrorWriteableBackColor;
            }
            else if (this.IsOnline)
            {
                this.editTextBox.BackColor = ModuleGridControl.OnlineWriteableBackColor;
            }
            else
            {
                this.editTextBox.BackColor = ModuleGridControl.OfflineWriteableBackColor;
            }

            // Clearing the panel first leaves this text box as its only control.
            this.Cell.DataGridView.EditorPanel().Controls.Clear();
            this.Cell.DataGridView.EditorPanel().Controls.Add(this.editTextBox);
        }

        /// <inheritdoc />
        public void EndEdit()
        {
        }

        /// <inheritdoc />
        public void SetFocus()
        {
        }

        /// <inheritdoc />
        public ReadOnlyCollection<IParameterValue> Parameters => parameters;

        /// <summary>
        /// A null value or a null parameter puts the cell in error and refreshes it. Values are
        /// matched against the parameters given at construction, so they are stored again after
        /// SetError.
        /// </summary>
        public void SetParameterValue(IParameterValue onlineValue)
        {
            // If Parameter Value null or Parameter null -> Error!!
            if ((onlineValue == null) || (onlineValue.Parameter == null) || (parameters[0] == null))
            {
                // The cell then shows lastErrorText, which still holds whatever SetError last
                // stored, initially an empty string.
                this.HasError = true;
                UpdateCell();
                return;
            }

            // Any non-null value that has a Parameter clears the error, even a value that matches
            // neither parameter.
            HasError = false;

            // Matching uses the parameters captured at construction, so it still works after
            // SetError has nulled the fields.
            if (onlineValue.Parameter == parameters[0].Parameter)
            {
                // A new raw value is stored without redrawing the cell.
                this.parameterRawValue = onlineValue;
            }
            else if ((parameters[1] != null) && (onlineValue.Parameter == parameters[1].Parameter))
            {
                this.parameterSignalFunction = onlineValue;
                // A new signal function changes the scaling, so the bounds are recomputed exactly
                // as in the constructor before the cell is redrawn.
                GetScaling(out Double rangeRaw, out Double offsetRaw, out maxValue, out minValue, out Int32 digits);
                maxValue += minValue;
                UpdateCell();
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Runs when focus is about to leave the text box. An invalid entry cancels the focus
        /// change, empties the box and keeps focus in it; the emptied text then passes validation.
        /// </summary>
        private void editTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!ValidateField())
            {
                this.ChangeToErrorFont();
                e.Cancel = true;
                this.editTextBox.Clear();
                this.editTextBox.Focus();
            }
        }

        /// <summary>
        /// Filters typed characters before they reach the text. Digits, the culture's decimal
        /// separator, '.', Backspace and Enter pass, and everything else is swallowed through
        /// Handled. Format and range are checked by ValidateField.
        /// </summary>
        private void editTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Restores the normal look on each key unless the box is full; TextChanged sets the
            // error look again if the resulting text is invalid.
            if (this.editTextBox.Text.Length != this.editTextBox.MaxLength)
            {
                this.editTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
                this.editTextBox.Font = this.originalFont;
            }

            //Acceptable key 0-9 and decimal symbol
            if ((e.KeyChar >= '0' && e.KeyChar <= '9') ||
                (e.KeyChar == NumberFormatInfo.CurrentInfo.NumberDecimalSeparator[0]) ||
                (e.KeyChar == (char)Keys.Back) ||
                (e.KeyChar == (char)Keys.Enter) ||
                (e.KeyChar == '.'))
            {
                // Enter only re-validates here; the write itself happens in PreviewKeyDown.
                if (e.KeyChar == (char)Keys.Enter)
                {
                    if (!ValidateField())
                    {
                        this.ChangeToErrorFont();
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Re-validates after every change so the error look follows the text. It never restores
        /// the normal look itself; KeyPress does that.
        /// </summary>
        private void editTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!ValidateField())
            {
                this.ChangeToErrorFont();
            }
        }

        /// <summary>
        /// Return is the only key that commits. Valid text goes to WriteValue, while invalid text
        /// keeps the error look and nothing is written.
        /// </summary>
        private void editTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
            {
                return;
            }

            if (!ValidateField())
            {
                this.ChangeToErrorFont();
                return;
            }

            WriteValue(this.editTextBox.Text);
        }

        /// <summary>
        /// Writes the raw value
        /// </summary>
        /// <param name="newValue"></param>
        private void WriteValue(string newValue)
        {
            // Empty text passes ValidateField but writes nothing.
            if (string.IsNullOrEmpty(newValue))
            {
                return;
            }

            // Parsing here uses CultureSettings.RegionalSettings, while ValidateField parsed with
            // the current culture.
            Double value = Convert.ToDouble(newValue, CultureSettings.RegionalSettings);
            Int32 digits;

            // Get raw value from human readable
            if (GetScaling(out Double rangeRaw, out Double offsetRaw, out Double range, out Double offset, out digits))
            {
                value = Math.Round(value, digits);

                // Inverse of GetValueString: raw = (value - offset) * rangeRaw / range +
                // offsetRaw. Example for "16": 5 gives (5 - 0) * 27648 / 10 + 0 = 13824. Example
                // for "80": 25 gives (25 + 200) * 10500 / 1050 - 2000 = 250.
                value -= offset;
                value *= rangeRaw;
                value /= range;
                value += offsetRaw;
                // Math.Round rounds halves to the nearest even number by default, so 2.5 becomes
                // 2. Convert.ToInt16 on the next step throws OverflowException for results outside
                // -32768 to 32767.
                value = Math.Round(value);

                // PVO value must be 16 bits
                Int16 rawValue = Convert.ToInt16(value);

                // Write to device
                IParameterValue pvoToWrite = ParameterManager.CreateParameterValue(parameterRawValue.Parameter, rawValue, null);
                // Stores the written value locally before the write starts. It matches
                // parameters[0] because it was created from the raw value's Parameter.
                SetParameterValue(pvoToWrite);
                // This object receives the write result, but NotifyFinished does nothing with it.
                ParameterManager.StartWrite(this, pvoToWrite);
            }
        }

        /// <summary>
        /// Helper for Validating
        /// </summary>
        private void ChangeToErrorFont()
        {
            this.editTextBox.ForeColor = System.Drawing.Color.Red;
            this.editTextBox.Font = this.editFont;
        }

        /// <summary>
        /// Helper for KeyPress
        /// </summary>
        /// <returns></returns>
        private bool ValidateField()
        {
            // Format is checked first, so text the pattern rejects fails before any parsing.
            if (!RegXForFloatValue.IsMatch(this.editTextBox.Text))
            {
                return false;
            }

            // Empty text passes, so clearing the box is never flagged as an error.
            if (!string.IsNullOrEmpty(this.editTextBox.Text))
            {
                // Parsing uses the current culture, the same culture the pattern's separator came
                // from.
                if (!Double.TryParse(this.editTextBox.Text, NumberStyles.Float | NumberStyles.AllowThousands,
                        NumberFormatInfo.CurrentInfo, out Double currentlyEnteredValue))
                {
                    return false;
                }

                // Both bounds are inclusive. With minValue 4 and maxValue 20, the values 4 and 20
                // pass and 3.99 fails.
                if ((currentlyEnteredValue < this.minValue) || (currentlyEnteredValue > this.maxValue))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Converts the rawValue read from the device into an human readable value
        /// </summary>
        /// <returns></returns>
        private string GetValueString()
        {
            try
            {

                // An empty cell text stands for no raw value, including after SetError.
                if (parameterRawValue == null || parameterRawValue.Value == null)
                {
                    return "";
                }

                Double result = Convert.ToDouble(parameterRawValue.Value);

                // With no listed scaling, the raw number is shown unchanged.
                if (!GetScaling(out Double rangeRaw, out Double offsetRaw, out Double range, out Double offset, out Int32 digits))
                {
                    return result.ToString(CultureSettings.RegionalSettings);
                }

                // display = (raw - offsetRaw) * range / rangeRaw + offset, then rounded to digits.
                // Example for "16": raw 13824 gives 13824 * 10 / 27648 = 5. Example for "82": raw
                // 100 gives (100 + 600) * 310 / 3100 - 60 = 10.
                result -= offsetRaw;
                result *= range;
                result /= rangeRaw;
                result += offset;
                result = Math.Round(result, digits);

                // Format result 
                return result.ToString(CultureSettings.RegionalSettings);
            }
            catch
            {
                // Any failure, such as a raw value that does not convert to Double, leaves the
                // cell blank.
                return "";
            }
        }

        /// <summary>
        /// Gets the scaling values based on the signal function
        /// </summary>
        /// <param name="rangeRaw"> </param>
        /// <param name="offsetRaw"> </param>
        /// <param name="range"></param>
        /// <param name="offset"></param>
        /// <param name="digits"></param>
        /// <returns> </returns>
        private Boolean GetScaling(out Double rangeRaw, out Double offsetRaw, out Double range, out Double offset, out Int32 digits)
        {
            // The signal function's Value text picks one row of constants, and stacked case labels
            // share the row below them. Each listed row returns true. The default and the catch
            // both return identity scaling (spans 1, offsets 0, no decimals) with false, which
            // callers read as unknown scaling.
            try
            {
                // A null signal function or a null Value throws here and is handled by the catch,
                // which gives identity scaling.
                String pval = this.parameterSignalFunction.Value.ToString();

                switch (pval)
                {
                    case "16": //C3476-00016
                        rangeRaw = 27648;
                        offsetRaw = 0;
                        range = 10;
                        offset = 0;
                        digits = 2;
                        return true;
                    case "32": //C3476-00032
                        rangeRaw = 16384;
                        offsetRaw = 0;
                        range = 10;
                        offset = 0;
                        digits = 2;
                        return true;
                    case "48": //C3476-00048
                        rangeRaw = 27648;
                        offsetRaw = 0;
                        range = 16;
                        offset = 4;
                        digits = 2;
                        return true;
                    case "49": //C3476-00049
                        rangeRaw = 27648;
                        offsetRaw = 0;
                        range = 20;
                        offset = 0;
                        digits = 2;
                        return true;
                    case "64": //C3476-00064
                        rangeRaw = 16384;
                        offsetRaw = 0;
                        range = 16;
                        offset = 4;
                        digits = 2;
                        return true;
                    case "65": //C3476-00065
                        rangeRaw = 16384;
                        offsetRaw = 0;
                        range = 20;
                        offset = 0;
                        digits = 2;
                        return true;
                    case "80": //C3476-00080
                    case "81": //C3476-00081
                    case "88": //C3476-00088
                    case "89": //C3476-00089
                    case "96": //C3476-00096
                    case "97": //C3476-00097
                        rangeRaw = 10500;
                        offsetRaw = -2000;
                        range = 1050;
                        offset = -200;
                        digits = 0;
                        return true;
                    case "82": //C3476-00082
                    case "83": //C3476-00083
                    case "90": //C3476-00090
                    case "91": //C3476-00091
                    case "98": //C3476-00098
                    case "99": //C3476-00099
                        rangeRaw = 3100;
                        offsetRaw = -600;
                        range = 310;
                        offset = -60;
                        digits = 0;
                        return true;
                    case "112": //C3476-00112
                    case "128": //C3476-00128
                        rangeRaw = 32767;
                        offsetRaw = 0;
                        range = 60;
                        offset = 0;
                        digits = 2;
                        return true;
                    case "113": //C3476-00113
                    case "129": //C3476-00129
                        rangeRaw = 32767;
                        offsetRaw = 0;
                        range = 600;
                        offset = 0;
                        digits = 2;
                        return true;
                    case "114": //C3476-00114
                    case "130": //C3476-00130
                        rangeRaw = 32767;
                        offsetRaw = 0;
                        range = 3000;
                        offset = 0;
                        digits = 2;
                        return true;
                    case "115": //C3476-00115
                        rangeRaw = 32767;
                        offsetRaw = 0;
                        range = 6000;
                        offset = 0;
                        digits = 2;
                        return true;
                    case "144": //C3476-00144
                    case "160": //C3476-00160
                        rangeRaw = 6000;
                        offsetRaw = 0;
                        range = 60;
                        offset = 0;
                        digits = 2;
                        return true;
                    case "145": //C3476-00145
                    case "161": //C3476-00161
                        rangeRaw = 6000;
                        offsetRaw = 0;
                        range = 600;
                        offset = 0;
                        digits = 2;
                        return true;
                    case "146": //C3476-00146
                    case "162": //C3476-00162
                        rangeRaw = 30000;
                        offsetRaw = 0;
                        range = 3000;
                        offset = 0;
                        digits = 2;
                        return true;
                    case "176": //C3476-00176
                    case "192": //C3476-00192
                        rangeRaw = 14100;
                        offsetRaw = -2100;
                        range = 1410;
                        offset = -210;
                        digits = 1;
                        return true;
                    case "177": //C3476-00177
                    case "193": //C3476-00193
                        rangeRaw = 16420;
                        offsetRaw = -2700;
                        range = 1642;
                        offset = -270;
                        digits = 1;
                        return true;
                    case "178": //C3476-00178
                    case "194": //C3476-00194
                        rangeRaw = 15700;
                        offsetRaw = -2700;
                        range = 1570;
                        offset = -270;
                        digits = 1;
                        return true;
                    case "179": //C3476-00179
                    case "180": //C3476-00180
                    case "195": //C3476-00195
                    case "196": //C3476-00196
                        rangeRaw = 18190;
                        offsetRaw = -500;
                        range = 1819;
                        offset = -50;
                        digits = 1;
                        return true;
                    case "181": //C3476-00181
                    case "197": //C3476-00197
                        rangeRaw = 6700;
                        offsetRaw = -2700;
                        range = 670;
                        offset = -270;
                        digits = 1;
                        return true;
                    case "182": //C3476-00182
                    case "198": //C3476-00198
                        rangeRaw = 18200;
                        offsetRaw = 0;
                        range = 1820;
                        offset = 0;
                        digits = 1;
                        return true;
                    case "183": //C3476-00183
                        rangeRaw = 23150;
                        offsetRaw = 0;
                        range = 2315;
                        offset = 0;
                        digits = 1;
                        return true;
                    case "184": //C3476-00184
                    case "200": //C3476-00200
                        rangeRaw = 12700;
                        offsetRaw = -2700;
                        range = 1270;
                        offset = -270;
                        digits = 1;
                        return true;
                    case "185": //C3476-00185
                    case "201": //C3476-00201
                        rangeRaw = 11000;
                        offsetRaw = -2000;
                        range = 1100;
                        offset = -200;
                        digits = 1;
                        return true;
                    case "199": //C3476-00199
                        rangeRaw = 23150;
                        offsetRaw = 0;
                        range = 2315;
                        offset = 0;
                        digits = 1;
                        return true;
                    // Any text not listed above falls through to identity scaling.
                    default:
                        rangeRaw = 1;
                        offsetRaw = 0;
                        range = 1;
                        offset = 0;
                        digits = 0;
                        return false;
                }
            }
            catch (Exception e)
            {
                tracing.Exception(e);
                rangeRaw = 1;
                offsetRaw = 0;
                range = 1;
                offset = 0;
                digits = 0;
                return false;
            }
        }

        #endregion

        #region IParameterResultNotification Implementation
        /// <summary>
        /// NotifyFinished
        /// </summary>
        /// <param name="result"> </param>
        public void NotifyFinished(IParameterResult result)
        {
        }

        #endregion
    }
}
