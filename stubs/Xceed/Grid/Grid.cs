// Stand-in for Xceed.Grid (with Xceed.Grid.Editors, Xceed.Grid.Viewers and Xceed.Utils.Collections;
// not served by any registry): a plain WinForms control holding columns, rows and cell values,
// with the properties and events the designer code sets; it draws a plain header and the rows' values,
// and hands a click or double-click on a cell to that cell's events.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xceed.Editors;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;
using Xceed.Utils.Collections;

namespace Xceed.Grid
{
    /// <summary>Holds the licence key the code sets; nothing checks it.</summary>
    public static class Licenser
    {
        /// <summary>
        /// Any value, null included, is accepted here; the real Xceed grid does not run without a
        /// valid key.
        /// </summary>
        public static string LicenseKey { get; set; }
    }

    public enum SortDirection
    {
        None,
        Ascending,
        Descending,
    }

    /// <summary>A part of the grid that can be shown or hidden.</summary>
    public class GridElement
    {
        public bool Visible { get; set; } = true;
    }

    public class GridControl : Control, ISupportInitialize
    {
        private Cell currentCell;

        public GridControl()
        {
            DataRows = new DataRowList(this);
        }

        public ColumnList Columns { get; } = new ColumnList();

        public DataRow DataRowTemplate { get; set; } = new DataRow();

        public DataRowList DataRows { get; }

        /// <summary>
        /// FixedHeaderRows is never drawn; OnPaint draws one line of column titles instead, whereas
        /// the real grid draws these rows above the data.
        /// </summary>
        public RowList FixedHeaderRows { get; } = new RowList();

        public RowList SelectedRows { get; } = new RowList();

        public GridElement FixedColumnSplitter { get; } = new GridElement();

        public GridElement RowSelectorPane { get; } = new GridElement();

        public Color GridLineBackColor { get; set; }

        public Color InactiveSelectionBackColor { get; set; }

        public Color InactiveSelectionForeColor { get; set; }

        public SelectionMode SelectionMode { get; set; }

        public bool SingleClickEdit { get; set; }

        public Cell CurrentCell
        {
            get => currentCell;
            set
            {
                if (currentCell != value && currentCell != null && currentCell.IsBeingEdited)
                {
                    currentCell.LeaveEdit(true);
                }
                currentCell = value;
            }
        }

        public Row CurrentRow => currentCell?.ParentRow;

        public Column CurrentColumn => currentCell?.ParentColumn;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private int RowHeight => Font.Height + 4;

        private Column[] VisibleColumns => Columns.Where(column => column.Visible).ToArray();

        /// <summary>The cell at a point of the grid (the header is the first line), or none.</summary>
        private Cell CellAt(Point point)
        {
            var line = point.Y / RowHeight - 1;
            var rows = DataRows.Where(row => row.Visible).ToArray();
            var x = 0;
            foreach (var column in VisibleColumns)
            {
                if (point.X >= x && point.X < x + column.Width && line >= 0 && line < rows.Length)
                {
                    return rows[line].Cells[column.FieldName];
                }
                x += column.Width;
            }
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var y = 0;
            foreach (var row in new Row[] { null }.Concat(DataRows.Where(row => row.Visible)))
            {
                var x = 0;
                foreach (var column in VisibleColumns)
                {
                    var bounds = new Rectangle(x, y, column.Width, RowHeight);
                    var value = row == null ? column.Title : (row as CellRow).Cells[column.FieldName]?.Value;
                    if (row != null && row.IsSelected)
                    {
                        e.Graphics.FillRectangle(SystemBrushes.Highlight, bounds);
                    }
                    if (value is Color color)
                    {
                        using (var brush = new SolidBrush(color))
                        {
                            e.Graphics.FillRectangle(brush, Rectangle.Inflate(bounds, -3, -3));
                        }
                    }
                    else if (value is Image image)
                    {
                        e.Graphics.DrawImage(image, bounds.X + 2, bounds.Y + 2, Math.Min(image.Width, RowHeight - 4), Math.Min(image.Height, RowHeight - 4));
                    }
                    else
                    {
                        TextRenderer.DrawText(e.Graphics, Convert.ToString(value), Font, bounds, row != null && row.IsSelected ? SystemColors.HighlightText : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    }
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, bounds);
                    x += column.Width;
                }
                y += RowHeight;
            }
        }

        /// <summary>
        /// SingleClickEdit and SelectionMode are never read, so a click makes its cell current
        /// without starting an edit or selecting its row, which the real grid does. Rows are
        /// selected only through Row.IsSelected.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            var cell = CellAt(e.Location);
            if (cell != null)
            {
                CurrentCell = cell;
                cell.RaiseMouseDown(e);
                Invalidate();
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            CellAt(PointToClient(MousePosition))?.RaiseDoubleClick();
        }
    }

    public class Column
    {
        private CellEditorManager cellEditorManager;

