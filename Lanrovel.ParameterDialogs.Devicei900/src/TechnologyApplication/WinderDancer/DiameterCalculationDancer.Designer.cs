namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.WinderDancer
{
    partial class DiameterCalculationDancer
    {

        System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows-Formular-Designer generierter Code


        private void InitializeComponent()
        {

            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiameterCalculationDancer));
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.ledControl0x5050Sub110Bit21 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x5050Sub110Bit22 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterControl0x5051Sub75 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabelAdaptationCurve = new System.Windows.Forms.LinkLabel();
            this.parameterControl0x5050Sub11 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub65 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.parameterControl0x5051Sub67 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5020Sub22 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabelInterface = new System.Windows.Forms.LinkLabel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.parameterControl0x2DA4Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5020Sub13 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub69 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500BSub11 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub9 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.ledControl0x5050Sub10Bit22 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterControl0x5051Sub17 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub16 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub71 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub96 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub74 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub33 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub70 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.parameterValueComponent0x5051Sub65 = new Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x5020Sub22 = new Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x5051Sub69 = new Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x5050Sub10 = new Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.parameterControl0x5052Sub200 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.ledControl0x5050Sub110Bit17_1 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterControl0x5052Sub201 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterValueComponent0x5050Sub110 = new Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterControl0x5052Sub189 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub66 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.ledControl0x5050Sub110Bit23 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = Resource.Signal_flow_switch_La_70x55;
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // ledControl0x5050Sub110Bit21
            // 
            this.ledControl0x5050Sub110Bit21.BitExpression = null;
            this.ledControl0x5050Sub110Bit21.BitIndex = 21;
            resources.ApplyResources(this.ledControl0x5050Sub110Bit21, "ledControl0x5050Sub110Bit21");
            this.ledControl0x5050Sub110Bit21.Name = "ledControl0x5050Sub110Bit21";
            this.ledControl0x5050Sub110Bit21.ParameterId = "I5050:110";
            this.ledControl0x5050Sub110Bit21.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl0x5050Sub110Bit21.TextAlignment = Lanrovel.Gui.ParameterToolbox.Alignment.Right;
            // 
            // ledControl0x5050Sub110Bit22
            // 
            this.ledControl0x5050Sub110Bit22.BitExpression = null;
            this.ledControl0x5050Sub110Bit22.BitIndex = 22;
            resources.ApplyResources(this.ledControl0x5050Sub110Bit22, "ledControl0x5050Sub110Bit22");
            this.ledControl0x5050Sub110Bit22.Name = "ledControl0x5050Sub110Bit22";
            this.ledControl0x5050Sub110Bit22.ParameterId = "I5050:110";
            this.ledControl0x5050Sub110Bit22.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl0x5050Sub110Bit22.TextAlignment = Lanrovel.Gui.ParameterToolbox.Alignment.Right;
            // 
            // parameterControl0x5051Sub75
            // 
            this.parameterControl0x5051Sub75.AllowEdit = false;
            this.parameterControl0x5051Sub75.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.DoubleTop;
            resources.ApplyResources(this.parameterControl0x5051Sub75, "parameterControl0x5051Sub75");
            this.parameterControl0x5051Sub75.Name = "parameterControl0x5051Sub75";
            this.parameterControl0x5051Sub75.ParameterId = "I5051:075";
            this.parameterControl0x5051Sub75.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabelAdaptationCurve
            // 
            resources.ApplyResources(this.linkLabelAdaptationCurve, "linkLabelAdaptationCurve");
            this.linkLabelAdaptationCurve.Name = "linkLabelAdaptationCurve";
            this.linkLabelAdaptationCurve.TabStop = true;
            this.linkLabelAdaptationCurve.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // parameterControl0x5050Sub11
            // 
            this.parameterControl0x5050Sub11.AllowEdit = false;
            this.parameterControl0x5050Sub11.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.TrippleTop;
            resources.ApplyResources(this.parameterControl0x5050Sub11, "parameterControl0x5050Sub11");
            this.parameterControl0x5050Sub11.Name = "parameterControl0x5050Sub11";
            this.parameterControl0x5050Sub11.ParameterId = "I5050:11";
            this.parameterControl0x5050Sub11.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub65
            // 
            this.parameterControl0x5051Sub65.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.Single;
            resources.ApplyResources(this.parameterControl0x5051Sub65, "parameterControl0x5051Sub65");
            this.parameterControl0x5051Sub65.Name = "parameterControl0x5051Sub65";
            this.parameterControl0x5051Sub65.ParameterId = "I5051:065";
            this.parameterControl0x5051Sub65.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = Resource.Signal_flow_switch_La_70x55;
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            // 
            // parameterControl0x5051Sub67
            // 
            this.parameterControl0x5051Sub67.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.DoubleTop;
            resources.ApplyResources(this.parameterControl0x5051Sub67, "parameterControl0x5051Sub67");
            this.parameterControl0x5051Sub67.Name = "parameterControl0x5051Sub67";
            this.parameterControl0x5051Sub67.ParameterId = "I5051:067";
            this.parameterControl0x5051Sub67.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5020Sub22
            // 
            this.parameterControl0x5020Sub22.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.Single;
            resources.ApplyResources(this.parameterControl0x5020Sub22, "parameterControl0x5020Sub22");
            this.parameterControl0x5020Sub22.Name = "parameterControl0x5020Sub22";
            this.parameterControl0x5020Sub22.ParameterId = "I5020:22";
            this.parameterControl0x5020Sub22.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabelInterface
            // 
            resources.ApplyResources(this.linkLabelInterface, "linkLabelInterface");
            this.linkLabelInterface.Name = "linkLabelInterface";
            this.linkLabelInterface.TabStop = true;
            this.linkLabelInterface.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = Resource.Signal_flow_switch_Lb_70x55;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // parameterControl0x2DA4Sub5
            // 
            this.parameterControl0x2DA4Sub5.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.TrippleTop;
            this.parameterControl0x2DA4Sub5.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl0x2DA4Sub5, "parameterControl0x2DA4Sub5");
            this.parameterControl0x2DA4Sub5.Name = "parameterControl0x2DA4Sub5";
            this.parameterControl0x2DA4Sub5.ParameterId = "I2DA4:5";
            this.parameterControl0x2DA4Sub5.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x2DA4Sub5.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // parameterControl0x5020Sub13
            // 
            this.parameterControl0x5020Sub13.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.TrippleTop;
            resources.ApplyResources(this.parameterControl0x5020Sub13, "parameterControl0x5020Sub13");
            this.parameterControl0x5020Sub13.Name = "parameterControl0x5020Sub13";
            this.parameterControl0x5020Sub13.ParameterId = "I5020:13";
            this.parameterControl0x5020Sub13.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub69
            // 
            this.parameterControl0x5051Sub69.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.Single;
            resources.ApplyResources(this.parameterControl0x5051Sub69, "parameterControl0x5051Sub69");
            this.parameterControl0x5051Sub69.Name = "parameterControl0x5051Sub69";
            this.parameterControl0x5051Sub69.ParameterId = "I5051:69";
            this.parameterControl0x5051Sub69.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500BSub11
            // 
            this.parameterControl0x500BSub11.LabelTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.parameterControl0x500BSub11.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.TrippleTop;
            this.parameterControl0x500BSub11.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl0x500BSub11, "parameterControl0x500BSub11");
            this.parameterControl0x500BSub11.Name = "parameterControl0x500BSub11";
            this.parameterControl0x500BSub11.ParameterId = "I500B:011";
            this.parameterControl0x500BSub11.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x500BSub11.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // parameterControl0x5051Sub9
            // 
            this.parameterControl0x5051Sub9.LabelTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.parameterControl0x5051Sub9.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.TrippleTop;
            resources.ApplyResources(this.parameterControl0x5051Sub9, "parameterControl0x5051Sub9");
            this.parameterControl0x5051Sub9.Name = "parameterControl0x5051Sub9";
            this.parameterControl0x5051Sub9.ParameterId = "I5051:09";
            this.parameterControl0x5051Sub9.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl0x5050Sub10Bit22
            // 
            this.ledControl0x5050Sub10Bit22.BitExpression = null;
            this.ledControl0x5050Sub10Bit22.BitIndex = 22;
            resources.ApplyResources(this.ledControl0x5050Sub10Bit22, "ledControl0x5050Sub10Bit22");
            this.ledControl0x5050Sub10Bit22.Name = "ledControl0x5050Sub10Bit22";
            this.ledControl0x5050Sub10Bit22.ParameterId = "I5050:10";
            this.ledControl0x5050Sub10Bit22.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl0x5050Sub10Bit22.TextAlignment = Lanrovel.Gui.ParameterToolbox.Alignment.Right;
            // 
            // parameterControl0x5051Sub17
            // 
            this.parameterControl0x5051Sub17.AllowEdit = false;
            this.parameterControl0x5051Sub17.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.TrippleTop;
            resources.ApplyResources(this.parameterControl0x5051Sub17, "parameterControl0x5051Sub17");
            this.parameterControl0x5051Sub17.Name = "parameterControl0x5051Sub17";
            this.parameterControl0x5051Sub17.ParameterId = "I5051:017";
            this.parameterControl0x5051Sub17.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub16
            // 
            this.parameterControl0x5051Sub16.AllowEdit = false;
            this.parameterControl0x5051Sub16.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.TrippleTop;
            resources.ApplyResources(this.parameterControl0x5051Sub16, "parameterControl0x5051Sub16");
            this.parameterControl0x5051Sub16.Name = "parameterControl0x5051Sub16";
            this.parameterControl0x5051Sub16.ParameterId = "I5051:016";
            this.parameterControl0x5051Sub16.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub71
            // 
            this.parameterControl0x5051Sub71.LabelTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.parameterControl0x5051Sub71.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.TrippleTop;
            resources.ApplyResources(this.parameterControl0x5051Sub71, "parameterControl0x5051Sub71");
            this.parameterControl0x5051Sub71.Name = "parameterControl0x5051Sub71";
            this.parameterControl0x5051Sub71.ParameterId = "I5051:071";
            this.parameterControl0x5051Sub71.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub96
            // 
            this.parameterControl0x5051Sub96.AllowEdit = false;
            this.parameterControl0x5051Sub96.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.TrippleTop;
            resources.ApplyResources(this.parameterControl0x5051Sub96, "parameterControl0x5051Sub96");
            this.parameterControl0x5051Sub96.Name = "parameterControl0x5051Sub96";
            this.parameterControl0x5051Sub96.ParameterId = "I5051:096";
            this.parameterControl0x5051Sub96.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub74
            // 
            this.parameterControl0x5051Sub74.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.TrippleTop;
            resources.ApplyResources(this.parameterControl0x5051Sub74, "parameterControl0x5051Sub74");
            this.parameterControl0x5051Sub74.Name = "parameterControl0x5051Sub74";
            this.parameterControl0x5051Sub74.ParameterId = "I5051:074";
            this.parameterControl0x5051Sub74.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub33
            // 
            this.parameterControl0x5051Sub33.AllowEdit = false;
            this.parameterControl0x5051Sub33.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.TrippleTop;
            resources.ApplyResources(this.parameterControl0x5051Sub33, "parameterControl0x5051Sub33");
            this.parameterControl0x5051Sub33.Name = "parameterControl0x5051Sub33";
            this.parameterControl0x5051Sub33.ParameterId = "I5051:033";
            this.parameterControl0x5051Sub33.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x5051Sub33.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // parameterControl0x5051Sub70
            // 
            this.parameterControl0x5051Sub70.LabelTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.parameterControl0x5051Sub70.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.TrippleTop;
            resources.ApplyResources(this.parameterControl0x5051Sub70, "parameterControl0x5051Sub70");
            this.parameterControl0x5051Sub70.Name = "parameterControl0x5051Sub70";
            this.parameterControl0x5051Sub70.ParameterId = "I5051:070";
            this.parameterControl0x5051Sub70.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = Resource.Signal_flow_switch_Lb_70x55;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Diameter_calculation_1450x500;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // parameterValueComponent0x5051Sub65
            // 
            this.parameterValueComponent0x5051Sub65.ParameterId = "I5051:65";
            this.parameterValueComponent0x5051Sub65.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x5051Sub65.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x5051Sub65_ParameterResultNotified);
            // 
            // parameterValueComponent0x5020Sub22
            // 
            this.parameterValueComponent0x5020Sub22.ParameterId = "I5020:22";
            this.parameterValueComponent0x5020Sub22.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x5020Sub22.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x5020Sub22_ParameterResultNotified);
            // 
            // parameterValueComponent0x5051Sub69
            // 
            this.parameterValueComponent0x5051Sub69.ParameterId = "I5051:69";
            this.parameterValueComponent0x5051Sub69.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x5051Sub69.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x5051Sub69_ParameterResultNotified);
            // 
            // parameterValueComponent0x5050Sub10
            // 
            this.parameterValueComponent0x5050Sub10.ParameterId = "I5050:10";
            this.parameterValueComponent0x5050Sub10.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x5050Sub10.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x5050Sub10_ParameterResultNotified);
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = Resource.Signal_flow_switch_R2b_70x30;
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.TabStop = false;
            // 
            // parameterControl0x5052Sub200
            // 
            this.parameterControl0x5052Sub200.AllowEdit = false;
            this.parameterControl0x5052Sub200.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.TrippleTop;
            this.parameterControl0x5052Sub200.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl0x5052Sub200, "parameterControl0x5052Sub200");
            this.parameterControl0x5052Sub200.Name = "parameterControl0x5052Sub200"; 
            this.parameterControl0x5052Sub200.ParameterId = "I5052:200";
            this.parameterControl0x5052Sub200.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x5052Sub200.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // ledControl0x5050Sub110Bit17_1
            // 
            this.ledControl0x5050Sub110Bit17_1.BitExpression = null;
            this.ledControl0x5050Sub110Bit17_1.BitIndex = 17;
            resources.ApplyResources(this.ledControl0x5050Sub110Bit17_1, "ledControl0x5050Sub110Bit17_1");
            this.ledControl0x5050Sub110Bit17_1.Name = "ledControl0x5050Sub110Bit17_1";
            this.ledControl0x5050Sub110Bit17_1.ParameterId = "I5050:110";
            this.ledControl0x5050Sub110Bit17_1.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl0x5050Sub110Bit17_1.TextAlignment = Lanrovel.Gui.ParameterToolbox.Alignment.Right;
            // 
            // parameterControl0x5052Sub201
            // 
            this.parameterControl0x5052Sub201.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.TrippleTop;
            resources.ApplyResources(this.parameterControl0x5052Sub201, "parameterControl0x5052Sub201");
            this.parameterControl0x5052Sub201.Name = "parameterControl0x5052Sub201";
            this.parameterControl0x5052Sub201.ParameterId = "I5052:201";
            this.parameterControl0x5052Sub201.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterValueComponent0x5050Sub110
            // 
            this.parameterValueComponent0x5050Sub110.ParameterId = "I5050:110";
            this.parameterValueComponent0x5050Sub110.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x5050Sub110.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x5050Sub110_ParameterResultNotified);
            // 
            // parameterControl0x5052Sub189
            // 
            this.parameterControl0x5052Sub189.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.TrippleTop;
            resources.ApplyResources(this.parameterControl0x5052Sub189, "parameterControl0x5052Sub189");
            this.parameterControl0x5052Sub189.Name = "parameterControl0x5052Sub189";
            this.parameterControl0x5052Sub189.ParameterId = "I5052:189";
            this.parameterControl0x5052Sub189.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub66
            // 
            this.parameterControl0x5051Sub66.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.TrippleTop;
            resources.ApplyResources(this.parameterControl0x5051Sub66, "parameterControl0x5051Sub66");
            this.parameterControl0x5051Sub66.Name = "parameterControl0x5051Sub66";
            this.parameterControl0x5051Sub66.ParameterId = "I5051:66";
            this.parameterControl0x5051Sub66.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl0x5050Sub110Bit23
            // 
            this.ledControl0x5050Sub110Bit23.BitExpression = null;
            this.ledControl0x5050Sub110Bit23.BitIndex = 23;
            resources.ApplyResources(this.ledControl0x5050Sub110Bit23, "ledControl0x5050Sub110Bit23");
            this.ledControl0x5050Sub110Bit23.Name = "ledControl0x5050Sub110Bit23";
            this.ledControl0x5050Sub110Bit23.ParameterId = "I5050:110";
            this.ledControl0x5050Sub110Bit23.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl0x5050Sub110Bit23.TextAlignment = Lanrovel.Gui.ParameterToolbox.Alignment.Right;
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = Resource.Signal_flow_switch_Lb_70x55;
            resources.ApplyResources(this.pictureBox7, "pictureBox7");
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.TabStop = false;
            // 
            // DiameterCalculationDancer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox7);
            this.Controls.Add(this.ledControl0x5050Sub110Bit23);
            this.Controls.Add(this.parameterControl0x5051Sub66);
            this.Controls.Add(this.parameterControl0x5052Sub189);
            this.Controls.Add(this.parameterControl0x5051Sub16);
            this.Controls.Add(this.parameterControl0x5051Sub17);
            this.Controls.Add(this.parameterControl0x5052Sub201);
            this.Controls.Add(this.ledControl0x5050Sub110Bit17_1);
            this.Controls.Add(this.parameterControl0x5052Sub200);
            this.Controls.Add(this.pictureBox6);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.parameterControl0x5020Sub22);
            this.Controls.Add(this.ledControl0x5050Sub110Bit21);
            this.Controls.Add(this.ledControl0x5050Sub110Bit22);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.parameterControl0x5051Sub75);
            this.Controls.Add(this.parameterControl0x5051Sub70);
            this.Controls.Add(this.linkLabelAdaptationCurve);
            this.Controls.Add(this.parameterControl0x5051Sub33);
            this.Controls.Add(this.parameterControl0x5050Sub11);
            this.Controls.Add(this.parameterControl0x5051Sub74);
            this.Controls.Add(this.parameterControl0x5051Sub65);
            this.Controls.Add(this.parameterControl0x5051Sub96);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.parameterControl0x5051Sub71);
            this.Controls.Add(this.parameterControl0x5051Sub67);
            this.Controls.Add(this.linkLabelInterface);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.parameterControl0x2DA4Sub5);
            this.Controls.Add(this.ledControl0x5050Sub10Bit22);
            this.Controls.Add(this.parameterControl0x5020Sub13);
            this.Controls.Add(this.parameterControl0x5051Sub9);
            this.Controls.Add(this.parameterControl0x500BSub11);
            this.Controls.Add(this.parameterControl0x5051Sub69);
            this.Controls.Add(this.pictureBox1);
            this.MinimumSize = new System.Drawing.Size(1460, 500);
            this.Name = "DiameterCalculationDancer";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub75;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub96;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub74;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub33;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub70;
        private System.Windows.Forms.PictureBox pictureBox2;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub71;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub17;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub16;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub10Bit22;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x500BSub11;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub9;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub69;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5020Sub13;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2DA4Sub5;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.LinkLabel linkLabelInterface;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5050Sub11;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5020Sub22;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub67;
        private System.Windows.Forms.PictureBox pictureBox5;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub65;
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x5051Sub65;
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x5020Sub22;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit21;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit22;
        private System.Windows.Forms.LinkLabel linkLabelAdaptationCurve;
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x5051Sub69;
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x5050Sub10;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox6;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5052Sub200;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit17_1;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5052Sub201;
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x5050Sub110;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5052Sub189;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub66;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit23;
        private System.Windows.Forms.PictureBox pictureBox7;
    }
}
