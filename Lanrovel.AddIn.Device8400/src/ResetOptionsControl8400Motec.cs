/*
 * Lets the user choose reset options for an 8400 Motec device and turns them into a
 * ResetOptionSelection8400. The constructor presets the controls in order: from password
 * protection, from the device's module type, then from the values stored in the session
 * configuration. Checkbox handlers enable or disable dependent controls and raise
 * ResetOptionChanged, which tells the host whether Start may be enabled. GetResetOptionSelection
 * stores the current choices before building the result, so the next instance opens with them.
 */
using System;
using System.Windows.Forms;
using Lanrovel.AddIn.Device8400.FunctionExtensions.FactorySettings;
using Lanrovel.FunctionExtensions.FactorySettings;
using Lanrovel.Model.Configuration;
using Lanrovel.Model.Device;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.Password;


namespace Lanrovel.AddIn.Device8400.FunctionExtensions
{
    public partial class ResetOptionsControl8400Motec : UserControl, IResetOptionsControl8400
    {
        /// <summary>
        /// The context is cast directly, so anything other than an IDevice or null throws.
        /// </summary>
        public ResetOptionsControl8400Motec(object context)
        {
            InitializeComponent();

            this.Device = (IDevice)context;
            this.IsProtected = false;
            IPasswordManager passwordManager = Engineering.SystemManager.GetService<IPasswordManager>();
            // On a protected device, password removal is ticked and the parameter-set controls are
            // locked; IsProtected later forces factory loading and saving into the selection.
            if (passwordManager != null && passwordManager.HasPasswordFunctionality(this.Device) && passwordManager.IsProtected(this.Device))
            {
                this.checkBoxPasswordReset.Checked = true;
                this.IsProtected = true;
                this.checkBoxResetParameterSet.Enabled = false;
                this.radioButtonLoadFactorySetting.Enabled = false;
                this.radioButtonLoadSavedParameterSet.Enabled = false;
                this.checkBoxSaveParameterSet.Enabled = false;
            }

            MotecDeviceModule deviceModule = Utility.GetDeviceModuleForMotec(this.Device);
            // Only CAN module types show the node-reset option; for other modules it is also
            // unticked, so it cannot enable Start or reach the selection.
            if (deviceModule == MotecDeviceModule.Can || deviceModule == MotecDeviceModule.CanSafety)
            {
                this.checkBoxCanResetNode.Visible = true;
            }
            else
            {
                this.checkBoxCanResetNode.Checked = false;
                this.checkBoxCanResetNode.Visible = false;
            }

            // read IConfiguration to determine what was the last success full load
            this.Configuration = Engineering.SystemManager.GetService<IConfiguration>();
            if (this.Configuration != null)
            {
                // Stored values replace the presets above, the password box included. Setting
                // Checked on a changed value raises its CheckedChanged handler, so
                // ResetOptionChanged can already fire during construction.
                this.checkBoxPasswordReset.Checked = this.Configuration.GetValue("ResetDevicePasswordReset8400Motec", false);
                this.checkBoxResetParameterSet.Checked = this.Configuration.GetValue("ResetDeviceResetParameterSet8400Motec", true);
                this.radioButtonLoadSavedParameterSet.Checked = this.Configuration.GetValue("ApplicationLoadDefaultSettings8400Motec", false);
                this.radioButtonLoadFactorySetting.Checked = this.Configuration.GetValue("ResetDeviceLoadDefaultSettings8400Motec", true);
                this.checkBoxSaveParameterSet.Checked = this.Configuration.GetValue("ResetDeviceSaveParameterSet8400Motec", true);
                this.checkBoxDeleteLogbook.Checked = this.Configuration.GetValue("ResetDeviceDeleteLogbook8400Motec", false);
                // Whatever is stored, node reset stays unticked unless the module is CAN.
                this.checkBoxCanResetNode.Checked = (deviceModule == MotecDeviceModule.Can || deviceModule == MotecDeviceModule.CanSafety) && this.Configuration.GetValue("ResetDeviceCanResetNode8400Motec", true);

                // Stored values can leave both radio buttons unchecked, for example when both keys
                // hold false; factory setting is then selected as the fallback.
                if (this.radioButtonLoadSavedParameterSet.Checked == false && this.radioButtonLoadFactorySetting.Checked == false)
                {
                    this.radioButtonLoadFactorySetting.Checked = true;
                }
            }
        }

        #region Private Members

        private IDevice Device { get; set; }

        private bool IsProtected { get; set; }

        private IConfiguration Configuration { get; set; }

        // if checkbox "Reset parameter set to delivery state" is not checked, radio buttons and checkbox "Save loaded parameter set" are disabled
        private void checkBoxResetParameterSet_CheckedChanged(object sender, EventArgs e)
        {
            // Ticked re-enables the load choices and the save box; unticked disables all three so
            // they cannot be changed without a reset.
            CheckBox checkbox = sender as CheckBox;
            if (checkbox != null)
            {
                if (checkbox.Checked == true)
                {
                    this.radioButtonLoadSavedParameterSet.Enabled = true;
                    this.radioButtonLoadFactorySetting.Enabled = true;
                    this.checkBoxSaveParameterSet.Enabled = true;
                }
                else
                {
                    this.radioButtonLoadSavedParameterSet.Enabled = false;
                    this.radioButtonLoadFactorySetting.Enabled = false;
                    this.checkBoxSaveParameterSet.Enabled = false;
                }
            }

            // Raised even when the sender is not a CheckBox, so the host always gets the current
            // Start state.
            this.FireResetOptionChanged();
        }

