using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.Device;
using Lanrovel.Gui.ParameterToolbox;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Sequencer
{
    /// <summary>
    /// This control is to display the SegmentsSetup control.
    /// </summary>
    public partial class SegmentsSetupControl : ParameterDialogBase
    {
        /// <summary>
        /// Creates the instance of SegmentsSetupControl.
        /// </summary>
        public SegmentsSetupControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initilaize the SegmentsSetupControl.
        /// </summary>
        /// <param name="device">The device object.</param>
        /// <param name="description">description of this parameter dialog.</param>
        /// <param name="container">The container object.</param>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            // This link leads on to the sequences setup page. Its Tag is the dialog id passed to
            // NavigateTo, and its text is that page's display name.
            this.linkLabelSegmentsSetup.Tag = "PdIdSequencerSequencesSetup";
            this.linkLabelSegmentsSetup.Text = Defines.GetDisplayName("PdIdSequencerSequencesSetup");

            // All three subindices of 2634 open the digital and relay output page. The 2639:2 and
            // 263A:2 controls open the analog output setup page.
            this.parameterControl_2634_1.Tag = "PdIdDigitalOutputAndRelayOutputConfiguration";
            this.parameterControl_2634_2.Tag = "PdIdDigitalOutputAndRelayOutputConfiguration";
            this.parameterControl_2634_3.Tag = "PdIdDigitalOutputAndRelayOutputConfiguration";
            this.parameterControl_2639_2.Tag = "PdIdAnalogOutputSetup";
            this.parameterControl_263A_2.Tag = "PdIdAnalogOutputSetup";

            segmentsGridControl.Initialize(device);

            // The label texts come from the device's parameter names. IndexId(9785, 2) is index
            // 0x2639 subindex 2 (2*4096 + 6*256 + 3*16 + 9 = 9785), which matches "I2639:2". 9786
            // is 0x263A.
            parameterControl_2639_2.LabelText = Defines.GetParameterDisplayName(device, parameterId_2639_2);
            parameterControl_263A_2.LabelText = Defines.GetParameterDisplayName(device, parameterId_263A_2);
            // Set last, so OnShow does not refresh the grid before segmentsGridControl.Initialize
            // has received the device.
            _isInitialize = true;
        }

        /// <summary>
        /// Gets the toolstrip items associated with control.
        /// </summary>
        public override IEnumerable<ToolStripItem> ToolStripItems
        {
            get
            {
                // A new button is created on each read of this property, and the field keeps only
                // the latest one.
                toolStripButtonRefresh = CreateToolStripButton(Resource.ReloadData, Resource.ic_refresh_32x32, toolStripButtonRefresh_Click);
                toolStripButtonRefresh.Alignment = ToolStripItemAlignment.Right;
                return new List<ToolStripItem>
                {
                    toolStripButtonRefresh,
                };
            }
        }

        /// <summary>
        /// Refresh segment grid control.
        /// </summary>
        /// <param name="sender">Reference to the object who raised the event.</param>
        /// <param name="e">Event Arguments</param>
        private void toolStripButtonRefresh_Click(object sender, EventArgs e)
        {
            if (segmentsGridControl != null)
            {
                segmentsGridControl.RefreshGridData();
            }
        }

        /// <summary>
        /// Click event of the linklabel navigate to Sequences Setup Dialog.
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

            var parameterDialog = linkLabel.Tag as string;
            if (parameterDialog == null)
            {
                return;
            }
            this.ParameterDialogContainer.NavigateTo(parameterDialog);
        }

        /// <summary>
        /// Click event of the parameters navigate to Digital Output,
        /// Relay Output and Analog Output control.
        /// </summary>
        /// <param name="sender">Reference to the object who raised the event.</param>
        /// <param name="e">Event Arguments</param>
        private void parameterControl_LinkClicked(object sender, EventArgs e)
        {
            var parameterControl = sender as ParameterControl;
            if (parameterControl == null)
            {
                return;
            }

            // The Tag holds the target dialog id set in Initialize. A control without a string Tag
            // does nothing.
            var parameterDialog = parameterControl.Tag as string;
            if (parameterDialog == null)
            {
                return;
            }
            this.ParameterDialogContainer.NavigateTo(parameterDialog);
        }

        /// <summary>
        /// Handling OnShow operation.
        /// </summary>
        public override void OnShow()
        {
            base.OnShow();
            // The grid is reloaded every time the page is shown, but only after Initialize has
            // completed.
            if (_isInitialize && segmentsGridControl != null)
            {
                segmentsGridControl.RefreshGridData();
            }
        }
    }
}
