/*
 * Edits a few bits of a single byte parameter through a drop-down list, leaving the other bits
 * untouched. The mask chooses the bits and each list item maps a label to a bit pattern:
 * GetValueString finds the label whose pattern equals the masked value, and WriteParameter
 * replaces the masked bits with the chosen item's pattern before starting a write. A mouse pick
 * commits at once, while keyboard changes only open the list and Enter commits; Escape cancels.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000Can.TabPages
{
    internal class PartialByteGridValueProvider : BaseGridValueProvider, IParameterResultNotification
    {
        private string previousSelection = string.Empty;
        private bool selectedByKey;
        private ComboBox control;
        /// <summary>
        /// Items are added to the combo in array order, so a combo index is also an index into this
        /// array.
        /// </summary>
        private readonly PartialByteComboBoxItem[] valueText;

        private readonly int bitMask;

        public PartialByteGridValueProvider(DataGridViewCell cell, IParameterValue parameter, int bitMask, PartialByteComboBoxItem[] valueText)
            : base(cell, parameter)
        {
            this.valueText = valueText;
            this.bitMask = bitMask;
        }

        public override void BeginEdit()
        {
            if (Cell.ReadOnly)
            {
                // Read-only cells get no editor.
                return;
            }
            control = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, Tag = Cell };

            if (HasError)
            {
                control.BackColor = ModuleGridControl.OnlineErrorWriteableBackColor;
            }
            else if (IsOnline)
            {
                control.BackColor = ModuleGridControl.OnlineWriteableBackColor;
            }
            else
            {
                control.BackColor = ModuleGridControl.OfflineWriteableBackColor;
            }

            foreach (var item in valueText)
            {
                control.Items.Add(item.Display);
            }

            control.Tag = Cell;

            // Preselects the first item whose label starts with the cell text; with no match the
            // index is -1 and nothing is selected. Handlers are attached only after this, so the
            // preselection never triggers a write.
            control.SelectedIndex = control.FindString(Cell.Value.ToString());

            control.KeyDown += control_KeyDown;
            control.PreviewKeyDown += control_PreviewKeyDown;
            control.SelectedIndexChanged += control_SelectedIndexChanged;
            Cell.DataGridView.EditorPanel().Controls.Clear();
            Cell.DataGridView.EditorPanel().Controls.Add(control);
            control.Focus();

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

        public bool IsValueChanged
        {
            get { return previousSelection != Convert.ToString(control.SelectedItem); }
        }

        private void control_KeyDown(Object sender, KeyEventArgs e)
        {
            // Marks the next selection change as keyboard driven; Escape clears the mark, discards
            // the edit and closes it.
            selectedByKey = true;
            if (e.KeyCode == Keys.Escape)
            {
                this.selectedByKey = false;
                Cell.DataGridView.CancelEdit();
                Cell.DataGridView.EndEdit();
                e.Handled = true;
            }
        }

        private void control_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            var control = sender as System.Windows.Forms.ComboBox;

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

        private void control_SelectedIndexChanged(Object sender, EventArgs e)
        {
            var newControl = sender as System.Windows.Forms.ComboBox;
            if (selectedByKey)
            {
                // A keyboard change opens the list instead of writing; if the list is already open
                // nothing happens, and Enter in PreviewKeyDown commits.
                this.selectedByKey = false;
                // ComboBox drop-down
                if (newControl != null && !newControl.DroppedDown)
                {
                    (newControl).DroppedDown = true;
                    return;
                }
            }
            else
            {
                // A mouse pick writes at once, except while in error, when the combo is hidden, or
                // when its Tag is not a cell.
                if (HasError)
                {
                    return;
                }
                if (newControl == null)
                {
                    return;
                }
                if (!newControl.Visible)
                {
                    return;
                }

                if (!(newControl.Tag is DataGridViewCell))
                {
                    return;
                }

                WriteParameter(Convert.ToString(newControl.SelectedItem));
                Cell.DataGridView.EndEdit();
            }
        }

        private void WriteParameter(string selectedItem)
        {
            if (!this.IsValueChanged)
            {
                return;
            }

            try
            {
                // Clears the masked bits of the current value, ORs in the selected item's pattern
                // and keeps byte 0 of the result, the low-order byte on little-endian hosts.
                // Example: value 0xA5, mask 0x0C, pattern 0x08: 0xA5 & ~0x0C = 0xA1, then | 0x08 =
                // 0xA9.
                var newByteVal = BitConverter.GetBytes((Convert.ToInt32(this.ParameterValue.Value) & (~this.bitMask)) | this.valueText[control.SelectedIndex].BitValue);
                var val = ParameterManager.CreateParameterValue(ParameterValue.Parameter, newByteVal[0], null);
                ParameterManager.StartWrite(this, val);
            }
            catch (Exception ex)
            {
                Tracing.Exception(ex);
            }
        }

        protected override string GetValueString(IParameterValue parameterValue)
        {
            
            // Null or missing values, no matching pattern and any conversion failure all show the
            // not-defined text.
            if (parameterValue == null || parameterValue.Value == null)
            {
                return Resources.NotDefined;
            }
            try
            {
                var value = Convert.ToInt32(parameterValue.Value);

                // Returns the first item whose pattern equals the value's masked bits; duplicate
                // patterns resolve to the earlier item.
                foreach (var item in this.valueText.Where(t => t.BitValue == (value & bitMask)))
                {
                    return item.Display;
                }
                return Resources.NotDefined;
            }
            catch (Exception ex)
            {
                Tracing.Exception(ex);
                return Resources.NotDefined;
            }
        }

        /// <summary>
        /// Write results are ignored.
        /// </summary>
        public void NotifyFinished(IParameterResult result)
        {
           
        }
    }
}
