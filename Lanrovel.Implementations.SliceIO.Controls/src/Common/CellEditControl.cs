/*
 * Adapts a value edit control to the DataGridView editing-control contract so a grid cell can be
 * edited through it. The formatted value, current parameter value, change flag and cursor are all
 * read from the hosted control, and setting the formatted value writes its string form into that
 * control's text.
 */
using System.Windows.Forms;
using Lanrovel.Gui.EditControls; // the value edit control, written there
using Lanrovel.Model.Parameter;

namespace Lanrovel.Implementations.SliceIO.Controls.Common
{
  public partial class CellEditControl : UserControl, IDataGridViewEditingControl
  {
    public CellEditControl()
    {
      this.InitializeComponent();
    }

    public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
    {
      this.valueEditControl.BackColor = dataGridViewCellStyle.BackColor;
    }

    public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
    {
      // Returning true for every key keeps all keystrokes, including arrows and Enter, with this
      // control instead of the grid.
      return true;
    }

    public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
    {
      return this.EditingControlFormattedValue;
    }

    public void PrepareEditingControlForEdit(bool selectAll)
    {
    }

    // Properties

    public DataGridView EditingControlDataGridView { get; set; }

    public object EditingControlFormattedValue
    {
      get
      {
        return this.valueEditControl.ParameterValue;
      }

      set
      {
        // A null value raises NullReferenceException through ToString.
        this.valueEditControl.Text = value.ToString();
      }
    }

    public int EditingControlRowIndex { get; set; }

    public bool EditingControlValueChanged
    {
      get
      {
        return this.valueEditControl.IsValueChanged;
      }

      // Assignments are ignored, so the flag always reflects the hosted control.
      set
      { }
    }

    public IParameterValue CurrentParameterValue
    {
      get
      {
        return this.valueEditControl.ParameterValue;
      }
    }

    public Cursor EditingPanelCursor
    {
      get
      {
        return this.valueEditControl.Cursor;
      }
    }

    public bool RepositionEditingControlOnValueChange
    {
      get
      {
        return false;
      }
    }
  }
}
