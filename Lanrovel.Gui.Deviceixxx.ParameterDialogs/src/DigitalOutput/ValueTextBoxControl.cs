namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.DigitalOutput
{
    using System;
    using System.Drawing;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using Lanrovel.Gui.Common;
    using Lanrovel.Model.ConnectionManager;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.ConnectionManager;
    using Lanrovel.Services.Parameter;
    using Engineering;

    /// <summary>
    /// Defines the ValueTextBoxControl
    /// </summary>
    public class ValueTextBoxControl : TextBox
    {
        #region fields

        /// <summary>
        /// Defines the isValueChanged
        /// </summary>
        private bool isValueChanged;

        /// <summary>
        /// Defines the programaticChange
        /// </summary>
        private bool programaticChange;

        /// <summary>
        /// Defines the value
        /// </summary>
        private decimal value;

        /// <summary>
        /// Defines the deviceState
        /// </summary>
        private DeviceState deviceState;

        /// <summary>
        /// Defines the isEditable
        /// </summary>
        private bool isEditable;

        /// <summary>
        /// Defines the defaultFont
        /// </summary>
        private Font defaultFont;

        /// <summary>
        /// Defines the editFont
        /// </summary>
        private Font editFont;

        /// <summary>
        /// Defines the defaultForeColor
        /// </summary>
        private Color defaultForeColor = Color.Empty;

        #endregion

        #region properties

        /// <summary>
        /// Gets the ParameterManager
        /// </summary>
        private IParameterManager ParameterManager { get; set; }

        /// <summary>
        /// Gets a value indicating whether IsValueChanged
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsValueChanged
        {
            // The setter raises ValueChanged only on the change to true, never when it is cleared.
            get
            {
                return this.isValueChanged;
            }
            private set
            {
                this.isValueChanged = value;
                if (this.isValueChanged && this.ValueChanged != null)
                {
                    this.ValueChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsValueValid
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsValueValid { get; private set; }

        /// <summary>
        /// Gets or sets the Parameter
        /// </summary>
        public IParameter Parameter { get; set; }

        /// <summary>
        /// Gets the ConnectionManager
        /// </summary>
        private IConnectionManager ConnectionManager { get; set; }

        /// <summary>
        /// Gets the Device
        /// </summary>
        private IDevice Device { get; set; }

        /// <summary>
        /// Gets or sets the FormatString
        /// </summary>
        public string FormatString { get; set; }

        #endregion

        #region events

        /// <summary>
        /// Defines the ValueChanged
        /// </summary>
        public event EventHandler<EventArgs> ValueChanged;

        /// <summary>
        /// Defines the ValueConfirmed
        /// </summary>
        public event EventHandler<EventArgs> ValueConfirmed;

        /// <summary>
        /// Defines the EditCanceled
        /// </summary>
        public event EventHandler<EventArgs> EditCanceled;

        #endregion

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueTextBoxControl"/> class.
        /// </summary>
        public ValueTextBoxControl()
        {
            // Text changes in the constructor raise no OnTextChanged logic, so isValueChanged is
            // reset afterwards anyway.
            this.FormatString = string.Empty;
            this.Text = "0";
            if (SystemManager.IsInitialized)
            {
                this.ParameterManager = SystemManager.GetService<IIndexParameterManager>();
                this.ConnectionManager = SystemManager.GetService<IConnectionManager>();
            }

            this.isValueChanged = false;
            this.IsValueValid = true;
            // Going through the property also sets the starting back colour and read-only state.
            this.IsEditable = true;
        }

        #endregion

        #region setter
        /// <summary>
        /// Sets the device state to the specified value.
        /// </summary>
        /// <param name="state">The value that will be set.</param>
        private void SetDeviceSate(ConnectionState state)
        {
            switch (state)
            {
                case ConnectionState.Online:
                    this.deviceState = DeviceState.Online;
                    break;

                case ConnectionState.Offline:
                    this.deviceState = DeviceState.Offline;
                    break;

                case ConnectionState.Error:
                    this.deviceState = DeviceState.Error;
                    break;

                default:
                    this.deviceState = DeviceState.Unknown;
                    break;
            }

            this.SetBackColor();
        }

        #endregion

        #region helper methods
        /// <summary>
        /// Negotiates the device state with IConnectionManager and sets it.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="deviceEventArgs">
        /// The deviceEventArgs.
        /// </param>
        private void ConnectionManagerOnConnectionStateChanged(object sender, DeviceEventArgs deviceEventArgs)
        {
            // Requires Initialize to have been called first, since it reads Device and
            // ConnectionManager.
            this.SetDeviceSate(this.ConnectionManager.GetConnectionState(this.Device));
        }
        #endregion

        #region public methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="device">The device.</param>
        public void Initialize(IDevice device)
        {
            this.Device = device;
            // ConnectionManager is null when SystemManager was not initialized, so calling this in
            // the designer would throw.
            this.SetDeviceSate(this.ConnectionManager.GetConnectionState(this.Device));
            this.ConnectionManager.ConnectionStateChanged += this.ConnectionManagerOnConnectionStateChanged;
        }

        /// <summary>
        /// The Dispose
        /// </summary>
        /// <param name="disposing">The disposing<see cref="bool"/></param>
        protected override void Dispose(bool disposing)
        {
            // This unsubscribes even when disposing is false. Removing a handler that was never
            // added has no effect.
            if (this.ConnectionManager != null)
            {
                this.ConnectionManager.ConnectionStateChanged -= this.ConnectionManagerOnConnectionStateChanged;
            }

            if (disposing && this.editFont != null)
            {
                this.editFont.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets or sets the Value
        /// </summary>
        public decimal Value
        {
            get
            {
                return this.value;
            }

            set
            {
                this.value = value;

                // The default format shows no decimal places. With a linear option, the option's
                // AfterCommaDigits sets the count, for example 2 gives "{0:0.00}". A non-empty
                // FormatString overrides both.
                var formatString = "{0:0}";
                if (this.Parameter != null)
                {
                    if (this.Parameter.Option is ILinearValue optionLinear)
                    {
                        var formatStringTemp = "{0:0";
                        if (optionLinear.AfterCommaDigits > 0)
                        {
                            formatStringTemp += ".";
                        }

                        for (var i = 0; i < optionLinear.AfterCommaDigits; i++)
                        {
                            formatStringTemp += "0";
                        }

                        formatStringTemp += "}";
                        formatString = formatStringTemp;
                    }
                }

                if (!string.IsNullOrEmpty(this.FormatString))
                {
                    formatString = this.FormatString;
                }

                // The flag stops OnTextChanged from marking a programmatic update as a user edit.
                this.programaticChange = true;
                // The text is formatted with the regional settings, the culture ValidateInput
                // parses it with.
                this.Text = string.Format(CultureSettings.RegionalSettings, formatString, value);
                this.programaticChange = false;
                this.ValidateInput();
            }
        }

        /// <summary>
        /// Gets or sets the AppliedDeviceState
        /// </summary>
        public DeviceState AppliedDeviceState
        {
            get
            {
                return this.deviceState;
            }

            set
            {
                this.deviceState = value;
                this.SetBackColor();
            }
        }

        /// <summary>
        /// Sets the back color depending on the device state.
        /// </summary>
        private void SetBackColor()
        {
            // The error colour wins regardless of editability, and ReadOnly is left unchanged in
            // that case.
            if (this.deviceState == DeviceState.Error)
            {
                this.BackColor = Colors.ReadError;
                return;
            }

            if (this.IsEditable)
            {
                this.ReadOnly = false;
                if (this.deviceState == DeviceState.Offline)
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
                this.ReadOnly = true;
                if (this.deviceState == DeviceState.Offline)
                {
                    this.BackColor = Colors.OfflineReadOnlyValue;
                }
                else
                {
                    this.BackColor = Colors.DeviceReadOnlyValue;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsEditable
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DefaultValue(true)]
        public bool IsEditable
        {
            get
            {
                return this.isEditable;
            }

            set
            {
                this.isEditable = value;
                this.SetBackColor();
            }
        }

        /// <summary>
        /// Validates the input.
        /// </summary>
        private void ValidateInput()
        {
            if (decimal.TryParse(this.Text, System.Globalization.NumberStyles.Number, CultureSettings.RegionalSettings, out _))
            {
                this.IsValueValid = true;
            }
            else
            {
                this.IsValueValid = false;
            }

            this.SetFont();
            this.SetForeColor();
        }

        /// <summary>
        /// Sets the color of the foreground.
        /// </summary>
        private void SetForeColor()
        {
            // The first colour seen is cached as the default, so later highlight colours never
            // overwrite it.
            if (this.defaultForeColor.IsEmpty)
            {
                this.defaultForeColor = this.ForeColor;
            }

            if (!this.IsValueValid)
            {
                this.ForeColor = Colors.EditInvalid;
            }
            else
            {
                if (this.IsValueChanged)
                {
                    this.ForeColor = Colors.EditChanged;
                }
                else
                {
                    this.ForeColor = this.defaultForeColor;
                }
            }
        }

        /// <summary>
        /// Sets the font.
        /// </summary>
        private void SetFont()
        {
            if (this.defaultFont == null)
            {
                this.defaultFont = this.Font;
            }

            if (this.editFont == null)
            {
                // The italic edit font is created once and owned here, and it is disposed in
                // Dispose.
                this.editFont = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Italic);
            }

            if (this.IsValueChanged)
            {
                this.Font = this.editFont;
            }
            else
            {
                this.Font = this.defaultFont;
            }
        }
        #endregion

        #region event handling

        /// <summary>
        /// The OnTextChanged
        /// </summary>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        protected override void OnTextChanged(EventArgs e)
        {
            // Programmatic Text updates bypass both change tracking and the base TextChanged
            // event.
            if (programaticChange)
            {
                return;
            }

            this.IsValueChanged = true;
            this.ValidateInput();

            base.OnTextChanged(e);
        }

        /// <summary>
        /// The OnKeyDown
        /// </summary>
        /// <param name="e">The e<see cref="KeyEventArgs"/></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.CancelEdit();
                e.Handled = true;
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// Detects key-presses.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            // Enter either confirms or cancels. Confirming on an invalid entry would throw in
            // Convert.ToDecimal.
            if (e.KeyCode == Keys.Return)
            {
                if (this.IsValueValid)
                {
                    this.ConfirmEdit();
                }
                else
                {
                    this.CancelEdit();
                }
            }

            base.OnPreviewKeyDown(e);
        }
        #endregion

        /// <summary>
        /// Confirms the edit.
        /// </summary>
        private void ConfirmEdit()
        {
            // Setting Value reformats the text to the configured decimal places before listeners
            // see the confirmation.
            this.Value = Convert.ToDecimal(this.Text, CultureSettings.RegionalSettings);

            if (this.ValueConfirmed != null)
            {
                this.ValueConfirmed(this, new EventArgs());
            }

            // The backing field is assigned directly so that ValueChanged is not raised while the
            // flag is cleared.
            this.isValueChanged = false;
            this.SetForeColor();
            this.SetFont();
        }

        /// <summary>
        /// Cancels the edit.
        /// </summary>
        public void CancelEdit()
        {
            this.ShowLastValue();
            this.isValueChanged = false;
            this.IsValueValid = true;
            this.SetForeColor();
            this.SetFont();

            if (this.EditCanceled != null)
            {
                this.EditCanceled(this, new EventArgs());
            }
        }

        /// <summary>
        /// Method OnLeave
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            // Leaving the box with an unconfirmed edit throws the edit away, so only Enter
            // commits.
            if (this.IsValueChanged)
            {
                this.CancelEdit();
            }
        }
        #region control state setter
        /// <summary>
        /// Sets the displayed value to last value.
        /// </summary>
        public void ShowLastValue()
        {
            // Formats with the regional settings and no format string, so this can differ from the
            // text produced by the Value setter.
            this.Text = this.Value.ToString(CultureSettings.RegionalSettings);
            this.SetBackColor();
        }
        #endregion
    }
}
