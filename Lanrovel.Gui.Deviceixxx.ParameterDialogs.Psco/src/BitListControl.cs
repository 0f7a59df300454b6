using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Action;
using Lanrovel.Services.Parameter;
using Unity;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco
{
  public partial class BitListControl : UserControl
  {
    /// <summary>
    /// Stays null when SystemManager is not initialized, such as in the designer.
    /// </summary>
    private ITracing tracing;

    private IParameter currentParameter;
    private IParameter currentParameterValue;
   
    private bool isReadOnly;

    public BitListControl()
    {
      InitializeComponent();
      if (SystemManager.IsInitialized)
      {
        tracing = SystemManager.GetTracing(this);
      }
      // The field initializer sets this flag to true. Clearing it here lets user edits made after
      // construction reach grid_CellValueChanged.
      isProgramaticChange = false;
      WriteValueOnChange = false;
    }

    #region Properties

    IParameterManager parameterManager;
    /// <summary>
    /// Service for manipulating with parameters.
    /// </summary>
    [Dependency]
    [Browsable(false)]
    public IParameterManager ParameterManager
    {
      get
      {
        // Services are injected lazily on first use. Without an initialized SystemManager this
        // returns null.
        if (parameterManager == null && SystemManager.IsInitialized)
        {
          SystemManager.InjectServices(this);
        }
        return parameterManager;
      }
      set
      {
        parameterManager = value;
      }
    }

    /// <summary>
    /// Allows control to write values after each user action.
    /// If this property is false, it is in responsibility of a user to write values. (Writing is performed by ParameterDialogToolbar.)
    /// </summary>
    [Category("Behavior")] 
    [DefaultValue(false)]
    public bool WriteValueOnChange { get; set; }

    /// <summary>
    /// Value wrapped in control.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterValue ParameterValue
    {
      get
      {
        // Builds a new value from the checkbox state on every read.
        return GetParameterValueFromGrid();
      }
      set
      {
        ShowValue(value);

        // fire NotifiedEditingControlValueChanged event for DataGridView.CellContent
        if (ValueChanged != null)
        {
          // Raised even when the value is set from code. A listener that pushes the value back
          // into this control must guard against re-entry.
          ValueChanged(this, new EventArgs());
        }
      }
    }
    #endregion Properties

    #region Events
    public event EventHandler ValueChanged;
    #endregion Events

    #region Member functions
    bool isProgramaticChange = true;

    /// <summary>
    /// Initializes control
    /// </summary>
    /// <param name="parameter"> Parameter to be edited. </param>
    /// <param name="parameterValue"> Parameter value instance, which is used as template to create a new parameter value. </param>
    /// <param name="initialValue"> Initial parameter value. </param>
    public void Initialize(IParameter parameter, IParameter parameterValue, IParameterValue initialValue)
    {
      // Rows are cleared first, so a null parameter or a non-bit-field option leaves an empty
      // grid.
      grid.Rows.Clear();
      if (parameter == null)
      {
        return;
      }
      currentParameter = parameter;
      currentParameterValue = parameterValue;

      IBitField end = parameter.Option as IBitField;
      if (end == null)
      {
        return;
      }

      // Suppresses grid_CellValueChanged while rows are added, so building the grid neither writes
      // a value nor raises ValueChanged.
      isProgramaticChange = true;
      for (int i = 0; i < end.BitCount; ++i)
      {
        string bitText = end.GetBitText(i); // bit text can be null if parameter.Option.Bitxx was not used

        // The Tag holds the bit index. ShowValue and GetParameterValueFromGrid map rows to bits
        // through it, not through row position.
        int rowIndex = grid.Rows.Add(new object[] {false, i, bitText});
        DataGridViewRow row = grid.Rows[rowIndex];
        row.Tag = i;
      }
      isProgramaticChange = false;

      // Must run after the rows exist, because the IsReadOnly setter only updates rows already in
      // the grid. A parameter without the Online attribute is read-only.
      IsReadOnly = (parameter.Attributes & ParameterAttributes.Online) != ParameterAttributes.Online;

      // check read-only mode
      IActionManager actionManager = SystemManager.GetService<IActionManager>();
      if (actionManager != null)
      {
        // Any execution level other than User forces read-only, even for an Online parameter.
        if (actionManager.ExecutionLevel != ActionManagerExecutionLevel.User)
        {
          IsReadOnly = true;
        }
      }

      // show init value
      ShowValue(initialValue);
    }

    /// <summary>
    /// Notify parameter changes
    /// </summary>
    /// <param name="parameterResult"> Parameter change notification related to some parameter value(s). </param>
    public void Notify(IParameterResult parameterResult)
    {
      if (parameterResult == null)
      {
        return;
      }

      // On error only the color changes; the checkboxes keep the last shown value.
      if (parameterResult.HasError)
      {
        SetCellBackColor(Colors.ReadError);
        return;
      }

      if (parameterResult.DataSource == ParameterValueDataSource.OfflineRepository)
      {
        // notify off-line value

        // set new background color
        if (IsReadOnly)
        {
          SetCellBackColor(Colors.OfflineReadOnlyValue);
        }
        else
        {
          SetCellBackColor(Colors.OfflineValue);
        }
      }
      else
      {
        // notify on-line value
        
        // set new background color
        if (IsReadOnly)
        {
          SetCellBackColor(Colors.DeviceReadOnlyValue);
        }
        else
        {
          SetCellBackColor(Colors.DeviceValue);
        }
      }

      // Display value
      ShowValue(parameterResult.ParameterValue);
    }

    /// <summary>
    /// Return true if control is in read-only mode, no modification can be passed through.
    /// This property can be used to notify user that it is in read-only mode.
    /// </summary>
    [Browsable(false)]
    public bool IsReadOnly
    {
      get{ return isReadOnly; }
      set
      {
        isReadOnly = value;
        // Affects only existing rows. Rows added later keep the default editable state.
        foreach (DataGridViewRow row in grid.Rows)
        {
          row.Cells[cCheckBox.Index].ReadOnly = isReadOnly;
        }
      }
    }

    /// <summary>
    /// Sets background color for all sub-views.
    /// </summary>
    /// <param name="color"> Color to be set as the background. </param>
    private void SetCellBackColor(Color color)
    {
      foreach (DataGridViewRow row in grid.Rows)
      {
        foreach (DataGridViewCell cellRow in row.Cells)
        {
          cellRow.Style.BackColor = color;
        }
      }
    }

    /// <summary>
    /// Updates the check boxes according to the supplied parameter value.
    /// </summary>
    private void ShowValue(IParameterValue parameterValue)
    {
      if (parameterValue == null)
      {
        return;
      }

      // Checkbox updates below must not be treated as user edits.
      isProgramaticChange = true;

      try
      {
        object val = parameterValue.Value;
        byte[] valueData;

        // BitConverter uses machine byte order, and BitArray takes bit 0 from the lowest bit of
        // byte 0. On little-endian Windows, row i therefore shows bit i of the value. Example:
        // ushort 0x0105 gives bytes {0x05, 0x01}, so bits 0, 2 and 8 are set.
        if (val is int)
        {
          valueData = BitConverter.GetBytes((int)val);
        }
        else if (val is uint)
        {
          valueData = BitConverter.GetBytes((uint)val);
        }
        else if (val is short)
        {
          valueData = BitConverter.GetBytes((short)val);
        }
        else if (val is ushort)
        {
          valueData = BitConverter.GetBytes((ushort)val);
        }
        else if (val is byte)
        {
          valueData = new byte[] { (byte)val };
        }
        else if (val is sbyte)
        {
          // The sbyte is sign-extended to 16 bits. For example, -1 gives 0xFFFF, so rows 8 to 15
          // show the sign bit.
          valueData = BitConverter.GetBytes((short)(sbyte)val);
        }
        else if (val is long)
        {
          valueData = BitConverter.GetBytes((long)val);
        }
        else if (val is ulong)
        {
          valueData = BitConverter.GetBytes((ulong)val);
        }
        else
        {
          // For unsupported value types the checkboxes stay as they were.
          isProgramaticChange = false;
          return;
        }

        BitArray data = new BitArray(valueData);
        foreach (DataGridViewRow row in grid.Rows)
        {
          int index = (int)row.Tag;
          // Rows beyond the value's width keep their previous state. For example, a byte value
          // gives 8 bits, so rows 8 and up are untouched.
          if (index < data.Count)
          {
            row.Cells[cCheckBox.Index].Value = data.Get(index);
          }
        }
      }
      catch (Exception ex)
      {
        tracing.Exception("BitListControl.ShowValue failed!", ex);
      }

      isProgramaticChange = false;
    }

    /// <summary>
    /// Handles the value change of the datagrid cell.
    /// </summary>
    private void grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      // Do nothing in case of programmatic changes
      if (isProgramaticChange)
      {
        return;
      }

      // If necessary, write value
      if (WriteValueOnChange)
      {
        IParameterValue parameterValue = GetParameterValueFromGrid();
        ParameterManager.StartWrite(null, parameterValue);
      }

      // Fire external event
      if (ValueChanged != null)
      {
        ValueChanged(this, new EventArgs());
      }
    }

    /// <summary>
    /// Handles the cell content click.
    /// </summary>
    private void grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      // Clicks on headers report negative indices.
      if (e.RowIndex < 0 || e.ColumnIndex < 0)
      {
        return;
      }
      DataGridViewCell dataGridViewCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
      if (dataGridViewCell == null)
      {
        return;
      }
      // A checkbox change is committed only when editing ends. Ending the edit here makes
      // CellValueChanged fire on the click rather than when the cell is left.
      if (dataGridViewCell.IsInEditMode)
      {
        grid.EndEdit();
      }
    }

    /// <summary>
    /// Reads the grid and creates parameter value
    /// </summary>
    /// <returns> New value instance </returns>
    private IParameterValue GetParameterValueFromGrid()
    {
      // Every Tag must be below the row count, and every checkbox cell must hold a bool.
      // Initialize guarantees both by adding rows 0 to BitCount-1, each with false.
      BitArray dataBits = new BitArray(grid.Rows.Count);
      foreach (DataGridViewRow row in grid.Rows)
      {
        int index = (int)row.Tag;
        bool bitValue = (bool)row.Cells[cCheckBox.Index].Value;
        dataBits.Set(index, bitValue);
      }
      IBitField bitField = currentParameter.Option as IBitField;
      if (bitField == null)
      {
        return null;
      }
      // Converts to the template's data type using invariant culture. Convert.ChangeType throws
      // when the result does not fit that type.
      object value = Convert.ChangeType(bitField.GetValue(dataBits), currentParameterValue.ValueDataType,
                                        CultureInfo.InvariantCulture);
      return ParameterManager.CreateParameterValue(currentParameterValue, value, null);
    }
    #endregion Member functions
  }
}
