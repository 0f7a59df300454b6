namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.Common {
	using Lanrovel.Gui.GraphicsToolbox;
	using Lanrovel.Gui.ParameterDialogs;
	using Lanrovel.Gui.ParameterList;
	using Lanrovel.Gui.ParameterToolbox;
	using Lanrovel.Model.ConnectionManager;
	using Lanrovel.Model.Device;
	using Lanrovel.Model.Parameter;
	using Lanrovel.Services.ConnectionManager;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	public partial class InterfaceControl : ParameterDialogBase {

		public InterfaceControl(int parameter,
								string linkTargetTechnologyApplication,
								string linkTargetSignalFlow,
								Image taImage,
								IList<int> subCodeControlSignals) {
			this.InitializeComponent();
			this.ParameterIndex = parameter;
			this.pictureBoxTaIcon.Image = taImage;
			this.linkLabelTechnologyApplication.Text = Defines.GetDisplayName(linkTargetTechnologyApplication);
			this.linkLabelTechnologyApplication.Tag = linkTargetTechnologyApplication;
			this.linkLabelSignalflow.Text = Defines.GetDisplayName(linkTargetSignalFlow);
			this.linkLabelSignalflow.Tag = linkTargetSignalFlow;
			this.bitCheckboxControl0x50xxSub1Bit0.ParameterId = "I" + parameter.ToString("X") + ":1";
			this.bitCheckboxControl0x50xxSub101.ParameterId = "I" + parameter.ToString("X") + ":101";
			this.parameterControl0x50xxSub10.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.parameterControl0x50xxSub11.ParameterId = "I" + parameter.ToString("X") + ":11";
			this.parameterControl0x50xxSub12.ParameterId = "I" + parameter.ToString("X") + ":12";
			this.parameterControl0x50xxSub13.ParameterId = "I" + parameter.ToString("X") + ":13";
			this.parameterControl0x50xxSub14.ParameterId = "I" + parameter.ToString("X") + ":14";
			this.parameterControl0x50xxSub15.ParameterId = "I" + parameter.ToString("X") + ":15";
			this.parameterControl0x50xxSub16.ParameterId = "I" + parameter.ToString("X") + ":16";
			this.parameterControl0x50xxSub17.ParameterId = "I" + parameter.ToString("X") + ":17";
			this.parameterControl0x50xxSub117.ParameterId = "I" + parameter.ToString("X") + ":117";
			this.parameterControl0x50xxSub116.ParameterId = "I" + parameter.ToString("X") + ":116";
			this.parameterControl0x50xxSub115.ParameterId = "I" + parameter.ToString("X") + ":115";
			this.parameterControl0x50xxSub114.ParameterId = "I" + parameter.ToString("X") + ":114";
			this.parameterControl0x50xxSub113.ParameterId = "I" + parameter.ToString("X") + ":113";
			this.parameterControl0x50xxSub112.ParameterId = "I" + parameter.ToString("X") + ":112";
			this.parameterControl0x50xxSub111.ParameterId = "I" + parameter.ToString("X") + ":111";
			this.parameterControl0x50xxSub110.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub10Bit0.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit1.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit2.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit3.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit4.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit5.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit6.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit7.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit8.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit9.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit19.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit18.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit17.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit16.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit15.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit14.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit13.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit12.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit11.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit10.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit30.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit29.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit28.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit27.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit26.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit25.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit24.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit23.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit22.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit21.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit20.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub10Bit31.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.ledControl0x50xxSub110Bit31.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit30.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit29.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit28.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit27.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit26.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit25.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit24.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit23.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit22.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit21.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit20.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit19.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit18.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit17.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit16.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit15.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit14.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit13.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit12.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit11.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit10.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit9.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit8.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit7.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit6.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit5.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit4.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit3.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit2.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit1.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.ledControl0x50xxSub110Bit0.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub10Bit0.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit1.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit2.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit3.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit4.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit5.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit6.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit7.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit15.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit14.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit13.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit12.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit11.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit10.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit9.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit8.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit23.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit22.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit21.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit20.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit19.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit18.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit17.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit16.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit31.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit30.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit29.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit28.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit27.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit26.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit25.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub10Bit24.ParameterId = "I" + parameter.ToString("X") + ":10";
			this.bitCheckboxControl0x50xxSub110Bit31.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit30.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit29.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit28.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit27.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit26.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit25.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit24.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit23.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit22.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit21.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit20.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit19.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit18.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit17.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit16.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit15.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit14.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit13.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit12.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit11.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit10.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit9.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit8.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit7.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit6.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit5.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit4.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit3.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit2.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit1.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub110Bit0.ParameterId = "I" + parameter.ToString("X") + ":110";
			this.bitCheckboxControl0x50xxSub1Bit0.ParameterId = "I" + parameter.ToString("X") + ":1";
			this.bitCheckboxControl0x50xxSub1Bit1.ParameterId = "I" + parameter.ToString("X") + ":1";
			this.bitCheckboxControl0x50xxSub1Bit2.ParameterId = "I" + parameter.ToString("X") + ":1";
			this.bitCheckboxControl0x50xxSub1Bit3.ParameterId = "I" + parameter.ToString("X") + ":1";
			this.bitCheckboxControl0x50xxSub1Bit4.ParameterId = "I" + parameter.ToString("X") + ":1";
			this.bitCheckboxControl0x50xxSub1Bit5.ParameterId = "I" + parameter.ToString("X") + ":1";
			this.bitCheckboxControl0x50xxSub1Bit7.ParameterId = "I" + parameter.ToString("X") + ":1";
			this.bitCheckboxControl0x50xxSub1Bit6.ParameterId = "I" + parameter.ToString("X") + ":1";
			this.parameterValueComponent0x50xxSub1.ParameterId = "I" + parameter.ToString("X") + ":1";
			this.parameterValueComponent0x50xxSub101.ParameterId = "I" + parameter.ToString("X") + ":101";
		}

		public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container) {
			if (!Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.ExistsParameter(device, new IndexId(this.ParameterIndex, 13))) {
				this.parameterControl0x50xxSub13.ParameterId = "I" + this.ParameterIndex.ToString("X") + ":23";
			}
			if (!Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.ExistsParameter(device, new IndexId(this.ParameterIndex, 14))) {
				this.parameterControl0x50xxSub14.ParameterId = "I" + this.ParameterIndex.ToString("X") + ":24";
			}
			if (!Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.ExistsParameter(device, new IndexId(this.ParameterIndex, 15))) {
				this.parameterControl0x50xxSub15.ParameterId = "I" + this.ParameterIndex.ToString("X") + ":25";
			}
			if (!Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.ExistsParameter(device, new IndexId(this.ParameterIndex, 17))) {
				this.parameterControl0x50xxSub17.ParameterId = "I" + this.ParameterIndex.ToString("X") + ":27";
			}

			base.Initialize(device, description, container);

			this.connectionManager = Lanrovel.Engineering.SystemManager.GetService<IConnectionManager>();
			this.connectionState = this.connectionManager.GetConnectionState(device);

			this.parameterControl0x4001Sub0.Tag = Defines.GetFirstTechnologyApplication(device);
			this.linkLabelFieldbusIn.Text = Defines.GetDisplayName("PdIdFieldbus");
			this.linkLabelFieldbusIn.Tag = "PdIdFieldbus";
			this.linkLabelSystembusIn.Text = Defines.GetDisplayName("PdIdSystembus");
			this.linkLabelSystembusIn.Tag = "PdIdSystembus";
			this.linkLabelFieldbusOut.Text = Defines.GetDisplayName("PdIdFieldbus");
			this.linkLabelFieldbusOut.Tag = "PdIdFieldbus";
			this.linkLabelSystembusOut.Text = Defines.GetDisplayName("PdIdSystembus");
			this.linkLabelSystembusOut.Tag = "PdIdSystembus";
		}

		private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			if (sender == null) {
				return;
			}

			var linkLabel = sender as LinkLabel;
			if (linkLabel == null) {
				return;
			}

			if (linkLabel.Tag == null) {
				return;
			}

			this.ParameterDialogContainer.NavigateTo(linkLabel.Tag.ToString());
		}

		private void parameterControl_LinkClicked(object sender, EventArgs e) {
			if (sender == null) {
				return;
			}

			var parameterControl = sender as ParameterControl;
			if (parameterControl == null) {
				return;
			}

			if (parameterControl.Tag == null) {
				return;
			}

			this.ParameterDialogContainer.NavigateTo(parameterControl.Tag.ToString());
		}

		public override void OnShow() {
			base.OnShow();

			this.connectionManager.ConnectionStateChanged += this.connectionManager_ConnectionStateChanged;
			this.connectionState = this.connectionManager.GetConnectionState(this.Device);

			if (this.connectionState == ConnectionState.connected) {
				this.SetGlobalSwitchesEnabled(true);
			} else {
				this.SetGlobalSwitchesEnabled(false);
			}
		}

		public override void OnHide() {
			base.OnHide();

			this.connectionManager.ConnectionStateChanged -= this.connectionManager_ConnectionStateChanged;
		}

		private void connectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e) {
			this.connectionState = this.connectionManager.GetConnectionState(this.Device);
		}

		private void parameterValueComponent0x50xxSub1_ParameterResultNotified(object sender, ParameterResultEventArgs e) {
			if (e == null ||
				e.ParameterResult == null ||
				e.ParameterResult.ParameterValue == null ||
				e.ParameterResult.ParameterValue.Value == null) {
				return;
			}

			if (e.ParameterResult.HasError) {
				return;
			}

			if (!e.ParameterResult.ParameterValue.IsVerified) {
				return;
			}

			var bitArray = new BitArray(BitConverter.GetBytes(Convert.ToUInt32(e.ParameterResult.ParameterValue.Value)));
			var globalSwitchOn = bitArray.Get(0);

			if (globalSwitchOn) {
				this.pictureBoxSwitch2.Image = Resource.Interface_switch_R_open_70x50;
				if (this.connectionState == ConnectionState.connected) {
					this.SetInEnabled(true);
				} else {
					this.SetInEnabled(false);
				}
			} else {
				this.pictureBoxSwitch2.Image = Resource.Interface_switch_R_closed_70x50;
				this.SetInEnabled(false);
			}

			if (bitArray.Get(1)) {
				if (globalSwitchOn) {
					this.pictureBoxSwitch5.Image = Resource.Interface_switch_R_open_70x50;
					this.parameterControl0x50xxSub11.AllowEdit = true;
				} else {
					this.pictureBoxSwitch5.Image = Resource.Interface_switch_R_closed_70x50;
					this.parameterControl0x50xxSub11.AllowEdit = false;
				}
			} else {
				this.pictureBoxSwitch5.Image = Resource.Interface_switch_R_closed_70x50;
				this.parameterControl0x50xxSub11.AllowEdit = false;
			}

			if (bitArray.Get(2)) {
				if (globalSwitchOn) {
					this.pictureBoxSwitch6.Image = Resource.Interface_switch_R_open_70x50;
					this.parameterControl0x50xxSub12.AllowEdit = true;
				} else {
					this.pictureBoxSwitch6.Image = Resource.Interface_switch_R_closed_70x50;
					this.parameterControl0x50xxSub12.AllowEdit = false;
				}
			} else {
				this.pictureBoxSwitch6.Image = Resource.Interface_switch_R_closed_70x50;
				this.parameterControl0x50xxSub12.AllowEdit = false;
			}

			if (bitArray.Get(3)) {
				if (globalSwitchOn) {
					this.pictureBoxSwitch7.Image = Resource.Interface_switch_R_open_70x50;
					this.parameterControl0x50xxSub13.AllowEdit = true;
				} else {
					this.pictureBoxSwitch7.Image = Resource.Interface_switch_R_closed_70x50;
					this.parameterControl0x50xxSub13.AllowEdit = false;
				}
			} else {
				this.pictureBoxSwitch7.Image = Resource.Interface_switch_R_closed_70x50;
				this.parameterControl0x50xxSub13.AllowEdit = false;
			}

			if (bitArray.Get(4)) {
				if (globalSwitchOn) {
					this.pictureBoxSwitch8.Image = Resource.Interface_switch_R_open_70x50;
					this.parameterControl0x50xxSub14.AllowEdit = true;
				} else {
					this.pictureBoxSwitch8.Image = Resource.Interface_switch_R_closed_70x50;
					this.parameterControl0x50xxSub14.AllowEdit = false;
				}
			} else {
				this.pictureBoxSwitch8.Image = Resource.Interface_switch_R_closed_70x50;
				this.parameterControl0x50xxSub14.AllowEdit = false;
			}

			if (bitArray.Get(5)) {
				if (globalSwitchOn) {
					this.pictureBoxSwitch9.Image = Resource.Interface_switch_R_open_70x50;
					this.parameterControl0x50xxSub15.AllowEdit = true;
				} else {
					this.pictureBoxSwitch9.Image = Resource.Interface_switch_R_closed_70x50;
					this.parameterControl0x50xxSub15.AllowEdit = false;
				}
			} else {
				this.pictureBoxSwitch9.Image = Resource.Interface_switch_R_closed_70x50;
				this.parameterControl0x50xxSub15.AllowEdit = false;
			}


			if (bitArray.Get(6)) {
				if (globalSwitchOn) {
					this.pictureBoxSwitch10.Image = Resource.Interface_switch_R_open_70x50;
					this.parameterControl0x50xxSub16.AllowEdit = true;
				} else {
					this.pictureBoxSwitch10.Image = Resource.Interface_switch_R_closed_70x50;
					this.parameterControl0x50xxSub16.AllowEdit = false;
				}
			} else {
				this.pictureBoxSwitch10.Image = Resource.Interface_switch_R_closed_70x50;
				this.parameterControl0x50xxSub16.AllowEdit = false;
			}

			if (bitArray.Get(7)) {
				if (globalSwitchOn) {
					this.pictureBoxSwitch11.Image = Resource.Interface_switch_R_open_70x50;
					this.parameterControl0x50xxSub17.AllowEdit = true;
				} else {
					this.pictureBoxSwitch11.Image = Resource.Interface_switch_R_closed_70x50;
					this.parameterControl0x50xxSub17.AllowEdit = false;
				}
			} else {
				this.pictureBoxSwitch11.Image = Resource.Interface_switch_R_closed_70x50;
				this.parameterControl0x50xxSub17.AllowEdit = false;
			}
		}

		private void parameterValueComponent0x50xxSub101_ParameterResultNotified(object sender, ParameterResultEventArgs e) {
			if (e == null ||
				e.ParameterResult == null ||
				e.ParameterResult.ParameterValue == null ||
				e.ParameterResult.ParameterValue.Value == null) {
				return;
			}

			if (e.ParameterResult.HasError) {
				return;
			}

			if (!e.ParameterResult.ParameterValue.IsVerified) {
				return;
			}

			var bitArray = new BitArray(BitConverter.GetBytes(Convert.ToUInt32(e.ParameterResult.ParameterValue.Value)));
			var globalSwitchOn = bitArray.Get(0);

			if (globalSwitchOn) {
				this.pictureBoxSwitch3.Image = Resource.Interface_switch_R_open_70x50;
				if (this.connectionState == ConnectionState.connected) {
					this.SetOutEnabled(true);
				} else {
					this.SetOutEnabled(false);
				}
			} else {
				this.pictureBoxSwitch3.Image = Resource.Interface_switch_R_closed_70x50;
				this.SetOutEnabled(false);
			}
		}
	}
}
