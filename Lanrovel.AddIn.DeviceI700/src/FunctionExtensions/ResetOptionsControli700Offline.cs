/*
 * Offline factory-reset options view for an i700, in which the checkbox gates both the
 * load-factory-settings radio button and whether Start is allowed. FireResetOptionChanged keeps
 * the radio button's Enabled state in step with the checkbox and tells subscribers which buttons
 * to enable. ResetOptionSelection is rebuilt from the controls on every read.
 */
using System;
using System.Windows.Forms;
using Lanrovel.FunctionExtensions.FactorySettings;
using Lanrovel.Model.Device;

namespace Lanrovel.AddIn.DeviceI700.FunctionExtensions
{
    public enum OnlineState
    {
        Online,     
        Offline,    
    }
}

namespace Lanrovel.AddIn.DeviceI700.FunctionExtensions.FactorySettings
{
    public partial class ResetOptionsControli700Offline : UserControl, IResetOptions
    {
        private IDevice Device { get; }

        public ResetOptionsControli700Offline(object context)
        {
            InitializeComponent();
            // The context must be an IDevice; anything else throws InvalidCastException.
            Device = (IDevice)context;
            // Checking the box here already raises CheckedChanged, so the radio button is enabled
            // before any subscriber exists.
            checkBoxResetParameterSet.Checked = true;
            radioButtonLoadFactorySettings.Checked = true;
        }

        public ResetOptionSelectioni700 ResetOptionSelection
        {
            get
            {
                // LoadFactorySetting needs both controls checked; the logbook is never deleted in
                // this offline view.
                return new ResetOptionSelectioni700
                {
                    LoadFactorySetting = checkBoxResetParameterSet.Checked && radioButtonLoadFactorySettings.Checked,
                    DeleteLogbook = false,
                    AppliedOnlineState = OnlineState.Offline
                };
            }
        }

        public event EventHandler<ResetOptionsEventArgs> ResetOptionChanged;

        private void checkBoxResetParameterSet_CheckedChanged(object sender, EventArgs e)
        {
            FireResetOptionChanged();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Repeats the notification so subscribers attached after construction receive the
            // initial button states.
            FireResetOptionChanged();
        }

        private void FireResetOptionChanged()
        {
            ResetOptionsEventArgs resetOptionsEventArgs;
            if (checkBoxResetParameterSet.Checked)
            {
                radioButtonLoadFactorySettings.Enabled = true;
                resetOptionsEventArgs = new ResetOptionsEventArgs
                {
                    EnableClose = true,
                    EnableStart = true,
                };
            }
            else
            {
                radioButtonLoadFactorySettings.Enabled = false;
                resetOptionsEventArgs = new ResetOptionsEventArgs
                {
                    EnableClose = true,
                    EnableStart = false
                };
            }

            ResetOptionChanged?.Invoke(this, resetOptionsEventArgs);
        }
    }
}
