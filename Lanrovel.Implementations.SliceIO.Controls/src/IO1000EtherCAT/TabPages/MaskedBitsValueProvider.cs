using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Action;
using Lanrovel.Services.Parameter;
using Unity;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.TabPages
{
    using System.Collections.ObjectModel; // System's ReadOnlyCollection, not Lanrovel.Engineering's
    /// <summary>
    /// Item class used for the combobox items.
    /// </summary>
    internal class MaskedBitsComboBoxItem
    {
        #region Properties

        /// <summary>
        /// Text to display in the combo-box.
        /// </summary>
        public string DisplayText { get; private set; }

        /// <summary>
        /// The value to be written into the masked bits when this item is selected.
        /// </summary>
        public byte SelectionValue { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor, with all needed parameters.
        /// <param name="displayText"></param>
        /// <param name="selectionValue"></param>
        /// </summary>
        public MaskedBitsComboBoxItem(string displayText, byte selectionValue)
        {
            DisplayText = displayText;
            SelectionValue = selectionValue;
        }

        #endregion
    }

    /// <summary>
    /// Grid value provider which modifies the value of some bits in a value, using a combo-box list.
    /// </summary>
    internal class MaskedBitsGridValueProvider : IGridValueProvider, IParameterResultNotification
    {
        #region Member variables

        private ITracing _tracing;

        private IParameterValue _parameterValue;

        private readonly MaskedBitsComboBoxItem[] _listItems;

        private ComboBox _control;

        private readonly IActionManager _actionManager;

        private string _lastErrorText = "";

        #endregion

        #region Properties

        /// <summary>
        /// Bit number used as first bit in bit mask.
        /// </summary>
        public byte StartBit { get; private set; }

        /// <summary>
        /// Number of bits in the mask.
        /// </summary>
        public byte BitCount { get; private set; }

        /// <summary>
        /// Parameter manager to get the action objects from.
        /// </summary>
        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor, with all needed parameters.
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="parameterValue"></param>
        /// <param name="startBit"></param>
        /// <param name="bitCount"></param>
        /// <param name="listItems"></param>
        public MaskedBitsGridValueProvider(DataGridViewCell cell, IParameterValue parameterValue,
            byte startBit, byte bitCount, MaskedBitsComboBoxItem[] listItems)
        {
            StartBit = startBit;
            BitCount = bitCount;
            _tracing = SystemManager.GetTracing(this);
            if (SystemManager.IsInitialized)
                SystemManager.InjectServices(this);
            _actionManager = SystemManager.GetService<IActionManager>();
            Cell = cell;
            _parameterValue = parameterValue;
            _listItems = listItems;
        }

        #endregion

        #region Event handling

        /// <summary>
        /// Handle selection index changed in combo-box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void control_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The sender replaces the stored control, so later EndEdit detaches from the combo box
            // that actually raised the event.
            _control = sender as ComboBox;

            if (_control == null)
                return;

            // Selecting the initial item in BeginEdit happens before the handler is attached and
            // before the control is shown, so only a user choice writes.
            if (!_control.Visible)
                return;

            if (!(_control.Tag is DataGridViewCell))
                return;

            try
            {
                // This is the selection value, shifted into current position of the masked bits.
                byte newValueInMaskedBits = Convert.ToByte(_listItems[_control.SelectedIndex].SelectionValue << StartBit);
                // This is the bits mask itself.
                byte mask = CreateBitMask(StartBit, BitCount);
                // Extract the bits which will be inserted in the current select bits position.
                byte clearedSourceBits = Convert.ToByte(newValueInMaskedBits & mask);

                // Clear the parameter value in the current selected bits position.
                clearedSourceBits = Convert.ToByte(Convert.ToByte(Convert.ToByte(_parameterValue.Value) & ~mask) | clearedSourceBits);

                // The same number is passed for both value arguments of the new parameter value.
                IParameterValue newValue = ParameterManager.CreateParameterValue(_parameterValue.Parameter, clearedSourceBits, clearedSourceBits);

                ParameterManager.StartWrite(this, newValue);
            }
            catch (Exception ex)
            {
                _tracing.Exception(ex);
            }
        }

        /// <summary>
        /// Create a bit mask with a number of masked bits, starting at a specified bit position.
        /// </summary>
        /// <param name="startBit">Number of the first bit to have mask.</param>
        /// <param name="bitCount">The number of bits to mask.</param>
        /// <returns>A coded bit mask.</returns>
        private byte CreateBitMask(byte startBit, byte bitCount)
        {
            byte mask = 0;
            // First BitCount ones are built at the bottom, then shifted up by StartBit, e.g. start
            // 2 and count 3 give 0x1C. A mask reaching past bit 7 throws on conversion.
            for (int i = 0; i < bitCount; i++)
            {
                mask = Convert.ToByte(mask << 1);
                mask = Convert.ToByte(mask | 1);
            }
            for (int i = 0; i < startBit; i++)
            {
                mask = Convert.ToByte(mask << 1);
            }

            return mask;
        }

        /// <summary>
        /// Get the value to display in cell as combo-box item index.
        /// </summary>
        /// <returns></returns>
        private string GetValueString()
        {
            try
            {
                foreach (MaskedBitsComboBoxItem item in _listItems)
                {
                    // The masked field is shifted back to bit 0 and compared with each item; the
                    // first match wins, and no match shows the not-defined text.
                    if (((Convert.ToByte(_parameterValue.Value) & CreateBitMask(StartBit, BitCount)) >> StartBit) == item.SelectionValue)
                    {
                        // We found the selection bit pattern, set it into cell.
                        return item.DisplayText;
                    }
                }
                return Resources.NotDefined;
            }
            catch (Exception ex)
            {
                _tracing.Exception(ex);
                return Resources.NotDefined;
            }
        }

        #endregion

        #region Implementation of IGridValueProvider

        /// <summary>
        /// Mode is online.
        /// </summary>
        public bool IsOnline { get; set; }

        /// <summary>
        /// Register data cell for this provider.
        /// </summary>
        public DataGridViewCell Cell { get; private set; }

        /// <summary>
        /// Update the cell's value and appearance, with the current parameter value.
        /// </summary>
        public void UpdateCell()
        {
            // In error state the cell shows the last error text instead of the selection.
            Cell.Value = HasError ? _lastErrorText : GetValueString();

            if (HasError)
                Cell.Style.BackColor = ModuleGridControl.OnlineErrorWriteableBackColor;
            else
            {
                ActionManagerExecutionLevel actionManagerExecutionLevel = ActionManagerExecutionLevel.Offline;
                if (_actionManager != null)
                    actionManagerExecutionLevel = _actionManager.ExecutionLevel;

                // Whenever the action manager is not offline, the cell is colored read-only; with
                // no action manager it counts as offline.
                if (actionManagerExecutionLevel != ActionManagerExecutionLevel.Offline)
                    Cell.Style.BackColor = IsOnline ? ModuleGridControl.OnlineReadonlyBackColor : ModuleGridControl.OfflineReadonlyBackColor;
                else if (IsOnline)
                    Cell.Style.BackColor = ModuleGridControl.OnlineWriteableBackColor;
                else
                    Cell.Style.BackColor = ModuleGridControl.OfflineWriteableBackColor;
            }
        }

        /// <summary>
        /// Flag indicating that the current parameter value value for this provider is invalid.
        /// </summary>
        public bool HasError { get; protected set; }

        /// <summary>
        /// Set cell into an error state, with the passed text as value in cell.
        /// </summary>
        /// <param name="errorText"></param>
        public virtual void SetError(string errorText)
        {
            // SetParameterValue(null) clears HasError, so the flag must be set after that call.
            SetParameterValue(null);
            HasError = true;
            _lastErrorText = errorText;
        }

        /// <summary>
        /// Called when a cell in parameter grid requests to go into edit mode.
        /// </summary>
        public void BeginEdit()
        {
            if (Cell.ReadOnly) return;

            _control = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Dock = DockStyle.Fill,
                Tag = Cell
            };

            if (HasError)
                _control.BackColor = ModuleGridControl.OnlineErrorWriteableBackColor;
            else if (IsOnline)
                _control.BackColor = ModuleGridControl.OnlineWriteableBackColor;
            else
                _control.BackColor = ModuleGridControl.OfflineWriteableBackColor;

            // Insert items in combo-box
            foreach (MaskedBitsComboBoxItem listItem in _listItems)
            {
                _control.Items.Add(listItem.DisplayText);
            }

            // Select the item representing the current value.
            _control.SelectedIndex = _control.FindString(Cell.Value.ToString());

            // The handler is attached after the initial selection so setting it does not write to
            // the device.
            _control.SelectedIndexChanged += control_SelectedIndexChanged;

            Cell.DataGridView.EditorPanel().Controls.Clear();
            Cell.DataGridView.EditorPanel().Controls.Add(_control);
        }

        /// <summary>
        /// Called when a cell in parameter grid requests to leave edit mode.
        /// </summary>
        public void EndEdit()
        {
            if (_control != null)
                _control.SelectedIndexChanged -= control_SelectedIndexChanged;
        }

        /// <summary>
        /// Sets focus to control inside the cell for this provider.
        /// </summary>
        public void SetFocus()
        {
        }

        /// <summary>
        /// List of parameters for provider.
        /// </summary>
        public ReadOnlyCollection<IParameterValue> Parameters
        {
            get { return new ReadOnlyCollection<IParameterValue>(new IParameterValue[] { _parameterValue }); }
        }

        /// <summary>
        /// Parameter's value for with this provider.
        /// </summary>
        /// <param name="paramValue"></param>
        public void SetParameterValue(IParameterValue paramValue)
        {
            HasError = false;

            // A null value only clears the error; a value for another parameter is ignored.
            if (paramValue == null) return;

            if (paramValue.Parameter == _parameterValue.Parameter)
            {
                _parameterValue = paramValue;
            }
        }

        #endregion

        #region Implementation of IParameterResultNotification

        /// <summary>
        /// Notification from parameter responder is finished.
        /// </summary>
        /// <param name="result">Structure with parameter write result</param>
        public void NotifyFinished(IParameterResult result)
        {
        }

        #endregion

    }
}