        public string FieldName { get; private set; }

        public Type DataType { get; private set; }

        public string Title { get; set; }

        public int Index { get; internal set; }

        public int Width { get; set; } = 75;

        public bool Visible { get; set; } = true;

        /// <summary>
        /// ReadOnly, CanBeSorted, Fixed and SortDirection are only stored. Cell.EnterEdit still
        /// edits a read-only column's cells, and rows are never sorted or columns pinned, unlike in
        /// the real grid.
        /// </summary>
        public bool ReadOnly { get; set; }

        public bool CanBeSorted { get; set; } = true;

        public bool Fixed { get; set; }

        public SortDirection SortDirection { get; set; }

        /// <summary>The editor of the column's cells; a check box for a bool column, else a text box.</summary>
        public CellEditorManager CellEditorManager
        {
            get => cellEditorManager ?? (cellEditorManager = DataType == typeof(bool)
                ? new CellEditorManager(new WinCheckBox(), "Checked", true, true)
                : new CellEditorManager(new TextBox(), "Text", true, true));
            set => cellEditorManager = value;
        }

        /// <summary>
        /// This is never used here, and OnPaint draws every value itself, whereas the real grid
        /// shows a cell through its viewer.
        /// </summary>
        public CellViewerManager CellViewerManager { get; set; }

        public void Initialize(string fieldName, Type dataType)
        {
            FieldName = fieldName;
            DataType = dataType;
            Title = Title ?? fieldName;
        }
    }

    public class Row
    {
        public bool Visible { get; set; } = true;

        internal GridControl Grid { get; set; }

        public bool IsSelected
        {
            get => Grid != null && Grid.SelectedRows.Contains(this);
            set
            {
                if (Grid != null && value != IsSelected)
                {
                    if (value)
                    {
                        Grid.SelectedRows.Add(this);
                    }
                    else
                    {
                        Grid.SelectedRows.Remove(this);
                    }
                }
            }
        }
    }

    public class GroupByRow : Row
    {
    }

    public class CellRow : Row, ISupportInitialize
    {
        public CellRow()
        {
            Cells = new CellList(this);
        }

        public CellList Cells { get; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class ColumnManagerRow : CellRow
    {
    }

    public class DataRow : CellRow
    {
        public int Index { get; internal set; }

        public void BeginEdit()
        {
        }

        /// <summary>Ends the edits of the row's cells, keeping what they hold.</summary>
        public void EndEdit()
        {
            foreach (var cell in Cells.Where(cell => cell.IsBeingEdited))
            {
                cell.LeaveEdit(true);
            }
        }
    }

    public class Cell
    {
        private object value;
        private CellEditorManager cellEditorManager;

        public string FieldName { get; private set; }

        public CellRow ParentRow { get; internal set; }

        public Column ParentColumn => ParentRow?.Grid?.Columns.FirstOrDefault(column => string.Equals(column.FieldName, FieldName, StringComparison.OrdinalIgnoreCase));

        public object Tag { get; set; }

        public bool Visible { get; set; } = true;

        /// <summary>
        /// CanBeCurrent and Visible are never read: OnMouseDown makes any hit cell current and
        /// OnPaint draws hidden cells, unlike the real grid.
        /// </summary>
        public bool CanBeCurrent { get; set; } = true;

        public bool IsBeingEdited { get; private set; }

        public CellEditorManager CellEditorManager
        {
            get => cellEditorManager ?? ParentColumn?.CellEditorManager;
            set => cellEditorManager = value;
        }

        /// <summary>The control of the cell's editor, which holds what is being typed.</summary>
        public Control CellEditorControl => CellEditorManager?.TemplateControlBase;

        public object Value
        {
            get => value;
            set
            {
                if (!Equals(this.value, value))
                {
                    this.value = value;
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                    ParentRow?.Grid?.Invalidate();
                }
            }
        }

        public event EventHandler ValueChanged;

        public event MouseEventHandler MouseDown;

        /// <summary>
        /// KeyDown, MouseEnter and MouseLeave are never raised here, unlike in the real grid; only
        /// MouseDown and DoubleClick are passed on from the control.
        /// </summary>
        public event KeyEventHandler KeyDown;

        public event EventHandler DoubleClick;

        public event EventHandler MouseEnter;

        public event EventHandler MouseLeave;

        public void Initialize(string fieldName) => FieldName = fieldName;

        internal void RaiseMouseDown(MouseEventArgs e) => MouseDown?.Invoke(this, e);

        internal void RaiseDoubleClick() => DoubleClick?.Invoke(this, EventArgs.Empty);

        /// <summary>Puts the value into the editor's control and hands the control to the listeners.</summary>
        public void EnterEdit()
        {
            var editor = CellEditorManager;
            if (editor == null || IsBeingEdited)
            {
                return;
            }
            // The editor control is never placed over the cell or shown, and only the
            // ActivatingControl listeners receive it, whereas the real grid shows the editor in
            // the cell.
            editor.SetValue(Value);
            IsBeingEdited = true;
            editor.OnActivating(this);
        }

        /// <summary>Ends the edit; with commit the editor's value becomes the cell's.</summary>
        public void LeaveEdit(bool commit)
        {
            var editor = CellEditorManager;
            if (editor == null || !IsBeingEdited)
            {
                return;
            }
            IsBeingEdited = false;
            editor.OnDeactivating(this);
            if (commit)
            {
                Value = editor.GetValue();
            }
        }

        public Point PointToScreen(Point point) => ParentRow?.Grid?.PointToScreen(point) ?? point;
    }

    public class DataCell : Cell
    {
    }

    public class ColumnManagerCell : Cell
    {
    }
}

namespace Xceed.Utils.Collections
{
    using Xceed.Grid;

