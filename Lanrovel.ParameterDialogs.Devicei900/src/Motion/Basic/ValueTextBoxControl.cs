/*
 * A Windows Forms text box shows one decimal device parameter and lets the user edit it. The Value
 * setter writes formatted text under a guard flag, so only user typing reaches OnTextChanged,
 * which marks the edit as changed and revalidates. Font and fore color follow the changed and
 * valid flags. Back color and read-only follow the device state and IsEditable. Initialize reads
 * the device's connection state once and then subscribes to connection changes; Enter confirms or
 * cancels, Escape and leaving the control cancel, and each outcome raises its own event.
 */
namespace Lanrovel.ParameterDialogs.Devicei900.Motion.Basic
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;

    using Engineering;

    using Model.ConnectionManager;
    using Model.Device;
    using Model.Parameter;

    using Services.Parameter;
    using Services.ConnectionManager;

    using Gui.Common;

    /// <summary>
    /// This control displays a device parameter value in a textbox.
    /// - The background color depends on the device state (Online, Offline, Error) and on whether the control is editable.
    /// - While the input is changed, it is displayed in italic, otherwise as regular.
    /// - If the input is invalid, the text is displayed in <see cref="Colors.EditInvalid" />.
    /// - If the input is changed and valid, the text is displayed in <see cref="Colors.EditChanged" />.
    /// - while editing, if the user presses ENTER, a valid value is confirmed <see cref="ValueConfirmed" />, an invalid one is discarded.
    /// - while editing, if the user presses ESC or leaves the control, the old valid value is restored and displayed. <see cref="EditCanceled" />
    /// 
    /// The device state is obtained from the connection manager.
    /// </summary>
    public class ValueTextBoxControl : TextBox
    {
        /// <summary>
        /// True from the first user edit until the edit is confirmed or canceled; it drives the
        /// italic font and the changed text color.
        /// </summary>
        private bool isValueChanged;
        /// <summary>
        /// Set only while the Value setter writes Text, so OnTextChanged can ignore that write.
        /// </summary>
        private bool programaticChange;

        /// <summary>
        /// Last confirmed or programmatically set number; typing in Text does not change it until
        /// ConfirmEdit runs.
        /// </summary>
        private decimal value;

        private DeviceState deviceState;
        private bool isEditable;

        /// <summary>
        /// Captured on the first SetFont call and restored whenever no edit is pending.
        /// </summary>
        private Font defaultFont;
        /// <summary>
        /// Italic copy of the font, created once by SetFont and disposed in Dispose.
        /// </summary>
        private Font editFont;

        /// <summary>
        /// Gets or sets Instance of ParameterManager
        /// </summary>
        private IParameterManager ParameterManager { get; set; }

        public IParameter Parameter { get; set; }

        private IConnectionManager ConnectionManager
        {
            get;
            set;
        }

        private IDevice Device { get; set; }

        public string FormatString
        {
            get;
            set;
        }
        /// <summary>
        /// Color.Empty marks that the original fore color has not been captured yet; SetForeColor
        /// stores it on first use.
        /// </summary>
        private Color defaultForeColor = Color.Empty;

        public ValueTextBoxControl()
        {
            this.FormatString = string.Empty;

            this.Text = "0";

            // Services are fetched only when SystemManager is initialized; otherwise both stay
            // null, which Dispose checks for.
            if (SystemManager.IsInitialized)
            {
                this.ParameterManager = SystemManager.GetService<IIndexParameterManager>();

                this.ConnectionManager = SystemManager.GetService<IConnectionManager>();
            }

            this.isValueChanged = false;
            this.IsValueValid = true;
            // IsEditable's setter calls SetBackColor, so the initial back color and read-only
            // state are applied here.
            this.IsEditable = true;
        }

        /// <summary>
        /// Maps a connection state to DeviceState, with any unlisted state becoming Unknown, then
        /// recolors the background.
        /// </summary>
        private void SetDeviceSate(global::Lanrovel.Model.ConnectionManager.ConnectionState state)
        {
            switch (state)
            {
                case global::Lanrovel.Model.ConnectionManager.ConnectionState.IsOnline:
                    this.deviceState = DeviceState.Online;
                    break;
                case global::Lanrovel.Model.ConnectionManager.ConnectionState.IsOffline:
                    this.deviceState = DeviceState.Offline;
                    break;
                case global::Lanrovel.Model.ConnectionManager.ConnectionState.Error:
                    this.deviceState = DeviceState.Error;
                    break;
                default:
                    this.deviceState = DeviceState.Unknown;
                    break;
            }

            this.SetBackColor();
        }

        /// <summary>
        /// The event arguments are not used; the state is re-read for this control's own device, so
        /// a change reported for any device refreshes it.
        /// </summary>
        private void ConnectionManagerOnConnectionStateChanged(object sender, DeviceEventArgs deviceEventArgs)
        {
            this.SetDeviceSate(this.ConnectionManager.GetConnectionState(this.Device));
        }

        /// <summary>
        /// Reads the current state before subscribing, so the colors are right before any change
        /// event arrives.
        /// </summary>
        public void Initialize(IDevice device)
        {
            this.Device = device;

            // Initial state
            this.SetDeviceSate(this.ConnectionManager.GetConnectionState(this.Device));

            // Register for result notification
            this.ConnectionManager.ConnectionStateChanged += ConnectionManagerOnConnectionStateChanged;
        }

        /// <summary>
        /// Unsubscribing happens whether or not disposing is true. Only the italic font is
        /// disposed, since the default font is the one the control already had.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.ConnectionManager != null)
            {
                // unsubscribe from event
                this.ConnectionManager.ConnectionStateChanged -= ConnectionManagerOnConnectionStateChanged;
            }

            if (disposing)
            {
                if (this.editFont != null)
                {
                    this.editFont.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #region Interface

        public decimal Value
        {
            get
            {
                return this.value;
            }

            set
            {
                this.value = value;

                // The guard keeps the Text write below from counting as a user edit.
                this.programaticChange = true;

                string format = "{0:0}";
                // Linear parameters get as many decimals as AfterCommaDigits: 2 builds "{0:0.00}",
                // so 3.14159 shows as 3.14 with the regional separator, while 0 keeps "{0:0}".
                if (Parameter != null && this.Parameter.Option is ILinearValue)
                {
                    ILinearValue option = this.Parameter.Option as ILinearValue;
                    string customFormat = "{0:0";
                    if (option.AfterCommaDigits > 0)
                    {
                        customFormat += ".";
                    }

                    for (int i = 0; i < option.AfterCommaDigits; i++)
                    {
                        customFormat += '0';
                    }

                    customFormat += '}';

                    format = customFormat;
                }

                // A non-empty FormatString overrides both the default and the linear format.
                if (!string.IsNullOrEmpty(FormatString))
                {
                    format = FormatString;
                }

                this.Text = string.Format(CultureSettings.RegionalSettings, format, value);

                this.programaticChange = false;

                // Revalidating after the guard is cleared refreshes font and color; isValueChanged
                // is not touched here.
                this.ValidateInput();
            }
        }

        /// <summary>
        /// Lets callers set the device state directly, without the connection manager, and recolors
        /// at once.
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
        /// Error takes precedence over editability and returns before ReadOnly is touched, so
        /// ReadOnly keeps its previous value. Otherwise Offline gets its own color and every other
        /// state, Unknown included, uses the normal device color.
        /// </summary>
        private void SetBackColor()
        {
            if (this.deviceState == DeviceState.Error)
            {
                this.BackColor = Colors.ReadError;
                return;
            }

            if (this.IsEditable)
            {
                this.ReadOnly = false;

                switch (this.deviceState)
                {
                    case DeviceState.Offline:
                        this.BackColor = Colors.OfflineValue;
                        break;
                    default:
                        this.BackColor = Colors.DeviceValue;
                        break;
                }
            }
            else
            {
                this.ReadOnly = true;

                switch (this.deviceState)
                {
                    case DeviceState.Offline:
                        this.BackColor = Colors.OfflineReadOnlyValue;
                        break;
                    default:
                        this.BackColor = Colors.DeviceReadOnlyValue;
                        break;
                }
            }
        }

        [Category("Appearance")]
        [DefaultValue(true)]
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
        /// The parsed number is discarded; only validity is recorded, and font and fore color are
        /// then refreshed from the flags.
        /// </summary>
        private void ValidateInput()
        {
            decimal resultValue;

            // Parsing uses CultureSettings.RegionalSettings, the same culture the Value setter
            // formats with.
            if (decimal.TryParse(this.Text, System.Globalization.NumberStyles.Number, CultureSettings.RegionalSettings, out resultValue))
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
        /// Invalid input wins over a pending change, so invalid text shows in EditInvalid even
        /// while editing.
        /// </summary>
        private void SetForeColor()
        {
            if (this.defaultForeColor.IsEmpty)
            {
                this.defaultForeColor = this.ForeColor;
            }

            if (!this.IsValueValid)
            {
                this.ForeColor = Colors.EditInvalid;
                return;
            }

            if (this.IsValueChanged)
            {
                this.ForeColor = Colors.EditChanged;
                return;
            }

            this.ForeColor = this.defaultForeColor;
        }

        private void SetFont()
        {
            if (this.defaultFont == null)
            {
                this.defaultFont = this.Font;
            }

            if (this.editFont == null)
            {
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
        #region Events

        /// <summary>
        /// Returning early also skips base.OnTextChanged, so TextChanged is not raised for writes
        /// made by the Value setter.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            if (this.programaticChange)
            {
                return;
            }

            // Each user change of the text sets the flag, which raises ValueChanged every time.
            this.IsValueChanged = true;

            this.ValidateInput();

            base.OnTextChanged(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.CancelEdit();
                // Marking Escape handled tells later key handlers it was already consumed.
                e.Handled = true;
            }

            base.OnKeyDown(e);
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            // Enter commits valid text and discards invalid text by restoring the last value.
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

        /// <summary>
        /// Text is valid here, so the conversion succeeds. Assigning Value reformats Text, so "3.1"
        /// with two digits becomes 3.10. ValueConfirmed is raised before the changed flag clears,
        /// so handlers still see IsValueChanged as true.
        /// </summary>
        private void ConfirmEdit()
        {
            this.Value = Convert.ToDecimal(this.Text, CultureSettings.RegionalSettings);

            if (this.ValueConfirmed != null)
            {
                this.ValueConfirmed(this, new EventArgs());
            }

            this.isValueChanged = false;

            this.SetForeColor();
            this.SetFont();
        }

        public void CancelEdit()
        {
            this.ShowLastValue();
            // ShowLastValue writes Text without the guard, which passes through OnTextChanged and
            // sets the changed flag, so it is cleared afterwards.
            this.isValueChanged = false;

            // Validity is forced true because the restored text comes from the stored value.
            this.IsValueValid = true;
            this.SetForeColor();
            this.SetFont();

            if (this.EditCanceled != null)
            {
                this.EditCanceled(this, new EventArgs());
            }
        }

        /// <summary>
        /// Leaving with an unconfirmed edit throws it away; a confirmed edit has already cleared
        /// the flag, so nothing is restored.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            if (this.IsValueChanged)
            {
                this.CancelEdit();
            }
        }

        #endregion Events

        #region Value changed

        [Browsable(false)]
        public bool IsValueChanged
        {
            get
            {
                return this.isValueChanged;
            }

            // Only a change to true raises ValueChanged; clearing is done on the field directly
            // elsewhere.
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
        /// Gets a value indicating whether Value is valid
        /// </summary>
        [Browsable(false)]
        public bool IsValueValid
        {
            get;
            private set;
        }

        /// <summary>
        /// Set Display content to the last valid value
        /// </summary>
        public void ShowLastValue()
        {
            // The value is shown in the regional settings with default formatting here, not with
            // the format used by the Value setter.
            this.Text = this.Value.ToString(CultureSettings.RegionalSettings);
            // Refreshing the back color also reapplies ReadOnly from IsEditable unless the state
            // is Error.
            this.SetBackColor();
        }

        #endregion

        /// <summary>
        /// Raised on each user edit of the text, not only the first.
        /// </summary>
        public event EventHandler<EventArgs> ValueChanged;

        /// <summary>
        /// Raised after Enter commits valid text to Value.
        /// </summary>
        public event EventHandler<EventArgs> ValueConfirmed;

        /// <summary>
        /// Raised by CancelEdit, whether from Escape, Enter on invalid text, leaving the control or
        /// an outside caller.
        /// </summary>
        public event EventHandler<EventArgs> EditCanceled;

        #endregion Interface
    }
}
