using System.Windows.Forms;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco
{
  public partial class CellEditControl : UserControl, IDataGridViewEditingControl
  {
    public CellEditControl()
    {
      InitializeComponent();
      // Stays false until the value is confirmed or the editor loses focus.
      IsValueConfirmed = false;
    }

    #region IDataGridViewEditingControl
    /// <summary>
    /// Changes the control's user interface (UI) to be consistent with the specified cell style.
    /// </summary>
    /// <param name="dataGridViewCellStyle"> The <see cref="T:System.Windows.Forms.DataGridViewCellStyle"/> to use as the model for the UI.</param>
    public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
    {
      // Only the background color of the cell style is applied.
      valueEditControl.BackColor = dataGridViewCellStyle.BackColor;
    }

    /// <summary>
    /// Determines whether the specified key is a regular input key that the editing control should process or a special key that the <see cref="Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco.CellEditControl"/> should process.
    /// </summary>
    /// <param name="keyData"> <see cref="T:System.Windows.Forms.Keys"/> that represents the key that was pressed.</param>
    /// <param name="dataGridViewWantsInputKey"> true when the <see cref="T:System.Windows.Forms.DataGridView"/> control wants to process the <see cref="T:System.Windows.Forms.Keys"/>; otherwise, false to have the hosting <see cref="T:System.Windows.Forms.DataGridView"/> control process the <see cref="T:System.Windows.Forms.Keys"/>. </param>
    /// <returns>true if the specified key is a regular input key that should be handled by the editing control; otherwise, false.</returns>
    public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
    {
      // Every key goes to the editor, so arrow, Home and similar keys edit the value instead of
      // moving the grid's current cell.
      return true;
    }

    /// <summary>
    /// Retrieves the formatted value of the cell.
    /// </summary>
    /// <returns> An <see cref="T:System.Object"/> that represents the formatted version of the cell contents. </returns>
    /// <param name="context"> A bitwise combination of "<see cref="T:System.Windows.Forms.DataGridViewDataErrorContexts"/>" values that specifies the context in which the data is needed. </param>
    public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
    {
      // Returns the parameter value object rather than its text, so the grid receives the parsed
      // value.
      return EditingControlFormattedValue;
    }

    /// <summary>
    /// Sets the data source and grid location of the hosting <see cref="T:System.Windows.Forms.DataGridView"/> control, and selects the editing text.
    /// </summary>
    /// <param name="selectAll"> true to select all of the cell's content; otherwise, false.</param>
    public void PrepareEditingControlForEdit(bool selectAll)
    {
      // Mono's grid leaves the focus to the editing control: the editor takes it, its text selected
      // where asked, so that typing replaces the value.
      SelectNextControl(null, true, true, true, false);
      var textBox = ActiveControl is ContainerControl editor ? editor.ActiveControl as TextBoxBase : null;
      if (selectAll && textBox != null)
      {
        textBox.SelectAll();
      }
    }

    /// <summary>
    /// Gets or sets the hosting <see cref="T:System.Windows.Forms.DataGridView"/> control.
    /// </summary>
    /// <returns>The hosting <see cref="T:System.Windows.Forms.DataGridView"/> control.</returns>
    public DataGridView EditingControlDataGridView { get; set; }
    
    /// <summary>
    /// Gets or sets the formatted value of the editing control.
    /// </summary>
    /// <returns> The formatted value of the editing control.</returns>
    public object EditingControlFormattedValue 
    { 
      get
      {
        // Not symmetric with the setter: the getter returns the parsed value, while the setter
        // writes the ToString text.
        return valueEditControl.ParameterValue; 
      }
      set 
      {
        valueEditControl.Text = value.ToString();
      }
    }

    /// <summary>
    /// Gets the index of the row.
    /// </summary>
    public int EditingControlRowIndex { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the editing control's value has changed.
    /// </summary>
    /// <returns>true if the value of the editing control has changed; otherwise, false.</returns>
    public bool EditingControlValueChanged 
    { 
      get
      {
        // Change tracking lives in valueEditControl. The grid's attempts to reset this flag are
        // ignored.
        return valueEditControl.IsValueChanged;
      }
      set
      {
      }
    }

    /// <summary>
    /// Gets the cursor used when the mouse pointer is over the editing panel.
    /// </summary>
    /// <returns>The cursor used when the mouse pointer is over the editing panel.</returns>
    public Cursor EditingPanelCursor 
    { 
      get
      {
        return valueEditControl.Cursor;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the value of the editing cell must be repositioned whenever the value of the editing control changes.
    /// </summary>
    /// <returns>true if the editing cell value must be repositioned; otherwise, false.</returns>
    public bool RepositionEditingControlOnValueChange
    {
      get { return false; }
    }
    #endregion

    /// <summary>
    /// Initializes control.
    /// </summary>
    public void Initialize(IParameter parameter, IParameter parameterValue, IParameterValue initialValue)
    {
      // The editing control can be reused for another cell, so every edit session must call this
      // to load that cell's parameter and value.
      IsValueConfirmed = false;
      valueEditControl.Initialize(parameter, parameterValue, initialValue);
    }

    /// <summary>
    /// Initializes control with a value of the parameter itself.
    /// </summary>
    public void Initialize(IParameter parameter, IParameterValue initialValue)
    {
      Initialize(parameter, parameter, initialValue);
    }

    /// <summary>
    /// Cancel edit
    /// </summary>
    public void CancelEdit()
    {
      valueEditControl.CancelEdit();
    }
    
    public bool IsValueConfirmed { get; private set; }

    /// <summary>
    /// ValueEditControl forwarded notification about successful confirmation of value in editing control
    /// -> inform the DataGridView about finished edit work
    /// </summary>
    private void valueEditControl_ValueConfirmed(object sender, System.EventArgs e)
    {
      // Set before EndEdit so code reacting to the end of the edit already sees the value as
      // confirmed. Marking the cell dirty first makes the grid commit the value instead of
      // treating the cell as unchanged.
      IsValueConfirmed = true;
      EditingControlDataGridView.NotifyCurrentCellDirty(true);
      EditingControlDataGridView.EndEdit();
    }

    /// <summary>
    /// Sufficient reaction on change of visible property
    /// </summary>
    private void valueEditControl_VisibleChanged(object sender, System.EventArgs e)
    {
      // mark the cell content as changed
      EditingControlDataGridView.NotifyCurrentCellDirty(true);
    }
    
    /// <summary>
    /// Notification about canceled edit
    /// -> Cancel edit in the DataGridView world
    /// </summary>
    private void valueEditControl_EditCanceled(object sender, System.EventArgs e)
    {
      // CancelEdit restores the cell's original value; EndEdit then closes the editor.
      EditingControlDataGridView.CancelEdit();
      EditingControlDataGridView.EndEdit();
    }


    /// <summary>
    /// Leave edit, means apply edit
    /// </summary>
    private void valueEditControl_Leave(object sender, System.EventArgs e)
    {
      // Losing focus counts as confirmation, but nothing is committed to the grid here.
      IsValueConfirmed = true;
    }
  }
}
