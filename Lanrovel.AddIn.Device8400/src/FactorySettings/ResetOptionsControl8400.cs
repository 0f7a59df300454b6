/*
 * Offers the reset choices for a device as check boxes and two radio buttons, restores them from
 * configuration when constructed and hands them out as a ResetOptionSelection8400. The constructor
 * reads the stored values first, then lets the password manager override them when the device is
 * protected. Each handled check box change raises ResetOptionChanged so a host can enable its
 * start and close buttons, and GetResetOptionSelection writes the current choices back to
 * configuration before building its result. Construct it with an IDevice as context; the host
 * subscribes to ResetOptionChanged, and OnLoad reports the initial state.
 */
#region Using directives

using System;
using System.Windows.Forms;

using Lanrovel.FunctionExtensions.FactorySettings;

using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

using Lanrovel.Services.Communication;
using Lanrovel.Services.Configuration;

#endregion

namespace Lanrovel.AddIn.Device8400.FunctionExtensions.FactorySettings
{
    public partial class ResetOptionsControl8400 : UserControl, IResetOptionsControl8400
    {
        public ResetOptionsControl8400(object context)
        {
            this.InitializeComponent();

            // The context is cast directly, so a non-null context that is not an IDevice throws
            // InvalidCastException, while null passes through as a null Device.
            Device = (IDevice)context;
            IsProtected = false;

            // Without a configuration service the designer defaults stay: factory setting
            // selected, and every check box checked except password reset.
            Configuration = Engineering.SystemManager.GetService<IConfiguration>();
            if (Configuration != null)
            {
                // Reads the choices under the same keys SaveSettings writes, so the control
                // reopens as last confirmed; where a value changes, setting Checked raises the
                // CheckedChanged handlers, which update enabling and fire ResetOptionChanged.
                checkBoxResetParameterSet.Checked = Configuration.GetValue("ResetDeviceResetParameterSet8400", true);
                radioButtonLoadSavedParameterSet.Checked = Configuration.GetValue("ApplicationLoadDefaultSettings8400", false);
                radioButtonLoadFactorySetting.Checked = Configuration.GetValue("ResetDeviceLoadDefaultSettings8400", true);
                checkBoxSaveParameterSet.Checked = Configuration.GetValue("ResetDeviceSaveParameterSet8400", true);
                checkBoxDeleteLogbook.Checked = Configuration.GetValue("ResetDeviceDeleteLogbook8400", false);
				checkBoxCanResetNode.Checked = Configuration.GetValue("ResetDeviceCanResetNode8400", true);
                // If both stored radio values are false, the factory setting is selected so that
                // one load source is always chosen.
                if(!radioButtonLoadSavedParameterSet.Checked && !radioButtonLoadFactorySetting.Checked)
                    radioButtonLoadFactorySetting.Checked = true;
			}

			// Password handling runs after the configuration is applied so that it can override
			// stored choices.
			Services.Password.IPasswordManager passwordManager = Engineering.SystemManager.GetService<Services.Password.IPasswordManager>();
            
			if (passwordManager != null)
            {
                if (passwordManager.HasPasswordFunctionality(Device))
                {
                    // For a protected device, password removal is preselected and the
                    // parameter-set reset, factory load and save after loading are forced on and
                    // locked; GetResetOptionSelection also forces the last two through
                    // IsProtected.
                    if (passwordManager.IsProtected(Device))
                    {
                        this.checkBoxPasswordReset.Checked = true;
                        IsProtected = true;

                        //in case a password exists the options are forced
						this.checkBoxResetParameterSet.Enabled = false;
						// Checking this box can raise checkBoxResetParameterSet_CheckedChanged,
						// which re-enables the radio buttons and the save box, so the Enabled =
						// false lines below must stay after this one or they would be undone.
						this.checkBoxResetParameterSet.Checked = true;
						this.radioButtonLoadFactorySetting.Enabled = false;
						this.radioButtonLoadFactorySetting.Checked = true;
						this.radioButtonLoadSavedParameterSet.Enabled = false;
						this.checkBoxSaveParameterSet.Enabled = false;
						this.checkBoxSaveParameterSet.Checked = true;
                    }
                    else
                    {
                        // A device with password support but no password set has nothing to
                        // remove, so the password option is cleared and locked.
                        this.checkBoxPasswordReset.Enabled = false;
                        this.checkBoxPasswordReset.Checked = false;
                    }
                }
            }
        }

        private IDevice Device
        {
            get;
            set;
        }
        /// <summary>
        /// Set only in the constructor for a protected device; it forces factory load and saving in
        /// GetResetOptionSelection whatever the boxes show.
        /// </summary>
        private bool IsProtected
        {
            get;
            set;
        }
        private IConfiguration Configuration
        {
            get;
            set;
        }
        #region IResetOptionsControl Members

