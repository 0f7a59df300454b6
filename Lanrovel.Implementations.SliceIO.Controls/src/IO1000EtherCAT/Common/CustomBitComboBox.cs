using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Action;
using Lanrovel.Services.Parameter;
using Unity;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.Common
{
    /// <summary>
    /// The custom combobox for the bit changes of the parameters
    /// </summary>
    public class CustomBitComboBox : ComboBox, IParameterResultNotification, IParameterSubscriber
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomBitComboBox"/> class.
        /// </summary>
        public CustomBitComboBox()
        {
            // DropDownList keeps users from typing free text; the style switches to DropDown only
            // to show the "not defined" text.
            Height = 20;
            Width = 185;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Gets or sets the parameter manager.
        /// </summary>
        /// <value>The parameter manager.</value>
        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        /// <summary>
        /// Gets or sets the action manager.
        /// </summary>
        /// <value>
        /// The action manager.
        /// </value>
        [Dependency]
        public IActionManager ActionManager { get; set; }

        /// <summary>
        /// Gets a value indicating whether [is value changed].
        /// </summary>
        /// <value><c>true</c> if [is value changed]; otherwise, <c>false</c>.</value>
        [Browsable(false)]
        public bool IsValueChanged
        {
            get
            {
                return isValueChanged;
            }

            // Setting the flag through this setter also updates the text colour.
            private set
            {
                isValueChanged = value;
                SetForeColor();
            }
        }

        /// <summary>
        /// Gets the initial value.
        /// </summary>
        /// <value>The initial value.</value>
        [Browsable(false)]
        public IParameterValue InitialValue { get; private set; }

        /// <summary>
        /// Gets or sets the Edit Mode
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(EditMode.ReadWhenReloadedWriteImmediate)]
        public EditMode EditMode
        {
            get
            {
                return editMode;
            }

            set
            {
                editMode = value;
                // Both editability and background colour depend on the edit mode, so they are
                // refreshed together.
                this.ApplyEditMode();
                this.SetBackColor();
            }
        }

        /// <summary>
        /// Gets or sets the Value Style
        /// </summary>
        /// <value>
        /// The Value Style.
        /// </value>
        [Category("Appearance")]
        [DefaultValue(ValueStyle.RawValue)]
        public ValueStyle ValueStyle
        {
            get
            {
                return valueStyle;
            }

            set
            {
                valueStyle = value;
            }
        }

        /// <summary>
        /// Sets the selection to preview. It will be called when leaving the control
        /// </summary>
        public void CancelEdit()
        {
            // Cleared so the next selection change is not treated as keyboard navigation.
            selectedByKey = false;

            if (this.DroppedDown)
            {
                this.DroppedDown = false;
            }

            if (this.InitialValue != null)
            {
                this.SelectItem(this.InitialValue);
            }

            // The field is set directly and the colour updated afterwards, so the OnLeave call
            // below does not cancel again.
            isValueChanged = false;
            this.SetForeColor();
            // Passes null; the override here reads no event data and does not call the base
            // handler.
            this.OnLeave(null);
        }

        /// <summary>
        /// Initializes the combo box properties
        /// </summary>
        /// <param name="parameter">The parameter</param>
        /// <param name="comboBoxItemValues">Possible combobox items</param>
        public void InitializeComboBox(IParameter parameter, ComboBoxItemValues comboBoxItemValues)
        {
            // Only byte parameters are handled, because writes convert the value to a byte; other
            // parameters leave the control unbound.
            if ((parameter?.DefaultValue == null) || !(parameter.DefaultValue.Value is byte))
            {
                return;
            }

            // Services are injected before they are used below; without this ParameterManager is
            // null when subscribing.
            if (SystemManager.IsInitialized)
            {
                SystemManager.InjectServices(this);
            }

            this.tracing = SystemManager.GetTracing(this);

            this.parameter = parameter;

            this.comboBoxItemValues = comboBoxItemValues;
            // Items must be filled before the initial value is selected, since selection looks up
            // text among the items.
            this.FillItems();
            this.ApplyEditMode();
            this.InitialValue = parameter.DefaultValue;
            this.SelectItem(InitialValue);
            this.ParameterManager.Subscribe(this, parameter);
        }

        /// <summary>
        /// Triggers Selected Index Changed Event
        /// </summary>
        /// <param name="e">based eventarguments</param>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // Set while the selection is changed programmatically, so device updates never trigger
            // a write back.
            if (this.selectionLocked)
            {
                return;
            }

            this.IsValueChanged = true;

            // Arrow-key navigation opens the list instead of writing, so stepping through items
            // does not write each one.
            if (selectedByKey && !this.currentInvalidIndexSet)
            {
                selectedByKey = false;
                if (!this.DroppedDown)
                {
                    this.DroppedDown = true;
                    return;
                }
            }
            else if (selectedByKey && this.currentInvalidIndexSet)
            {
                selectedByKey = false;

                if (this.DroppedDown)
                {
                    this.DroppedDown = false;
                }

                this.WriteParameter();
                this.IsValueChanged = false;
                this.currentInvalidIndexSet = false;
                return;
            }
            else
            {
                // Mouse or list selections are written immediately.
                this.WriteParameter();
                this.IsValueChanged = false;
            }
        }

        /// <summary>
        /// Raises the KeyPress event
        /// </summary>
        /// <param name="e">The encapsulated event data</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            if (this.currentInvalidIndexSet)
            {
                // Keeps the "not defined" text visible, since typing is suppressed and DropDown
                // style would otherwise accept characters.
                this.Text = Resources.NotDefined;
            }

            // Swallows every character so no free text reaches the parameter.
            e.Handled = true;
        }

        /// <summary>
        ///  Fires key down event if the return key is triggered
        /// </summary>
        /// <param name="e">key event arguments</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            // Return commits the current selection even while the list is open.
            if (e.KeyCode == Keys.Return)
            {
                this.WriteParameter();
                this.IsValueChanged = false;
            }

            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// Raises the KeyDown event
        /// </summary>
        /// <param name="e">The encapsulated event data</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (this.IsAnyNavigationKeyPressed(e.KeyCode))
            {
                selectedByKey = true;
            }

            // Escape restores the last known value, except in the "not defined" state where there
            // is nothing to restore.
            if ((e.KeyCode == Keys.Escape) && (this.currentInvalidIndexSet == false))
            {
                this.CancelEdit();
                e.Handled = true;
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// raises the Leave event
        /// </summary>
        /// <param name="e">The encapsulated event data</param>
        protected override void OnLeave(EventArgs e)
        {
            // Unwritten changes are discarded on leaving; the base Leave handler is not called.
            if (this.IsValueChanged == true)
            {
                this.CancelEdit();
            }
        }

        /// <summary>
        /// Fires visible changed event.
        /// </summary>
        /// <param name="e">The encapsulated event data</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // The read-only overlay box must follow the combo box's visibility or it stays shown
            // on its own.
            if (this.textBox != null)
            {
                this.textBox.Visible = this.Visible;
            }
        }

        /// <summary>
        ///  Handles the navigation
        /// </summary>
        /// <param name="key">Pressed key</param>
        /// <returns>Returns true if a navigation key is pressed</returns>
        private bool IsAnyNavigationKeyPressed(Keys key)
        {
            switch (key)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Cleaning the instance and
        /// Unsubscribing from the parameter subscription
        /// </summary>
        /// <param name="disposing">True if .dispose was used to indicate the disposal of this instance</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // Unsubscribes after base disposal so the parameter manager holds no reference to this
            // control.
            if (disposing && (this.parameter != null))
            {
                this.ParameterManager.Unsubscribe(this, this.parameter);
            }
        }

        /// <summary>
        /// Called when parameter write is finished
        /// </summary>
        /// <param name="result">The result.</param>
        public void NotifyFinished(IParameterResult result)
        {
            if (result.HasError == true)
            {
                this.tracing.Error(
                    "Error writing parameter's: {0} value. Error: {1}",
                    result.Parameter.DisplayName,
                    result.Error.ToString());
            }
        }

        /// <summary>
        /// Notifies the changes of the according parameters with the help of the ParameterResult.
        /// </summary>
        /// <param name="parameterResult">Result of the parameter.</param>
        public void Notify(IParameterResult parameterResult)
        {
            // Updates for other parameters are ignored; failed results only update the background colour.
            if (parameterResult == null || parameter != parameterResult.Parameter)
            {
                return;
            }

            this.lastParameterResult = parameterResult;
            this.SetBackColor();

            if (parameterResult.HasError)
            {
                return;
            }

            // The device value becomes the new baseline for cancel and for shared-bit merging even
            // while the user is editing.
            this.InitialValue = parameterResult.ParameterValue;

            // A pending user edit is not overwritten by the incoming value.
            if (IsValueChanged)
            {
                return;
            }

            this.SelectItem(parameterResult.ParameterValue);
            this.ViewTextMode();
        }

        /// <summary>
        /// Sets the fore colors.
        /// </summary>
        private void SetForeColor()
        {
            // The first foreground colour seen is kept as the default, so changing ForeColor later
            // does not alter it.
            if (defaultForeColor.IsEmpty)
            {
                defaultForeColor = this.ForeColor;
            }

            this.ForeColor = this.IsValueChanged ? Colors.EditChanged : defaultForeColor;
        }

        /// <summary>
        /// Applies the appropriate back color to the associated Gui
        /// </summary>
        private void SetBackColor()
        {
            // No colour is applied until a first parameter result arrives.
            if (this.lastParameterResult == null)
            {
                return;
            }

            if (this.lastParameterResult.HasError)
            {
                this.BackColor = Colors.ReadError;
                return;
            }

            if (this.isEditable)
            {
                this.BackColor = this.lastParameterResult.DataSource == ParameterValueDataSource.OfflineDevice ? Colors.OfflineValue : Colors.DeviceValue;
            }
            else
            {
                this.BackColor = this.lastParameterResult.DataSource == ParameterValueDataSource.OfflineDevice ? Colors.OfflineReadOnlyValue : Colors.DeviceReadOnlyValue;
            }
        }

        /// <summary>
        /// Applies the edit mode.
        /// </summary>
        private void ApplyEditMode()
        {
            // Outside online-change execution the control is always disabled and read-only,
            // regardless of EditMode.
            if ((this.ActionManager != null) && (this.ActionManager.ExecutionLevel != ActionManagerExecutionLevel.OnlineChange))
            {
                this.Enabled = false;
                this.isEditable = false;

                return;
            }

            isEditable = MultiParameterValueTextBoxControl.IsEditable(this.EditMode, this.parameter);
            this.Enabled = this.EditMode != EditMode.ReadWhenReloaded;
        }

        /// <summary>
        /// Fills the combo box.
        /// </summary>
        private void FillItems()
        {
            this.Items.Clear();

            if (comboBoxItemValues?.ItemValues == null)
            {
                return;
            }

            foreach (var itemValue in this.comboBoxItemValues.ItemValues)
            {
                // The -1 "not defined" entry is never offered as a selectable item.
                if (itemValue.Key == -1)
                {
                    continue;
                }

                this.Items.Add(itemValue.Value);
            }
        }

        /// <summary>
        /// Selects the item.
        /// </summary>
        /// <param name="parameterValue">The parameter value.</param>
        private void SelectItem(IParameterValue parameterValue)
        {
            // Skipped while the list is open so a device update does not move the user's
            // highlighted choice.
            if (this.DroppedDown)
            {
                return;
            }

            if (parameterValue == null)
            {
                return;
            }

            selectionLocked = true;

            int index = -1;

            // Unverified values are shown as "not defined" rather than as a possibly stale item.
            if (parameterValue.IsVerified)
            {
                index = comboBoxItemValues.GetItemKey(parameterValue);
                // Item keys are bit values, not list positions, so the index is found by matching
                // the item text.
                SelectIndexOfComboBox(index == -1 ? index : this.FindString(comboBoxItemValues.ItemValues[index]));
            }
            else
            {
                SelectIndexOfComboBox(-1);
            }

            selectionLocked = false;
        }

        /// <summary>
        /// Selects the index of combo box which have to be showed.
        /// </summary>
        /// <param name="index">index of combobox in progress</param>
        private void SelectIndexOfComboBox(int index)
        {
            // DropDown style is needed to display text that is not among the items; a valid index
            // returns to DropDownList.
            this.ChangeDropDownStyle(index == -1 ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList);
            // Cleared before setting the index so the handler sees a valid state; selection events
            // are locked by the caller.
            this.currentInvalidIndexSet = false;
            this.SelectedIndex = index;

            if (index != -1)
            {
                return;
            }

            this.currentInvalidIndexSet = true;
            // Shows the "not defined" text stored under key -1.
            this.Text = comboBoxItemValues.ItemValues[index];
        }

        /// <summary>
        /// Views the text mode.
        /// </summary>
        private void ViewTextMode()
        {
            if (!this.isEditable)
            {
                if (this.textBox == null)
                {
                    // A read-only text box is laid over the combo box so non-editable values look
                    // like plain text; it needs a parent.
                    this.textBox = new TextBox { Location = this.Location, Size = this.Size, ReadOnly = true, Visible = this.Visible };
                    this.Parent.Controls.Add(this.textBox);
                }

                this.textBox.BringToFront();
                this.textBox.Text = this.Text;
                this.FlatStyle = FlatStyle.Flat;
            }
            else
            {
                this.FlatStyle = FlatStyle.Standard;
                this.BringToFront();
            }
        }

        /// <summary>
        /// Changes the DropDown Style
        /// </summary>
        /// <param name="comboBoxStyle">Style</param>
        private void ChangeDropDownStyle(ComboBoxStyle comboBoxStyle)
        {
            if (this.DropDownStyle == comboBoxStyle)
            {
                return;
            }

            this.SuspendLayout();
            this.DropDownStyle = comboBoxStyle;
            this.ResumeLayout(true);
            this.Refresh();
        }

        /// <summary>
        /// Writes the parameter.
        /// </summary>
        private void WriteParameter()
        {
            // Nothing is written without a change, a bound parameter, a writable mode and a real
            // selection.
            if (this.IsValueChanged == false || this.parameter == null || this.EditMode == EditMode.ReadWhenReloaded || this.SelectedIndex == -1)
            {
                return;
            }

            try
            {
                var selectedIndexValue = Items[this.SelectedIndex].ToString();

                // The key is found by display text, so item texts must be unique or the first
                // match wins.
                int selectedItemValue = this.comboBoxItemValues.ItemValues.FirstOrDefault(item => item.Value == selectedIndexValue).Key;

                int initialValue;
                // Unparsable initial values count as 0, which then clears the unmasked bits in the
                // merge.
                int.TryParse(this.InitialValue.Value.ToString(), out initialValue);

                // Convert.ToByte throws for keys above 255; the exception is traced and no write
                // happens.
                var itemValue = Convert.ToByte(selectedItemValue);

                if (comboBoxItemValues.IsShared)
                {
                    // Keeps bits outside the mask from the last known value and sets the chosen
                    // bits, e.g. initial 0x0F, mask 0x30, choice 0x20 gives 0x2F.
                    itemValue = Convert.ToByte((initialValue & ~(comboBoxItemValues.BitMask)) | selectedItemValue);
                }

                var parameterValue = ParameterManager.CreateParameterValue(this.parameter, itemValue, itemValue);
                ParameterManager.StartWrite(this, parameterValue);
            }
            catch (Exception ex)
            {
                this.tracing.Exception(ex);
            }
        }

        private bool selectedByKey;

        private bool currentInvalidIndexSet;

        private ComboBoxItemValues comboBoxItemValues;
        private IParameter parameter;
        private ITracing tracing;

        private bool selectionLocked;

        private TextBox textBox;

        private Color defaultForeColor = Color.Empty;

        private bool isValueChanged;

        private EditMode editMode;

        private ValueStyle valueStyle;

        private IParameterResult lastParameterResult;

        /// <summary>
        /// True until ApplyEditMode runs, so background colouring before initialisation treats the
        /// control as editable.
        /// </summary>
        private bool isEditable = true;
    }
}
