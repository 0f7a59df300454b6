/*
 * Sets up a fieldbus parameter page. Initialize wires the visualization control, tags three link
 * labels with navigation targets, shows each fieldbus panel only when the device has a matching
 * parameter, and fills the diagnostic label. One shared handler navigates by the clicked label's
 * Tag, and show and hide are passed on to the visualization control.
 */
using System;
using Lanrovel.ParameterDialogs.Devicei900.Common;
using System.ComponentModel;
using System.Windows.Forms;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.Device;

namespace Lanrovel.ParameterDialogs.Devicei900.Communication.Fieldbus
{
	public partial class FieldbusControl : ParameterDialogBase
	{
		public FieldbusControl()
			: base()
		{
			InitializeComponent();
		}

		public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
		{
			Lanrovel.Model.Parameter.ParameterId productCodeParameterName;

			base.Initialize(device, description, container);
			devicei900VisualizationControl.Initialize(device);

			this.linkLabelProfinet.Tag = "PdIdProfinet";
			this.linkLabelEtherCat.Tag = "PdIdEtherCat";
			this.linkLabelEtherNetIP.Tag = "PdIdEtherNetIP";

			// Each panel is visible only when the device has a parameter at that index, subindex
			// 0.
			panelProfinet.Visible = global::Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.ExistsParameter(device, new Lanrovel.Model.Parameter.IndexId(0x2380, 0));
			panelEtherCat.Visible = global::Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.ExistsParameter(device, new Lanrovel.Model.Parameter.IndexId(0x2360, 0)); 
			panelEtherNetIP.Visible = global::Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.ExistsParameter(device, new Lanrovel.Model.Parameter.IndexId(0x23A0, 0));

			// 10330 decimal is 0x285A, the same parameter that the I285A:1 control shows.
			productCodeParameterName = new Lanrovel.Model.Parameter.IndexId(10330, 1);  // I285A;1
			string DisplayName = global::Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.GetParameterDisplayNameInFrontOfColon(device, productCodeParameterName);
			// A "???" result leaves the label blank instead of showing that text.
			if (DisplayName == "???")
			{
				labelDiagnosticConfiguration.Text = String.Empty;
			}
			else
			{
				labelDiagnosticConfiguration.Text = DisplayName;
			}
		}


		private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{

			if (sender == null)
			{
				return;
			}

			LinkLabel linkLabel = sender as LinkLabel;
			if (linkLabel == null)
			{
				return;
			}

			if (linkLabel.Tag == null)
			{
				return;
			}

			// All three link labels share this handler, so the Tag string alone picks the target.
			ParameterDialogContainer.NavigateTo(linkLabel.Tag.ToString());
		}

		public override void OnShow()
		{
			devicei900VisualizationControl.OnShow();
			base.OnShow();
		}

		public override void OnHide()
		{
			devicei900VisualizationControl.OnHide();
			base.OnHide();
		}
	}
}
