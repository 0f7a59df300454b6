/*
 * Lets the user pick offline factory-reset options for a device: whether to reset the parameter
 * set and, if so, whether to load the default settings or the application defaults. The
 * constructor restores the last choices from global configuration. It then forces the
 * default-settings option when the device lacks the application parameter or its description has
 * no members in the "Has_TA_Default" group. The checkbox handler enables or disables the radio
 * buttons and raises ResetOptionChanged, which is also raised on load. Reading ResetOptions saves
 * the current choices and returns them as an offline selection.
 */
using System;
using System.Windows.Forms;
using Lanrovel.AddIn.DeviceI900;
using Lanrovel.Engineering;
using Lanrovel.FunctionExtensions.FactorySettings;
using Lanrovel.Model.Parameter;
using Lanrovel.ParameterDialogs.Devicei900;
using ControllerPlatformDefines = Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines;

namespace Lanrovel.AddIn.Devicei900.FunctionExtensions.FactorySettings
{
    public partial class ResetOptionsControli900Offline : UserControl, IResetOptions
    {
        /// <summary>
        /// Gets or sets the device.
        /// </summary>
        /// <value>The device.</value>
        private Model.Device.IDevice Device { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the application parameters can be reset.
        /// </summary>
        /// <value><c>true</c> if the application parameters can be reset; otherwise, <c>false</c>.</value>
        private bool CanApplicationParameterReset { get; set; }
        /// <summary>
        /// Gets or sets the configuration.
        /// </summary>
        /// <value>The configuration.</value>
        private Services.Configuration.IConfiguration Configuration { get; set; }

        /// <summary>
        /// Occurs when [reset option changed].
        /// </summary>
        public event EventHandler<ResetOptionsEventArgs> ResetOptionChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResetOptionsControli900Offline"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public ResetOptionsControli900Offline(object context)
        {
            // This must run first so the checkbox and radio buttons exist before the lines below
            // set them; the designer defaults check the checkbox and the default-settings button.
            InitializeComponent();

            // The cast throws InvalidCastException when context is not an IDevice. Device must be
            // set before CheckApplicationParameterReset, which looks up its description.
            Device = (Model.Device.IDevice) context;

            // This is computed once and stored, because the checkbox handler reuses it each time
            // it re-enables the buttons.
            CanApplicationParameterReset = CheckApplicationParameterReset();

            radioButtonLoadDefaultSettings.Text = Defines.GetParameterDisplayNameAfterColon(Device, new IndexId(8226, 1));

            // Without a configuration service, the designer defaults stay in effect.
            Configuration = SystemManager.GetService<Lanrovel.Services.Configuration.IConfiguration>();
            if (Configuration != null)
            {
                checkBoxResetParameterSet.Checked = Configuration.GetValue(
                    "ResetDeviceResetParameterSetI900Offine", true);
                // The two radio buttons share a container, so checking one clears the other.
                // Stored (true, false) leaves default settings checked, while (true, true) ends
                // with the application option checked because it is set last.
                radioButtonLoadDefaultSettings.Checked = Configuration.GetValue(
                    "ResetDeviceLoadDefaultSettingsI900Offine", true);
                radioButtonApplicationLoadDefaultSettings.Checked = Configuration.GetValue(
                    "ApplicationLoadDefaultSettingsI900Offine", false); 
                // Stored (false, false) leaves neither button checked, so the default-settings
                // option is forced.
                if (!radioButtonLoadDefaultSettings.Checked && !radioButtonApplicationLoadDefaultSettings.Checked)
                {
                    radioButtonLoadDefaultSettings.Checked = true;
                }
            }

            // The application option is labelled from its parameter when the device has it.
            // Otherwise it is unchecked and disabled and default settings are checked, overriding
            // any restored choice.
            if (ControllerPlatformDefines.ExistsParameter(Device, new IndexId(8226, 39)))
            {
                radioButtonApplicationLoadDefaultSettings.Text =
                    Defines.GetParameterDisplayNameAfterColon(Device, new IndexId(8226, 39));
            }
            else
            {
                radioButtonApplicationLoadDefaultSettings.Checked = false;
                radioButtonLoadDefaultSettings.Checked = true;
                radioButtonApplicationLoadDefaultSettings.Enabled = false;
            }

            // This check is independent of the one above, so a missing "Has_TA_Default" group
            // alone is enough to disable the application option.
            if (!CanApplicationParameterReset)
            {
                radioButtonApplicationLoadDefaultSettings.Checked = false;
                radioButtonLoadDefaultSettings.Checked = true;
                radioButtonApplicationLoadDefaultSettings.Enabled = false;
             }
        }

        /// <summary>
        /// Checkboxes the default settings_ checked changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void checkBoxDefaultSettings_CheckedChanged(object sender, EventArgs e)
        {
            // The handler is wired only to the reset checkbox; the cast guard skips the enable
            // logic for any other sender but still raises the event.
            CheckBox checkbox = sender as CheckBox;
            if (checkbox != null)
            {
                if (checkbox.Checked)
                {
                    radioButtonLoadDefaultSettings.Enabled = true;
                    // Re-enabling the application option depends on the stored result of the group
                    // check.
                    if (CanApplicationParameterReset)
                    {
                        radioButtonApplicationLoadDefaultSettings.Enabled = true;
                    }

                }
                else
                {
                    // Disabling the buttons keeps their Checked state, so the choice returns when
                    // the box is rechecked; ResetOptions masks it with the checkbox instead.
                    radioButtonLoadDefaultSettings.Enabled = false;
                    radioButtonApplicationLoadDefaultSettings.Enabled = false;
                }
            }
            // The event fires on every toggle so listeners can update the start button.
            FireResetOptionChanged();
        }

        /// <summary>
        /// Saves the settings.
        /// </summary>
        private void SaveSettings()
        {
            if (Configuration != null)
            {
                // These are stored globally under the same keys the constructor reads, so the next
                // instance restores these choices.
                Configuration.SetValue(Model.Configuration.StorageOption.Global,
                    "ResetDeviceResetParameterSetI900Offine", checkBoxResetParameterSet.Checked);
                Configuration.SetValue(Model.Configuration.StorageOption.Global,
                    "ResetDeviceLoadDefaultSettingsI900Offine", radioButtonLoadDefaultSettings.Checked);
                Configuration.SetValue(Model.Configuration.StorageOption.Global,
                    "ApplicationLoadDefaultSettingsI900Offine", radioButtonApplicationLoadDefaultSettings.Checked);
            }
        }
        
        /// <summary>
        /// Resets the options.
        /// </summary>
        public ResetOptionSelectioni900 ResetOptions
        {
            get
            {
                // Each read of the property saves the current state as a side effect.
                SaveSettings();

                // Each load flag is true only when the checkbox is checked and the matching button
                // is selected. For example, with the checkbox unchecked both flags are false even
                // if a button stays checked. The other options are fixed to false offline.
                return new ResetOptionSelectioni900
                {
                    LoadDefaultSetting = checkBoxResetParameterSet.Checked && radioButtonLoadDefaultSettings.Checked,
                    ApplicationLoadFactorySetting = checkBoxResetParameterSet.Checked && radioButtonApplicationLoadDefaultSettings.Checked,
                    SaveUserData = false,
                    DeleteLogbook = false,
                    EnableInverter = false,
                    AppliedOnlineState = OnlineState.Offline

                };
            }
        }

        /// <summary>
        /// Checks the application parameter reset.
        /// </summary>
        /// <returns></returns>
        private bool CheckApplicationParameterReset()
        {
            bool canApplicationParameterReset = false;

            Services.Device.IDescriptionManager descriptionManager = SystemManager.GetService<Services.Device.IDescriptionManager>();

            Services.Device.IParameterDescriptionMediator parameterMediator = SystemManager.GetService<Services.Device.IParameterDescriptionMediator>();
            // The parameter group is looked up in the description of this control's device.
            Model.Device.IDeviceDescription desc = descriptionManager.GetDescription(Device);

            var parameterids = parameterMediator.GetParameterGroupMemberIds(desc, "Has_TA_Default");

            // A null or empty member list means no application defaults, giving false; any member
            // at all gives true.
            if (parameterids == null || parameterids.Count <= 0)
            {
                 return canApplicationParameterReset;
            }

            canApplicationParameterReset = true;
            return canApplicationParameterReset;
        }
        /// <summary>
        /// Fires the reset option changed.
        /// </summary>
        private void FireResetOptionChanged()
        {
            ResetOptionsEventArgs eventArgs = new ResetOptionsEventArgs();

            // EnableStart mirrors the checkbox, so reset can only start with the parameter set
            // selected; closing is always allowed.
            if (checkBoxResetParameterSet.Checked)
            {
                eventArgs.EnableStart = true;
            }
            else
            {
                eventArgs.EnableStart = false;
            }

            eventArgs.EnableClose = true;

            // The sender is passed as null, and nothing happens when there are no subscribers.
            ResetOptionChanged?.Invoke(null, eventArgs);
        }
        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.UserControl.Load" /> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // This gives subscribers the initial start/close state once the control is loaded,
            // since the constructor raises no event.
            FireResetOptionChanged();
        }
    }
}
