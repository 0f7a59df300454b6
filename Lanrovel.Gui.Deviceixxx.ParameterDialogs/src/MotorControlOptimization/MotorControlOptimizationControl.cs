using System;
using System.Windows.Forms;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.Device;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.MotorControlOptimization
{
    using Lanrovel.Services.ParameterGuiManager;

    /// <summary>
    /// Main dialog for 'Motor Control Optimization'
    /// </summary>
    public partial class MotorControlOptimizationControl : ParameterDialogBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MotorControlOptimizationControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="description">The description of the parameter dialog.</param>
        /// <param name="container">The container of the parameter dialog.</param>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            // Each Tag holds the dialog id that linkLabel_LinkClicked navigates to, and the same
            // id fetches the display text, so a label always names its own target. A new link
            // needs both lines and the designer's LinkClicked wiring.
            this.linkLabel_Boosts.Tag = "PdIdBoosts";
            this.linkLabel_Boosts.Text = Defines.GetDisplayName("PdIdBoosts");

            this.linkLabel_SkipFrequencies.Tag = "PdIdSkipFrequencies";
            this.linkLabel_SkipFrequencies.Text = Defines.GetDisplayName("PdIdSkipFrequencies");

            this.linkLabel_SlipCompensation.Tag = "PdIdSlipCompensation";
            this.linkLabel_SlipCompensation.Text = Defines.GetDisplayName("PdIdSlipCompensation");

            this.linkLabel_OscillationDamping.Tag = "PdIdOscillationDamping";
            this.linkLabel_OscillationDamping.Text = Defines.GetDisplayName("PdIdOscillationDamping");

            this.linkLabel_OverridePointOfFieldWeakening.Tag = "PdIdOverridePointOfFieldWeakening";
            this.linkLabel_OverridePointOfFieldWeakening.Text = Defines.GetDisplayName("PdIdOverridePointOfFieldWeakening");
        }

        /// <summary>
        /// Called when active link label was clicked
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // All five labels share this handler, so the target comes from the sender's Tag, not
            // from which label fired.
            Control control = sender as Control;
            if (control == null)
            {
                return;
            }

            // A label without a string Tag does nothing instead of navigating to a wrong or empty
            // id.
            String tag = control.Tag as String;
            if (tag == null)
            {
                return;
            }

            this.ParameterDialogContainer.NavigateTo(tag);
        }
    }
}
