/*
 * Turns a grid cell into a selector that decides which rows of the grid are visible, without
 * reading or writing any device parameter. Each choice in the drop-down is a key into a row
 * mapping; committing a choice hides every mapped row and shows only the rows listed under that
 * key. The last committed choice is kept in previousSelection and restored by UpdateCell and
 * Escape. BeginEdit places the combo in the grid's editor panel and EndEdit detaches its handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000Can.TabPages
{
    internal class PartialGridUpdateUsingSelectionProvider : IGridValueProvider
    {
        private string previousSelection = string.Empty;
        private bool selectedByKey;
        private readonly DataGridViewCell cell;
        private Dictionary<string, List<DataGridViewRow>> gridRowsMapping;
        private readonly ReadOnlyCollection<IParameterValue> parameters;
        private ComboBox control;
        private List<string> comboBoxItems;

        public PartialGridUpdateUsingSelectionProvider(DataGridViewCell cell, List<string> comboBoxItems, Dictionary<string, List<DataGridViewRow>> gridRowsMapping)
        {
            Cell = cell;
            this.cell = cell;
            this.gridRowsMapping = gridRowsMapping;
            this.comboBoxItems = comboBoxItems;

            // Parameters holds one null entry, so the collection is never empty although no
            // parameter is bound.
            List<IParameterValue> param = new List<IParameterValue>(1);
            param.Add(null);
            parameters = param.AsReadOnly();
            // Rows for the first choice are shown from the start; an empty choice list throws
            // ArgumentOutOfRangeException here.
            SetRowsVisibility(comboBoxItems[0]);
        }

        public DataGridViewCell Cell { get; private set; }

        public bool HasError { get; protected set; }

        public void SetError(string errorText)
        {
            // Only the flag is kept; the error text is neither stored nor shown.
            HasError = true;
        }

        public bool IsOnline
        {
            get;
            set;
        }

        public ReadOnlyCollection<IParameterValue> Parameters
        {
            get { return parameters; }
        }

        public void UpdateCell()
        {
            // Shows the last committed choice, or the first choice when none has been committed
            // yet.
            if (!string.IsNullOrEmpty(previousSelection))
            {
                Cell.Value = previousSelection;
                return;
            }

            cell.Value = comboBoxItems[0];
        }

        /// <summary>
        /// No parameter feeds this cell, so updates are ignored.
        /// </summary>
        public void SetParameterValue(IParameterValue parameterValue)
        {
            
        }

        public void BeginEdit()
        {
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

            // A previous choice no longer in the list falls back to index 0. The
            // SelectedIndexChanged handler is attached only afterwards, so this preselection
            // changes no rows.
            control.SelectedIndex = comboBoxItems.IndexOf(previousSelection) > -1 ? comboBoxItems.IndexOf(previousSelection) : 0;

            control.SelectedIndexChanged += control_SelectedIndexChanged;
            control.KeyDown += control_KeyDown;
            control.PreviewKeyDown += control_PreviewKeyDown;
            // Row visibility is not touched here; it changes only when a choice is committed.
            cell.Value = string.IsNullOrEmpty(previousSelection) ? comboBoxItems[0] : previousSelection;

            Cell.DataGridView.EditorPanel().Controls.Clear();
            Cell.DataGridView.EditorPanel().Controls.Add(control);

            if (Cell.DataGridView.EditorPanel().Controls[0] is ComboBox)
            {
                Cell.DataGridView.EditorPanel().Controls[0].Focus();
            }

            previousSelection = Convert.ToString(control.SelectedItem);
        }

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
            if (Cell.ReadOnly)
            {
                return;
            }

            if (Cell.DataGridView.EditorPanel().Controls.Count <= 0 || !(Cell.DataGridView.EditorPanel().Controls[0] is ComboBox)) return;

            Cell.DataGridView.EditorPanel().Controls[0].Focus();
        }

        private void control_KeyDown(Object sender, KeyEventArgs e)
        {
            selectedByKey = true;
            // Escape restores the cell to the choice captured at BeginEdit and ends the edit
            // without changing row visibility.
            if (e.KeyCode == Keys.Escape)
            {
                this.selectedByKey = false;
                this.Cell.Value = previousSelection;
                Cell.DataGridView.CancelEdit();
                Cell.DataGridView.EndEdit();
                e.Handled = true;
            }
        }

        private void control_SelectedIndexChanged(Object sender, EventArgs e)
        {
            var newControl = sender as ComboBox;
            if (selectedByKey)
            {
                // A keyboard change only opens the list; Enter in PreviewKeyDown commits it.
                this.selectedByKey = false;
                // ComboBox drop-down
                if (newControl != null && !newControl.DroppedDown)
                {
                    newControl.DroppedDown = true;
                    return;
                }
            }
            else
            {
                if (newControl == null)
                {
                    return;
                }
                if (!newControl.Visible)
                {
                    return;
                }

                var dataGridViewCell = newControl.Tag as DataGridViewCell;
                if (dataGridViewCell == null)
                {
                    return;
                }

                // A mouse pick commits at once: the cell, previousSelection and the visible rows
                // all follow the chosen key.
                string key = Convert.ToString(newControl.SelectedItem);
                dataGridViewCell.Value = key;
                previousSelection = key;
                this.SetRowsVisibility(key);
                Cell.DataGridView.EndEdit();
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
                string key = Convert.ToString(control.SelectedItem);
                cell.Value = key;
                previousSelection = key;
                this.SetRowsVisibility(key);
                Cell.DataGridView.EndEdit();
            }
        }

        private void SetRowsVisibility(string selectedValue)
        {
            // Hides every mapped row first, then shows those under the selected key; a row listed
            // under several keys stays visible if any of them is selected, unmapped rows are left
            // alone, and an unknown key leaves all mapped rows hidden. Example: {"A": [r1, r2],
            // "B": [r3]} with "B" hides r1 and r2 and shows r3.
            foreach (var list in gridRowsMapping.Values)
            {
                foreach (var row in list)
                {
                    row.Visible = false;
                }
            }

            if (gridRowsMapping.ContainsKey(selectedValue))
            {
                foreach (var dataGridViewRow in gridRowsMapping[selectedValue])
                {
                    dataGridViewRow.Visible = true;
                }
            }
        }
    }
}
