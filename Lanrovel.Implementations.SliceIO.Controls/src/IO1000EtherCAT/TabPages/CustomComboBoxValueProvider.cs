using System;
using System.Drawing.Design;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Forms;

using LanrovelEngineering = Lanrovel.Engineering;
using LanrovelParameter = Lanrovel.Model.Parameter;
using LanrovelParameterService = Lanrovel.Services.Parameter;
using LanrovelAction = Lanrovel.Services.Action;
using LanrovelDevice = Lanrovel.Model.Device;
using LanrovelUnity = Unity;
using LanrovelServices = Lanrovel.Engineering.SystemManager;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.TabPages
{
    /// <summary>
    /// DataGridView's cell style provider for standard text values.
    /// </summary>
    internal class CustomComboBoxValueProvider : IGridValueProvider, LanrovelParameter.IParameterResultNotification
    {
        #region Fields

        /// <summary>
        /// Tracing service.
        /// </summary>
        private readonly LanrovelEngineering.ITracing tracing;

        /// <summary>
        /// The parameters to retrieve value for the handled parameters.
        /// </summary>
        private readonly ReadOnlyCollection<LanrovelParameter.IParameterValue> parameters;
        /// <summary>
        /// Each item pairs display text with the integer that is written. Item order must match the
        /// combo box order, because WriteParameter looks items up by SelectedIndex.
        /// </summary>
        private readonly CustomComboBoxItem[] valueText;



        /// <summary>
        /// The parameter value handled by this cell.
        /// </summary>
        private LanrovelParameter.IParameterValue parameterValue;
        /// <summary>
        /// Indicates changing a value by pressing arrows key.
        /// </summary>
        private bool selectedByKey;

        /// <summary>
        /// The control which this ValueProvider handles.
        /// </summary>
        private ComboBox control;

        /// <summary>
        /// The action manager.
        /// </summary>
        private LanrovelAction.IActionManager actionManager;

        /// <summary>
        /// The string that indicates the previous value
        /// To determine if a value has changed or not
        /// </summary>
        private string previousSelection = string.Empty;

        /// <summary>
        /// The last error message.
        /// </summary>
        private string lastErrorText = "";

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the CustomComboBoxValueProvider class.
        /// </summary>
        /// <param name="cell">The cell to provide.</param>
        /// <param name="parameter">The parameter related to the cell.</param>
        /// <param name="valueText">The items offered by the combobox.</param>
        public CustomComboBoxValueProvider(DataGridViewCell cell, LanrovelParameter.IParameterValue parameter, CustomComboBoxItem[] valueText)
        {
            this.tracing = LanrovelServices.GetTracing(this);

            // ParameterManager is injected only when the system manager is initialized. Otherwise
            // writes fail and are traced inside WriteParameter.
            if (LanrovelServices.IsInitialized)
                LanrovelServices.InjectServices(this);

            this.actionManager = LanrovelServices.GetService<LanrovelAction.IActionManager>();

            this.Cell = cell;

            List<LanrovelParameter.IParameterValue> parameterList = new List<LanrovelParameter.IParameterValue>(2);
            parameterValue = parameter;
            parameterList.Add(parameterValue);
            this.parameters = parameterList.AsReadOnly();

            this.valueText = valueText;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Set by the owner to pick the online or offline colours in UpdateCell and BeginEdit.
        /// </summary>
        public bool IsOnline { get; set; }

        /// <summary>
        /// Service to write parameter values to the device.
        /// </summary>
        [LanrovelUnity.Dependency]
        public LanrovelParameterService.IParameterManager ParameterManager { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Gets the string to display based on the raw control value.
        /// </summary>
        private string GetValueString()
        {
            try
            {
                // If no value has been read yet, the parameter's default value is used for the
                // lookup.
                object val = this.parameterValue.Value ?? this.parameterValue.Parameter.DefaultValue.Value;
                foreach (CustomComboBoxItem combo in valueText)
                {
                    int actual = 0xC00;
                    // TryParse sets actual to 0 when parsing fails, so a value that is not numeric
                    // matches an item whose ComboValue is 0.
                    if (Int32.TryParse(val.ToString(), out actual))
                    {
                        if (combo.ComboValue != actual)
                            continue;
                        return combo.Display;
                    }

                    if (combo.ComboValue == actual)
                        return combo.Display;

                }

               // Shown when the value matches no item.
               return Resources.NotDefined;
            }
            catch (System.Exception exc)
            {
                this.tracing.Exception(exc);
                return Resources.NotDefined;
            }
        }

        /// <summary>
        /// Writes the parameter to the device.
        /// </summary>
        private void WriteParameter(string selectedItem)
        {
            try
            {
                // SelectedIndex indexes valueText directly, which relies on BeginEdit adding items
                // in the same order.
                int newValue = valueText[control.SelectedIndex].ComboValue;

                if (string.IsNullOrEmpty(Convert.ToString(newValue)))
                    return;

                LanrovelParameter.IParameterValue valueForParameter = this.ParameterManager.CreateParameterValue(this.parameterValue.Parameter, newValue);

                // The value is converted to the parameter's declared data type before writing. A
                // value that does not fit that type throws and is only traced.
                object changedValue = Convert.ChangeType(valueForParameter.Value, valueForParameter.Parameter.ValueDataType);
                LanrovelParameter.IParameterValue writeValue = this.ParameterManager.CreateParameterValue(valueForParameter.Parameter, changedValue);

                this.ParameterManager.StartWrite(this, writeValue);
            }
            catch (Exception exc)
            {
                tracing.Exception(exc);
            }
        }



        /// <summary>
        /// Event handler to allow dropping the combobox down by pressing UpArrow or DownArrow.
        /// </summary>
        private void control_KeyDown(object sender, KeyEventArgs e)
        {
            // The flag makes the next SelectedIndexChanged open the drop-down instead of writing.
            selectedByKey = true;
            if (e.KeyCode == Keys.Escape)
            {
                selectedByKey = false;

                Cell.DataGridView.CancelEdit();
                Cell.DataGridView.EndEdit();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Event handler for selection index changed.
        /// </summary>
        private void control_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            

            // A keyboard-driven change only opens the list. A mouse selection writes at once and
            // ends the edit.
            if (selectedByKey)
            {
                selectedByKey = false;
                if ((comboBox != null) && !comboBox.DroppedDown)
                {
                    comboBox.DroppedDown = true;
                    return;
                }
            }
            else
            {
                if (this.HasError)
                    return;
                if (comboBox == null)
                    return;
                if (!comboBox.Visible)
                    return;
                if (!(comboBox.Tag is DataGridViewCell))
                    return;

                this.WriteParameter(comboBox.SelectedItem.ToString());
                Cell.DataGridView.EndEdit();
            }
        }

        /// <summary>
        /// Occurs when a valid value is entered via keyboard.
        /// </summary>
        private void control_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            if (comboBox == null)
                return;
            if (e.KeyCode == Keys.Return)
            {
                if (this.IsValueChanged)
                    this.WriteParameter(Convert.ToString(comboBox.SelectedItem));
                Cell.DataGridView.EndEdit();
            }
        }

        /// <summary>
        /// Updates the Cell in case a new ParameterValue comes in.
        /// </summary>
        public void UpdateCell()
        {
            this.Cell.Value = this.HasError ? this.lastErrorText : this.GetValueString();

            LanrovelAction.ActionManagerExecutionLevel executionLevel = LanrovelAction.ActionManagerExecutionLevel.Engineering;
            if (actionManager != null)
                executionLevel = actionManager.ExecutionLevel;

            // In engineering level, an offline cell always gets the writeable colour, whether or
            // not the cell is read-only.
            if (this.HasError)
                this.Cell.Style.BackColor = ModuleGridControl.OnlineErrorWriteableBackColor;
            else if (executionLevel != LanrovelAction.ActionManagerExecutionLevel.Engineering)
                this.Cell.Style.BackColor = this.IsOnline ?
                    ModuleGridControl.OnlineReadonlyBackColor :
                    ModuleGridControl.OfflineReadonlyBackColor;
            else
                this.Cell.Style.BackColor = this.IsOnline ?
                    (this.Cell.ReadOnly ?
                        ModuleGridControl.OnlineReadonlyBackColor :
                        ModuleGridControl.OnlineWriteableBackColor) :
                    ModuleGridControl.OfflineWriteableBackColor;
        }

        /// <summary>
        /// Is called before a cell editing starts.
        /// </summary>
        public void BeginEdit()
        {
            if (this.Cell.ReadOnly)
                return;

            control = new ComboBox();

            this.control.DropDownStyle = ComboBoxStyle.DropDownList;
            this.control.Dock = DockStyle.Fill;
            this.control.Tag = this.Cell;
            
            if(HasError)
                this.control.BackColor = ModuleGridControl.OnlineErrorWriteableBackColor;
            else if(IsOnline)
                this.control.BackColor = ModuleGridControl.OnlineWriteableBackColor;
            else
                this.control.BackColor = ModuleGridControl.OfflineWriteableBackColor;

            foreach (CustomComboBoxItem item in valueText)
            {
                this.control.Items.Add(item.Display);
            }

            // FindString does a case-insensitive prefix match. If nothing matches, no item is
            // selected and previousSelection keeps its earlier value.
            int position = control.FindString(this.Cell.Value.ToString());
            if (position > -1)
            {
                this.control.SelectedIndex = position;
                this.previousSelection = control.SelectedItem.ToString();
            }
            
            // Cell in edit mode
            this.control.SelectedIndexChanged += control_SelectedIndexChanged;
            this.control.KeyDown += new KeyEventHandler(control_KeyDown);
            this.control.PreviewKeyDown += new PreviewKeyDownEventHandler(control_PreviewKeyDown);
            this.Cell.DataGridView.EditorPanel().Controls.Clear();
            this.Cell.DataGridView.EditorPanel().Controls.Add(this.control);
            // Controls[0] is this combo box, because the panel was cleared just before.
            this.Cell.DataGridView.EditorPanel().Controls[0].Focus();
        }

        /// <summary>
        /// Is called after a cell editing ends.
        /// </summary>
        public void EndEdit()
        {
            if (control != null)
            {
                // Cell in edit mode
                this.control.KeyDown -= control_KeyDown;
                this.control.PreviewKeyDown -= control_PreviewKeyDown;
                this.control.SelectedIndexChanged -= control_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Is called when current cell gained focus.
        /// </summary>
        public void SetFocus()
        {
            if (this.Cell.ReadOnly)
                return;
            if (this.Cell.DataGridView.EditorPanel().Controls.Count > 0)
                this.Cell.DataGridView.EditorPanel().Controls[0].Focus();
        }

        public ReadOnlyCollection<LanrovelParameter.IParameterValue> Parameters
        {
            get { return this.parameters; }
        }

        /// <summary>
        /// A null value leaves both the error state and the stored value unchanged.
        /// </summary>
        public void SetParameterValue(LanrovelParameter.IParameterValue parameterValue)
        {
            if (parameterValue == null)
                return;

            this.HasError = false;
            this.parameterValue = parameterValue;
        }

        /// <summary>
        /// Gets a value indicating whether the control has an error that
        /// has not been resolved yet. This is the case if the attempt 
        /// to write a value to the control has failed.
        /// </summary>
        public bool HasError { get; protected set; }

        /// <summary>
        /// Unlike the other providers, the parameter value is kept. The cell returns to showing it
        /// once SetParameterValue clears the error.
        /// </summary>
        public virtual void SetError(string errorText)
        {
            this.HasError = true;
            this.lastErrorText = errorText;
        }

        /// <summary>
        /// Gets the cell on which this provider is located.
        /// </summary>
        public DataGridViewCell Cell { get; private set; }

        /// <summary>
        /// This method is for considering the value change by selecting the same value as the previous one
        /// In this case there is no raised event and the values may differ (for example null != 0) so
        /// this method can be used to check this
        /// </summary>
        public Boolean IsValueChanged
        {
            // This throws if BeginEdit has not yet created the control.
            get { return previousSelection != Convert.ToString(control.SelectedItem); }
        }

        /// <summary>
        /// Notifies that the asynchronous write operation has been finished.
        /// </summary>
        /// <param name="result">Parameter result which contains the read result.</param>
        public void NotifyFinished(LanrovelParameter.IParameterResult result)
        {
            // Write failures are only traced. The cell does not enter the error state here.
            if (result.HasError)
            {
                tracing.Error("Error writing parameter's: {0} value. Error: {1}", result.Parameter.DisplayName, result.Error.ToString());
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// This class is used to create the items for the combobox (<see cref="CustomComboBoxValueProvider"/>)
    /// to display text but store an integer
    /// </summary>
    class CustomComboBoxItem
    {
        /// <summary>
        /// ComboValue is the integer written to the device; Display is the text shown and matched
        /// in the combo box.
        /// </summary>
        public CustomComboBoxItem(string display, int value)
        {
            Display = display;
            ComboValue = value;
        }
        public string Display { get; private set; }
        public int ComboValue { get; private set; }
    }
}
