/*
 * Offers the offline reset for an i500 device, where loading the factory setting is the only
 * choice. The checkbox only enables the radio button and, through ResetOptionChanged, the host's
 * Start button. ResetOptionSelection does not read the controls and returns the same offline
 * factory-setting selection on every call.
 */
using System;
using System.Windows.Forms;

using Lanrovel.FunctionExtensions.FactorySettings;

using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;

namespace Lanrovel.AddIn.Devicei500.FunctionExtensions.FactorySettings
{
    public partial class ResetOptionsControli500Offline : UserControl, IResetOptions
    {
        public event EventHandler<ResetOptionsEventArgs> ResetOptionChanged;

        public ResetOptionsControli500Offline()
        {
            this.InitializeComponent();
            // Checking the box here raises its handler before any subscriber exists, so OnLoad
            // raises the event again once the control has loaded.
            this.checkBoxResetParameterSet.Checked = true;
            this.radioButtonLoadFactorySettings.Checked = true;
        }

        /// <summary>
        /// Every flag is fixed: only LoadFactorySetting is true, with AppliedOnlineState set to
        /// Offline, whatever the checkbox shows.
        /// </summary>
        public ResetOptionSelectioni500 ResetOptionSelection
        {
            get
            {
                return new ResetOptionSelectioni500
                {
                    RemoveProtection = false,
                    LoadSavedParameterSet = false,
                    LoadOemParameterSet = false,
                    LoadFactorySetting = true,
                    LoadFactorySettingWithoutCommunication = false,
                    SaveParameterSetAfterLoading = false,
                    DeleteLogbook = false,
                    Enable = false,
                    AppliedOnlineState = OnlineState.Offline
                };
            }
        }

        private void checkBoxResetParameterSet_CheckedChanged(object sender, EventArgs e)
        {
            FireResetOptionChanged();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            FireResetOptionChanged();
        }

        /// <summary>
        /// Unchecking the box disables the radio button and Start, while Close stays enabled in
        /// both cases. Handlers receive a null sender.
        /// </summary>
        private void FireResetOptionChanged()
        {
            ResetOptionsEventArgs eventArg;
            if (this.checkBoxResetParameterSet.Checked)
            {
                this.radioButtonLoadFactorySettings.Enabled = true;
                eventArg = new ResetOptionsEventArgs
                {
                    EnableStart = true,
                    EnableClose = true
                };
            }
            else
            {
                this.radioButtonLoadFactorySettings.Enabled = false;
                eventArg = new ResetOptionsEventArgs
                {
                    EnableStart = false,
                    EnableClose = true
                };
            }
            ResetOptionChanged?.Invoke(null, eventArg);
        }
    }
}