        /// <summary>
        /// Keys match those read in the constructor and are stored with the Session option.
        /// </summary>
        private void SaveSettings()
        {
            // write configuration with last selected radio buttons
            if (this.Configuration != null)
            {
                this.Configuration.SetValue(StorageOption.Session, "ResetDevicePasswordReset8400Motec", this.checkBoxPasswordReset.Checked);
                this.Configuration.SetValue(StorageOption.Session, "ResetDeviceResetParameterSet8400Motec", this.checkBoxResetParameterSet.Checked);
                this.Configuration.SetValue(StorageOption.Session, "ApplicationLoadDefaultSettings8400Motec", this.radioButtonLoadSavedParameterSet.Checked);
                this.Configuration.SetValue(StorageOption.Session, "ResetDeviceLoadDefaultSettings8400Motec", this.radioButtonLoadFactorySetting.Checked);
                this.Configuration.SetValue(StorageOption.Session, "ResetDeviceSaveParameterSet8400Motec", this.checkBoxSaveParameterSet.Checked);
                this.Configuration.SetValue(StorageOption.Session, "ResetDeviceDeleteLogbook8400Motec", this.checkBoxDeleteLogbook.Checked);
                this.Configuration.SetValue(StorageOption.Session, "ResetDeviceCanResetNode8400Motec", this.checkBoxCanResetNode.Checked);
            }
            }

        #endregion

        #region IResetOptionsControl Members

        /// <summary>
        /// Calling this also saves the current choices. Load and save options count only when the
        /// reset box is ticked, but protection forces factory loading and saving. Example:
        /// protected device, reset box unticked gives LoadSavedParameterSet false,
        /// LoadFactorySetting true, SaveParameterSetAfterLoading true.
        /// </summary>
        public ResetOptionSelection8400 GetResetOptionSelection()
        {
            this.SaveSettings();

            // return selection
            return new ResetOptionSelection8400
            {
                RemoveProtection        = this.checkBoxPasswordReset.Checked,
                LoadSavedParameterSet   = this.checkBoxResetParameterSet.Checked && this.radioButtonLoadSavedParameterSet.Checked,
                LoadFactorySetting      = (this.checkBoxResetParameterSet.Checked && this.radioButtonLoadFactorySetting.Checked) || this.IsProtected,
                SaveParameterSetAfterLoading = (this.checkBoxResetParameterSet.Checked && this.checkBoxSaveParameterSet.Checked) || this.IsProtected,
                DeleteLogbook           = this.checkBoxDeleteLogbook.Checked,
                CanResetNode            = this.checkBoxCanResetNode.Checked
            };
        }

        public event EventHandler<ResetOptionsEventArgs> ResetOptionChanged;

        private void FireResetOptionChanged()
        {
            ResetOptionsEventArgs eventArgs = new ResetOptionsEventArgs();
            // Start is enabled when any of the four action boxes is ticked; the radio buttons and
            // the save box do not count, since they only refine the reset.
            if (this.checkBoxPasswordReset.Checked || this.checkBoxResetParameterSet.Checked || this.checkBoxDeleteLogbook.Checked || checkBoxCanResetNode.Checked)
            {
                eventArgs.EnableStart = true;
            }
            else
            {
                eventArgs.EnableStart = false;
            }
            // Close is always allowed; the event is raised with a null sender.
            eventArgs.EnableClose = true;
            if (ResetOptionChanged != null)
            {
                ResetOptionChanged(null, eventArgs);
            }
        }

        #endregion

        #region Event handling

        private void checkBoxPasswordReset_CheckedChanged(object sender, EventArgs e)
        {
            FireResetOptionChanged();
        }

        private void checkBoxDeleteLogbook_CheckedChanged(object sender, EventArgs e)
        {
            FireResetOptionChanged();
        }

        private void checkBoxCanResetNode_CheckedChanged(object sender, EventArgs e)
        {
            FireResetOptionChanged();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Sends the initial Start state once the control loads, even if no checkbox changed.
            this.FireResetOptionChanged();
        }

        #endregion
    }

    /// <summary>
    /// Plain data object filled by GetResetOptionSelection; each flag mirrors one reset action
    /// chosen in the control.
    /// </summary>
    public class ResetOptionSelection8400
    {
        public bool RemoveProtection { get; set; }
        public bool LoadSavedParameterSet { get; set; }
        public bool LoadFactorySetting { get; set; }
        public bool SaveParameterSetAfterLoading { get; set; }
        public bool DeleteLogbook { get; set; }
        public bool CanResetNode { get; set; }
    }
}
