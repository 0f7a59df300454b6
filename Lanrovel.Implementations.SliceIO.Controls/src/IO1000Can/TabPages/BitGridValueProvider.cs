/*
 * Shows one bit of a parameter value as one of two texts and lets the user flip it through a
 * two-item combo box in the grid's editor panel. Reading and writing share the base class's
 * ParameterValue and the bitMask built from the bit number. GetValueString tests the bit, and
 * WriteParameter sets or clears it and starts a device write. The key handlers decide when a
 * selection writes: keyboard-driven changes only open the drop-down, while a mouse pick or Return
 * commits and ends the edit.
 */
using System;
using System.Windows.Forms;
using Lanrovel.Model.Parameter;
using Lanrovel.Engineering;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000Can.TabPages
{
    internal class BitGridValueProvider : BaseGridValueProvider, IParameterResultNotification
    {
        /// <summary>
        /// True if a combobox item is selected by key
        /// </summary>
        private bool selectedByKey;

        /// <summary>
        /// The ComboBox
        /// </summary>
        private System.Windows.Forms.ComboBox control;

        /// <summary>
        /// The ComboBox initial value
        /// </summary>
        private String previousSelection = string.Empty;

        private readonly int bitMask;
        /// <summary>
        /// Text shown when the bit is clear; value1Text is shown when it is set.
        /// </summary>
        private readonly string value0Text;
        private readonly string value1Text;

        /// <summary>
        /// Constructor
        /// </summary>
        public BitGridValueProvider(DataGridViewCell cell, IParameterValue parameterValue, Int32 bit, 
                                    String value0Text, String value1Text)
            : base(cell, parameterValue)
        {
            this.value0Text = value0Text;
            this.value1Text = value1Text;
            // Single-bit mask; bit 3 gives 1 << 3 = 8.
            bitMask = 1 << bit;
        }

        #region Base class overrides

        /// <inheritdoc />
        public override void BeginEdit()
        {
            // Editing needs a writable cell holding a value with a parameter; otherwise no editor
            // is built and the panel keeps its previous content.
            if (Cell == null)
            {
                return;
            }
            
            if (Cell.ReadOnly)
            {
                return;
            }

            if (ParameterValue == null)
            {
                return;
            }

            if (ParameterValue.Parameter == null)
            {
                return;
            }

            // Prepare New Combo Box
            this.control = new System.Windows.Forms.ComboBox
            {
                Dock = System.Windows.Forms.DockStyle.Fill, 
                DropDownStyle = ComboBoxStyle.DropDownList, 
                Tag = this.Cell
            };

            if (HasError)
            {
                this.control.BackColor = ModuleGridControl.OnlineErrorWriteableBackColor;
            }
            else if (IsOnline)
            {
                this.control.BackColor = ModuleGridControl.OnlineWriteableBackColor;
            }
            else
            {
                this.control.BackColor = ModuleGridControl.OfflineWriteableBackColor;
            }

            // WriteParameter decides by comparing the selected text with value0Text, so the item
            // text matters rather than its position.
            this.control.Items.Add(this.value0Text);
            this.control.Items.Add(this.value1Text);
            // FindString returns -1 if the cell text matches neither entry, which leaves nothing
            // selected. SelectedItem is then null.
            this.control.SelectedIndex = this.control.FindString(Cell.Value.ToString());
            // Handlers are attached after the initial selection, so setting SelectedIndex above
            // does not trigger a write.
            this.control.KeyDown += this.control_KeyDown;
            this.control.PreviewKeyDown += this.control_PreviewKeyDown;
            this.control.SelectedIndexChanged += this.control_SelectedIndexChanged;

            base.Cell.DataGridView.EditorPanel().Controls.Clear();
            base.Cell.DataGridView.EditorPanel().Controls.Add(control);

            if (base.Cell.DataGridView.EditorPanel().Controls[0] is System.Windows.Forms.ComboBox)
            {
                base.Cell.DataGridView.EditorPanel().Controls[0].Focus();
            }

            // Remembers the starting text so IsValueChanged can tell whether Return should write;
            // with nothing selected this is an empty string.
            previousSelection = Convert.ToString(this.control.SelectedItem);
        }

        /// <inheritdoc />
        public override void EndEdit()
        {
            if (control == null)
            {
                return;
            }

            // Detaching the handlers stops later index changes on this combo box from writing,
            // while the control itself stays in the panel.
            control.KeyDown -= this.control_KeyDown;
            control.PreviewKeyDown -= this.control_PreviewKeyDown;
            control.SelectedIndexChanged -= this.control_SelectedIndexChanged;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Return if the control has been updatet
        /// </summary>
        public bool IsValueChanged
        {
            get
            {
                return previousSelection != Convert.ToString(control.SelectedItem);
            }
        }
        #endregion

        #region KeyboardHandling

        /// <summary>
        /// On KeyDown
        /// If 'ESC' EndEdit() without Change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void control_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key marks the next selection change as keyboard-driven, so SelectedIndexChanged
            // opens the list instead of writing. Escape clears that mark and cancels the grid edit
            // without writing.
            selectedByKey = true;
            if (e.KeyCode == Keys.Escape)
            {
                selectedByKey = false;
                base.Cell.DataGridView.CancelEdit();
                base.Cell.DataGridView.EndEdit();
                e.Handled = true;
            }
        }

        /// <summary>
        /// After Change Select a combobox item by Return
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void control_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;

            if (selectedByKey)
            {
                this.selectedByKey = false;

                // open DropDownList after select a item by key
                if (comboBox != null && !comboBox.DroppedDown)
                {
                    comboBox.DroppedDown = true;
                }
            }
            else
            {
                // A mouse pick writes at once and ends the edit, unless the provider is in error
                // or the box is hidden or not attached to a cell.
                if (HasError)
                {
                    return;
                }

                if (comboBox == null)
                {
                    return;
                }

                if (!comboBox.Visible)
                {
                    return;
                }

                if (!(comboBox.Tag is DataGridViewCell))
                {
                    return;
                }

                WriteParameter(Convert.ToString(comboBox.SelectedItem));
                base.Cell.DataGridView.EndEdit();
            }
        }

        /// <summary>
        /// If enter occures look for Combobox-, Cell- and commit-update changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void control_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;

            if (comboBox == null)
            {
                return;
            }

            if (e.KeyCode == Keys.Return)
            {
                // Return writes only when the selection differs from the one at BeginEdit, and it
                // ends the edit in either case.
                if (this.IsValueChanged)
                {
                    WriteParameter(Convert.ToString(comboBox.SelectedItem));
                }

                base.Cell.DataGridView.EndEdit();
            }
        }
        #endregion

        #region WriteAndReadMethods
        /// <summary>
        /// Write Parameter
        /// </summary>
        private void WriteParameter(String selectedItem)
        {
            try
            {
                // A null current value falls back to the parameter's default, so the other bits
                // then come from the default.
                var tmpValue = Convert.ToInt32(ParameterValue.Value ?? ParameterValue.Parameter.DefaultValue.Value);

                var bitSet = true;
                // Any text other than value0Text sets the bit.
                if (this.value0Text.Equals(selectedItem))
                {
                    bitSet = false;
                }

                // Example with bit 1 (mask 2): setting turns 5 into 5 | 2 = 7. Example with bit 0
                // (mask 1): clearing turns 5 into 5 & ~1 = 4.
                tmpValue = bitSet ? tmpValue | bitMask : tmpValue & ~bitMask;
                var value = BitConverter.GetBytes(tmpValue);

                // BitConverter returns bytes in machine order, so on little-endian platforms
                // value[0] is the low byte. Only that byte is written, carrying bits 0 to 7.
                IParameterValue writeValue = ParameterManager.CreateParameterValue(ParameterValue.Parameter, value[0], null);

                ParameterManager.StartWrite(this, writeValue);
            }
            catch (Exception exc)
            {
                Tracing.Exception(exc);
            }
        }

        /// <summary>
        /// Returns the value string
        /// </summary>
        /// <param name="parameterValue"></param>
        /// <returns></returns>
        protected override String GetValueString(IParameterValue parameterValue)
        {
            if (parameterValue == null)
            {
                return "";
            }

            try
            {
                // Convert.ToUInt32 throws for negative values, which then show as "null".
                var value = Convert.ToUInt32(parameterValue.Value ?? parameterValue.Parameter.DefaultValue.Value);

                // Example with mask 8: value 12 gives 12 & 8 = 8, so value1Text is shown.
                return (value & this.bitMask) > 0 ? this.value1Text : this.value0Text;
            }
            catch (Exception exc)
            {
                Tracing.Exception(exc);
                return "null";
            }
        }
        #endregion

        #region IParameterResultNotification
        /// <summary>
        /// NotifyFinnished
        /// </summary>
        /// <param name="result"></param>
        public void NotifyFinished(IParameterResult result)
        {
            if (result.HasError)
            {
                Tracing.Error("Error writing parameter's: {0} value. Error: {1}", result.Parameter.DisplayName, result.Error.ToString());
            }
        }
        #endregion
    }
}