        public event EventHandler<ResetOptionsEventArgs> ResetOptionChanged;

        /// <summary>
        /// Every option is stored with StorageOption.SystemAbsolute; without a configuration
        /// service nothing is kept.
        /// </summary>
        private void SaveSettings()
        {
            if (Configuration != null)
            {
                Configuration.SetValue(Model.Configuration.StorageOption.SystemAbsolute, "ResetDevicePasswordReset8400", checkBoxPasswordReset.Checked);
                Configuration.SetValue(Model.Configuration.StorageOption.SystemAbsolute, "ResetDeviceResetParameterSet8400", checkBoxResetParameterSet.Checked);
                Configuration.SetValue(Model.Configuration.StorageOption.SystemAbsolute, "ApplicationLoadDefaultSettings8400", radioButtonLoadSavedParameterSet.Checked);
                Configuration.SetValue(Model.Configuration.StorageOption.SystemAbsolute, "ResetDeviceLoadDefaultSettings8400", radioButtonLoadFactorySetting.Checked);
                Configuration.SetValue(Model.Configuration.StorageOption.SystemAbsolute, "ResetDeviceSaveParameterSet8400", checkBoxSaveParameterSet.Checked);
                Configuration.SetValue(Model.Configuration.StorageOption.SystemAbsolute, "ResetDeviceDeleteLogbook8400", checkBoxDeleteLogbook.Checked);
				Configuration.SetValue(Model.Configuration.StorageOption.SystemAbsolute, "ResetDeviceCanResetNode8400", checkBoxCanResetNode.Checked);
            }
        }

        /// <summary>
        /// Saves first, so the configuration holds what the user confirmed. The load and save flags
        /// count only while the parameter-set box is checked: with that box unchecked and the saved
        /// set selected, LoadSavedParameterSet and LoadFactorySetting are both false, unless
        /// IsProtected makes factory load and saving true regardless.
        /// </summary>
        public ResetOptionSelection8400 GetResetOptionSelection()
        {
            this.SaveSettings();

            return new ResetOptionSelection8400()
                       {
                           RemoveProtection = checkBoxPasswordReset.Checked,
						   LoadSavedParameterSet = checkBoxResetParameterSet.Checked && radioButtonLoadSavedParameterSet.Checked,
						   LoadFactorySetting = (checkBoxResetParameterSet.Checked && radioButtonLoadFactorySetting.Checked) || IsProtected,
						   SaveParameterSetAfterLoading = (checkBoxResetParameterSet.Checked && checkBoxSaveParameterSet.Checked) || IsProtected,
						   DeleteLogbook = checkBoxDeleteLogbook.Checked,
						   CanResetNode = checkBoxCanResetNode.Checked
                       };
        }

        /// <summary>
        /// Start is enabled when at least one of the password, parameter-set, logbook or node reset
        /// boxes is checked; the save-after-loading box and the radio buttons alone do not count.
        /// Close is always allowed, and the event is raised with a null sender.
        /// </summary>
        private void FireResetOptionChanged()
        {
            ResetOptionsEventArgs eventArgs = new ResetOptionsEventArgs();

            if (this.checkBoxPasswordReset.Checked
                || this.checkBoxResetParameterSet.Checked
                || this.checkBoxDeleteLogbook.Checked
                || this.checkBoxCanResetNode.Checked)
            {
                eventArgs.EnableStart = true;
            }
            else
            {
                eventArgs.EnableStart = false;
            }

            eventArgs.EnableClose = true;

            if (ResetOptionChanged != null)
            {
                ResetOptionChanged(null, eventArgs);
            }
        }
        #endregion


        #region Eventhandling

        private void checkBoxPasswordReset_CheckedChanged(object sender, EventArgs e)
        {
            FireResetOptionChanged();
        }

        private void checkBoxResetParameterSet_CheckedChanged(object sender, EventArgs e)
        {

            // Checking the parameter-set box enables its sub-options and unchecking disables them;
            // their checked state is kept, so they come back unchanged.
            CheckBox checkBox = sender as CheckBox;
            if (checkBox != null)
            {
                if (checkBox.Checked)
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
            FireResetOptionChanged();
        }

        private void checkBoxDeleteLogbook_CheckedChanged(object sender, EventArgs e)
        {
            FireResetOptionChanged();
        }

        private void checkBoxCanResetNode_CheckedChanged(object sender, System.EventArgs e)
        {
            FireResetOptionChanged();
        }

        /// <summary>
        /// Fires once after loading so the host gets the start and close state even if no box
        /// changes; events raised inside the constructor come before any subscriber can attach.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            FireResetOptionChanged();
        }
        #endregion

    }
}
