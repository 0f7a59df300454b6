using System;
using System.Windows.Forms;

using LanrovelEngineering = Lanrovel.Engineering;
using LanrovelParameter = Lanrovel.Model.Parameter;
using LanrovelAction = Lanrovel.Services.Action;
using LanrovelUnity = Unity;
using LanrovelServices = Lanrovel.Engineering.SystemManager;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.TabPages
{
    /// <summary>
    /// DataGridView's cell style provider for bit values.
    /// </summary>
    internal class BitGridValueProvider : BaseGridValueProvider, LanrovelParameter.IParameterResultNotification
    {
        #region Fields

        /// <summary>
        /// Indicates whether the value changed by keyboard input.
        /// </summary>
        private bool selectedByKey;

        /// <summary>
        /// The control which provides the cell.
        /// Is ComboBox in this DataGridView' cell type.
        /// </summary>
        private ComboBox control;

        /// <summary>
        /// The bit represented by this grid cell..
        /// </summary>
        private readonly int bitMask;

        /// <summary>
        /// The text to display for the 0-value of the bit
        /// </summary>
        private readonly string value0Text;

        /// <summary>
        /// The text to display for the 1-value of the bit
        /// </summary>
        private readonly string value1Text;

        /// <summary>
        /// The string that indicates the previous value
        /// To determine if a value has changed or not
        /// </summary>
        private string previousSelection = string.Empty;
        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the BitGridValueProvider class.
        /// </summary>
        /// <param name="cell">The cell to provide.</param>
        /// <param name="parameterValue">The parameter related to the cell.</param>
        /// <param name="bit">The bit represented by this grid cell.</param>
        /// <param name="value0Text">The text to display for the 0-value of the bit.</param>
        /// <param name="value1Text">The text to display for the 1-value of the bit.</param>
        public BitGridValueProvider(DataGridViewCell cell, LanrovelParameter.IParameterValue parameterValue, int bit, string value0Text, string value1Text)
            : base(cell, parameterValue)
        {
            this.value0Text = value0Text;
            this.value1Text = value1Text;
            // Example: bit 3 gives mask 0x08. Bit must be within 0..31, because C# masks the shift
            // count to five bits for int.
            this.bitMask = 1 << bit;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Begins to edit the contents of the cell with a custom DataGridView.
        /// In this case the parameter's value is displayed by a combobox.
        /// </summary>
        public override void BeginEdit()
        {
            // Editing is skipped for read-only cells or without a parameter definition, so control
            // may stay null. EndEdit checks for that.
            if (this.Cell == null)
                return;
            if (this.Cell.ReadOnly)
                return;

            if (this.ParameterValue == null)
                return;
            if (this.ParameterValue.Parameter == null)
                return;

            control = new ComboBox();
            control.Dock = DockStyle.Fill;
            control.DropDownStyle = ComboBoxStyle.DropDownList;
            control.Tag = this.Cell;

            if (this.HasError)
                control.BackColor = ModuleGridControl.OnlineErrorWriteableBackColor;
            else if (this.IsOnline)
                control.BackColor = ModuleGridControl.OnlineWriteableBackColor;
            else
                control.BackColor = ModuleGridControl.OfflineWriteableBackColor;

            control.Items.Add(this.value0Text);
            control.Items.Add(this.value1Text);
            // FindString does a case-insensitive prefix match against the displayed text. The cell
            // must already hold value0Text or value1Text, or SelectedItem is null at the end of
            // this method.
            control.SelectedIndex = control.FindString(Convert.ToString(this.Cell.Value));

            // Cell in edit mode
            control.KeyDown += new KeyEventHandler(control_KeyDown);

            control.PreviewKeyDown += new PreviewKeyDownEventHandler(control_PreviewKeyDown);
            control.SelectedIndexChanged += control_SelectedIndexChanged;

            // Any editor left by another provider is removed, so Controls[0] is always this combo
            // box.
            this.Cell.DataGridView.EditorPanel().Controls.Clear();
            this.Cell.DataGridView.EditorPanel().Controls.Add(control);
            if (this.Cell.DataGridView.EditorPanel().Controls[0] is ComboBox)
                this.Cell.DataGridView.EditorPanel().Controls[0].Focus();

            // This value is the baseline for IsValueChanged. Pressing Return without changing the
            // selection then writes nothing.
            this.previousSelection = Convert.ToString(control.SelectedItem);
        }

        /// <summary>
        /// Ends cell editing.
        /// </summary>
        public override void EndEdit()
        {
            if (control == null)
                return;

            // Cell in edit mode
            control.KeyDown -= control_KeyDown;

            control.PreviewKeyDown -= control_PreviewKeyDown;
            control.SelectedIndexChanged -= control_SelectedIndexChanged;
        }

        /// <summary>
        /// This method is for considering the value change by selecting the same value as the previous one
        /// In this case there is no raised event and the values may differ (for example null != 0) so
        /// this method can be used to check this
        /// </summary>
        public Boolean IsValueChanged
        {
            // This throws if BeginEdit never created the control.
            get { return previousSelection != Convert.ToString(control.SelectedItem); }
        }

        /// <summary>
        /// Handles the KeyDown event of the control object.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Instance containing the event data.</param>
        private void control_KeyDown(object sender, KeyEventArgs e)
        {
            // Tracks changing a value by selecting via keyboard
            selectedByKey = true;
            
            // Cancel the edit on pressing the 'Escape' key
            if (e.KeyCode == Keys.Escape)
            {
                selectedByKey = false;
                Cell.DataGridView.CancelEdit();
                Cell.DataGridView.EndEdit();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the control object.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Instance containing the event data.</param>
        private void control_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cb = sender as ComboBox;

            // A keyboard-driven change only opens the list. A mouse selection writes at once and
            // ends the edit.
            if (selectedByKey)
            {
                selectedByKey = false;

                if ((cb != null) && !cb.DroppedDown)
                {
                    cb.DroppedDown = true;
                    return;
                }
            }
            else
            {
                // While an error is shown, mouse selections are not written.
                if (this.HasError)
                    return;
                if (cb == null)
                    return;
                if (!cb.Visible)
                    return;
                if (!(cb.Tag is DataGridViewCell))
                    return;

                this.WriteParameter(Convert.ToString(cb.SelectedItem));

                Cell.DataGridView.EndEdit();
            }
        }

        /// <summary>
        /// Occurs when a valid value is entered via keyboard.
        /// </summary>
        private void control_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            if (comboBox == null)
                return;
            if (e.KeyCode == Keys.Return)
            {
                if (this.IsValueChanged)
                    this.WriteParameter(Convert.ToString(comboBox.SelectedItem));
                Cell.DataGridView.EndEdit();
            }
        }

        #endregion Methods

        #region Write Parameter
        /// <summary>
        /// Writes the parameter to the device.
        /// </summary>
        private void WriteParameter(string selectedItem)
        {
            try
            {
                // The current value of the whole parameter is the base, so the other bits are kept
                // and only bitMask changes. Without a value read yet, the default shown is the base.
                int converted = Convert.ToInt32(this.ParameterValue.Value ?? this.ParameterValue.Parameter.DefaultValue.Value);

                bool setBit = true;
                // Any text other than value0Text sets the bit.
                if (value0Text.Equals(selectedItem))
                    setBit = false;

                if (setBit)
                    converted = converted | bitMask;
                else
                    converted = converted & ~bitMask;

                // Only the lowest byte of the result is passed to the write, so masks above bit 7
                // do not reach the device.
                byte[] data = BitConverter.GetBytes(converted);

                LanrovelParameter.IParameterValue valueForParameter = ParameterManager.CreateParameterValue(this.ParameterValue.Parameter, data[0]);
                // The write is asynchronous. Its outcome arrives in NotifyFinished, which only
                // traces errors and does not set HasError.
                ParameterManager.StartWrite(this, valueForParameter);
            }
            catch (Exception exc)
            {
                Tracing.Exception(exc);
            }
        }
        #endregion Write Paramter

        #region GetValueString
        protected override string GetValueString(LanrovelParameter.IParameterValue parameterValue)
        {
            if (parameterValue == null)
                return "";

            try
            {
                // The cell shows value1Text when the masked bit is set. Without a value read yet,
                // the parameter's default value decides.
                return ((Convert.ToUInt32(parameterValue.Value ?? parameterValue.Parameter.DefaultValue.Value) & bitMask) != 0) ? value1Text : value0Text;
            }
            catch (System.Exception exc)
            {
                this.Tracing.Exception(exc);
                return "null";
            }
        }
        #endregion GetValueString

        #region IParameterResultNotification Members

        /// <summary>
        /// Notifies that the asynchronous write operation has been finished.
        /// </summary>
        /// <param name="result">Parameter result which contains the read result.</param>
        public void NotifyFinished(LanrovelParameter.IParameterResult result)
        {
            if (result.HasError)
            {
                Tracing.Error("Error writing parameter's: {0} value. Error: {1}", result.Parameter.DisplayName, result.Error.ToString());
            }
        }

        #endregion IParameterResultNotification Members
    }
}
