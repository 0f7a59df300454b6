namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.WinderDancer
{
    partial class WinderDancerControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WinderDancerControl));
            this.parameterControl0x5020Sub20 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub23 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub66 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub16 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub17 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub15 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabelSignalflow = new System.Windows.Forms.LinkLabel();
            this.linkLabelInertia = new System.Windows.Forms.LinkLabel();
            this.linkLabelManualJog = new System.Windows.Forms.LinkLabel();
            this.linkLabelQSP = new System.Windows.Forms.LinkLabel();
            this.linkLabelHalt = new System.Windows.Forms.LinkLabel();
            this.pictureBoxSignalflow1 = new System.Windows.Forms.PictureBox();
            this.linkLabelDiameter = new System.Windows.Forms.LinkLabel();
            this.parameterControl0x5052Sub187 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub007 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub008 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub011 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub012 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051sub9 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5052Sub190 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub010 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabelDancerPos = new System.Windows.Forms.LinkLabel();
            this.linkLabelDancerCtrl = new System.Windows.Forms.LinkLabel();
            this.linkLabelDiameterCalc = new System.Windows.Forms.LinkLabel();
            this.linkLabelAccCompensation = new System.Windows.Forms.LinkLabel();
            this.ledControl0x5050Sub110Bit8 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x5050Sub110Bit6 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x5050Sub110Bit5 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x5051Sub1 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.linkLabelInterface = new System.Windows.Forms.LinkLabel();
            this.linkLabelSystembus = new System.Windows.Forms.LinkLabel();
            this.parameterValueComponent0x5050Sub110 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterControl0x4001Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x4000Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5020Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5050Sub6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5020Sub30 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5020Sub8 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5020Sub7 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5050Sub7 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.ledControl0x5050Sub110Bit10 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x5050Sub110Bit28 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x5050Sub110Bit12 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x5050Sub110Bit7 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x5050Sub110Bit29 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x5050Sub110Bit3 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x5050Sub110Bit2 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x5050Sub110Bit0 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x5050Sub110Bit23 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x5050Sub110Bit22 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x5050Sub110Bit21 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x5050Sub110Bit15 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x5050Sub110Bit13 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x5050Sub110Bit24 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterControl0x5050Sub114 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5050Sub112 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabelMonitoring = new System.Windows.Forms.LinkLabel();
            this.ledControl0x5050Sub110Bit04 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ledControlSwitch = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.linkLabelVelGain = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.ledControl0x5050Sub110Bit26 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterValueComponent0x5051Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.navigationControl1 = new Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation.NavigationControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSignalflow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // parameterControl0x5020Sub20
            // 
            this.parameterControl0x5020Sub20.LanrovelLayout = Lanrovel.Engineering.List.ParameterList.ParameterListDescription.LanrovelLayoutOfParameterItem.hex;
            resources.ApplyResources(this.parameterControl0x5020Sub20, "parameterControl0x5020Sub20");
            this.parameterControl0x5020Sub20.Name = "parameterControl0x5020Sub20";
            this.parameterControl0x5020Sub20.ParameterId = "I5020:20";
            this.parameterControl0x5020Sub20.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub23
            // 
            this.parameterControl0x5051Sub23.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x5051Sub23, "parameterControl0x5051Sub23");
            this.parameterControl0x5051Sub23.Name = "parameterControl0x5051Sub23";
            this.parameterControl0x5051Sub23.ParameterId = "I5051:023";
            this.parameterControl0x5051Sub23.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub66
            // 
            this.parameterControl0x5051Sub66.LanrovelLayout = Lanrovel.Engineering.List.ParameterList.ParameterListDescription.LanrovelLayoutOfParameterItem.bin;
            resources.ApplyResources(this.parameterControl0x5051Sub66, "parameterControl0x5051Sub66");
            this.parameterControl0x5051Sub66.Name = "parameterControl0x5051Sub66";
            this.parameterControl0x5051Sub66.ParameterId = "I5051:066";
            this.parameterControl0x5051Sub66.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub16
            // 
            this.parameterControl0x5051Sub16.LanrovelLayout = Lanrovel.Engineering.List.ParameterList.ParameterListDescription.LanrovelLayoutOfParameterItem.bin;
            resources.ApplyResources(this.parameterControl0x5051Sub16, "parameterControl0x5051Sub16");
            this.parameterControl0x5051Sub16.Name = "parameterControl0x5051Sub16";
            this.parameterControl0x5051Sub16.ParameterId = "I5051:016";
            this.parameterControl0x5051Sub16.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub17
            // 
            this.parameterControl0x5051Sub17.LanrovelLayout = Lanrovel.Engineering.List.ParameterList.ParameterListDescription.LanrovelLayoutOfParameterItem.bin;
            resources.ApplyResources(this.parameterControl0x5051Sub17, "parameterControl0x5051Sub17");
            this.parameterControl0x5051Sub17.Name = "parameterControl0x5051Sub17";
            this.parameterControl0x5051Sub17.ParameterId = "I5051:017";
            this.parameterControl0x5051Sub17.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub15
            // 
            resources.ApplyResources(this.parameterControl0x5051Sub15, "parameterControl0x5051Sub15");
            this.parameterControl0x5051Sub15.Name = "parameterControl0x5051Sub15";
            this.parameterControl0x5051Sub15.ParameterId = "I5051:015";
            this.parameterControl0x5051Sub15.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabelSignalflow
            // 
            resources.ApplyResources(this.linkLabelSignalflow, "linkLabelSignalflow");
            this.linkLabelSignalflow.Name = "linkLabelSignalflow";
            this.linkLabelSignalflow.TabStop = true;
            this.linkLabelSignalflow.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelInertia
            // 
            resources.ApplyResources(this.linkLabelInertia, "linkLabelInertia");
            this.linkLabelInertia.Name = "linkLabelInertia";
            this.linkLabelInertia.TabStop = true;
            this.linkLabelInertia.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelManualJog
            // 
            resources.ApplyResources(this.linkLabelManualJog, "linkLabelManualJog");
            this.linkLabelManualJog.Name = "linkLabelManualJog";
            this.linkLabelManualJog.TabStop = true;
            this.linkLabelManualJog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelQSP
            // 
            resources.ApplyResources(this.linkLabelQSP, "linkLabelQSP");
            this.linkLabelQSP.Name = "linkLabelQSP";
            this.linkLabelQSP.TabStop = true;
            this.linkLabelQSP.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelHalt
            // 
            resources.ApplyResources(this.linkLabelHalt, "linkLabelHalt");
            this.linkLabelHalt.Name = "linkLabelHalt";
            this.linkLabelHalt.TabStop = true;
            this.linkLabelHalt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // pictureBoxSignalflow1
            // 
            this.pictureBoxSignalflow1.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Technology_application_1125x850;
            resources.ApplyResources(this.pictureBoxSignalflow1, "pictureBoxSignalflow1");
            this.pictureBoxSignalflow1.Name = "pictureBoxSignalflow1";
            this.pictureBoxSignalflow1.TabStop = false;
            // 
            // linkLabelDiameter
            // 
            resources.ApplyResources(this.linkLabelDiameter, "linkLabelDiameter");
            this.linkLabelDiameter.Name = "linkLabelDiameter";
            this.linkLabelDiameter.TabStop = true;
            this.linkLabelDiameter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // parameterControl0x5052Sub187
            // 
            this.parameterControl0x5052Sub187.AllowEdit = false;
            this.parameterControl0x5052Sub187.LanrovelLayout = Lanrovel.Engineering.List.ParameterList.ParameterListDescription.LanrovelLayoutOfParameterItem.bin;
            resources.ApplyResources(this.parameterControl0x5052Sub187, "parameterControl0x5052Sub187");
            this.parameterControl0x5052Sub187.Name = "parameterControl0x5052Sub187";
            this.parameterControl0x5052Sub187.ParameterId = "I5052:187";
            this.parameterControl0x5052Sub187.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub007
            // 
            this.parameterControl0x5051Sub007.LanrovelLayout = Lanrovel.Engineering.List.ParameterList.ParameterListDescription.LanrovelLayoutOfParameterItem.integer;
            resources.ApplyResources(this.parameterControl0x5051Sub007, "parameterControl0x5051Sub007");
            this.parameterControl0x5051Sub007.Name = "parameterControl0x5051Sub007";
            this.parameterControl0x5051Sub007.ParameterId = "I5051:007";
            this.parameterControl0x5051Sub007.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub008
            // 
            this.parameterControl0x5051Sub008.LanrovelLayout = Lanrovel.Engineering.List.ParameterList.ParameterListDescription.LanrovelLayoutOfParameterItem.integer;
            resources.ApplyResources(this.parameterControl0x5051Sub008, "parameterControl0x5051Sub008");
            this.parameterControl0x5051Sub008.Name = "parameterControl0x5051Sub008";
            this.parameterControl0x5051Sub008.ParameterId = "I5051:008";
            this.parameterControl0x5051Sub008.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub011
            // 
            this.parameterControl0x5051Sub011.LanrovelLayout = Lanrovel.Engineering.List.ParameterList.ParameterListDescription.LanrovelLayoutOfParameterItem.hex;
            resources.ApplyResources(this.parameterControl0x5051Sub011, "parameterControl0x5051Sub011");
            this.parameterControl0x5051Sub011.Name = "parameterControl0x5051Sub011";
            this.parameterControl0x5051Sub011.ParameterId = "I5051:011";
            this.parameterControl0x5051Sub011.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub012
            // 
            this.parameterControl0x5051Sub012.LanrovelLayout = Lanrovel.Engineering.List.ParameterList.ParameterListDescription.LanrovelLayoutOfParameterItem.bin;
            resources.ApplyResources(this.parameterControl0x5051Sub012, "parameterControl0x5051Sub012");
            this.parameterControl0x5051Sub012.Name = "parameterControl0x5051Sub012";
            this.parameterControl0x5051Sub012.ParameterId = "I5051:012";
            this.parameterControl0x5051Sub012.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051sub9
            // 
            this.parameterControl0x5051sub9.AllowEdit = false;
            this.parameterControl0x5051sub9.LanrovelLayout = Lanrovel.Engineering.List.ParameterList.ParameterListDescription.LanrovelLayoutOfParameterItem.dec;
            resources.ApplyResources(this.parameterControl0x5051sub9, "parameterControl0x5051sub9");
            this.parameterControl0x5051sub9.Name = "parameterControl0x5051sub9";
            this.parameterControl0x5051sub9.ParameterId = "I5051:009";
            this.parameterControl0x5051sub9.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5052Sub190
            // 
            this.parameterControl0x5052Sub190.AllowEdit = false;
            this.parameterControl0x5052Sub190.LanrovelLayout = Lanrovel.Engineering.List.ParameterList.ParameterListDescription.LanrovelLayoutOfParameterItem.bin;
            resources.ApplyResources(this.parameterControl0x5052Sub190, "parameterControl0x5052Sub190");
            this.parameterControl0x5052Sub190.Name = "parameterControl0x5052Sub190";
            this.parameterControl0x5052Sub190.ParameterId = "I5052:190";
            this.parameterControl0x5052Sub190.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x5052Sub190.UnitText = "";
            // 
            // parameterControl0x5051Sub010
            // 
            this.parameterControl0x5051Sub010.AllowEdit = false;
            this.parameterControl0x5051Sub010.LanrovelLayout = Lanrovel.Engineering.List.ParameterList.ParameterListDescription.LanrovelLayoutOfParameterItem.bin;
            resources.ApplyResources(this.parameterControl0x5051Sub010, "parameterControl0x5051Sub010");
            this.parameterControl0x5051Sub010.Name = "parameterControl0x5051Sub010";
            this.parameterControl0x5051Sub010.ParameterId = "I5051:010";
            this.parameterControl0x5051Sub010.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabelDancerPos
            // 
            resources.ApplyResources(this.linkLabelDancerPos, "linkLabelDancerPos");
            this.linkLabelDancerPos.Name = "linkLabelDancerPos";
            this.linkLabelDancerPos.TabStop = true;
            this.linkLabelDancerPos.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelDancerCtrl
            // 
            resources.ApplyResources(this.linkLabelDancerCtrl, "linkLabelDancerCtrl");
            this.linkLabelDancerCtrl.Name = "linkLabelDancerCtrl";
            this.linkLabelDancerCtrl.TabStop = true;
            this.linkLabelDancerCtrl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelDiameterCalc
            // 
            resources.ApplyResources(this.linkLabelDiameterCalc, "linkLabelDiameterCalc");
            this.linkLabelDiameterCalc.Name = "linkLabelDiameterCalc";
            this.linkLabelDiameterCalc.TabStop = true;
            this.linkLabelDiameterCalc.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelAccCompensation
            // 
            resources.ApplyResources(this.linkLabelAccCompensation, "linkLabelAccCompensation");
            this.linkLabelAccCompensation.Name = "linkLabelAccCompensation";
            this.linkLabelAccCompensation.TabStop = true;
            this.linkLabelAccCompensation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // ledControl0x5050Sub110Bit8
            // 
            this.ledControl0x5050Sub110Bit8.BitExpression = null;
            this.ledControl0x5050Sub110Bit8.BitIndex = 8;
            resources.ApplyResources(this.ledControl0x5050Sub110Bit8, "ledControl0x5050Sub110Bit8");
            this.ledControl0x5050Sub110Bit8.Name = "ledControl0x5050Sub110Bit8";
            this.ledControl0x5050Sub110Bit8.ParameterId = "I5050:110";
            this.ledControl0x5050Sub110Bit8.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl0x5050Sub110Bit8.TextRequired = false;
            // 
            // ledControl0x5050Sub110Bit6
            // 
            this.ledControl0x5050Sub110Bit6.BitExpression = null;
            this.ledControl0x5050Sub110Bit6.BitIndex = 6;
            resources.ApplyResources(this.ledControl0x5050Sub110Bit6, "ledControl0x5050Sub110Bit6");
            this.ledControl0x5050Sub110Bit6.Name = "ledControl0x5050Sub110Bit6";
            this.ledControl0x5050Sub110Bit6.ParameterId = "I5050:110";
            this.ledControl0x5050Sub110Bit6.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl0x5050Sub110Bit6.TextRequired = false;
            // 
            // ledControl0x5050Sub110Bit5
            // 
            this.ledControl0x5050Sub110Bit5.BitExpression = null;
            this.ledControl0x5050Sub110Bit5.BitIndex = 5;
            this.ledControl0x5050Sub110Bit5.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
            resources.ApplyResources(this.ledControl0x5050Sub110Bit5, "ledControl0x5050Sub110Bit5");
            this.ledControl0x5050Sub110Bit5.Name = "ledControl0x5050Sub110Bit5";
            this.ledControl0x5050Sub110Bit5.ParameterId = "I5050:110";
            this.ledControl0x5050Sub110Bit5.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl0x5050Sub110Bit5.TextRequired = false;
            // 
            // ledControl0x5051Sub1
            // 
            this.ledControl0x5051Sub1.BitExpression = null;
            resources.ApplyResources(this.ledControl0x5051Sub1, "ledControl0x5051Sub1");
            this.ledControl0x5051Sub1.Name = "ledControl0x5051Sub1";
            this.ledControl0x5051Sub1.ParameterId = null;
            this.ledControl0x5051Sub1.TextRequired = false;
            // 
            // linkLabelInterface
            // 
            resources.ApplyResources(this.linkLabelInterface, "linkLabelInterface");
            this.linkLabelInterface.Name = "linkLabelInterface";
            this.linkLabelInterface.TabStop = true;
            this.linkLabelInterface.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelSystembus
            // 
            resources.ApplyResources(this.linkLabelSystembus, "linkLabelSystembus");
            this.linkLabelSystembus.Name = "linkLabelSystembus";
            this.linkLabelSystembus.TabStop = true;
            this.linkLabelSystembus.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // parameterValueComponent0x5050Sub110
            // 
            this.parameterValueComponent0x5050Sub110.ParameterId = "I5050:110";
            this.parameterValueComponent0x5050Sub110.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x5050Sub110.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x5050Sub110_ParameterResultNotified);
            // 
            // parameterControl0x4001Sub0
            // 
            this.parameterControl0x4001Sub0.LanrovelLayout = Lanrovel.Engineering.List.ParameterList.ParameterListDescription.LanrovelLayoutOfParameterItem.hex;
            resources.ApplyResources(this.parameterControl0x4001Sub0, "parameterControl0x4001Sub0");
            this.parameterControl0x4001Sub0.Name = "parameterControl0x4001Sub0";
            this.parameterControl0x4001Sub0.ParameterId = "I4001:0";
            this.parameterControl0x4001Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x4000Sub0
            // 
            this.parameterControl0x4000Sub0.AllowEdit = false;
            this.parameterControl0x4000Sub0.LanrovelLayout = Lanrovel.Engineering.List.ParameterList.ParameterListDescription.LanrovelLayoutOfParameterItem.boolean;
            resources.ApplyResources(this.parameterControl0x4000Sub0, "parameterControl0x4000Sub0");
            this.parameterControl0x4000Sub0.Name = "parameterControl0x4000Sub0";
            this.parameterControl0x4000Sub0.ParameterId = "I4000:0";
            this.parameterControl0x4000Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5020Sub1
            // 
            this.parameterControl0x5020Sub1.LanrovelLayout = Lanrovel.Engineering.List.ParameterList.ParameterListDescription.LanrovelLayoutOfParameterItem.hex;
            resources.ApplyResources(this.parameterControl0x5020Sub1, "parameterControl0x5020Sub1");
            this.parameterControl0x5020Sub1.Name = "parameterControl0x5020Sub1";
            this.parameterControl0x5020Sub1.ParameterId = "I5020:1";
            this.parameterControl0x5020Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5050Sub6
            // 
            this.parameterControl0x5050Sub6.LanrovelLayout = Lanrovel.Engineering.List.ParameterList.ParameterListDescription.LanrovelLayoutOfParameterItem.hex;
            resources.ApplyResources(this.parameterControl0x5050Sub6, "parameterControl0x5050Sub6");
            this.parameterControl0x5050Sub6.Name = "parameterControl0x5050Sub6";
            this.parameterControl0x5050Sub6.ParameterId = "I5050:6";
            this.parameterControl0x5050Sub6.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5020Sub30
            // 
            this.parameterControl0x5020Sub30.LanrovelLayout = Lanrovel.Engineering.List.ParameterList.ParameterListDescription.LanrovelLayoutOfParameterItem.hex;
            resources.ApplyResources(this.parameterControl0x5020Sub30, "parameterControl0x5020Sub30");
            this.parameterControl0x5020Sub30.Name = "parameterControl0x5020Sub30";
            this.parameterControl0x5020Sub30.ParameterId = "I5020:30";
            this.parameterControl0x5020Sub30.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5020Sub8
            // 
            this.parameterControl0x5020Sub8.LanrovelLayout = Lanrovel.Engineering.List.ParameterList.ParameterListDescription.LanrovelLayoutOfParameterItem.hex;
            resources.ApplyResources(this.parameterControl0x5020Sub8, "parameterControl0x5020Sub8");
            this.parameterControl0x5020Sub8.Name = "parameterControl0x5020Sub8";
            this.parameterControl0x5020Sub8.ParameterId = "I5020:8";
            this.parameterControl0x5020Sub8.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5020Sub7
            // 
            this.parameterControl0x5020Sub7.LanrovelLayout = Lanrovel.Engineering.List.ParameterList.ParameterListDescription.LanrovelLayoutOfParameterItem.hex;
            resources.ApplyResources(this.parameterControl0x5020Sub7, "parameterControl0x5020Sub7");
            this.parameterControl0x5020Sub7.Name = "parameterControl0x5020Sub7";
            this.parameterControl0x5020Sub7.ParameterId = "I5020:7";
            this.parameterControl0x5020Sub7.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5050Sub7
            // 
            this.parameterControl0x5050Sub7.LanrovelLayout = Lanrovel.Engineering.List.ParameterList.ParameterListDescription.LanrovelLayoutOfParameterItem.hex;
            resources.ApplyResources(this.parameterControl0x5050Sub7, "parameterControl0x5050Sub7");
            this.parameterControl0x5050Sub7.Name = "parameterControl0x5050Sub7";
            this.parameterControl0x5050Sub7.ParameterId = "I5050:7";
            this.parameterControl0x5050Sub7.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl0x5050Sub110Bit10
            // 
            this.ledControl0x5050Sub110Bit10.BitExpression = null;
            this.ledControl0x5050Sub110Bit10.BitIndex = 10;
            resources.ApplyResources(this.ledControl0x5050Sub110Bit10, "ledControl0x5050Sub110Bit10");
            this.ledControl0x5050Sub110Bit10.Name = "ledControl0x5050Sub110Bit10";
            this.ledControl0x5050Sub110Bit10.ParameterId = "I5050:110";
            this.ledControl0x5050Sub110Bit10.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl0x5050Sub110Bit28
            // 
            this.ledControl0x5050Sub110Bit28.BitExpression = null;
            this.ledControl0x5050Sub110Bit28.BitIndex = 28;
            resources.ApplyResources(this.ledControl0x5050Sub110Bit28, "ledControl0x5050Sub110Bit28");
            this.ledControl0x5050Sub110Bit28.Name = "ledControl0x5050Sub110Bit28";
            this.ledControl0x5050Sub110Bit28.ParameterId = "I5050:110";
            this.ledControl0x5050Sub110Bit28.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl0x5050Sub110Bit12
            // 
            this.ledControl0x5050Sub110Bit12.BitExpression = null;
            this.ledControl0x5050Sub110Bit12.BitIndex = 12;
            resources.ApplyResources(this.ledControl0x5050Sub110Bit12, "ledControl0x5050Sub110Bit12");
            this.ledControl0x5050Sub110Bit12.Name = "ledControl0x5050Sub110Bit12";
            this.ledControl0x5050Sub110Bit12.ParameterId = "I5050:110";
            this.ledControl0x5050Sub110Bit12.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl0x5050Sub110Bit7
            // 
            this.ledControl0x5050Sub110Bit7.BitExpression = null;
            this.ledControl0x5050Sub110Bit7.BitIndex = 7;
            this.ledControl0x5050Sub110Bit7.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
            resources.ApplyResources(this.ledControl0x5050Sub110Bit7, "ledControl0x5050Sub110Bit7");
            this.ledControl0x5050Sub110Bit7.Name = "ledControl0x5050Sub110Bit7";
            this.ledControl0x5050Sub110Bit7.ParameterId = "I5050:110";
            this.ledControl0x5050Sub110Bit7.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl0x5050Sub110Bit29
            // 
            this.ledControl0x5050Sub110Bit29.BitExpression = null;
            this.ledControl0x5050Sub110Bit29.BitIndex = 29;
            resources.ApplyResources(this.ledControl0x5050Sub110Bit29, "ledControl0x5050Sub110Bit29");
            this.ledControl0x5050Sub110Bit29.Name = "ledControl0x5050Sub110Bit29";
            this.ledControl0x5050Sub110Bit29.ParameterId = "I5050:110";
            this.ledControl0x5050Sub110Bit29.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl0x5050Sub110Bit3
            // 
            this.ledControl0x5050Sub110Bit3.BitExpression = null;
            this.ledControl0x5050Sub110Bit3.BitIndex = 3;
            this.ledControl0x5050Sub110Bit3.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Green;
            resources.ApplyResources(this.ledControl0x5050Sub110Bit3, "ledControl0x5050Sub110Bit3");
            this.ledControl0x5050Sub110Bit3.Name = "ledControl0x5050Sub110Bit3";
            this.ledControl0x5050Sub110Bit3.ParameterId = "I5050:110";
            this.ledControl0x5050Sub110Bit3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl0x5050Sub110Bit2
            // 
            this.ledControl0x5050Sub110Bit2.BitExpression = null;
            this.ledControl0x5050Sub110Bit2.BitIndex = 2;
            resources.ApplyResources(this.ledControl0x5050Sub110Bit2, "ledControl0x5050Sub110Bit2");
            this.ledControl0x5050Sub110Bit2.Name = "ledControl0x5050Sub110Bit2";
            this.ledControl0x5050Sub110Bit2.ParameterId = "I5050:110";
            this.ledControl0x5050Sub110Bit2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl0x5050Sub110Bit0
            // 
            this.ledControl0x5050Sub110Bit0.BitExpression = null;
            resources.ApplyResources(this.ledControl0x5050Sub110Bit0, "ledControl0x5050Sub110Bit0");
            this.ledControl0x5050Sub110Bit0.Name = "ledControl0x5050Sub110Bit0";
            this.ledControl0x5050Sub110Bit0.ParameterId = "I5050:110";
            this.ledControl0x5050Sub110Bit0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl0x5050Sub110Bit23
            // 
            this.ledControl0x5050Sub110Bit23.BitExpression = null;
            this.ledControl0x5050Sub110Bit23.BitIndex = 23;
            resources.ApplyResources(this.ledControl0x5050Sub110Bit23, "ledControl0x5050Sub110Bit23");
            this.ledControl0x5050Sub110Bit23.Name = "ledControl0x5050Sub110Bit23";
            this.ledControl0x5050Sub110Bit23.ParameterId = "I5050:110";
            this.ledControl0x5050Sub110Bit23.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl0x5050Sub110Bit22
            // 
            this.ledControl0x5050Sub110Bit22.BitExpression = null;
            this.ledControl0x5050Sub110Bit22.BitIndex = 22;
            resources.ApplyResources(this.ledControl0x5050Sub110Bit22, "ledControl0x5050Sub110Bit22");
            this.ledControl0x5050Sub110Bit22.Name = "ledControl0x5050Sub110Bit22";
            this.ledControl0x5050Sub110Bit22.ParameterId = "I5050:110";
            this.ledControl0x5050Sub110Bit22.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl0x5050Sub110Bit21
            // 
            this.ledControl0x5050Sub110Bit21.BitExpression = null;
            this.ledControl0x5050Sub110Bit21.BitIndex = 21;
            resources.ApplyResources(this.ledControl0x5050Sub110Bit21, "ledControl0x5050Sub110Bit21");
            this.ledControl0x5050Sub110Bit21.Name = "ledControl0x5050Sub110Bit21";
            this.ledControl0x5050Sub110Bit21.ParameterId = "I5050:110";
            this.ledControl0x5050Sub110Bit21.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl0x5050Sub110Bit15
            // 
            this.ledControl0x5050Sub110Bit15.BitExpression = null;
            this.ledControl0x5050Sub110Bit15.BitIndex = 15;
            this.ledControl0x5050Sub110Bit15.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
            resources.ApplyResources(this.ledControl0x5050Sub110Bit15, "ledControl0x5050Sub110Bit15");
            this.ledControl0x5050Sub110Bit15.Name = "ledControl0x5050Sub110Bit15";
            this.ledControl0x5050Sub110Bit15.ParameterId = "I5050:110";
            this.ledControl0x5050Sub110Bit15.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl0x5050Sub110Bit13
            // 
            this.ledControl0x5050Sub110Bit13.BitExpression = null;
            this.ledControl0x5050Sub110Bit13.BitIndex = 13;
            resources.ApplyResources(this.ledControl0x5050Sub110Bit13, "ledControl0x5050Sub110Bit13");
            this.ledControl0x5050Sub110Bit13.Name = "ledControl0x5050Sub110Bit13";
            this.ledControl0x5050Sub110Bit13.ParameterId = "I5050:110";
            this.ledControl0x5050Sub110Bit13.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl0x5050Sub110Bit24
            // 
            this.ledControl0x5050Sub110Bit24.BitExpression = null;
            this.ledControl0x5050Sub110Bit24.BitIndex = 24;
            resources.ApplyResources(this.ledControl0x5050Sub110Bit24, "ledControl0x5050Sub110Bit24");
            this.ledControl0x5050Sub110Bit24.Name = "ledControl0x5050Sub110Bit24";
            this.ledControl0x5050Sub110Bit24.ParameterId = "I5050:110";
            this.ledControl0x5050Sub110Bit24.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5050Sub114
            // 
            this.parameterControl0x5050Sub114.AllowEdit = false;
            this.parameterControl0x5050Sub114.LanrovelLayout = Lanrovel.Engineering.List.ParameterList.ParameterListDescription.LanrovelLayoutOfParameterItem.bin;
            resources.ApplyResources(this.parameterControl0x5050Sub114, "parameterControl0x5050Sub114");
            this.parameterControl0x5050Sub114.Name = "parameterControl0x5050Sub114";
            this.parameterControl0x5050Sub114.ParameterId = "I5050:114";
            this.parameterControl0x5050Sub114.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x5050Sub114.UnitText = "";
            // 
            // parameterControl0x5050Sub112
            // 
            this.parameterControl0x5050Sub112.AllowEdit = false;
            this.parameterControl0x5050Sub112.LanrovelLayout = Lanrovel.Engineering.List.ParameterList.ParameterListDescription.LanrovelLayoutOfParameterItem.bin;
            resources.ApplyResources(this.parameterControl0x5050Sub112, "parameterControl0x5050Sub112");
            this.parameterControl0x5050Sub112.Name = "parameterControl0x5050Sub112";
            this.parameterControl0x5050Sub112.ParameterId = "I5050:112";
            this.parameterControl0x5050Sub112.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub001
            // 
            this.parameterControl0x5051Sub001.AllowEdit = false;
            this.parameterControl0x5051Sub001.LanrovelLayout = Lanrovel.Engineering.List.ParameterList.ParameterListDescription.LanrovelLayoutOfParameterItem.hex;
            resources.ApplyResources(this.parameterControl0x5051Sub001, "parameterControl0x5051Sub001");
            this.parameterControl0x5051Sub001.Name = "parameterControl0x5051Sub001";
            this.parameterControl0x5051Sub001.ParameterId = "I5051:001";
            this.parameterControl0x5051Sub001.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabelMonitoring
            // 
            resources.ApplyResources(this.linkLabelMonitoring, "linkLabelMonitoring");
            this.linkLabelMonitoring.Name = "linkLabelMonitoring";
            this.linkLabelMonitoring.TabStop = true;
            this.linkLabelMonitoring.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // ledControl0x5050Sub110Bit04
            // 
            this.ledControl0x5050Sub110Bit04.BitExpression = null;
            this.ledControl0x5050Sub110Bit04.BitIndex = 4;
            this.ledControl0x5050Sub110Bit04.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
            resources.ApplyResources(this.ledControl0x5050Sub110Bit04, "ledControl0x5050Sub110Bit04");
            this.ledControl0x5050Sub110Bit04.Name = "ledControl0x5050Sub110Bit04";
            this.ledControl0x5050Sub110Bit04.ParameterId = "I5050:110";
            this.ledControl0x5050Sub110Bit04.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Table_positioning_switch_1_50x55;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // ledControlSwitch
            // 
            this.ledControlSwitch.BitExpression = null;
            resources.ApplyResources(this.ledControlSwitch, "ledControlSwitch");
            this.ledControlSwitch.Name = "ledControlSwitch";
            this.ledControlSwitch.ParameterId = null;
            this.ledControlSwitch.TextRequired = false;
            // 
            // linkLabelVelGain
            // 
            resources.ApplyResources(this.linkLabelVelGain, "linkLabelVelGain");
            this.linkLabelVelGain.Name = "linkLabelVelGain";
            this.linkLabelVelGain.TabStop = true;
            this.linkLabelVelGain.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ledControl0x5050Sub110Bit26
            // 
            this.ledControl0x5050Sub110Bit26.BitExpression = null;
            this.ledControl0x5050Sub110Bit26.BitIndex = 26;
            resources.ApplyResources(this.ledControl0x5050Sub110Bit26, "ledControl0x5050Sub110Bit26");
            this.ledControl0x5050Sub110Bit26.Name = "ledControl0x5050Sub110Bit26";
            this.ledControl0x5050Sub110Bit26.ParameterId = "I5050:110";
            this.ledControl0x5050Sub110Bit26.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterValueComponent0x5051Sub1
            // 
            this.parameterValueComponent0x5051Sub1.ParameterId = "I5051:1";
            this.parameterValueComponent0x5051Sub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x5051Sub1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x5051Sub1_ParameterResultNotified);
            // 
            // navigationControl1
            // 
            resources.ApplyResources(this.navigationControl1, "navigationControl1");
            this.navigationControl1.Name = "navigationControl1";
            // 
            // WinderDancerControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.linkLabelVelGain);
            this.Controls.Add(this.navigationControl1);
            this.Controls.Add(this.ledControlSwitch);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.ledControl0x5050Sub110Bit04);
            this.Controls.Add(this.linkLabelMonitoring);
            this.Controls.Add(this.parameterControl0x5051Sub001);
            this.Controls.Add(this.parameterControl0x5050Sub114);
            this.Controls.Add(this.parameterControl0x5050Sub112);
            this.Controls.Add(this.ledControl0x5050Sub110Bit24);
            this.Controls.Add(this.ledControl0x5050Sub110Bit23);
            this.Controls.Add(this.ledControl0x5050Sub110Bit22);
            this.Controls.Add(this.ledControl0x5050Sub110Bit26);
            this.Controls.Add(this.ledControl0x5050Sub110Bit21);
            this.Controls.Add(this.ledControl0x5050Sub110Bit15);
            this.Controls.Add(this.ledControl0x5050Sub110Bit13);
            this.Controls.Add(this.ledControl0x5050Sub110Bit10);
            this.Controls.Add(this.ledControl0x5050Sub110Bit28);
            this.Controls.Add(this.ledControl0x5050Sub110Bit12);
            this.Controls.Add(this.ledControl0x5050Sub110Bit7);
            this.Controls.Add(this.ledControl0x5050Sub110Bit29);
            this.Controls.Add(this.ledControl0x5050Sub110Bit3);
            this.Controls.Add(this.ledControl0x5050Sub110Bit2);
            this.Controls.Add(this.ledControl0x5050Sub110Bit0);
            this.Controls.Add(this.parameterControl0x5050Sub7);
            this.Controls.Add(this.parameterControl0x5050Sub6);
            this.Controls.Add(this.parameterControl0x5020Sub30);
            this.Controls.Add(this.parameterControl0x5020Sub8);
            this.Controls.Add(this.parameterControl0x5020Sub7);
            this.Controls.Add(this.parameterControl0x5020Sub1);
            this.Controls.Add(this.parameterControl0x4000Sub0);
            this.Controls.Add(this.parameterControl0x4001Sub0);
            this.Controls.Add(this.linkLabelSystembus);
            this.Controls.Add(this.linkLabelInterface);
            this.Controls.Add(this.ledControl0x5051Sub1);
            this.Controls.Add(this.ledControl0x5050Sub110Bit8);
            this.Controls.Add(this.ledControl0x5050Sub110Bit6);
            this.Controls.Add(this.ledControl0x5050Sub110Bit5);
            this.Controls.Add(this.linkLabelAccCompensation);
            this.Controls.Add(this.linkLabelDiameterCalc);
            this.Controls.Add(this.linkLabelDancerCtrl);
            this.Controls.Add(this.linkLabelDancerPos);
            this.Controls.Add(this.parameterControl0x5051Sub010);
            this.Controls.Add(this.parameterControl0x5052Sub190);
            this.Controls.Add(this.parameterControl0x5051Sub66);
            this.Controls.Add(this.parameterControl0x5051Sub17);
            this.Controls.Add(this.parameterControl0x5051Sub16);
            this.Controls.Add(this.parameterControl0x5051sub9);
            this.Controls.Add(this.parameterControl0x5051Sub012);
            this.Controls.Add(this.parameterControl0x5051Sub011);
            this.Controls.Add(this.parameterControl0x5051Sub007);
            this.Controls.Add(this.parameterControl0x5051Sub008);
            this.Controls.Add(this.parameterControl0x5020Sub20);
            this.Controls.Add(this.parameterControl0x5052Sub187);
            this.Controls.Add(this.linkLabelDiameter);
            this.Controls.Add(this.linkLabelSignalflow);
            this.Controls.Add(this.linkLabelInertia);
            this.Controls.Add(this.linkLabelManualJog);
            this.Controls.Add(this.linkLabelQSP);
            this.Controls.Add(this.linkLabelHalt);
            this.Controls.Add(this.pictureBoxSignalflow1);
            this.Controls.Add(this.parameterControl0x5051Sub23);
            this.Controls.Add(this.parameterControl0x5051Sub15);
            this.Name = "WinderDancerControl";
            this.Controls.SetChildIndex(this.parameterControl0x5051Sub15, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5051Sub23, 0);
            this.Controls.SetChildIndex(this.pictureBoxSignalflow1, 0);
            this.Controls.SetChildIndex(this.linkLabelHalt, 0);
            this.Controls.SetChildIndex(this.linkLabelQSP, 0);
            this.Controls.SetChildIndex(this.linkLabelManualJog, 0);
            this.Controls.SetChildIndex(this.linkLabelInertia, 0);
            this.Controls.SetChildIndex(this.linkLabelSignalflow, 0);
            this.Controls.SetChildIndex(this.linkLabelDiameter, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5052Sub187, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5020Sub20, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5051Sub008, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5051Sub007, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5051Sub011, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5051Sub012, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5051sub9, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5051Sub16, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5051Sub17, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5051Sub66, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5052Sub190, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5051Sub010, 0);
            this.Controls.SetChildIndex(this.linkLabelDancerPos, 0);
            this.Controls.SetChildIndex(this.linkLabelDancerCtrl, 0);
            this.Controls.SetChildIndex(this.linkLabelDiameterCalc, 0);
            this.Controls.SetChildIndex(this.linkLabelAccCompensation, 0);
            this.Controls.SetChildIndex(this.ledControl0x5050Sub110Bit5, 0);
            this.Controls.SetChildIndex(this.ledControl0x5050Sub110Bit6, 0);
            this.Controls.SetChildIndex(this.ledControl0x5050Sub110Bit8, 0);
            this.Controls.SetChildIndex(this.ledControl0x5051Sub1, 0);
            this.Controls.SetChildIndex(this.linkLabelInterface, 0);
            this.Controls.SetChildIndex(this.linkLabelSystembus, 0);
            this.Controls.SetChildIndex(this.parameterControl0x4001Sub0, 0);
            this.Controls.SetChildIndex(this.parameterControl0x4000Sub0, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5020Sub1, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5020Sub7, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5020Sub8, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5020Sub30, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5050Sub6, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5050Sub7, 0);
            this.Controls.SetChildIndex(this.ledControl0x5050Sub110Bit0, 0);
            this.Controls.SetChildIndex(this.ledControl0x5050Sub110Bit2, 0);
            this.Controls.SetChildIndex(this.ledControl0x5050Sub110Bit3, 0);
            this.Controls.SetChildIndex(this.ledControl0x5050Sub110Bit29, 0);
            this.Controls.SetChildIndex(this.ledControl0x5050Sub110Bit7, 0);
            this.Controls.SetChildIndex(this.ledControl0x5050Sub110Bit12, 0);
            this.Controls.SetChildIndex(this.ledControl0x5050Sub110Bit28, 0);
            this.Controls.SetChildIndex(this.ledControl0x5050Sub110Bit10, 0);
            this.Controls.SetChildIndex(this.ledControl0x5050Sub110Bit13, 0);
            this.Controls.SetChildIndex(this.ledControl0x5050Sub110Bit15, 0);
            this.Controls.SetChildIndex(this.ledControl0x5050Sub110Bit21, 0);
            this.Controls.SetChildIndex(this.ledControl0x5050Sub110Bit26, 0);
            this.Controls.SetChildIndex(this.ledControl0x5050Sub110Bit22, 0);
            this.Controls.SetChildIndex(this.ledControl0x5050Sub110Bit23, 0);
            this.Controls.SetChildIndex(this.ledControl0x5050Sub110Bit24, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5050Sub112, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5050Sub114, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5051Sub001, 0);
            this.Controls.SetChildIndex(this.linkLabelMonitoring, 0);
            this.Controls.SetChildIndex(this.ledControl0x5050Sub110Bit04, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.ledControlSwitch, 0);
            this.Controls.SetChildIndex(this.navigationControl1, 0);
            this.Controls.SetChildIndex(this.linkLabelVelGain, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSignalflow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5020Sub20;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub23;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub66;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub16;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub17;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub15;
        private System.Windows.Forms.LinkLabel linkLabelSignalflow;
        private System.Windows.Forms.LinkLabel linkLabelInertia;
        private System.Windows.Forms.LinkLabel linkLabelManualJog;
        private System.Windows.Forms.LinkLabel linkLabelQSP;
        private System.Windows.Forms.LinkLabel linkLabelHalt;
        private System.Windows.Forms.PictureBox pictureBoxSignalflow1;
        private System.Windows.Forms.LinkLabel linkLabelDiameter;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5052Sub187;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub007;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub008;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub011;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub012;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051sub9;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5052Sub190;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub010;
        private System.Windows.Forms.LinkLabel linkLabelDancerPos;
        private System.Windows.Forms.LinkLabel linkLabelDancerCtrl;
        private System.Windows.Forms.LinkLabel linkLabelDiameterCalc;
        private System.Windows.Forms.LinkLabel linkLabelAccCompensation;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit8;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit6;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit5;
        private Gui.ParameterToolbox.LedControl ledControl0x5051Sub1;
        private System.Windows.Forms.LinkLabel linkLabelInterface;
        private System.Windows.Forms.LinkLabel linkLabelSystembus;
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x5050Sub110;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x4001Sub0;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x4000Sub0;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5020Sub1;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5050Sub6;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5020Sub30;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5020Sub8;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5020Sub7;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5050Sub7;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit10;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit28;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit12;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit7;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit29;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit3;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit2;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit0;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit23;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit22;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit21;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit15;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit13;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit24;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5050Sub114;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5050Sub112;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub001;
        private System.Windows.Forms.LinkLabel linkLabelMonitoring;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit04;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Gui.ParameterToolbox.LedControl ledControlSwitch;
        private System.Windows.Forms.LinkLabel linkLabelVelGain;
        private System.Windows.Forms.Label label2;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit26;
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x5051Sub1;
        private Engineering.Device.ControllerPlatform.Gui.Navigation.NavigationControl navigationControl1;
    }
}
