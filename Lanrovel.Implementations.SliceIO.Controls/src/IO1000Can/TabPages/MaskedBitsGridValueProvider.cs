/*
 * Shows a bit field inside a byte parameter as one of a list of texts and writes a new field value
 * chosen from a combo box. StartBit and BitCount define the field, and CreateBitMask turns them
 * into a byte mask. GetValueString extracts the field and finds the list item whose SelectionValue
 * equals it. The selection handler shifts the chosen value into place and merges it with the other
 * bits of the current value before starting a write. BeginEdit builds the combo box, EndEdit
 * detaches its handler, and UpdateCell redraws text and color.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Unity;
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Lanrovel.Services.Action;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000Can.TabPages
{
    using System.Collections.ObjectModel; // System's ReadOnlyCollection, not Lanrovel.Engineering's
    internal class MaskedBitsGridValueProvider : IGridValueProvider, IParameterResultNotification
    {
        /// <summary>
        /// Replaced only by values for the same Parameter; SetError keeps it.
        /// </summary>
        private IParameterValue _parameterValue;
        private readonly MaskedBitsComboBoxItem[] _listItems;
        private ComboBox _control;
        private readonly ITracing _tracing;
        private readonly IActionManager _actionManager;
        private string _lastErrorText = "";

        #region Constructor
        public MaskedBitsGridValueProvider(
            DataGridViewCell cell,
            IParameterValue parameterValue,
            byte startBit,
            byte bitCount,
            MaskedBitsComboBoxItem[] listItems)
        {
            StartBit = startBit;
            BitCount = bitCount;

            _tracing = SystemManager.GetTracing(this);

            if (SystemManager.IsInitialized)
            {
                SystemManager.InjectServices(this);
            }

            _actionManager = SystemManager.GetService<IActionManager>();

            Cell = cell;
            _parameterValue = parameterValue;
            _listItems = listItems;
        }
        #endregion
        #region Properties

        public byte StartBit { get; private set; }

        public byte BitCount { get; private set; }

        /// <summary>
        /// ParameterManager
        /// </summary>
        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        #endregion

        #region Element Events
        private void control_SelectedIndexChanged(object sender, EventArgs e)
        {
            _control = sender as ComboBox;

            if (_control == null)
            {
                return;
            }

            if (!_control.Visible)
            {
                return;
            }

            if (!(_control.Tag is DataGridViewCell))
            {
                return;
            }

            try
            {
                // Shifts the chosen value into the field position. Convert.ToByte throws when the
                // result passes 255, and a SelectedIndex of -1 fails on the array index; both end
                // in the catch.
                byte selectionVal = Convert.ToByte(_listItems[_control.SelectedIndex].SelectionValue << StartBit);
                byte bitMask = CreateBitMask(StartBit, BitCount);
                byte maskedSelectionVal = Convert.ToByte(selectionVal & bitMask);
                // Keeps the bits outside the field and replaces those inside. Example with
                // StartBit 2 and BitCount 3 (mask 0x1C), current value 0xA3 and selection 5: 5 <<
                // 2 = 0x14, 0xA3 & ~0x1C = 0xA3, and the result is 0xA3 | 0x14 = 0xB7.
                maskedSelectionVal = Convert.ToByte(
                    Convert.ToByte(Convert.ToByte(_parameterValue.Value) & ~bitMask) 
                    | maskedSelectionVal);

                IParameterValue writeValue = 
                    ParameterManager.CreateParameterValue(_parameterValue.Parameter, maskedSelectionVal, maskedSelectionVal);
                
                ParameterManager.StartWrite(this, writeValue);
            }
            catch (Exception exc)
            {
                _tracing.Exception(exc);
            }


        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Builds bitCount ones and shifts them up by startBit; startBit 2 with bitCount 3 gives
        /// 0b111 &lt;&lt; 2 = 0x1C. Each step goes through Convert.ToByte, which throws once the
        /// mask passes 255, for example startBit 6 with bitCount 3.
        /// </summary>
        private byte CreateBitMask(byte startBit, byte bitCount)
        {
            byte bitMask = 0;

            for (int i = 0; i < bitCount; i++)
            {
                bitMask = Convert.ToByte(bitMask << 1);
                bitMask = Convert.ToByte(bitMask | 0x01);
            }
            for (int i = 0; i < startBit; i++)
            {
                bitMask = Convert.ToByte(bitMask << 1);
            }

            return bitMask;
        }

        private string GetValueString()
        {
            try
            {
                foreach (var listitem in _listItems)
                {
                    // Continuing the example with 0xB7 and mask 0x1C: 0xB7 & 0x1C = 0x14, and
                    // shifting right by 2 gives 5. The first item with that SelectionValue wins.
                    if ((Convert.ToByte(Convert.ToByte(_parameterValue.Value) & CreateBitMask(StartBit, BitCount)) >> StartBit)
                        == listitem.SelectionValue)
                    {
                        return listitem.DisplayText;
                    }
                }

                // Reached when no item's SelectionValue equals the field value.
                return Resources.NotDefined;
            }
            catch (Exception exc)
            {
                _tracing.Exception(exc);
                return Resources.NotDefined;
            }
        }

        #endregion
        #region IGridValueProvider Interface

        /// <inheritdoc />
        public bool IsOnline { get; set; }

        /// <inheritdoc />
        public DataGridViewCell Cell { get; private set; }

        /// <inheritdoc />
        public void UpdateCell()
        {
            Cell.Value = this.HasError ? _lastErrorText :  GetValueString();

            ActionManagerExecutionLevel actionExecutionLevel = ActionManagerExecutionLevel.Online;
            if (_actionManager != null)
            {
                actionExecutionLevel = _actionManager.ExecutionLevel;
            }

            // Handle background color
            if (this.HasError)
            {
                // Writeable colors are used here regardless of the cell's ReadOnly flag; only a
                // non-Online execution level switches to read-only colors.
                this.Cell.Style.BackColor = ModuleGridControl.OnlineErrorWriteableBackColor;
            }
            else if (ActionManagerExecutionLevel.Online != actionExecutionLevel)
            {
                this.Cell.Style.BackColor = this.IsOnline ? ModuleGridControl.OnlineReadonlyBackColor :
                                                            ModuleGridControl.OfflineReadonlyBackColor;
            }
            else if (IsOnline)
            {
                this.Cell.Style.BackColor = ModuleGridControl.OnlineWriteableBackColor;
                return;
            }
            else
            {
                this.Cell.Style.BackColor = ModuleGridControl.OfflineWriteableBackColor;
                return;
            }
        }

        /// <inheritdoc />
        public bool HasError { get; protected set; }

        /// <inheritdoc />
        public virtual void SetError(string errorText)
        {
            // SetParameterValue(null) only clears HasError and returns, so the stored value is
            // kept. HasError is set afterwards, so the error state stands.
            SetParameterValue(null);
            HasError = true;
            _lastErrorText = errorText;
        }

        /// <inheritdoc />
        public void BeginEdit()
        {
            if (this.Cell.ReadOnly)
            {
                return;
            }

            _control = new ComboBox()
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Dock = DockStyle.Fill,
                Tag = this.Cell
            };

            if (this.HasError)
            {
                this._control.BackColor = ModuleGridControl.OnlineErrorWriteableBackColor;
            }
            else if (IsOnline)
            {
                this._control.BackColor = ModuleGridControl.OnlineWriteableBackColor;
            }
            else
            {
                this._control.BackColor = ModuleGridControl.OfflineWriteableBackColor;
            }

            foreach (var element in this._listItems)
            {
                _control.Items.Add(element.DisplayText);
            }

            // The handler is attached after the initial selection, so selecting the current text
            // does not write.
            this._control.SelectedIndex = _control.FindString(Cell.Value.ToString());
            this._control.SelectedIndexChanged += this.control_SelectedIndexChanged;
            Cell.DataGridView.EditorPanel().Controls.Clear();
            Cell.DataGridView.EditorPanel().Controls.Add(_control);

        }

        /// <inheritdoc />
        public void EndEdit()
        {
            if (_control != null)
            {
                _control.SelectedIndexChanged -= this.control_SelectedIndexChanged;
            }
        }

        /// <inheritdoc />
        public void SetFocus()
        {
        }

        /// <inheritdoc />
        public ReadOnlyCollection<IParameterValue> Parameters => 
            new ReadOnlyCollection<IParameterValue>(new []{ _parameterValue });

        /// <inheritdoc />
        public void SetParameterValue(IParameterValue paramValue)
        {
            // The error flag is cleared even for a null value, because this happens before the
            // null check.
            HasError = false;

            if (paramValue == null)
            {
                return;
            }

            // Overwrite only if the parameters are equal
            if (paramValue.Parameter == _parameterValue.Parameter)
            {
                // Values for other parameters are ignored, and the cell is not redrawn here.
                _parameterValue = paramValue;
            }
        }

        #endregion
        #region IParameterResultNotification Interface

        public void NotifyFinished(IParameterResult result)
        {
        }

        #endregion
    }
}
