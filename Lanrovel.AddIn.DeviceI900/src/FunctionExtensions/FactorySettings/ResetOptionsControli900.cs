/*
 * Shows the online reset choices for an i900 device, labels them with the device's own parameter
 * names and restores the last choices from the global configuration. Reading ResetOptions writes
 * the current choices back to the configuration and turns them into a ResetOptionSelectioni900, in
 * which the default-load and save options only take effect while the master reset-parameter-set
 * box is checked. Check box changes, and loading the control, raise ResetOptionChanged so
 * subscribers learn whether starting is possible.
 */
namespace Lanrovel.AddIn.Devicei900.FunctionExtensions.FactorySettings
{
    using System;
    using System.Windows.Forms;

    using Lanrovel.AddIn.DeviceI900;
    using Lanrovel.Services.Configuration;
    using Lanrovel.Model.Parameter;
    using Lanrovel.ParameterDialogs.Devicei900;
    using Lanrovel.Model.Configuration;
    using Lanrovel.Engineering;
    using Lanrovel.FunctionExtensions.FactorySettings;
    using Lanrovel.Model.Device;

    /// <summary> 
    /// Control for selecting the reset options of factory setting for i900.
    /// </summary>
    public partial class ResetOptionsControli900 : UserControl, IResetOptions
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ResetOptionsControli900"/> class.
        /// </summary>
        /// <param name="context">Reset options context.</param>
        public ResetOptionsControli900(object context)
        {
            this.InitializeComponent();

            // context must be an IDevice; any other type throws InvalidCastException here.
            this.Device = (IDevice)context;

            // Reset settings
            this.radioButtonLoadDefaultSettings.Text = Defines.GetParameterDisplayNameAfterColon(
                this.Device, new IndexId(0x2022, 0x01));

            // Without a 0x2022/0x27 parameter the application radio button keeps its resource text
            // and stays disabled and unchecked.
            if (Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.ExistsParameter(this.Device, new IndexId(0x2022, 0x27)))
            {
                this.radioButtonApplicationLoadDefaultSettings.Text = Defines.GetParameterDisplayNameAfterColon(
                                                                this.Device, new IndexId(0x2022, 0x27));
            }
            else
            {
                this.radioButtonApplicationLoadDefaultSettings.Checked = false;
                this.radioButtonApplicationLoadDefaultSettings.Enabled = false;
            }

            // Store parameter set
            this.checkBoxSaveParameterSet.Text = string.Format(
                "{0}", 
                Defines.GetParameterDisplayNameAfterColon(this.Device, new IndexId(0x2022, 0x03)));

            // delete logbook
            this.checkBoxDeleteLogbook.Text = Defines.GetParameterDisplayNameAfterColon(this.Device, new IndexId(0x2022, 0x0F));

            // enable
            this.checkBoxEnable.Text = string.Format(
                "{0} {1}",
                Strings.AtLast,
                Defines.GetParameterDisplayNameAfterColon(this.Device, new IndexId(0x2822, 1)));

            // Load selection from configuration
            this.Configuration = SystemManager.GetService<IConfiguration>();

            // Without a configuration service the designer defaults stay: master, default load,
            // save and enable checked, logbook and application unchecked.
            if (this.Configuration != null)
            {
                // Setting Checked can already run checkBoxDefaultSettings_CheckedChanged, which
                // updates the enabled states; nothing can have subscribed to ResetOptionChanged
                // during construction, so that event reaches no one.
                this.checkBoxResetParameterSet.Checked = this.Configuration.GetValue(@"ResetDeviceResetParameterSetI900", true);
                this.radioButtonLoadDefaultSettings.Checked = this.Configuration.GetValue(@"ResetDeviceLoadDefaultSettingsI900", true);
                // Both radio buttons sit in the same container, so WinForms unchecks one when the
                // other is checked: stored true for both with 0x27 present ends with only the
                // application option checked.
                this.radioButtonApplicationLoadDefaultSettings.Checked = Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.ExistsParameter(this.Device, new IndexId(0x2022, 0x27))
                    && this.Configuration.GetValue(@"ApplicationLoadDefaultSettingsI900", false);
                
                this.checkBoxSaveParameterSet.Checked = this.Configuration.GetValue(@"ResetDeviceSaveParameterSetI900", true);
                this.checkBoxDeleteLogbook.Checked = this.Configuration.GetValue(@"ResetDeviceDeleteLogbookI900", false);
                this.checkBoxEnable.Checked = this.Configuration.GetValue(@"ResetDeviceEnableI900", true);

                // Keeps one load option selected, e.g. stored default load false and application
                // true on a device without 0x27 leaves both false, so default load is checked.
                if (!this.radioButtonLoadDefaultSettings.Checked && !this.radioButtonApplicationLoadDefaultSettings.Checked)
                {
                    this.radioButtonLoadDefaultSettings.Checked = true;
                }
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets a value holding the selected reset options.
        /// </summary>
        public ResetOptionSelectioni900 ResetOptions
        {
            get
            {
                // Every read stores the raw check states, including those of disabled controls,
                // before building the selection.
                this.SaveSettings();
                // Master unchecked with save checked gives SaveUserData false, while DeleteLogbook
                // and EnableInverter ignore the master box; AppliedOnlineState is always Online
                // from this control.
                return new ResetOptionSelectioni900
                {
                    LoadDefaultSetting = this.checkBoxResetParameterSet.Checked && this.radioButtonLoadDefaultSettings.Checked,
                    ApplicationLoadFactorySetting = this.checkBoxResetParameterSet.Checked && this.radioButtonApplicationLoadDefaultSettings.Checked,
                    SaveUserData = this.checkBoxResetParameterSet.Checked && this.checkBoxSaveParameterSet.Checked,
                    DeleteLogbook = this.checkBoxDeleteLogbook.Checked,
                    EnableInverter = this.checkBoxEnable.Checked,
                    AppliedOnlineState = OnlineState.Online,
                };
            }
        }

        private IDevice Device { get; set; }

        private IConfiguration Configuration { get; set; }

        #endregion

        private void checkBoxDefaultSettings_CheckedChanged(object sender, EventArgs e)
        {
            var checkBoxDefaultSettings = sender as CheckBox;
            if (checkBoxDefaultSettings != null)
            { 
                // Unchecking the master only disables the dependent options; their Checked values
                // are kept and are masked in ResetOptions instead.
                if (checkBoxDefaultSettings.Checked)
                {
                    this.radioButtonLoadDefaultSettings.Enabled = true;

                    // The application option is re-enabled only when the device has 0x2022/0x27.
                    if (Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.ExistsParameter(this.Device, new IndexId(0x2022, 0x27)))
                    {
                        this.radioButtonApplicationLoadDefaultSettings.Enabled = true;
                    }

                    this.checkBoxSaveParameterSet.Enabled = true;
                }
                else
                {
                    this.radioButtonLoadDefaultSettings.Enabled = false;
                    this.radioButtonApplicationLoadDefaultSettings.Enabled = false;
                    this.checkBoxSaveParameterSet.Enabled = false;
                }

            }

            // Raised even when the sender is not a CheckBox.
            this.FireResetOptionChanged();
        }

        private void SaveSettings()
        {
            // Values go to global storage under the same keys the constructor reads; with no
            // configuration service nothing is stored.
            if (this.Configuration != null)
            {
                this.Configuration.SetValue(StorageOption.Global, @"ResetDeviceResetParameterSetI900", this.checkBoxResetParameterSet.Checked);
                this.Configuration.SetValue(StorageOption.Global, @"ResetDeviceLoadDefaultSettingsI900", this.radioButtonLoadDefaultSettings.Checked);
                this.Configuration.SetValue(StorageOption.Global, @"ApplicationLoadDefaultSettingsI900", this.radioButtonApplicationLoadDefaultSettings.Checked);
                this.Configuration.SetValue(StorageOption.Global, @"ResetDeviceSaveParameterSetI900", this.checkBoxSaveParameterSet.Checked);
                this.Configuration.SetValue(StorageOption.Global, @"ResetDeviceDeleteLogbookI900", this.checkBoxDeleteLogbook.Checked);
                this.Configuration.SetValue(StorageOption.Global, @"ResetDeviceEnableI900", this.checkBoxEnable.Checked);
            }
        }

        public event EventHandler<ResetOptionsEventArgs> ResetOptionChanged;

        private void FireResetOptionChanged()
        {
            var parameter = new ResetOptionsEventArgs();
            
            // Start is allowed when at least one of the master, logbook or enable boxes is
            // checked; the save box alone does not count, since it only acts under the master box.
            if (checkBoxResetParameterSet.Checked || this.checkBoxDeleteLogbook.Checked || this.checkBoxEnable.Checked)
            {
                parameter.EnableStart = true;
            }
            else
            {
                parameter.EnableStart = false;
            }

            // Close is always allowed, and the event is raised with a null sender.
            parameter.EnableClose = true;
            this.ResetOptionChanged?.Invoke(null, parameter);
        }

        private void checkBoxSaveParameterSet_CheckedChanged(object sender, EventArgs e)
        {
            this.FireResetOptionChanged();
        }

        private void checkBoxDeleteLogbook_CheckedChanged(object sender, EventArgs e)
        {
            this.FireResetOptionChanged();
        }

        private void checkBoxEnable_CheckedChanged(object sender, EventArgs e)
        {
            this.FireResetOptionChanged();
        }

        /// <summary>
        /// Raises the event once on load so subscribers get the initial start state without a
        /// click; the radio buttons have no handlers, so switching between them raises nothing.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.FireResetOptionChanged();
        }
    }
}
