/*
 * Turns a grid cell into a drop-down list whose committed entry decides which rows are shown:
 * every mapped row group is hidden and only the rows listed under that entry are made visible.
 * BeginEdit puts a new ComboBox in the grid's editor panel, reselects the last committed entry and
 * attaches key and selection handlers, which EndEdit detaches. A pick with the mouse or a press of
 * Return commits: it writes the cell, records previousSelection and reruns SetRowsVisibility.
 * previousSelection is the shared state behind IsValueChanged, UpdateCell and the next BeginEdit.
 */
using Lanrovel.Model.Parameter;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.TabPages
{
    /// <summary>
    /// Selector cell with no parameter of its own; the chosen entry decides which group of grid
    /// rows is visible.
    /// </summary>
    public class PartialGridUpdateSelectionProvider : IGridValueProvider
    {
        readonly DataGridViewCell cell;
        /// <summary>
        /// Set by any key press so that the next SelectedIndexChanged, caused by keyboard
        /// navigation, opens the list instead of committing; it is cleared by that one event or by
        /// Escape.
        /// </summary>
        bool selectedByKey;
        /// <summary>
        /// Holds the last committed entry; it stays empty until the first BeginEdit or commit.
        /// </summary>
        string previousSelection = string.Empty;
        /// <summary>
        /// Maps entry text to its rows; an entry with no key leaves every mapped row hidden.
        /// </summary>
        Dictionary<string, List<DataGridViewRow>> gridRowsMapping;
        readonly ReadOnlyCollection<IParameterValue> parameters;
        ComboBox control;
        List<string> comboBoxItems;
        public PartialGridUpdateSelectionProvider(DataGridViewCell cell, List<string> comboBoxItems, Dictionary<string, List<DataGridViewRow>> gridRowsMapping)
        {
            this.cell = cell;
            this.gridRowsMapping = gridRowsMapping;
            this.comboBoxItems = comboBoxItems;

            // Parameters holds one null entry in place of a real parameter.
            List<IParameterValue> item = new List<IParameterValue>(1);
            item.Add(null);
            parameters = item.AsReadOnly();
            // Shows the group for the first entry at construction; comboBoxItems must hold at
            // least one item or this throws.
            SetRowsVisibility(comboBoxItems[0]);
        }
        void control_KeyDown(object sender, KeyEventArgs e)
        {
            selectedByKey = true;
            if (e.KeyCode == Keys.Escape)
            {
                selectedByKey = false;
                // Escape restores the last committed selection before ending the edit.
                Cell.Value = previousSelection;
                Cell.DataGridView.CancelEdit();
                Cell.DataGridView.EndEdit();
                e.Handled = true;
            }
        }
        void control_SelectedIndexChanged(object sender, EventArgs e)
        {
            var control = sender as ComboBox;
            // For example, pressing Down from index 0 to 1 only opens the list; the cell value and
            // row visibility stay unchanged until Return or a mouse pick.
            if (selectedByKey)
            {
                selectedByKey = false;
                if (control != null && !control.DroppedDown)
                {
                    control.DroppedDown = true;
                }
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
            // The Tag was set to the cell in BeginEdit; this local shadows the field of the same
            // name.
            var cell = control.Tag as DataGridViewCell;
            if (cell == null)
            {
                return;
            }
            var modifiedValue = Convert.ToString(control.SelectedItem);
            cell.Value = modifiedValue;
            previousSelection = modifiedValue;
            SetRowsVisibility(modifiedValue);
            // Ends the grid's edit straight after the commit, so one pick completes the edit.
            Cell.DataGridView.EndEdit();
        }
        void control_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            var control = sender as ComboBox;
            if (control == null)
            {
                return;
            }
            // Return commits the highlighted entry even when selectedByKey suppressed the
            // selection change, for example after moving through the list with the arrow keys.
            if (e.KeyCode == Keys.Return)
            {
                var selection = Convert.ToString(control.SelectedItem);
                cell.Value = selection;
                previousSelection = selection;
                SetRowsVisibility(selection);
                Cell.DataGridView.EndEdit();
            }
        }
        void SetRowsVisibility(string selectedValue)
        {
            // Every mapped row is hidden first, so exactly one group, or none if the key is
            // absent, stays visible.
            foreach (var item in gridRowsMapping.Values)
            {
                foreach (var row in item)
                {
                    row.Visible = false;
                }
            }
            if (gridRowsMapping.ContainsKey(selectedValue))
            {
                foreach (var row in gridRowsMapping[selectedValue])
                {
                    row.Visible = true;
                }
            }
        }
        public bool IsOnline { get; set; }
        public System.Windows.Forms.DataGridViewCell Cell => cell;
        /// <summary>
        /// This is false before the first BeginEdit, because no combo exists yet; afterwards it
        /// compares the combo's current text with the committed entry.
        /// </summary>
        public bool IsValueChanged => control != null && previousSelection != Convert.ToString(control.SelectedItem);
        /// <summary>
        /// Only rewrites the cell text, falling back to the first entry when nothing has been
        /// committed; row visibility is not touched.
        /// </summary>
        public void UpdateCell()
        {
            if (!string.IsNullOrEmpty(previousSelection))
            {
                Cell.Value = previousSelection;
            }
            else
            {
                cell.Value = comboBoxItems[0];
            }
        }
        /// <summary>
        /// The error text is discarded; only the flag is set, and the next BeginEdit reads it to
        /// pick the error back colour.
        /// </summary>
        public void SetError(string errorText)
        {
            HasError = true;
        }
        public bool HasError { get; protected set; }
        public void BeginEdit()
        {
            // A fresh combo is built on every edit; its Tag carries the cell for the selection
            // handler.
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
            foreach (var item in comboBoxItems)
            {
                control.Items.Add(item);
            }
            // Reselects the last committed entry, or the first if it is no longer listed.
            control.SelectedIndex = comboBoxItems.IndexOf(previousSelection) > -1 ? comboBoxItems.IndexOf(previousSelection) : 0;
            // The handlers are attached only after SelectedIndex is set, so the initial selection
            // neither commits nor takes the key path.
            control.SelectedIndexChanged += control_SelectedIndexChanged;
            control.KeyDown += control_KeyDown;
            control.PreviewKeyDown += control_PreviewKeyDown;
            // The cell is set before the handlers can fire for this edit, so it matches the
            // selection shown.
            cell.Value = string.IsNullOrEmpty(previousSelection) ? comboBoxItems[0] : previousSelection;
            // Clearing the panel makes the new combo Controls[0], which the focus check below and
            // SetFocus rely on.
            Cell.DataGridView.EditorPanel().Controls.Clear();
            Cell.DataGridView.EditorPanel().Controls.Add(control);
            if (Cell.DataGridView.EditorPanel().Controls[0] is ComboBox)
            {
                Cell.DataGridView.EditorPanel().Controls[0].Focus();
            }
            // The baseline is read back from the combo, so an unknown earlier value resets to the
            // first entry.
            previousSelection = Convert.ToString(control.SelectedItem);
        }
        public ReadOnlyCollection<IParameterValue> Parameters => parameters;

        public void SetParameterValue(IParameterValue parameterValue)
        {
            // Irrelevant here.
        }
        /// <summary>
        /// Only detaches the handlers; the combo stays referenced, so IsValueChanged keeps
        /// comparing against it.
        /// </summary>
        public void EndEdit()
        {
            if (control != null)
            {
                control.KeyDown -= control_KeyDown;
                control.PreviewKeyDown -= control_PreviewKeyDown;
                control.SelectedIndexChanged -= control_SelectedIndexChanged;
            }
        }
        public void SetFocus()
        {
            // A read-only cell never takes focus; otherwise focus goes to the combo only when it
            // is the first control in the editor panel.
            if (Cell.ReadOnly)
            {
                return;
            }
            if ((Cell.DataGridView.EditorPanel().Controls.Count > 0)
                && Cell.DataGridView.EditorPanel().Controls[0] is ComboBox)
            {
                Cell.DataGridView.EditorPanel().Controls[0].Focus();
            }
        }
    }
}
