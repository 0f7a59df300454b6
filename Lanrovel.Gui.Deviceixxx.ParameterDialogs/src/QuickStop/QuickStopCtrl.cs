/*
 * Builds the quick stop dialog's controls, then Initialize puts a target identifier into the Tag
 * of the three I2631 parameter controls. Their shared link handler reads that Tag and asks the
 * dialog container to navigate to it. parCtrl_2B0E uses the same handler but gets no Tag, so its
 * clicks return early.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.QuickStop
{
    using System;
    using System.Windows.Forms;
    using Lanrovel.GuiToolbox;
    using Lanrovel.Model.Device;
    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Gui.ParameterToolbox;

    public partial class QuickStopCtrl : ParameterDialogBase
    {

        /// <summary>
        /// Standard default constructor.
        /// </summary>
        public QuickStopCtrl()
        {
            // Must run first: it creates the controls whose Tag values Initialize sets.
            this.InitializeComponent();

        }

        //************************************************************************************************************

        #region ParameterDialog Support

        /// <summary>
        /// The inherited dialog was initialized.
        /// </summary>
        /// <param name="device">consists the device information.</param>
        /// <param name="description">consists the description.</param>
        public override void Initialize(
            Lanrovel.Model.Device.IDevice device,
            Lanrovel.Gui.ParameterDialogs.IParameterDialogDescription description,
            Lanrovel.Gui.ParameterDialogs.IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            // The Tag carries the navigation target that parCtrl_LinkClicked reads.
            this.parCtrl_2631_1.Tag = "PdIdFunctionAndIoSetup";
            this.parCtrl_2631_2.Tag = "PdIdFunctionAndIoSetup";
            this.parCtrl_2631_3.Tag = "PdIdFunctionAndIoSetup";
        }

        private void parCtrl_LinkClicked(object sender, EventArgs e)
        {
            // One handler serves several controls, so the clicked control comes from sender.
            Control paramCtrl = sender as Control;
            if (paramCtrl == null || paramCtrl.Tag == null)
            {
                return;
            }

            // A Tag that is not a string, or is an empty string, causes no navigation.
            string pdID = paramCtrl.Tag as string;
            if (string.IsNullOrEmpty(pdID))
            {
                return;
            }

            this.ParameterDialogContainer.NavigateTo(pdID);
        }

        #endregion // ParameterDialog Support

    }
}