    public class ColumnList : Collection<Column>
    {
        protected override void InsertItem(int index, Column item)
        {
            base.InsertItem(index, item);
            for (var i = 0; i < Count; i++)
            {
                this[i].Index = i;
            }
        }
    }

    public class RowList : Collection<Row>
    {
    }

    public class CellList : Collection<Cell>
    {
        private readonly CellRow row;

        internal CellList(CellRow row)
        {
            this.row = row;
        }

        public Cell this[string fieldName] => this.FirstOrDefault(cell => string.Equals(cell.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));

        protected override void InsertItem(int index, Cell item)
        {
            item.ParentRow = row;
            base.InsertItem(index, item);
        }
    }

    /// <summary>The data rows; a new one gets a cell for each cell of the grid's template row.</summary>
    public class DataRowList : Collection<DataRow>
    {
        private readonly GridControl grid;

        internal DataRowList(GridControl grid)
        {
            this.grid = grid;
        }

        public DataRow AddNew()
        {
            var row = new DataRow { Grid = grid, Index = Count };
            foreach (var template in grid.DataRowTemplate.Cells)
            {
                var cell = new DataCell();
                cell.Initialize(template.FieldName);
                row.Cells.Add(cell);
            }
            // The row joins DataRows at once, with Index set to its position, while the real grid
            // adds a new row only when its EndEdit is called.
            Add(row);
            return row;
        }

        protected override void ClearItems()
        {
            foreach (var row in this)
            {
                grid.SelectedRows.Remove(row);
            }
            grid.CurrentCell = null;
            base.ClearItems();
        }
    }
}

namespace Xceed.Grid.Viewers
{
    /// <summary>How a column shows its values.</summary>
    public class CellViewerManager
    {
    }

    public class NumericViewer : CellViewerManager
    {
    }
}

namespace Xceed.Grid.Editors
{
    using Xceed.Grid;

    public delegate void CellEditorEventHandler(object sender, CellEditorEventArgs e);

    public class CellEditorEventArgs : EventArgs
    {
        public CellEditorEventArgs(Control control, Cell cell)
        {
            Control = control;
            Cell = cell;
        }

        public Control Control { get; }

        public Cell Cell { get; }
    }

    /// <summary>Edits a cell through a control: the cell's value goes into the control's
    /// property of the given name and comes back from it.</summary>
    public class CellEditorManager
    {
        private readonly string propertyName;

        public CellEditorManager(Control templateControl, string propertyName, bool inPlace, bool handleActivationClick)
        {
            TemplateControlBase = templateControl;
            this.propertyName = propertyName;
        }

        internal Control TemplateControlBase { get; }

        public event CellEditorEventHandler ActivatingControl;

        public event CellEditorEventHandler DeactivatingControl;

        internal void OnActivating(Cell cell) => ActivatingControl?.Invoke(this, new CellEditorEventArgs(TemplateControlBase, cell));

        internal void OnDeactivating(Cell cell) => DeactivatingControl?.Invoke(this, new CellEditorEventArgs(TemplateControlBase, cell));

        internal virtual void SetValue(object value)
        {
            var property = TemplateControlBase.GetType().GetProperty(propertyName);
            property.SetValue(TemplateControlBase, property.PropertyType == typeof(string) ? Convert.ToString(value) : (value ?? Activator.CreateInstance(property.PropertyType)));
        }

        internal virtual object GetValue() => TemplateControlBase.GetType().GetProperty(propertyName).GetValue(TemplateControlBase);
    }

    public class ComboBoxEditor : CellEditorManager
    {
        public ComboBoxEditor() : base(new WinComboBox(), "Text", true, true)
        {
        }

        public new WinComboBox TemplateControl => (WinComboBox)TemplateControlBase;

        public ComboBoxItemList Items => TemplateControl.Items;
    }

    public class NumericEditor : CellEditorManager
    {
        public NumericEditor() : base(new WinNumericTextBox(), "Text", true, true)
        {
        }

        public new WinNumericTextBox TemplateControl => (WinNumericTextBox)TemplateControlBase;
    }
}
