/*
 * Edits one bit field inside a byte-sized parameter through a drop-down list whose items each pair
 * display text with a bit pattern. GetValueString masks the current value and shows the matching
 * item's text. BeginEdit builds a fresh combo box and selects the entry matching the cell text. A
 * mouse pick or Enter writes the value, while keyboard navigation only opens the list. A write
 * keeps every bit outside the mask, replaces the bits inside it and sends the low byte to the
 * parameter manager.
 */
using Lanrovel.Model.Parameter;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.TabPages
{
    internal class PartialByteGridValueProvider : BaseGridValueProvider, IParameterResultNotification
    {
        /// <summary>
        /// Set on any key press so that a selection change caused by the arrow keys opens the list
        /// instead of writing at once.
        /// </summary>
        bool selectedByKey;
        ComboBox control;
        readonly PartialByteComboBoxItem[] valueText;
        readonly int bitMask;
        string previousSelection = string.Empty;
        public PartialByteGridValueProvider(DataGridViewCell cell, IParameterValue parameter, int bitMask, PartialByteComboBoxItem[] valueText) : base(cell, parameter)
        {
            this.valueText = valueText;
            this.bitMask = bitMask;
        }
        public override void BeginEdit()
        {
            if (Cell.ReadOnly)
            {
                return;
            }
            control = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, Tag = Cell, BackColor = HasError ? ModuleGridControl.OnlineErrorWriteableBackColor : ModuleGridControl.OnlineWriteableBackColor };
            foreach (var item in valueText)
            {
                control.Items.Add(item.Display);
            }
            control.Tag = Cell;
            // FindString matches by prefix and returns -1 when nothing matches, leaving no item
            // selected. The handlers are attached afterwards, so this initial selection triggers
            // no write.
            control.SelectedIndex = control.FindString(Convert.ToString(Cell.Value));
            control.KeyDown += control_KeyDown;
            control.PreviewKeyDown += control_PreviewKeyDown;
            control.SelectedIndexChanged += control_SelectedIndexChanged;
            Cell.DataGridView.EditorPanel().Controls.Clear();
            Cell.DataGridView.EditorPanel().Controls.Add(control);
            control.Focus();
            // Baseline for IsValueChanged; a write happens only when the selected text differs
            // from it.
            previousSelection = Convert.ToString(control.SelectedItem);
        }
        public override void EndEdit()
        {
            if (control != null)
            {
                control.KeyDown -= control_KeyDown;
                control.PreviewKeyDown -= control_PreviewKeyDown;
                control.SelectedIndexChanged -= control_SelectedIndexChanged;
            }
        }
        public bool IsValueChanged => previousSelection != Convert.ToString(control.SelectedItem);
        void control_KeyDown(object sender, KeyEventArgs e)
        {
            selectedByKey = true;
            if (e.KeyCode == Keys.Escape)
            {
                // Escape clears the flag so that a selection change raised while cancelling is not
                // treated as keyboard navigation.
                selectedByKey = false;
                Cell.DataGridView.CancelEdit();
                Cell.DataGridView.EndEdit();
                e.Handled = true;
            }
        }
        void control_SelectedIndexChanged(object sender, EventArgs e)
        {
            var control = sender as ComboBox;
            if (selectedByKey)
            {
                selectedByKey = false;
                if (control != null && !control.DroppedDown)
                {
                    control.DroppedDown = true;
                }
                return;
            }
            // Selections are ignored while the parameter is in error, when the control is hidden
            // or when its Tag holds no cell.
            if (HasError)
            {
                return;
            }
            if (control == null)
            {
                return;
            }
            if (!control.Visible)
            {
                return;
            }
            var cell = control.Tag as DataGridViewCell;
            if (cell == null)
            {
                return;
            }
            WriteParameter(Convert.ToString(control.SelectedItem));
            Cell.DataGridView.EndEdit();
        }
        void control_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            var control = sender as ComboBox;
            if (control == null)
            {
                return;
            }
            if (e.KeyCode == Keys.Return)
            {
                WriteParameter(Convert.ToString(control.SelectedItem));
                Cell.DataGridView.EndEdit();
            }
        }
        void WriteParameter(string selectedItem)
        {
            if (!IsValueChanged)
            {
                return;
            }
            try
            {
                // The current value, or the default when none is set, has the mask bits cleared
                // and the item's bits set. With value 0xA5, mask 0x0C and item bits 0x08 the
                // result is 0xA9. GetBytes puts the low byte first on little-endian systems, and
                // only that byte is written.
                var data = BitConverter.GetBytes((Convert.ToInt32(ParameterValue.Value ?? ParameterValue.Parameter.DefaultValue.Value) & ~bitMask) | valueText[control.SelectedIndex].BitValue);
                var parameterValue = ParameterManager.CreateParameterValue(ParameterValue.Parameter, data[0]);
                ParameterManager.StartWrite(this, parameterValue);
            }
            catch (Exception exception)
            {
                Tracing.Exception(exception);
            }
        }
        protected override string GetValueString(IParameterValue parameterValue)
        {
            if (parameterValue == null)
            {
                return Resources.NotDefined;
            }
            if (!parameterValue.IsValid)
            {
                HasError = true;
                return Resources.NotDefined;
            }
            try
            {
                int value = Convert.ToInt32(parameterValue.Value ?? parameterValue.Parameter.DefaultValue.Value);
                // An item matches when its BitValue equals the masked value, so 0xA9 with mask
                // 0x0C selects the item whose BitValue is 0x08. If several match, the first one is
                // shown.
                foreach (var cb in valueText.Where(t => t.BitValue == (value & bitMask)))
                {
                    return cb.Display;
                }
                return Resources.NotDefined;
            }
            catch (Exception exception)
            {
                Tracing.Exception(exception);
                return Resources.NotDefined;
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
    /// <summary>
    /// Maps a list entry to its bit pattern. BitValue must already sit at the mask's bit positions
    /// rather than being shifted down to bit 0.
    /// </summary>
    internal class PartialByteComboBoxItem
    {
        public PartialByteComboBoxItem(string display, int bitValue)
        {
            Display = display;
            BitValue = bitValue;
        }
        public string Display { get; private set; }
        public int BitValue { get; private set; }
    }
}
