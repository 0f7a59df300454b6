using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Lanrovel.Implementations.SliceIO.Controls
{
    /// <summary>
    /// The panel in which a module grid's value providers place their editors. It is the grid's
    /// own editing panel; Mono's grid has none (its EditingPanel throws NotImplementedException),
    /// so there a panel of the grid's own stands for it, over the grid's current cell from the
    /// moment an editor is placed in it until the grid ends the edit.
    /// </summary>
    internal static class GridEditingPanel
    {
        private static readonly ConditionalWeakTable<DataGridView, Panel> Panels = new ConditionalWeakTable<DataGridView, Panel>();

        public static Panel EditorPanel(this DataGridView grid)
        {
            try
            {
                return grid.EditingPanel;
            }
            catch (NotImplementedException)
            {
                var panel = Panels.GetValue(grid, CreatePanel);
                var cell = grid.CurrentCell;
                if (cell != null)
                {
                    panel.Bounds = grid.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false);
                }

                panel.BringToFront();
                return panel;
            }
        }

        private static Panel CreatePanel(DataGridView grid)
        {
            var panel = new Panel { Visible = false };
            panel.ControlAdded += (sender, e) => panel.Visible = true;
            grid.CellEndEdit += (sender, e) => panel.Visible = false;
            grid.Controls.Add(panel);
            return panel;
        }
    }
}
