namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco
{
    #region Using directives

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    using Lanrovel.Gui.Common;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Parameter;
    using Lanrovel.Engineering;
    #endregion

    /// <summary>
    /// ValueComboBoxControl.
    /// </summary>
    public class ValueComboBoxControl : ComboBox, IEditControl
    {
        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueComboBoxControl"/> class.
        /// </summary>
        public ValueComboBoxControl()
        {
            this.InitializeComponent();

            // DropDownList allows no typed text, so a selection is always one of the listed
            // allowed values. This is why IsValueValid can return true.
            this.DropDownStyle = ComboBoxStyle.DropDownList;

            // The parameter manager is only fetched when SystemManager is up, so the control can
            // be constructed without it. ParameterValue needs it to be set.
            if (SystemManager.IsInitialized)
            {
                this.parameterManager = SystemManager.GetService<IParameterManager>();
            }
        }

        #endregion

        #region IEditControl Member

        /// <summary>
        /// Gets or sets the EditControl.
        /// </summary>
        /// <value>
        /// The control.
        /// </value>
        [Browsable(false)]
        public Control Control
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Initializes the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="parameterValue">The parameter value.</param>
        /// <param name="initialValue">The initial value.</param>
        public void Initialize(IParameter parameter, IParameter parameterValue, IParameterValue initialValue)
        {
            // Order matters here. ApplyEditMode reads editedParameter, so it is assigned first.
            // SelectItem searches Items, so the list is filled before the selection is made.
            this.editedParameter = parameter;
            this.editedParameterValue = parameterValue;

            // fill list items
            this.FillItems(parameter.Option as IAllowedValueList);

            // set edit mode
            this.ApplyEditMode();

            // set initial value
            this.InitialValue = initialValue;

            // select item
            this.SelectItem(initialValue);
        }

        /// <summary>
        /// Cancels the edit.
        /// </summary>
        public void CancelEdit()
        {
            // sie value
            if (this.InitialValue != null)
            {
                // The selection is restored through SelectItem, which locks selection handling, so
                // restoring raises neither ValueChanged nor ValueConfirmed.
                this.SelectItem(this.InitialValue);
            }
           
            // reset flags
            this.isValueChanged = false;
            // The flag was cleared through the field rather than the property so that no
            // ValueChanged fires. The fore colour therefore has to be refreshed by hand.
            this.SetForeColor();

            // fire event
            if (this.EditCanceled != null)
            {
                this.EditCanceled(this, new EventArgs());
            }
        }

        /// <summary>
        /// Gets a value indicating whether [value changed].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [value changed]; otherwise, <c>false</c>.
        /// </value>
        [Browsable(false)]
        public bool IsValueChanged
        {
            get
            {
                return this.isValueChanged;
            }

            // Every assignment recolours the text, but ValueChanged fires only when the flag
            // becomes true.
            private set
            {
                this.isValueChanged = value;
                this.SetForeColor();

                // fire event
                if (this.isValueChanged && this.ValueChanged != null)
                {
                    this.ValueChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [value valid].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [value valid]; otherwise, <c>false</c>.
        /// </value>
        [Browsable(false)]
        public bool IsValueValid
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Indicates the dialog's edit mode.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(EditMode.ReadOnly)]
        public EditMode EditMode
        {
            get
            {
                return this.editMode;
            }

            set
            {
                // A mode change can alter editability, and editable and read-only values use
                // different background colours. Both are recomputed.
                this.editMode = value;
                this.ApplyEditMode();
                this.SetBackColor();
            }
        }

        /// <summary>
        /// Gets or sets the value with or without code.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(ValueStyle.Value)]
        public ValueStyle ValueStyle
        {
            get
            {
                return this.valueStyle;
            }

            set
            {
                this.valueStyle = value;
            }
        }

        /// <summary>
        /// Gets the current value.
        /// </summary>
        [Browsable(false)]
        public IParameterValue ParameterValue
        {
            // The selected item's DeviceValue is converted to the edited value's ValueDataType
            // with the invariant culture, so the result does not depend on the user's locale. A
            // selected item is required. Each call creates a new value object.
            get
            {
                // get new value
                var parameterValueObject = Convert.ChangeType((this.SelectedItem as IParameterValue).DeviceValue, this.editedParameterValue.ValueDataType, CultureInfo.InvariantCulture);

               return this.parameterManager.CreateParameterValue(this.editedParameterValue, null, parameterValueObject);
            }
        }

        /// <summary>
        /// Gets the initial value.
        /// </summary>
        [Browsable(false)]
        public IParameterValue InitialValue
        {
            // Set by Initialize and by every error-free Notify for the edited parameter.
            // CancelEdit returns to it.
            get; 
            private set;
        }

        #endregion

        #region INotify Member

        /// <summary>
        /// Notifies about parameter changes.
        /// </summary>
        /// <param name="parameterResult">The parameter result.</param>
        public void Notify(IParameterResult parameterResult)
        {
            // skip if no result
            if (parameterResult == null)
            {
                return;
            }

            // check instance
            if (this.editedParameter != parameterResult.Parameter)
            {
                // Results are matched to this control by reference to the edited parameter;
                // results for any other parameter are ignored.
                return;
            }

            // set flags
            this.lastParameterResult = parameterResult;

            // set backcolor
            this.SetBackColor();

            // skip update if error has occurred
            if (parameterResult.HasError)
            {
                // The background was already updated, so a read error is shown, but the displayed
                // value and InitialValue are kept as they were.
                return;
            }

            // remember initial value
            this.InitialValue = parameterResult.ParameterValue;

            // skip update if current value has changed in UI
            if (this.isValueChanged)
            {
                // A device value that arrives while the user holds an unconfirmed change still
                // becomes the new InitialValue, so a cancel returns to it. The user's selection is
                // not overwritten.
                return;
            }

            // select item
            this.SelectItem(parameterResult.ParameterValue);
        }

        /// <summary>
        /// Notifies the specified base parameter result.
        /// </summary>
        /// <param name="baseParameterResult">The base parameter result.</param>
        /// <param name="parameterValue">The parameter value.</param>
        public void Notify(IParameterResult baseParameterResult, IParameterValue parameterValue)
        {
        }

        #endregion

        #region IEditControl Member

        #region events

        /// <summary>
        /// Occurs when the value was changed by the user.
        /// </summary>
        public event EventHandler<EventArgs> ValueChanged;

        /// <summary>
        /// Occurs when the user confirms an edit.
        /// </summary>
        public event EventHandler<EventArgs> ValueConfirmed;

        /// <summary>
        /// Occurs when the user cancels an edit.
        /// </summary>
        public event EventHandler<EventArgs> EditCanceled;

        #endregion

        #endregion

        #region private members

        /// <summary>
        /// parameter manager
        /// </summary>
        private readonly IParameterManager parameterManager;

        /// <summary>
        /// specifies if the value was changed in ui
        /// </summary>
        private bool isValueChanged;

        /// <summary>
        /// the edit mode.
        /// </summary>
        private EditMode editMode;

        /// <summary>
        /// the value style.
        /// </summary>
        private ValueStyle valueStyle;

        /// <summary>
        /// the last parameter result.
        /// </summary>
        private IParameterResult lastParameterResult;

        /// <summary>
        /// the edited parameter.
        /// </summary>
        private IParameter editedParameter;

        /// <summary>
        /// the edited parameter value.
        /// </summary>
        private IParameter editedParameterValue;

        /// <summary>
        /// the designer components.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// forec color
        /// </summary>
        private Color defaultForeColor = Color.Empty;

        /// <summary>
        /// indicates if the control is editable
        /// </summary>
        private bool isEditable = true;

        /// <summary>
        /// indicates if the current selection is locked
        /// </summary>
        private bool selectionLocked;

        /// <summary>
        /// Sets the fore color.
        /// </summary>
        private void SetForeColor()
        {
            // The first call captures the current ForeColor as the default, so clearing the
            // changed state later returns to that colour.
            if (this.defaultForeColor.IsEmpty)
            {
                this.defaultForeColor = this.ForeColor;
            }

            if (!this.IsValueValid)
            {
                // Invalid takes precedence over changed.
                this.ForeColor = Colors.EditInvalid;
            }
            else if (this.IsValueChanged)
            {
                this.ForeColor = Colors.EditChanged;
            }
            else
            {
                this.ForeColor = this.defaultForeColor;
            }
        }
        
        /// <summary>
        /// applies the current edit mode
        /// </summary>
        private void ApplyEditMode()
        {
            // Uses the shared rule in ValueEditControl.IsEditable. A non-editable combo box is
            // disabled rather than just locked.
            this.isEditable = ValueEditControl.IsEditable(this.EditMode, this.editedParameter);
            this.Enabled = this.isEditable;
        }

        /// <summary>
        /// Sets the back color.
        /// </summary>
        private void SetBackColor()
        {
            // skip if no parameter result
            if (this.lastParameterResult == null)
            {
                // The background keeps the colour given by the host until the first result
                // arrives.
                return;
            }

            // error 
            if (this.lastParameterResult.HasError)
            {
                // A read error overrides both the data source and editability. Cache-sourced
                // values get the offline shades.
                this.BackColor = Colors.ReadError;
            }
            else
            {
                // editable
                if (this.isEditable)
                {
                    // offline
                    if (this.lastParameterResult.DataSource == ParameterValueDataSource.Cache)
                    {
                        this.BackColor = Colors.OfflineValue;
                    }
                    else
                    {
                        this.BackColor = Colors.DeviceValue;
                    }
                }
                else
                {
                    // offline
                    if (this.lastParameterResult.DataSource == ParameterValueDataSource.Cache)
                    {
                        this.BackColor = Colors.OfflineReadOnlyValue;
                    }
                    else
                    {
                        this.BackColor = Colors.DeviceReadOnlyValue;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the items.
        /// </summary>
        /// <param name="allowedValueList">The allowed value list.</param>
        private void FillItems(IAllowedValueList allowedValueList)
        {
            // clear all items
            this.Items.Clear();

            // skip if meta value list is not set
            if (allowedValueList == null)
            {
                // Items were cleared first, so re-initialising never duplicates entries. A missing
                // list leaves the box empty.
                return;
            }

            // get max width
            int width = this.Width;

            // get graphics
            var g = this.CreateGraphics();

            // add all items
            foreach (var item in allowedValueList.AllowedValues)
            {
                // update width
                if (item.Key != null)
                {
                    // The drop-down is widened to the widest item text but is never made narrower
                    // than the control. E.g. control 120 px with widest text 180.4 px gives 180.
                    var items = g.MeasureString(item.Key.ValueText, this.Font);

                    if (items.Width > width)
                    {
                        width = Convert.ToInt32(items.Width);
                    }
                }

                // add to list
                this.Items.Add(item.Key);
            }

            // set DropDown width
            this.DropDownWidth = width;
        }

        /// <summary>
        /// selects the item.
        /// </summary>
        /// <param name="parameterValue">The parameter Value to select.</param>
        private void SelectItem(IParameterValue parameterValue)
        {
            if (parameterValue == null)
            {
                return;
            }

            // The lock keeps this programmatic selection from being treated as a user edit in
            // OnSelectedIndexChanged. If no item matches, the previous selection stays.
            this.selectionLocked = true;

            foreach (IParameterValue item in this.Items)
            {
                if (item.Equals(parameterValue))
                {
                    SelectedItem = item;
                    break;
                }
            }
            
            this.selectionLocked = false;
        }

        /// <summary>
        /// indicates if the item 
        /// was selected by keyboard or mouse
        /// </summary>
        private bool selectedByKey;

        /// <summary>
        /// OnSelectionChanged event.
        /// </summary>
        /// <param name="e">The EventArgs.</param>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // skip it, if selection is locked
            if (this.selectionLocked)
            {
                // Selections made by SelectItem are not user edits.
                return;
            }

            // set flags
            this.IsValueChanged = true;

            // check if item was selected by keyboard
            if (this.selectedByKey)
            {
                // A keyboard selection only marks the value changed and opens the list;
                // confirmation waits for Enter.
                this.selectedByKey = false;

                // open the dropdown
                if (!this.DroppedDown)
                {
                    this.DroppedDown = true;
                }
            }
            else
            {
                // fire event
                if (this.ValueConfirmed != null)
                {
                    this.ValueConfirmed(this, new EventArgs());
                }
                // A mouse pick is confirmed at once. Resetting through the property recolours the
                // text without firing ValueChanged.
                this.IsValueChanged = false;
            }
        }

        /// <summary>
        /// OnKeyDown event of the combobox.
        /// handle ESCAPE key
        /// </summary>
        /// <param name="e">The KeyEventArgs.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Any key press marks the next selection change as keyboard-driven.
            // OnSelectedIndexChanged clears the mark.
            this.selectedByKey = true;

            // Escape raises EditCanceled and is marked handled; the selection itself is not
            // restored here.
            if (e.KeyCode == Keys.Escape)
            {
                // fire event
                if (this.EditCanceled != null)
                {
                    this.EditCanceled(this, new EventArgs());
                }

                // mark Event as handled
                e.Handled = true;
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// OnPreviewKeyDown event of the combobox.
        /// handle ENTER and ESCAPE key
        /// </summary>
        /// <param name="e">The PreviewKeyDownEventArgs.</param>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            // ENTER -> confirm edit
            if (e.KeyCode == Keys.Return)
            {
                // Enter confirms when the value is valid and cancels otherwise. In both cases the
                // changed state is dropped afterwards.
                if (this.IsValueValid)
                {
                    // fire event
                    if (this.ValueConfirmed != null)
                    {
                        this.ValueConfirmed(this, new EventArgs());
                    }
                }
                else
                {
                    // fire event
                    if (this.EditCanceled != null)
                    {
                        this.EditCanceled(this, new EventArgs());
                    }
                }

                this.IsValueChanged = false;
            }
            else
            {
                // ESCAPE -> cancel edit
                if (e.KeyCode == Keys.Escape)
                {
                    // fire event
                    if (this.EditCanceled != null)
                    {
                        this.EditCanceled(this, new EventArgs());
                    }

                    // Escape returns before the base call.
                    return;
                }
            }

            // Call the OnPreviewKeyDown method of base class
            // Required to generate KeyDown events
            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// OnMouseWheel event of ComboBox.
        /// </summary>
        /// <param name="e">The MouseEventArgs.</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        #endregion
        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources used.
        /// </summary>
        /// <param name="disposing">indicates if the resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
