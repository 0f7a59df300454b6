/*
 * Presents the reset options for an online i500 device and turns them into a
 * ResetOptionSelectioni500. The constructor first reads the device's write-protection state and
 * several device parameters, which decide which options are forced, hidden or locked. It then
 * restores the user's last choices from IConfiguration unless the device is write protected.
 * Checkbox handlers keep dependent controls enabled or locked and raise ResetOptionChanged so the
 * host can enable its Start button. Reading ResetOptionSelection writes the current choices back
 * to the configuration before it builds the selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Lanrovel.Engineering;

using Lanrovel.FunctionExtensions.FactorySettings;

using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ProjectManager;

using Lanrovel.Services.Configuration;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.WriteAccessProtection;

namespace Lanrovel.AddIn.Devicei500.FunctionExtensions.FactorySettings
{
    public partial class ResetOptionsControli500 : UserControl, IResetOptions
    {
        /// <summary>
        /// Set by the constructor when the password parameters match; after that, checking
        /// checkBoxSaveParameterSet forces and locks PIN removal.
        /// </summary>
        private bool temporaryLoggedIn = false;

        private IDevice Device { get; set; }

        private IConfiguration Configuration { get; set; }

        public event EventHandler<ResetOptionsEventArgs> ResetOptionChanged;

        /// <summary>
        /// The context must be an IDevice, or the cast throws. Checked values set here raise the
        /// designer-wired CheckedChanged handlers, but ResetOptionChanged has no subscribers yet,
        /// so the host first hears the state from OnLoad.
        /// </summary>
        public ResetOptionsControli500(object context)
        {
            this.InitializeComponent();

            this.Device = (IDevice)context;
            // Stays false when the write-protection service is missing or the device has no
            // write-protection state.
            bool isWriteProtected = false;
            IWriteAccessProtectionManager writeProtectionManager = SystemManager.GetService<IWriteAccessProtectionManager>();
            if (writeProtectionManager != null)
            {
                if (writeProtectionManager.HasWriteAccessProtectionState(this.Device))
                {
                    isWriteProtected = writeProtectionManager.IsWriteProtected(this.Device);
                }
            }

            bool isPortableRam = false;
            // Cleared below when the device has no parameter at index 8228 subindex 1; it then
            // blocks the configured choice of the without-communication option.
            bool isWithoutCommunicationAvailable = true;
            //Check portableRam
            IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();
            if (parameterManager != null)
            {
                IParameter parameterOldPr = parameterManager.GetParameter(this.Device, new Lanrovel.Model.Parameter.IndexId(8228, 1));
                // Without this parameter the without-communication option is hidden and unchecked,
                // and checkBoxSaveParameterSet moves into its place so no gap remains.
                if (parameterOldPr == null)
                {
                    this.radioButtonLoadFactorySettingWithoutCommunition.Checked = false;
                    this.radioButtonLoadFactorySettingWithoutCommunition.Visible = false;
                    isWithoutCommunicationAvailable = false;
                    this.checkBoxSaveParameterSet.Location = this.radioButtonLoadFactorySettingWithoutCommunition.Location;

                }
                else
                {

                    // A failed or null read leaves bPortableRam at 0, so isPortableRam stays
                    // false. Example: a value of 5 has bit 0x0001 set, so isPortableRam becomes
                    // true; a value of 4 does not.
                    IParameterResult res0 = parameterManager.Read(parameterOldPr);
                    int bPortableRam = 0;
                    if (res0 != null && !res0.HasError)

                    {
                        bPortableRam = Convert.ToInt32(res0.ParameterValue.Value);
                        if ((bPortableRam & 0x0001) == 0x0001)
                        {

                            isPortableRam = true;
                        }
                    }
                }
            }


            // On a write-protected device, PIN removal, the factory setting and saving afterwards
            // are forced and locked; only the logbook and enable checkboxes can still be changed.
            if (isWriteProtected)
            {
                this.checkBoxResetPin.Checked = true;
                this.checkBoxResetPin.Enabled = false;
                this.checkBoxResetParameterSet.Enabled = false;
                this.radioButtonLoadSavedParameterSet.Enabled = false;
                this.radioButtonLoadOemParameterSet.Enabled = false;
                this.radioButtonLoadFactorySetting.Enabled = false;
                this.radioButtonLoadFactorySettingWithoutCommunition.Enabled = false;
                this.radioButtonLoadFactorySetting.Checked = true;
                this.checkBoxSaveParameterSet.Enabled = false;
                this.checkBoxSaveParameterSet.Checked = true;
            }
            else
            {
                //First clear the Checkbox for the Reset-Parameters
                this.checkBoxResetPin.Checked = false;
                // PIN removal starts unchecked and locked, and stays that way unless the password
                // reads below unlock it.
                this.checkBoxResetPin.Enabled = false;

                //read back the reset states
                List<IParameter> parameters = new List<IParameter>();
                // The three parameters are read in one call. With no parameter manager, result is
                // null, the count check fails and this block is skipped.
                parameters.Add(parameterManager?.GetParameter(Device, new Lanrovel.Model.Parameter.IndexId(8253, 0)));
                parameters.Add(parameterManager?.GetParameter(Device, new Lanrovel.Model.Parameter.IndexId(8254, 0)));
                parameters.Add(parameterManager?.GetParameter(Device, new Lanrovel.Model.Parameter.IndexId(8255, 0)));

                Lanrovel.Engineering.ReadOnlyCollection<IParameterResult> result = parameterManager?.Read(parameters);
                if (result?.Count == 3)
                {
                    // If any result failed, is missing or has no value, the constructor returns
                    // here, so the stored configuration below is not applied and the designer
                    // defaults stay in place.
                    if (result[0] == null || result[0].HasError || result[0].ParameterValue == null ||
                        result[1] == null || result[1].HasError || result[1].ParameterValue == null ||
                        result[2] == null || result[2].HasError || result[2].ParameterValue == null)
                    {
                        return;
                    }

                    int userPassword = 0;
                    int oemPassword = 0;
                    int readPassword = 0;

                    // Values are matched by their index, not by their position in the result.
                    foreach (IParameterResult r in result)
                    {
                        int intValue = Convert.ToInt32(r.ParameterValue.Value);

                        if (((IndexId)r.ParameterValue.Parameter.Id).Index == 8253)
                        {
                            userPassword = intValue;
                        }
                        else if (((IndexId)r.ParameterValue.Parameter.Id).Index == 8254)
                        {
                            oemPassword = intValue;
                        }
                        else if (((IndexId)r.ParameterValue.Parameter.Id).Index == 8255)
                        {
                            readPassword = intValue;
                        }
                    }

                    // When the user or OEM password reads -1 and the read password reads -1,
                    // temporaryLoggedIn is set and PIN removal is checked. It is locked while
                    // checkBoxSaveParameterSet is checked, which at this point is its designer
                    // default of true; if the configuration later unchecks it,
                    // checkBoxSaveParameterSet_CheckedChanged unlocks it.
                    if (userPassword == -1 || oemPassword == -1)
                    {
                        if (readPassword == -1)
                        {
                            temporaryLoggedIn = true;
                            this.checkBoxResetPin.Checked = true;
                            if (this.checkBoxSaveParameterSet.Checked)
                            {
                                this.checkBoxResetPin.Enabled = false;
                            }
                            else
                            {
                                this.checkBoxResetPin.Enabled = true;
                            }
                        }
                    }

                    // Same outcome as the block above, here for a read password of 0.
                    if (userPassword == -1 || oemPassword == -1)
                    {
                        if (readPassword == 0)
                        {
                            temporaryLoggedIn = true;

                            this.checkBoxResetPin.Checked = true;
                            if (this.checkBoxSaveParameterSet.Checked)
                            {
                                this.checkBoxResetPin.Enabled = false;
                            }
                            else
                            {
                                this.checkBoxResetPin.Enabled = true;
                            }
                        }
                    }
                }
            }

            // Without a configuration service all options keep the values set above.
            Configuration = SystemManager.GetService<IConfiguration>();
            if (Configuration != null)
            {
                if (!isWriteProtected)
                {
                    // The radio buttons share one container, so setting one true unchecks the
                    // others and the last true assignment wins; setting one false unchecks only
                    // that button. Example: saved-set true, then factory-setting true, ends with
                    // the factory setting selected. If checkBoxResetParameterSet changes to false
                    // here, its handler disables the load options and the save checkbox.
                    this.checkBoxResetParameterSet.Checked = this.Configuration.GetValue("ResetDeviceResetParameterSetI500", true);
                    this.radioButtonLoadSavedParameterSet.Checked = Configuration.GetValue("ResetDeviceLoadSavedParameterSetI500", false);
                    this.radioButtonLoadOemParameterSet.Checked = Configuration.GetValue("ResetDeviceLoadOemParameterSetI500", false);
                    this.radioButtonLoadFactorySetting.Checked = Configuration.GetValue("ResetDeviceLoadDefaultSettingsI500", true);
                    this.radioButtonLoadFactorySettingWithoutCommunition.Checked = isWithoutCommunicationAvailable && Configuration.GetValue("ResetDeviceLoadFactorySettingWithoutCommunitionI500", false);
                    this.checkBoxSaveParameterSet.Checked = Configuration.GetValue("ResetDeviceSaveParameterSetI500", true);

                    // A portable RAM value with bit 0 set overrides the saved choice and selects
                    // the without-communication option.
                    if (isPortableRam)
                    {
                        this.radioButtonLoadFactorySettingWithoutCommunition.Checked = true;
                    }

                }

                // These two values are applied even on a write-protected device.
                this.checkBoxDeleteLogbook.Checked = Configuration.GetValue("ResetDeviceDeleteLogbookI500", false);
                this.checkBoxEnable.Checked = Configuration.GetValue("ResetDeviceEnableI500", true);

                // If every restored radio value was false, the factory setting is selected so that
                // one load option is chosen.
                if (!this.radioButtonLoadSavedParameterSet.Checked
                    && !this.radioButtonLoadOemParameterSet.Checked
                    && !this.radioButtonLoadFactorySetting.Checked
                    && !this.radioButtonLoadFactorySettingWithoutCommunition.Checked)
                {
                    this.radioButtonLoadFactorySetting.Checked = true;

                }
            }
        }

        /// <summary>
        /// Wired to checkBoxResetParameterSet; the load options and the save checkbox can be used
        /// only while it is checked.
        /// </summary>
        private void checkBoxDefaultSettings_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBoxResetUserParameterSet = sender as CheckBox;
            if (checkBoxResetUserParameterSet != null)
            {
                if (checkBoxResetUserParameterSet.Checked)
                {
                    this.radioButtonLoadSavedParameterSet.Enabled = true;
                    this.radioButtonLoadOemParameterSet.Enabled = true;
                    this.radioButtonLoadFactorySetting.Enabled = true;
                    this.radioButtonLoadFactorySettingWithoutCommunition.Enabled = true;
                    this.checkBoxSaveParameterSet.Enabled = true;
                }
                else
                {
                    this.radioButtonLoadSavedParameterSet.Enabled = false;
                    this.radioButtonLoadOemParameterSet.Enabled = false;
                    this.radioButtonLoadFactorySetting.Enabled = false;
                    this.radioButtonLoadFactorySettingWithoutCommunition.Enabled = false;
                    this.checkBoxSaveParameterSet.Enabled = false;
                }
            }

            FireResetOptionChanged();
        }

        /// <summary>
        /// Stores every option in user scope; does nothing when there is no configuration service.
        /// </summary>
        private void SaveSettings()
        {
            if (Configuration != null)
            {
                Configuration.SetValue(Lanrovel.Model.Configuration.StorageOption.User, "ResetDeviceResetPinI500", this.checkBoxResetPin.Checked);
                Configuration.SetValue(Lanrovel.Model.Configuration.StorageOption.User, "ResetDeviceResetParameterSetI500", this.checkBoxResetParameterSet.Checked);
                Configuration.SetValue(Lanrovel.Model.Configuration.StorageOption.User, "ResetDeviceLoadSavedParameterSetI500", this.radioButtonLoadSavedParameterSet.Checked);
                Configuration.SetValue(Lanrovel.Model.Configuration.StorageOption.User, "ResetDeviceLoadOemParameterSetI500", this.radioButtonLoadOemParameterSet.Checked);
                Configuration.SetValue(Lanrovel.Model.Configuration.StorageOption.User, "ResetDeviceLoadDefaultSettingsI500", this.radioButtonLoadFactorySetting.Checked);
                Configuration.SetValue(Lanrovel.Model.Configuration.StorageOption.User, "ResetDeviceLoadFactorySettingWithoutCommunitionI500", this.radioButtonLoadFactorySettingWithoutCommunition.Checked);
                Configuration.SetValue(Lanrovel.Model.Configuration.StorageOption.User, "ResetDeviceSaveParameterSetI500", this.checkBoxSaveParameterSet.Checked);
                Configuration.SetValue(Lanrovel.Model.Configuration.StorageOption.User, "ResetDeviceDeleteLogbookI500", this.checkBoxDeleteLogbook.Checked);
                Configuration.SetValue(Lanrovel.Model.Configuration.StorageOption.User, "ResetDeviceEnableI500", this.checkBoxEnable.Checked);
            }

        }

        /// <summary>
        /// Each read saves the current options first. The load options and saving afterwards count
        /// only while checkBoxResetParameterSet is checked: when it is unchecked they are all
        /// false, whatever the radio buttons show. PIN removal, delete logbook and enable are taken
        /// directly from their checkboxes.
        /// </summary>
        public ResetOptionSelectioni500 ResetOptionSelection
        {
            get
            {
                SaveSettings();
                return new ResetOptionSelectioni500
                {
                    RemoveProtection = this.checkBoxResetPin.Checked,
                    LoadSavedParameterSet = this.checkBoxResetParameterSet.Checked && this.radioButtonLoadSavedParameterSet.Checked,
                    LoadOemParameterSet = this.checkBoxResetParameterSet.Checked && this.radioButtonLoadOemParameterSet.Checked,
                    LoadFactorySetting = this.checkBoxResetParameterSet.Checked && this.radioButtonLoadFactorySetting.Checked,
                    LoadFactorySettingWithoutCommunication = this.checkBoxResetParameterSet.Checked && this.radioButtonLoadFactorySettingWithoutCommunition.Checked,
                    SaveParameterSetAfterLoading = this.checkBoxResetParameterSet.Checked && this.checkBoxSaveParameterSet.Checked,
                    DeleteLogbook = this.checkBoxDeleteLogbook.Checked,
                    Enable = this.checkBoxEnable.Checked,
                    AppliedOnlineState = OnlineState.Online

                };
            }
        }

        /// <summary>
        /// Acts only after a temporary login. Checking save forces and locks PIN removal;
        /// unchecking it unlocks PIN removal but leaves it checked. This handler raises no
        /// ResetOptionChanged itself; a forced PIN check reaches the host through
        /// checkBoxResetPin_CheckedChanged when it changes the value.
        /// </summary>
        private void checkBoxSaveParameterSet_CheckedChanged(object sender, EventArgs e)
        {
            if (temporaryLoggedIn && this.checkBoxSaveParameterSet.Checked)
            {
                this.checkBoxResetPin.Checked = true;
                this.checkBoxResetPin.Enabled = false;
            }
            else if (temporaryLoggedIn && !this.checkBoxSaveParameterSet.Checked)
            {
                this.checkBoxResetPin.Enabled = true;
            }
        }

        /// <summary>
        /// Start is enabled when at least one of reset parameter set, PIN removal, delete logbook
        /// or enable is checked; Close is enabled in every case. Handlers receive a null sender.
        /// </summary>
        private void FireResetOptionChanged()
        {
            ResetOptionsEventArgs eventArg = new ResetOptionsEventArgs();

            if (this.checkBoxResetParameterSet.Checked || this.checkBoxResetPin.Checked
                || this.checkBoxDeleteLogbook.Checked || this.checkBoxEnable.Checked)
            {
                eventArg.EnableStart = true;
            }
            else
            {
                eventArg.EnableStart = false;
            }
            eventArg.EnableClose = true;
            ResetOptionChanged?.Invoke(null, eventArg);
        }

        private void checkBoxResetPin_CheckedChanged(object sender, EventArgs e)
        {
            FireResetOptionChanged();
        }

        private void checkBoxDeleteLogbook_CheckedChanged(object sender, EventArgs e)
        {
            FireResetOptionChanged();
        }

        private void checkBoxEnable_CheckedChanged(object sender, EventArgs e)
        {
            FireResetOptionChanged();
        }

        /// <summary>
        /// Raises the event once the control has loaded, because changes made in the constructor
        /// happened before anyone could subscribe.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            FireResetOptionChanged();
        }
    }

    /// <summary>
    /// Holds the chosen reset actions and whether they apply online or offline; both reset option
    /// controls build it.
    /// </summary>
    public class ResetOptionSelectioni500
    {
        public OnlineState AppliedOnlineState { get; set; }
        public bool RemoveProtection { get; set; }
        public bool LoadSavedParameterSet { get; set; }
        public bool LoadOemParameterSet { get; set; }
        public bool LoadFactorySetting { get; set; }
        public bool LoadFactorySettingWithoutCommunication { get; set; }
        public bool SaveParameterSetAfterLoading { get; set; }
        public bool DeleteLogbook { get; set; }
        public bool Enable { get; set; }

    }
}
