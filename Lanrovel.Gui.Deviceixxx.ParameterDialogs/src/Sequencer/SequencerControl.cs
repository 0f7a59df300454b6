using System;
using System.Windows.Forms;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.Device;
using Lanrovel.Gui.ParameterToolbox;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Sequencer
{
    /// <summary>
    /// This control is to display the Sequencer control.
    /// </summary>
    public partial class SequencerControl : ParameterDialogBase
    {
        /// <summary>
        /// Creates the instance of SequencerControl.
        /// </summary>
        public SequencerControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initilaize the SequencerControl.
        /// </summary>
        /// <param name="device">The device object.</param>
        /// <param name="description">description of this parameter dialog.</param>
        /// <param name="container">The container object.</param>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            this.linkLabelBasicSetup.Tag = "PdIdSequencerBasicSetup";
            this.linkLabelBasicSetup.Text = Defines.GetDisplayName("PdIdSequencerBasicSetup");

            this.linkLabelFunctionIO.Tag = "PdIdFunctionAndIoSetup";
            this.linkLabelFunctionIO.Text = Defines.GetDisplayName("PdIdFunctionAndIoSetup");

            this.linkLabelSegmentsSetup.Tag = "PdIdSequencerSegmentsSetup";
            this.linkLabelSegmentsSetup.Text = Defines.GetDisplayName("PdIdSequencerSegmentsSetup");

            this.linkLabelSequencesSetup.Tag = "PdIdSequencerSequencesSetup";
            this.linkLabelSequencesSetup.Text = Defines.GetDisplayName("PdIdSequencerSequencesSetup");

            // Created here rather than in the constructor because it needs the device. OnShow
            // subscribes to it, so Initialize must run before the page is shown. Dispose
            // unsubscribes and disposes it.
            warningIndicator = new MultipleDigitalInputWarningIndicator(device);
        }

        /// <summary>
        /// Handling Onshow operation.
        /// </summary>
        public override void OnShow()
        {
            base.OnShow();
            // Subscribed only while the page is visible. OnHide removes the handler again, so a
            // hidden page gets no warning updates.
            warningIndicator.IndicateWarning += WarningIndicator_OnIndicateWarning;
        }

        private void WarningIndicator_OnIndicateWarning(object sender, IndicateWarningEventArgs e)
        {
            // The flag is stored before marshalling because UpdateWarningPictureBoxVisibility
            // reads the field rather than the event data.
            canIndicateWarning = e.CanIndicateWarning;
            if(pictureBoxWarning.InvokeRequired)
            {
                pictureBoxWarning.Invoke(new System.Action(UpdateWarningPictureBoxVisibility));
            }
        }

        private void UpdateWarningPictureBoxVisibility()
        {
            this.pictureBoxWarning.Visible = canIndicateWarning;
        }

        /// <summary>
        /// Handling Load operation.
        /// </summary>
        /// <param name="sender">reference to the object who raised the event.</param>
        /// <param name="e">event data</param>
        private void SequencerControl_Load(object sender, EventArgs e)
        {
            // Applies the stored flag when the page loads. It starts as false, so the icon stays
            // hidden until an event reports a multiple assignment.
            UpdateWarningPictureBoxVisibility();
        }

        /// <summary>
        /// Handling OnHide operation.
        /// </summary>
        public override void OnHide()
        {
            base.OnHide();
            warningIndicator.IndicateWarning -= WarningIndicator_OnIndicateWarning;
        }

        /// <summary>
        /// Click event of the linklabel dipolay the various page based on the.
        /// button clicked.
        /// </summary>
        /// <param name="sender">Reference to the object who raised the event.</param>
        /// <param name="e">Event Arguments</param>
        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var linkLabel = sender as LinkLabel;
            if (linkLabel == null)
            {
                return;
            }

            // The Tag holds the dialog id set in Initialize. A link with no string Tag does
            // nothing.
            var parameterDialog = linkLabel.Tag as string;
            if (parameterDialog == null)
            {
                return;
            }
            this.ParameterDialogContainer.NavigateTo(parameterDialog);
        }
    }
}
