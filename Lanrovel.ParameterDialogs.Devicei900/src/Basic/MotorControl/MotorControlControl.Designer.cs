namespace Lanrovel.ParameterDialogs.Devicei900.Basic.MotorControl
{
	partial class MotorControlControl
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MotorControlControl));
			this.panelMain = new System.Windows.Forms.Panel();
			this.expandablePanelPwm = new Lanrovel.GuiToolbox.ExpandablePanel();
			this.parameterControl0x2939Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.expandablePanelCurrentController = new Lanrovel.GuiToolbox.ExpandablePanel();
			this.label5 = new System.Windows.Forms.Label();
			this.linkLabelMotor = new System.Windows.Forms.LinkLabel();
			this.parameterControl0x2942Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x2942Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.expandablePanelPositionController1 = new Lanrovel.GuiToolbox.ExpandablePanel();
			this.buttonMoreInformation = new System.Windows.Forms.Button();
			this.panelSlider = new System.Windows.Forms.Panel();
			this.labelMaxLoad = new System.Windows.Forms.Label();
			this.labelNoLoad = new System.Windows.Forms.Label();
			this.trackBar = new System.Windows.Forms.TrackBar();
			this.panelComplexBaseModel = new System.Windows.Forms.Panel();
			this.parameterControl0x2910Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x2910Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x2910Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.radioButtonImmediately = new System.Windows.Forms.RadioButton();
			this.radioButtonTriggered = new System.Windows.Forms.RadioButton();
			this.label11 = new System.Windows.Forms.Label();
			this.buttonCommit = new System.Windows.Forms.Button();
			this.parameterControl0x2900Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.labelSpeedControllerResetTimeUnit = new System.Windows.Forms.Label();
			this.labelSpeedControllerResetTimeDesc = new System.Windows.Forms.Label();
			this.textBoxSpeedControllerResetTime = new System.Windows.Forms.TextBox();
			this.parameterControl0x2900Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.labelSpeedControllerGainUnit = new System.Windows.Forms.Label();
			this.labelSpeedControllerGainDesc = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.textBoxSpeedControllerGain = new System.Windows.Forms.TextBox();
			this.parameterControl0x2980Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.labelPositionGainUnit = new System.Windows.Forms.Label();
			this.labelPositionGainDescription = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxPositionGain = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.ledControl0x2920Sub1 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.parameterControl0x2920Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.pictureBoxMotorLoad = new System.Windows.Forms.PictureBox();
			this.labelModelDescription = new System.Windows.Forms.Label();
			this.parameterControl0x2910Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.panelTop = new System.Windows.Forms.Panel();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.parameterControl0x2C01Sub10 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterValueComponent0x2920Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.parameterValueComponent0x2910Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.parameterValueComponent0x2910Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.parameterValueComponent0x2910Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.parameterValueComponent0x2980Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.parameterValueComponent0x2900Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.parameterValueComponent0x2900Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.parameterValueComponent0x2910Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.parameterValueComponent0x2904Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.panelMain.SuspendLayout();
			this.expandablePanelPwm.SuspendLayout();
			this.expandablePanelCurrentController.SuspendLayout();
			this.expandablePanelPositionController1.SuspendLayout();
			this.panelSlider.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
			this.panelComplexBaseModel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMotorLoad)).BeginInit();
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// panelMain
			// 
			this.panelMain.Controls.Add(this.expandablePanelPwm);
			this.panelMain.Controls.Add(this.expandablePanelCurrentController);
			this.panelMain.Controls.Add(this.expandablePanelPositionController1);
			this.panelMain.Controls.Add(this.panelTop);
			resources.ApplyResources(this.panelMain, "panelMain");
			this.panelMain.Name = "panelMain";
			// 
			// expandablePanelPwm
			// 
			this.expandablePanelPwm.Controls.Add(this.parameterControl0x2939Sub0);
			resources.ApplyResources(this.expandablePanelPwm, "expandablePanelPwm");
			this.expandablePanelPwm.ExpandedHeight = 80;
			this.expandablePanelPwm.Name = "expandablePanelPwm";
			// 
			// parameterControl0x2939Sub0
			// 
			this.parameterControl0x2939Sub0.LanrovelLayout = 1;
			resources.ApplyResources(this.parameterControl0x2939Sub0, "parameterControl0x2939Sub0");
			this.parameterControl0x2939Sub0.Name = "parameterControl0x2939Sub0";
			this.parameterControl0x2939Sub0.ParameterId = "I2939:0";
			this.parameterControl0x2939Sub0.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// expandablePanelCurrentController
			// 
			this.expandablePanelCurrentController.Controls.Add(this.label5);
			this.expandablePanelCurrentController.Controls.Add(this.linkLabelMotor);
			this.expandablePanelCurrentController.Controls.Add(this.parameterControl0x2942Sub2);
			this.expandablePanelCurrentController.Controls.Add(this.parameterControl0x2942Sub1);
			resources.ApplyResources(this.expandablePanelCurrentController, "expandablePanelCurrentController");
			this.expandablePanelCurrentController.ExpandedHeight = 135;
			this.expandablePanelCurrentController.Name = "expandablePanelCurrentController";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// linkLabelMotor
			// 
			resources.ApplyResources(this.linkLabelMotor, "linkLabelMotor");
			this.linkLabelMotor.Name = "linkLabelMotor";
			this.linkLabelMotor.TabStop = true;
			this.linkLabelMotor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// parameterControl0x2942Sub2
			// 
			resources.ApplyResources(this.parameterControl0x2942Sub2, "parameterControl0x2942Sub2");
			this.parameterControl0x2942Sub2.Name = "parameterControl0x2942Sub2";
			this.parameterControl0x2942Sub2.ParameterId = "I2942:2";
			this.parameterControl0x2942Sub2.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl0x2942Sub1
			// 
			resources.ApplyResources(this.parameterControl0x2942Sub1, "parameterControl0x2942Sub1");
			this.parameterControl0x2942Sub1.Name = "parameterControl0x2942Sub1";
			this.parameterControl0x2942Sub1.ParameterId = "I2942:1";
			this.parameterControl0x2942Sub1.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// expandablePanelPositionController1
			// 
			this.expandablePanelPositionController1.Controls.Add(this.buttonMoreInformation);
			this.expandablePanelPositionController1.Controls.Add(this.panelSlider);
			this.expandablePanelPositionController1.Controls.Add(this.panelComplexBaseModel);
			this.expandablePanelPositionController1.Controls.Add(this.radioButtonImmediately);
			this.expandablePanelPositionController1.Controls.Add(this.radioButtonTriggered);
			this.expandablePanelPositionController1.Controls.Add(this.label11);
			this.expandablePanelPositionController1.Controls.Add(this.buttonCommit);
			this.expandablePanelPositionController1.Controls.Add(this.parameterControl0x2900Sub2);
			this.expandablePanelPositionController1.Controls.Add(this.labelSpeedControllerResetTimeUnit);
			this.expandablePanelPositionController1.Controls.Add(this.labelSpeedControllerResetTimeDesc);
			this.expandablePanelPositionController1.Controls.Add(this.textBoxSpeedControllerResetTime);
			this.expandablePanelPositionController1.Controls.Add(this.parameterControl0x2900Sub1);
			this.expandablePanelPositionController1.Controls.Add(this.labelSpeedControllerGainUnit);
			this.expandablePanelPositionController1.Controls.Add(this.labelSpeedControllerGainDesc);
			this.expandablePanelPositionController1.Controls.Add(this.label13);
			this.expandablePanelPositionController1.Controls.Add(this.textBoxSpeedControllerGain);
			this.expandablePanelPositionController1.Controls.Add(this.parameterControl0x2980Sub0);
			this.expandablePanelPositionController1.Controls.Add(this.labelPositionGainUnit);
			this.expandablePanelPositionController1.Controls.Add(this.labelPositionGainDescription);
			this.expandablePanelPositionController1.Controls.Add(this.label6);
			this.expandablePanelPositionController1.Controls.Add(this.label4);
			this.expandablePanelPositionController1.Controls.Add(this.label1);
			this.expandablePanelPositionController1.Controls.Add(this.textBoxPositionGain);
			this.expandablePanelPositionController1.Controls.Add(this.label3);
			this.expandablePanelPositionController1.Controls.Add(this.ledControl0x2920Sub1);
			this.expandablePanelPositionController1.Controls.Add(this.parameterControl0x2920Sub1);
			this.expandablePanelPositionController1.Controls.Add(this.pictureBoxMotorLoad);
			this.expandablePanelPositionController1.Controls.Add(this.labelModelDescription);
			this.expandablePanelPositionController1.Controls.Add(this.parameterControl0x2910Sub1);
			resources.ApplyResources(this.expandablePanelPositionController1, "expandablePanelPositionController1");
			this.expandablePanelPositionController1.ExpandedHeight = 535;
			this.expandablePanelPositionController1.Name = "expandablePanelPositionController1";
			// 
			// buttonMoreInformation
			// 
			resources.ApplyResources(this.buttonMoreInformation, "buttonMoreInformation");
			this.buttonMoreInformation.Name = "buttonMoreInformation";
			this.buttonMoreInformation.UseVisualStyleBackColor = true;
			this.buttonMoreInformation.Click += new System.EventHandler(this.buttonMoreInformation_Click);
			// 
			// panelSlider
			// 
			this.panelSlider.Controls.Add(this.labelMaxLoad);
			this.panelSlider.Controls.Add(this.labelNoLoad);
			this.panelSlider.Controls.Add(this.trackBar);
			resources.ApplyResources(this.panelSlider, "panelSlider");
			this.panelSlider.Name = "panelSlider";
			// 
			// labelMaxLoad
			// 
			resources.ApplyResources(this.labelMaxLoad, "labelMaxLoad");
			this.labelMaxLoad.Name = "labelMaxLoad";
			// 
			// labelNoLoad
			// 
			resources.ApplyResources(this.labelNoLoad, "labelNoLoad");
			this.labelNoLoad.Name = "labelNoLoad";
			// 
			// trackBar
			// 
			resources.ApplyResources(this.trackBar, "trackBar");
			this.trackBar.Maximum = 30;
			this.trackBar.Name = "trackBar";
			this.trackBar.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBar.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
			// 
			// panelComplexBaseModel
			// 
			this.panelComplexBaseModel.Controls.Add(this.parameterControl0x2910Sub4);
			this.panelComplexBaseModel.Controls.Add(this.parameterControl0x2910Sub5);
			this.panelComplexBaseModel.Controls.Add(this.parameterControl0x2910Sub2);
			resources.ApplyResources(this.panelComplexBaseModel, "panelComplexBaseModel");
			this.panelComplexBaseModel.Name = "panelComplexBaseModel";
			// 
			// parameterControl0x2910Sub4
			// 
			this.parameterControl0x2910Sub4.LanrovelLayout = 11;
			resources.ApplyResources(this.parameterControl0x2910Sub4, "parameterControl0x2910Sub4");
			this.parameterControl0x2910Sub4.Name = "parameterControl0x2910Sub4";
			this.parameterControl0x2910Sub4.ParameterId = "I2910:4";
			this.parameterControl0x2910Sub4.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl0x2910Sub5
			// 
			this.parameterControl0x2910Sub5.LanrovelLayout = 11;
			resources.ApplyResources(this.parameterControl0x2910Sub5, "parameterControl0x2910Sub5");
			this.parameterControl0x2910Sub5.Name = "parameterControl0x2910Sub5";
			this.parameterControl0x2910Sub5.ParameterId = "I2910:5";
			this.parameterControl0x2910Sub5.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl0x2910Sub2
			// 
			this.parameterControl0x2910Sub2.LanrovelLayout = 11;
			resources.ApplyResources(this.parameterControl0x2910Sub2, "parameterControl0x2910Sub2");
			this.parameterControl0x2910Sub2.Name = "parameterControl0x2910Sub2";
			this.parameterControl0x2910Sub2.ParameterId = "I2910:2";
			this.parameterControl0x2910Sub2.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// radioButtonImmediately
			// 
			resources.ApplyResources(this.radioButtonImmediately, "radioButtonImmediately");
			this.radioButtonImmediately.Name = "radioButtonImmediately";
			this.radioButtonImmediately.UseVisualStyleBackColor = true;
			// 
			// radioButtonTriggered
			// 
			resources.ApplyResources(this.radioButtonTriggered, "radioButtonTriggered");
			this.radioButtonTriggered.Checked = true;
			this.radioButtonTriggered.Name = "radioButtonTriggered";
			this.radioButtonTriggered.TabStop = true;
			this.radioButtonTriggered.UseVisualStyleBackColor = true;
			this.radioButtonTriggered.CheckedChanged += new System.EventHandler(this.radioButtonTriggered_CheckedChanged);
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// buttonCommit
			// 
			this.buttonCommit.Image = Resource.right_32x32;
			resources.ApplyResources(this.buttonCommit, "buttonCommit");
			this.buttonCommit.Name = "buttonCommit";
			this.buttonCommit.UseVisualStyleBackColor = true;
			this.buttonCommit.Click += new System.EventHandler(this.buttonCommit_Click);
			// 
			// parameterControl0x2900Sub2
			// 
			this.parameterControl0x2900Sub2.LanrovelLayout = 2;
			resources.ApplyResources(this.parameterControl0x2900Sub2, "parameterControl0x2900Sub2");
			this.parameterControl0x2900Sub2.Name = "parameterControl0x2900Sub2";
			this.parameterControl0x2900Sub2.ParameterId = "I2900:2";
			this.parameterControl0x2900Sub2.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// labelSpeedControllerResetTimeUnit
			// 
			resources.ApplyResources(this.labelSpeedControllerResetTimeUnit, "labelSpeedControllerResetTimeUnit");
			this.labelSpeedControllerResetTimeUnit.Name = "labelSpeedControllerResetTimeUnit";
			// 
			// labelSpeedControllerResetTimeDesc
			// 
			resources.ApplyResources(this.labelSpeedControllerResetTimeDesc, "labelSpeedControllerResetTimeDesc");
			this.labelSpeedControllerResetTimeDesc.Name = "labelSpeedControllerResetTimeDesc";
			// 
			// textBoxSpeedControllerResetTime
			// 
			resources.ApplyResources(this.textBoxSpeedControllerResetTime, "textBoxSpeedControllerResetTime");
			this.textBoxSpeedControllerResetTime.Name = "textBoxSpeedControllerResetTime";
			this.textBoxSpeedControllerResetTime.ReadOnly = true;
			// 
			// parameterControl0x2900Sub1
			// 
			this.parameterControl0x2900Sub1.LanrovelLayout = 2;
			resources.ApplyResources(this.parameterControl0x2900Sub1, "parameterControl0x2900Sub1");
			this.parameterControl0x2900Sub1.Name = "parameterControl0x2900Sub1";
			this.parameterControl0x2900Sub1.ParameterId = "I2900:1";
			this.parameterControl0x2900Sub1.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// labelSpeedControllerGainUnit
			// 
			resources.ApplyResources(this.labelSpeedControllerGainUnit, "labelSpeedControllerGainUnit");
			this.labelSpeedControllerGainUnit.Name = "labelSpeedControllerGainUnit";
			// 
			// labelSpeedControllerGainDesc
			// 
			resources.ApplyResources(this.labelSpeedControllerGainDesc, "labelSpeedControllerGainDesc");
			this.labelSpeedControllerGainDesc.Name = "labelSpeedControllerGainDesc";
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// textBoxSpeedControllerGain
			// 
			resources.ApplyResources(this.textBoxSpeedControllerGain, "textBoxSpeedControllerGain");
			this.textBoxSpeedControllerGain.Name = "textBoxSpeedControllerGain";
			this.textBoxSpeedControllerGain.ReadOnly = true;
			// 
			// parameterControl0x2980Sub0
			// 
			this.parameterControl0x2980Sub0.LanrovelLayout = 2;
			resources.ApplyResources(this.parameterControl0x2980Sub0, "parameterControl0x2980Sub0");
			this.parameterControl0x2980Sub0.Name = "parameterControl0x2980Sub0";
			this.parameterControl0x2980Sub0.ParameterId = "I2980:0";
			this.parameterControl0x2980Sub0.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// labelPositionGainUnit
			// 
			resources.ApplyResources(this.labelPositionGainUnit, "labelPositionGainUnit");
			this.labelPositionGainUnit.Name = "labelPositionGainUnit";
			// 
			// labelPositionGainDescription
			// 
			resources.ApplyResources(this.labelPositionGainDescription, "labelPositionGainDescription");
			this.labelPositionGainDescription.Name = "labelPositionGainDescription";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// textBoxPositionGain
			// 
			resources.ApplyResources(this.textBoxPositionGain, "textBoxPositionGain");
			this.textBoxPositionGain.Name = "textBoxPositionGain";
			this.textBoxPositionGain.ReadOnly = true;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// ledControl0x2920Sub1
			// 
			this.ledControl0x2920Sub1.BitExpression = null;
			resources.ApplyResources(this.ledControl0x2920Sub1, "ledControl0x2920Sub1");
			this.ledControl0x2920Sub1.Name = "ledControl0x2920Sub1";
			this.ledControl0x2920Sub1.ParameterId = null;
			this.ledControl0x2920Sub1.TextRequired = false;
			// 
			// parameterControl0x2920Sub1
			// 
			this.parameterControl0x2920Sub1.LanrovelLayout = 1;
			resources.ApplyResources(this.parameterControl0x2920Sub1, "parameterControl0x2920Sub1");
			this.parameterControl0x2920Sub1.Name = "parameterControl0x2920Sub1";
			this.parameterControl0x2920Sub1.ParameterId = "I2920:1";
			this.parameterControl0x2920Sub1.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// pictureBoxMotorLoad
			// 
			this.pictureBoxMotorLoad.Image = Resource.motor_control_simple_load_500x75;
			resources.ApplyResources(this.pictureBoxMotorLoad, "pictureBoxMotorLoad");
			this.pictureBoxMotorLoad.Name = "pictureBoxMotorLoad";
			this.pictureBoxMotorLoad.TabStop = false;
			// 
			// labelModelDescription
			// 
			resources.ApplyResources(this.labelModelDescription, "labelModelDescription");
			this.labelModelDescription.Name = "labelModelDescription";
			// 
			// parameterControl0x2910Sub1
			// 
			this.parameterControl0x2910Sub1.AllowEdit = false;
			this.parameterControl0x2910Sub1.LinkEnabled = true;
			resources.ApplyResources(this.parameterControl0x2910Sub1, "parameterControl0x2910Sub1");
			this.parameterControl0x2910Sub1.Name = "parameterControl0x2910Sub1";
			this.parameterControl0x2910Sub1.ParameterId = "I2910:1";
			this.parameterControl0x2910Sub1.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterControl0x2910Sub1.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
			// 
			// panelTop
			// 
			this.panelTop.Controls.Add(this.label10);
			this.panelTop.Controls.Add(this.label9);
			this.panelTop.Controls.Add(this.label8);
			this.panelTop.Controls.Add(this.label7);
			this.panelTop.Controls.Add(this.pictureBox1);
			this.panelTop.Controls.Add(this.parameterControl0x2C01Sub10);
			resources.ApplyResources(this.panelTop, "panelTop");
			this.panelTop.Name = "panelTop";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = Resource.i900_motor_control;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// parameterControl0x2C01Sub10
			// 
			this.parameterControl0x2C01Sub10.AllowEdit = false;
			this.parameterControl0x2C01Sub10.LanrovelLayout = 9;
			this.parameterControl0x2C01Sub10.LinkEnabled = true;
			resources.ApplyResources(this.parameterControl0x2C01Sub10, "parameterControl0x2C01Sub10");
			this.parameterControl0x2C01Sub10.Name = "parameterControl0x2C01Sub10";
			this.parameterControl0x2C01Sub10.ParameterId = "I2C01:10";
			this.parameterControl0x2C01Sub10.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterControl0x2C01Sub10.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
			// 
			// parameterValueComponent0x2920Sub1
			// 
			this.parameterValueComponent0x2920Sub1.ParameterId = "I2920:1";
			this.parameterValueComponent0x2920Sub1.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponent0x2920Sub1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2920Sub1_ParameterResultNotified);
			// 
			// parameterValueComponent0x2910Sub4
			// 
			this.parameterValueComponent0x2910Sub4.ParameterId = "I2910:4";
			this.parameterValueComponent0x2910Sub4.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponent0x2910Sub4.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2910Sub4_ParameterResultNotified);
			// 
			// parameterValueComponent0x2910Sub2
			// 
			this.parameterValueComponent0x2910Sub2.ParameterId = "I2910:2";
			this.parameterValueComponent0x2910Sub2.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponent0x2910Sub2.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2910Sub2_ParameterResultNotified);
			// 
			// parameterValueComponent0x2910Sub5
			// 
			this.parameterValueComponent0x2910Sub5.ParameterId = "I2910:5";
			this.parameterValueComponent0x2910Sub5.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponent0x2910Sub5.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2910Sub5_ParameterResultNotified);
			// 
			// parameterValueComponent0x2980Sub0
			// 
			this.parameterValueComponent0x2980Sub0.ParameterId = "I2980:0";
			this.parameterValueComponent0x2980Sub0.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponent0x2980Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2980Sub0_ParameterResultNotified);
			// 
			// parameterValueComponent0x2900Sub1
			// 
			this.parameterValueComponent0x2900Sub1.ParameterId = "I2900:1";
			this.parameterValueComponent0x2900Sub1.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponent0x2900Sub1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2900Sub1_ParameterResultNotified);
			// 
			// parameterValueComponent0x2900Sub2
			// 
			this.parameterValueComponent0x2900Sub2.ParameterId = "I2900:2";
			this.parameterValueComponent0x2900Sub2.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponent0x2900Sub2.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2900Sub2_ParameterResultNotified);
			// 
			// parameterValueComponent0x2910Sub1
			// 
			this.parameterValueComponent0x2910Sub1.ParameterId = "I2910:1";
			this.parameterValueComponent0x2910Sub1.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponent0x2910Sub1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2910Sub1_ParameterResultNotified);
			// 
			// parameterValueComponent0x2904Sub0
			// 
			this.parameterValueComponent0x2904Sub0.ParameterId = "I2904:0";
			this.parameterValueComponent0x2904Sub0.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponent0x2904Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2904Sub0_ParameterResultNotified);
			// 
			// MotorControlControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelMain);
			this.MinimumSize = new System.Drawing.Size(1000, 950);
			this.Name = "MotorControlControl";
			this.panelMain.ResumeLayout(false);
			this.expandablePanelPwm.ResumeLayout(false);
			this.expandablePanelCurrentController.ResumeLayout(false);
			this.expandablePanelCurrentController.PerformLayout();
			this.expandablePanelPositionController1.ResumeLayout(false);
			this.expandablePanelPositionController1.PerformLayout();
			this.panelSlider.ResumeLayout(false);
			this.panelSlider.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
			this.panelComplexBaseModel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMotorLoad)).EndInit();
			this.panelTop.ResumeLayout(false);
			this.panelTop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.Panel panelTop;
		private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelPositionController1;
		private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelCurrentController;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2942Sub1;
		private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelPwm;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2939Sub0;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2942Sub2;
		private System.Windows.Forms.Label label5;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2910Sub1;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2C01Sub10;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.LinkLabel linkLabelMotor;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2920Sub1;
		private System.Windows.Forms.PictureBox pictureBoxMotorLoad;
		private System.Windows.Forms.Label labelModelDescription;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x2920Sub1;
		private System.Windows.Forms.Label label3;
		private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2920Sub1;
		private System.Windows.Forms.Button buttonMoreInformation;
		private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2910Sub4;
		private System.Windows.Forms.Panel panelSlider;
		private System.Windows.Forms.Panel panelComplexBaseModel;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2910Sub4;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2910Sub5;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2910Sub2;
		private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2910Sub2;
		private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2910Sub5;
		private System.Windows.Forms.Button buttonCommit;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2900Sub2;
		private System.Windows.Forms.Label labelSpeedControllerResetTimeUnit;
		private System.Windows.Forms.Label labelSpeedControllerResetTimeDesc;
		private System.Windows.Forms.TextBox textBoxSpeedControllerResetTime;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2900Sub1;
		private System.Windows.Forms.Label labelSpeedControllerGainUnit;
		private System.Windows.Forms.Label labelSpeedControllerGainDesc;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox textBoxSpeedControllerGain;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2980Sub0;
		private System.Windows.Forms.Label labelPositionGainUnit;
		private System.Windows.Forms.Label labelPositionGainDescription;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxPositionGain;
		private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2980Sub0;
		private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2900Sub1;
		private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2900Sub2;
		private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2910Sub1;
		private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2904Sub0;
		private System.Windows.Forms.RadioButton radioButtonImmediately;
		private System.Windows.Forms.RadioButton radioButtonTriggered;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TrackBar trackBar;
		private System.Windows.Forms.Label labelMaxLoad;
		private System.Windows.Forms.Label labelNoLoad;
	}
}
