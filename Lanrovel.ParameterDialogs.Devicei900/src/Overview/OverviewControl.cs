using Lanrovel.Engineering;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using System.Windows.Forms;

namespace Lanrovel.ParameterDialogs.Devicei900.Overview
{
	/// <summary> 
	/// Panel für das Gerät 
	/// </summary>
	public partial class OverviewControl : ParameterDialogBase
	{
		private IParameterManager parameterManager;
		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="OverviewControl"/>-Klasse.
		/// </summary>
		public OverviewControl()
		{
			InitializeComponent();		
		}

		/// <summary>Initializes.</summary>
		/// <param name="device">  Das device.</param>
		/// <param name="description">  Die description.</param>
		/// <param name="container">  The container.</param>
		public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
		{
			base.Initialize(device, description, container);
			// Outside a running system (e.g. in the designer) parameterManager stays null. The
			// labels then keep their resource text, and the user-view links get no Tag, so
			// clicking them does nothing.
			if (Lanrovel.Engineering.SystemManager.IsInitialized)
			{
				this.parameterManager = Lanrovel.Engineering.SystemManager.GetService<IParameterManager>();
			}
			// Labels
			this.linkLabelOverview.Text = Defines.GetDisplayName("PdIdOverview");
			// The Tag is the page id that linkLabel_LinkClicked passes to NavigateTo. Text and Tag
			// must use the same id.
			this.linkLabelOverview.Tag = "PdIdOverview";
			// This page is the overview, so its own link is disabled.
			this.linkLabelOverview.Enabled = false;
			this.linkLabelDevice.Text = Defines.GetDisplayName("PdIdBasic");
			this.linkLabelDevice.Tag = "PdIdBasic";
			this.linkLabelCommunication.Text = Defines.GetDisplayName("PdIdCommunication");
			this.linkLabelCommunication.Tag = "PdIdCommunication";
			this.linkLabelKinematic.Text = Defines.GetDisplayName("PdIdKinematics");
			this.linkLabelKinematic.Tag = "PdIdKinematics";
			this.linkLabelBasicMotion.Text = Defines.GetDisplayName("PdIdMotion");
			this.linkLabelBasicMotion.Tag = "PdIdMotion";
			this.linkLabelTechnologyApplication.Text = Defines.GetDisplayName(Defines.GetFirstTechnologyApplication(device));
			// Text and Tag both come from the device's first technology application, so the link
			// opens the page it names.
			this.linkLabelTechnologyApplication.Tag = Defines.GetFirstTechnologyApplication(device);

			// Visualisierung
			this.devicei900VisualizationControl.Initialize(this.Device);
			if (parameterManager != null)
			{
				// The IndexIds are decimal forms of the indexes shown under each label: 10562 =
				// 0x2942, 10496 = 0x2900, 10624 = 0x2980.
				this.labelCurrentController.Text = Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.GetParameterDisplayNameInFrontOfColon(this.Device, new IndexId(10562, 1));
				this.labelSpeedController.Text = Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.GetParameterDisplayNameInFrontOfColon(this.Device, new IndexId(10496, 1));
				this.labelPositionController.Text = Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.GetParameterDisplayNameInFrontOfColon(this.Device, new IndexId(10624, 0));
				// Links Linkzuordnung aus Benutzersicht 
				this.linkLabelApplicationFeedback.Tag = "PdIdApplicationFeedback";
				this.linkLabelBrakeResistor.Tag = "PdIdPowerSupply";
				this.linkLabelEquipment.Tag = "PdIdEquipment";
				this.linkLabelIoTerminals.Tag = "PdIdIoTerminals";
				this.linkLabelMotorControl.Tag = "PdIdMotorControl";
				this.linkLabelMotor.Tag = "PdIdMotor";
				this.linkLabelMotorBrake.Tag = "PdIdMotorBrake";
				this.linkLabelMotorFeedback.Tag = "PdIdMotorFeedback";
				this.linkLabelPowerSupply.Tag = "PdIdPowerSupply";
				this.linkLabelQuickStop.Tag = "PdIdQuickStop";
			}
		}

		/// <summary>Occurs when a Link Label link is clicked.</summary>
		/// <param name="sender">  Der Absender des Ereignisses.</param>
		/// <param name="e">  Link label link clicked event information.</param>
		private void linkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if (sender == null)
				return;
			LinkLabel linkLabel = sender as LinkLabel;
			// Labels without a Tag are ignored, so a link is inert until Initialize has assigned
			// one.
			if (linkLabel == null || linkLabel.Tag == null)
				return;
			this.ParameterDialogContainer.NavigateTo(linkLabel.Tag.ToString());
		}
		/// <summary>
		/// Aktuelle Werte anzeigen
		/// </summary>
		public override void OnShow()
		{
			// Aktuelle Werte anzeigen
			this.devicei900VisualizationControl.OnShow();
			base.OnShow();
		}

		/// <summary>
		/// Ggf. Monitoring stoppen.
		/// </summary>
		public override void OnHide()
		{
			this.devicei900VisualizationControl.OnHide();
			base.OnHide();
		}

		/// <summary>Releases the unmanaged resources used by the System.Windows.Forms.Control
		/// and optionally releases the managed resources.</summary>
		/// <param name="disposing">  True to release both managed and unmanaged resources; false
		/// to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so it can still be null here.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
