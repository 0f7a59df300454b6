/*
 * A dialog that shows trimming and position offset parameters and keeps a signal-flow switch image
 * in step with parameter I5040:10. The designer's value component for I5040:10 raises a result
 * event. Its handler drops null, failed or unverified results, stores the value, and then calls
 * SetSwitchState to choose the image from bit 23. Initialize gives one parameter control a
 * navigation key in its Tag, which the link-click handler later passes to the container.
 */
namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.SyncAndCorrection
{
    #region

    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;
    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Gui.ParameterToolbox;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;

    #endregion
    public partial class TrimmingAndPositionOffset : ParameterDialogBase
    {
        /// <summary>
        /// Holds the last verified value of I5040:10. It starts at 0, so bit 23 is clear, which
        /// matches the L2a image the designer sets at startup.
        /// </summary>
        private uint parameterValue0x5040Sub10;

        public TrimmingAndPositionOffset()
        {
            this.InitializeComponent();
        }

        public override void Initialize(
            IDevice device,
            IParameterDialogDescription description,
            IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);
            // This must run after base.Initialize. The link-click handler reads this Tag, and
            // while it is null a click does nothing.
            this.parameterControl0x5040Sub23.Tag = "PdIdSynchronizeAndCorrectionInterface";
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            var linkLabel = sender as LinkLabel;
            if (linkLabel == null)
            {
                return;
            }

            if (linkLabel.Tag == null)
            {
                return;
            }

            base.ParameterDialogContainer.NavigateTo(linkLabel.Tag.ToString());
        }

        private void SetSwitchState()
        {
            // BitConverter.GetBytes returns four bytes in machine order, and BitArray numbers the
            // bits of each byte from the lowest. On little-endian machines, index 23 is bit 23 of
            // the uint; for example, 0x00800000 sets it.
            var bits = new BitArray(BitConverter.GetBytes(this.parameterValue0x5040Sub10));

            if (bits.Get(23))
            {
                this.pictureBoxSwitch3.Image = Resource.Signal_flow_switch_L2b_70x55;
            }
            else
            {
                this.pictureBoxSwitch3.Image = Resource.Signal_flow_switch_L2a_70x55;
            }
        }

        #region Event methods

        private void parameterValueComponent0x5040Sub10_ParameterResultNotified(
            object sender,
            ParameterResultEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            if (e.ParameterResult == null)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue == null)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            // Errors and unverified results return early, so the switch image keeps its last good
            // state.
            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            // Convert.ToUInt32 throws on a negative or out-of-range value.
            var value = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);

            this.parameterValue0x5040Sub10 = value;

            this.SetSwitchState();
        }

        private void parameterControl_LinkClicked(object sender, EventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            var parameterControl = sender as ParameterControl;

            if (parameterControl == null)
            {
                return;
            }

            if (parameterControl.Tag == null)
            {
                return;
            }

            // The Tag string, set in Initialize, is the navigation target.
            base.ParameterDialogContainer.NavigateTo(parameterControl.Tag.ToString());
        }
        
        /// <summary>
        /// Disposes the components of the dialog.
        /// </summary>
        /// <param name="disposing">Represents whether or not
        /// to dispose off the managed resources</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes the value component that the designer created
            // with it.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
