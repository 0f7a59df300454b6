/*
 * Builds a device setup page that wires up a navigation bar, a device picture and a link to
 * another dialog, and shows a warning icon based on two monitored values. Initialize must run
 * after construction to set up the child controls. OnShow and OnHide pass showing and hiding on to
 * the device picture, so its monitoring starts and stops with the page. Each value handler stores
 * its latest verified reading in a field and then calls RefreshLedState, which compares the pair.
 */
using Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterDialogs.Attributes;
using Lanrovel.Model.Device;
using System;
using System.Windows.Forms;

namespace Lanrovel.ParameterDialogs.Devicec500.Basic
{
	/// <summary>
    /// Basic setup parameter dialog. Shows a warning if the SD card value falls below its limit.
	/// </summary>
	[ParameterDialogMetadata(nameof(Basic.BasicControl),1162,40, NameResource = typeof(Resources))]
	public partial class BasicControl : ParameterDialogBase
	{
        /// <summary>
        /// Holds the last verified value of I2012:2, or -1 while none is known; -1 keeps
        /// RefreshLedState from comparing.
        /// </summary>
        int val0x2012Sub2 = -1;
        int val0x2013Sub2 = -1;

		public BasicControl()
		{
			InitializeComponent();
		}

		
		/// <summary>
		/// Initializes navigation, device visualization and the system time link.
		/// </summary>
		/// <param name="device"></param>
		/// <param name="description"></param>
		/// <param name="container"></param>
		public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
		{
			base.Initialize(device, description, container);

			// Navigation control init
			string[] divDialogs = new string[2] { "PdIdBasicSetup", "PdIdCommunication" };
			this.navigationControl1.Initialize(device, container, "PdIdBasicSetup", divDialogs);

			// Device visualization
			this.deviceVisualizationControl.Initialize(device);


            // The icon image is assigned here, but the icon stays hidden until RefreshLedState
            // makes it visible.
            pictureBoxWarningCredit.Image = Lanrovel.Engineering.Device.ControllerPlatform.Gui.Resources.message_warning_40x40;

            // SystemTime link
            this.linkLabelSystemTime.Tag = "PdIdSystemTime";
		}


		public override void OnShow()
		{
			base.OnShow();
            // The device picture runs its own parameter monitor, started in its Initialize; this
            // restarts it each time the page is shown.
            deviceVisualizationControl.OnShow();
		}

		public override void OnHide()
		{
			base.OnHide();
            // Stops the device picture's monitor while the page is hidden.
            deviceVisualizationControl.OnHide();
        }

        private void RefreshLedState()
        {
            // Both values must be known; if either is -1 the icon keeps whatever visibility it
            // had. For example, 5 and 10 show the warning, while 10 and 10 hide it.
            if (val0x2012Sub2 >= 0 && val0x2013Sub2 >= 0)
            {
                if (val0x2012Sub2 < val0x2013Sub2)
                {
                    pictureBoxWarningCredit.Visible = true;
                }
                else
                    pictureBoxWarningCredit.Visible = false;
            }
        }


        #region events for state machine
        private void parameterValueComponent0x2012Sub2_ParameterResultNotified(object sender, Lanrovel.Model.Parameter.ParameterResultEventArgs e)
        {
            #region contracts
            // Null or errored results return without touching the stored value, so the last
            // verified value stays in effect.
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null) { return; }
            if (e.ParameterResult.ParameterValue.Value == null) { return; }
            #endregion

            // Exit on error.
            if (e.ParameterResult.HasError) {return;}

            if (e.ParameterResult.ParameterValue.IsVerified)
            {
                val0x2012Sub2 = System.Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
            }
            else
            {
                // An unverified reading resets the value to -1, which freezes the icon's
                // visibility until both values are verified again.
                val0x2012Sub2 = -1;
            }
            RefreshLedState();
        }

        private void parameterValueComponent0x2013Sub2_ParameterResultNotified(object sender, Lanrovel.Model.Parameter.ParameterResultEventArgs e)
        {
            #region contracts
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null) { return; }
            if (e.ParameterResult.ParameterValue.Value == null) { return; }
            #endregion

            // Exit on error.
            if (e.ParameterResult.HasError) { return; }

            if (e.ParameterResult.ParameterValue.IsVerified)
            {
                val0x2013Sub2 = System.Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
            }
            else
            {
                val0x2013Sub2 = -1;
            }
            RefreshLedState();
        }
        #endregion

        #region Link label event
        /// <summary>
		/// Navigates to the dialog named in the link label's tag.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			#region contracts
			if (sender == null) { return; }

			// The as cast yields null for any sender that is not a LinkLabel, so such clicks are
			// ignored.
			LinkLabel linkLabel = sender as LinkLabel;

			if (linkLabel == null) { return; }
			if (linkLabel.Tag == null) { return; }
			#endregion

			// Navigate to the specific dialog UI.
			base.ParameterDialogContainer.NavigateTo(linkLabel.Tag.ToString());
		}


        #endregion


    }
}
