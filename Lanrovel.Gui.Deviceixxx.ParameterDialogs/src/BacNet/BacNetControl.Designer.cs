namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.BacNet
{
    partial class BacNetControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary> 
        private System.ComponentModel.IContainer components = null;


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BacNetControl));
            this.panelTop = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonResetCurrentValues = new System.Windows.Forms.Button();
            this.ledControl0x2330Sub0Val12 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x2330Sub0Val10 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x2330Sub0Val11 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.buttonResetDefaultValues = new System.Windows.Forms.Button();
            this.parameterControl0x233ASub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x233ASub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x233ASub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x233ASub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x233ASub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2332Sub7 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2332Sub6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2338Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2331Sub10 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2331Sub9 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2856Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2335Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2331Sub8 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2331Sub7 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2331Sub6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2331Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2331Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2332Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2331Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2332Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2331Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2332Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2331Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2631_37 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblRunReverseCCW = new System.Windows.Forms.Label();
            this.lblRunForwardCW = new System.Windows.Forms.Label();
            this.lblStartReverseCCW = new System.Windows.Forms.Label();
            this.lblStartForwardCW = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBoxWarning = new System.Windows.Forms.PictureBox();
            this.parameterControl_282B_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.expandablePanelUserObjects = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.buttonSelectUserObject2 = new System.Windows.Forms.Button();
            this.parameterControl0x233CSub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x233CSub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x233CSub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x233CSub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x233CSub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.buttonSelectUserObject1 = new System.Windows.Forms.Button();
            this.parameterControl0x233BSub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x233BSub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x233BSub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x233BSub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x233BSub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.parameterValueComponent0x2330Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.panelTop.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).BeginInit();
            this.expandablePanelUserObjects.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.panel2);
            this.panelTop.Controls.Add(this.parameterControl0x233ASub5);
            this.panelTop.Controls.Add(this.parameterControl0x233ASub4);
            this.panelTop.Controls.Add(this.parameterControl0x233ASub3);
            this.panelTop.Controls.Add(this.parameterControl0x233ASub2);
            this.panelTop.Controls.Add(this.parameterControl0x233ASub1);
            this.panelTop.Controls.Add(this.parameterControl0x2332Sub7);
            this.panelTop.Controls.Add(this.parameterControl0x2332Sub6);
            this.panelTop.Controls.Add(this.parameterControl0x2338Sub1);
            this.panelTop.Controls.Add(this.parameterControl0x2331Sub10);
            this.panelTop.Controls.Add(this.parameterControl0x2331Sub9);
            this.panelTop.Controls.Add(this.parameterControl0x2856Sub1);
            this.panelTop.Controls.Add(this.parameterControl0x2335Sub1);
            this.panelTop.Controls.Add(this.parameterControl0x2331Sub8);
            this.panelTop.Controls.Add(this.parameterControl0x2331Sub7);
            this.panelTop.Controls.Add(this.parameterControl0x2331Sub6);
            this.panelTop.Controls.Add(this.parameterControl0x2331Sub5);
            this.panelTop.Controls.Add(this.parameterControl0x2331Sub4);
            this.panelTop.Controls.Add(this.parameterControl0x2332Sub3);
            this.panelTop.Controls.Add(this.parameterControl0x2331Sub3);
            this.panelTop.Controls.Add(this.parameterControl0x2332Sub2);
            this.panelTop.Controls.Add(this.parameterControl0x2331Sub2);
            this.panelTop.Controls.Add(this.parameterControl0x2332Sub1);
            this.panelTop.Controls.Add(this.parameterControl0x2331Sub1);
            this.panelTop.Controls.Add(this.parameterControl_2631_37);
            this.panelTop.Controls.Add(this.panel1);
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Controls.Add(this.pictureBoxWarning);
            this.panelTop.Controls.Add(this.parameterControl_282B_1);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.buttonResetCurrentValues);
            this.panel2.Controls.Add(this.ledControl0x2330Sub0Val12);
            this.panel2.Controls.Add(this.ledControl0x2330Sub0Val10);
            this.panel2.Controls.Add(this.ledControl0x2330Sub0Val11);
            this.panel2.Controls.Add(this.buttonResetDefaultValues);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.panel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseMove);
            // 
            // buttonResetCurrentValues
            // 
            resources.ApplyResources(this.buttonResetCurrentValues, "buttonResetCurrentValues");
            this.buttonResetCurrentValues.Name = "buttonResetCurrentValues";
            this.toolTip1.SetToolTip(this.buttonResetCurrentValues, resources.GetString("buttonResetCurrentValues.ToolTip"));
            this.buttonResetCurrentValues.UseVisualStyleBackColor = true;
            this.buttonResetCurrentValues.Click += new System.EventHandler(this.buttonResetCurrentValues_Click);
            // 
            // ledControl0x2330Sub0Val12
            // 
            this.ledControl0x2330Sub0Val12.BitExpression = null;
            this.ledControl0x2330Sub0Val12.BitIndex = 20;
            this.ledControl0x2330Sub0Val12.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Yellow;
            resources.ApplyResources(this.ledControl0x2330Sub0Val12, "ledControl0x2330Sub0Val12");
            this.ledControl0x2330Sub0Val12.Name = "ledControl0x2330Sub0Val12";
            this.ledControl0x2330Sub0Val12.ParameterId = null;
            this.ledControl0x2330Sub0Val12.TextAlignment = Lanrovel.Gui.ParameterToolbox.Alignment.Right;
            // 
            // ledControl0x2330Sub0Val10
            // 
            this.ledControl0x2330Sub0Val10.BitExpression = null;
            this.ledControl0x2330Sub0Val10.BitIndex = 20;
            resources.ApplyResources(this.ledControl0x2330Sub0Val10, "ledControl0x2330Sub0Val10");
            this.ledControl0x2330Sub0Val10.Name = "ledControl0x2330Sub0Val10";
            this.ledControl0x2330Sub0Val10.ParameterId = null;
            this.ledControl0x2330Sub0Val10.TextAlignment = Lanrovel.Gui.ParameterToolbox.Alignment.Right;
            // 
            // ledControl0x2330Sub0Val11
            // 
            this.ledControl0x2330Sub0Val11.BitExpression = null;
            this.ledControl0x2330Sub0Val11.BitIndex = 20;
            this.ledControl0x2330Sub0Val11.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Yellow;
            resources.ApplyResources(this.ledControl0x2330Sub0Val11, "ledControl0x2330Sub0Val11");
            this.ledControl0x2330Sub0Val11.Name = "ledControl0x2330Sub0Val11";
            this.ledControl0x2330Sub0Val11.ParameterId = null;
            this.ledControl0x2330Sub0Val11.TextAlignment = Lanrovel.Gui.ParameterToolbox.Alignment.Right;
            // 
            // buttonResetDefaultValues
            // 
            resources.ApplyResources(this.buttonResetDefaultValues, "buttonResetDefaultValues");
            this.buttonResetDefaultValues.Name = "buttonResetDefaultValues";
            this.toolTip2.SetToolTip(this.buttonResetDefaultValues, resources.GetString("buttonResetDefaultValues.ToolTip"));
            this.buttonResetDefaultValues.UseVisualStyleBackColor = true;
            this.buttonResetDefaultValues.Click += new System.EventHandler(this.buttonResetDefaultValues_Click);
            // 
            // parameterControl0x233ASub5
            // 
            this.parameterControl0x233ASub5.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD11;
            resources.ApplyResources(this.parameterControl0x233ASub5, "parameterControl0x233ASub5");
            this.parameterControl0x233ASub5.Name = "parameterControl0x233ASub5";
            this.parameterControl0x233ASub5.ParameterId = "I233A:5";
            this.parameterControl0x233ASub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x233ASub4
            // 
            this.parameterControl0x233ASub4.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD11;
            resources.ApplyResources(this.parameterControl0x233ASub4, "parameterControl0x233ASub4");
            this.parameterControl0x233ASub4.Name = "parameterControl0x233ASub4";
            this.parameterControl0x233ASub4.ParameterId = "I233A:4";
            this.parameterControl0x233ASub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x233ASub3
            // 
            this.parameterControl0x233ASub3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD11;
            resources.ApplyResources(this.parameterControl0x233ASub3, "parameterControl0x233ASub3");
            this.parameterControl0x233ASub3.Name = "parameterControl0x233ASub3";
            this.parameterControl0x233ASub3.ParameterId = "I233A:3";
            this.parameterControl0x233ASub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x233ASub2
            // 
            this.parameterControl0x233ASub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD11;
            resources.ApplyResources(this.parameterControl0x233ASub2, "parameterControl0x233ASub2");
            this.parameterControl0x233ASub2.Name = "parameterControl0x233ASub2";
            this.parameterControl0x233ASub2.ParameterId = "I233A:2";
            this.parameterControl0x233ASub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x233ASub1
            // 
            this.parameterControl0x233ASub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD11;
            resources.ApplyResources(this.parameterControl0x233ASub1, "parameterControl0x233ASub1");
            this.parameterControl0x233ASub1.Name = "parameterControl0x233ASub1";
            this.parameterControl0x233ASub1.ParameterId = "I233A:1";
            this.parameterControl0x233ASub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2332Sub7
            // 
            resources.ApplyResources(this.parameterControl0x2332Sub7, "parameterControl0x2332Sub7");
            this.parameterControl0x2332Sub7.Name = "parameterControl0x2332Sub7";
            this.parameterControl0x2332Sub7.ParameterId = "I2332:7";
            this.parameterControl0x2332Sub7.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2332Sub6
            // 
            resources.ApplyResources(this.parameterControl0x2332Sub6, "parameterControl0x2332Sub6");
            this.parameterControl0x2332Sub6.Name = "parameterControl0x2332Sub6";
            this.parameterControl0x2332Sub6.ParameterId = "I2332:6";
            this.parameterControl0x2332Sub6.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2338Sub1
            // 
            this.parameterControl0x2338Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD11;
            resources.ApplyResources(this.parameterControl0x2338Sub1, "parameterControl0x2338Sub1");
            this.parameterControl0x2338Sub1.Name = "parameterControl0x2338Sub1";
            this.parameterControl0x2338Sub1.ParameterId = "I2338:1";
            this.parameterControl0x2338Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2331Sub10
            // 
            this.parameterControl0x2331Sub10.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD11;
            resources.ApplyResources(this.parameterControl0x2331Sub10, "parameterControl0x2331Sub10");
            this.parameterControl0x2331Sub10.Name = "parameterControl0x2331Sub10";
            this.parameterControl0x2331Sub10.ParameterId = "I2331:10";
            this.parameterControl0x2331Sub10.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2331Sub9
            // 
            this.parameterControl0x2331Sub9.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD11;
            resources.ApplyResources(this.parameterControl0x2331Sub9, "parameterControl0x2331Sub9");
            this.parameterControl0x2331Sub9.Name = "parameterControl0x2331Sub9";
            this.parameterControl0x2331Sub9.ParameterId = "I2331:9";
            this.parameterControl0x2331Sub9.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2856Sub1
            // 
            this.parameterControl0x2856Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD11;
            resources.ApplyResources(this.parameterControl0x2856Sub1, "parameterControl0x2856Sub1");
            this.parameterControl0x2856Sub1.Name = "parameterControl0x2856Sub1";
            this.parameterControl0x2856Sub1.ParameterId = "I2856:1";
            this.parameterControl0x2856Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2335Sub1
            // 
            resources.ApplyResources(this.parameterControl0x2335Sub1, "parameterControl0x2335Sub1");
            this.parameterControl0x2335Sub1.Name = "parameterControl0x2335Sub1";
            this.parameterControl0x2335Sub1.ParameterId = "I2335:1";
            this.parameterControl0x2335Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2331Sub8
            // 
            this.parameterControl0x2331Sub8.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD13;
            resources.ApplyResources(this.parameterControl0x2331Sub8, "parameterControl0x2331Sub8");
            this.parameterControl0x2331Sub8.Name = "parameterControl0x2331Sub8";
            this.parameterControl0x2331Sub8.ParameterId = "I2331:8";
            this.parameterControl0x2331Sub8.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2331Sub7
            // 
            this.parameterControl0x2331Sub7.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD13;
            resources.ApplyResources(this.parameterControl0x2331Sub7, "parameterControl0x2331Sub7");
            this.parameterControl0x2331Sub7.Name = "parameterControl0x2331Sub7";
            this.parameterControl0x2331Sub7.ParameterId = "I2331:7";
            this.parameterControl0x2331Sub7.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2331Sub6
            // 
            this.parameterControl0x2331Sub6.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD13;
            resources.ApplyResources(this.parameterControl0x2331Sub6, "parameterControl0x2331Sub6");
            this.parameterControl0x2331Sub6.Name = "parameterControl0x2331Sub6";
            this.parameterControl0x2331Sub6.ParameterId = "I2331:6";
            this.parameterControl0x2331Sub6.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2331Sub5
            // 
            this.parameterControl0x2331Sub5.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD11;
            resources.ApplyResources(this.parameterControl0x2331Sub5, "parameterControl0x2331Sub5");
            this.parameterControl0x2331Sub5.Name = "parameterControl0x2331Sub5";
            this.parameterControl0x2331Sub5.ParameterId = "I2331:5";
            this.parameterControl0x2331Sub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2331Sub4
            // 
            resources.ApplyResources(this.parameterControl0x2331Sub4, "parameterControl0x2331Sub4");
            this.parameterControl0x2331Sub4.Name = "parameterControl0x2331Sub4";
            this.parameterControl0x2331Sub4.ParameterId = "I2331:4";
            this.parameterControl0x2331Sub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2332Sub3
            // 
            this.parameterControl0x2332Sub3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD4;
            resources.ApplyResources(this.parameterControl0x2332Sub3, "parameterControl0x2332Sub3");
            this.parameterControl0x2332Sub3.Name = "parameterControl0x2332Sub3";
            this.parameterControl0x2332Sub3.ParameterId = "I2332:3";
            this.parameterControl0x2332Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2331Sub3
            // 
            this.parameterControl0x2331Sub3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD11;
            resources.ApplyResources(this.parameterControl0x2331Sub3, "parameterControl0x2331Sub3");
            this.parameterControl0x2331Sub3.Name = "parameterControl0x2331Sub3";
            this.parameterControl0x2331Sub3.ParameterId = "I2331:3";
            this.parameterControl0x2331Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2332Sub2
            // 
            this.parameterControl0x2332Sub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD4;
            resources.ApplyResources(this.parameterControl0x2332Sub2, "parameterControl0x2332Sub2");
            this.parameterControl0x2332Sub2.Name = "parameterControl0x2332Sub2";
            this.parameterControl0x2332Sub2.ParameterId = "I2332:2";
            this.parameterControl0x2332Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2331Sub2
            // 
            this.parameterControl0x2331Sub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD11;
            resources.ApplyResources(this.parameterControl0x2331Sub2, "parameterControl0x2331Sub2");
            this.parameterControl0x2331Sub2.Name = "parameterControl0x2331Sub2";
            this.parameterControl0x2331Sub2.ParameterId = "I2331:2";
            this.parameterControl0x2331Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2332Sub1
            // 
            this.parameterControl0x2332Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD3;
            resources.ApplyResources(this.parameterControl0x2332Sub1, "parameterControl0x2332Sub1");
            this.parameterControl0x2332Sub1.Name = "parameterControl0x2332Sub1";
            this.parameterControl0x2332Sub1.ParameterId = "I2332:1";
            this.parameterControl0x2332Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2331Sub1
            // 
            this.parameterControl0x2331Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD13;
            resources.ApplyResources(this.parameterControl0x2331Sub1, "parameterControl0x2331Sub1");
            this.parameterControl0x2331Sub1.Name = "parameterControl0x2331Sub1";
            this.parameterControl0x2331Sub1.ParameterId = "I2331:1";
            this.parameterControl0x2331Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2631_37
            // 
            this.parameterControl_2631_37.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD11;
            resources.ApplyResources(this.parameterControl_2631_37, "parameterControl_2631_37");
            this.parameterControl_2631_37.Name = "parameterControl_2631_37";
            this.parameterControl_2631_37.ParameterId = "I2631:37";
            this.parameterControl_2631_37.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblRunReverseCCW);
            this.panel1.Controls.Add(this.lblRunForwardCW);
            this.panel1.Controls.Add(this.lblStartReverseCCW);
            this.panel1.Controls.Add(this.lblStartForwardCW);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblRunReverseCCW
            // 
            resources.ApplyResources(this.lblRunReverseCCW, "lblRunReverseCCW");
            this.lblRunReverseCCW.Name = "lblRunReverseCCW";
            // 
            // lblRunForwardCW
            // 
            resources.ApplyResources(this.lblRunForwardCW, "lblRunForwardCW");
            this.lblRunForwardCW.Name = "lblRunForwardCW";
            // 
            // lblStartReverseCCW
            // 
            resources.ApplyResources(this.lblStartReverseCCW, "lblStartReverseCCW");
            this.lblStartReverseCCW.Name = "lblStartReverseCCW";
            // 
            // lblStartForwardCW
            // 
            resources.ApplyResources(this.lblStartForwardCW, "lblStartForwardCW");
            this.lblStartForwardCW.Name = "lblStartForwardCW";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pictureBoxWarning
            // 
            this.pictureBoxWarning.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.message_warning_40x40;
            resources.ApplyResources(this.pictureBoxWarning, "pictureBoxWarning");
            this.pictureBoxWarning.Name = "pictureBoxWarning";
            this.pictureBoxWarning.TabStop = false;
            // 
            // parameterControl_282B_1
            // 
            this.parameterControl_282B_1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD11;
            resources.ApplyResources(this.parameterControl_282B_1, "parameterControl_282B_1");
            this.parameterControl_282B_1.Name = "parameterControl_282B_1";
            this.parameterControl_282B_1.ParameterId = "I282B:1";
            this.parameterControl_282B_1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // expandablePanelUserObjects
            // 
            this.expandablePanelUserObjects.Controls.Add(this.buttonSelectUserObject2);
            this.expandablePanelUserObjects.Controls.Add(this.parameterControl0x233CSub5);
            this.expandablePanelUserObjects.Controls.Add(this.parameterControl0x233CSub4);
            this.expandablePanelUserObjects.Controls.Add(this.parameterControl0x233CSub3);
            this.expandablePanelUserObjects.Controls.Add(this.parameterControl0x233CSub2);
            this.expandablePanelUserObjects.Controls.Add(this.parameterControl0x233CSub1);
            this.expandablePanelUserObjects.Controls.Add(this.buttonSelectUserObject1);
            this.expandablePanelUserObjects.Controls.Add(this.parameterControl0x233BSub5);
            this.expandablePanelUserObjects.Controls.Add(this.parameterControl0x233BSub4);
            this.expandablePanelUserObjects.Controls.Add(this.parameterControl0x233BSub3);
            this.expandablePanelUserObjects.Controls.Add(this.parameterControl0x233BSub2);
            this.expandablePanelUserObjects.Controls.Add(this.parameterControl0x233BSub1);
            resources.ApplyResources(this.expandablePanelUserObjects, "expandablePanelUserObjects");
            this.expandablePanelUserObjects.Name = "expandablePanelUserObjects";
            // 
            // buttonSelectUserObject2
            // 
            resources.ApplyResources(this.buttonSelectUserObject2, "buttonSelectUserObject2");
            this.buttonSelectUserObject2.Name = "buttonSelectUserObject2";
            this.buttonSelectUserObject2.UseVisualStyleBackColor = true;
            this.buttonSelectUserObject2.Click += new System.EventHandler(this.buttonSelectUserObject2_Click);
            // 
            // parameterControl0x233CSub5
            // 
            this.parameterControl0x233CSub5.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD11;
            resources.ApplyResources(this.parameterControl0x233CSub5, "parameterControl0x233CSub5");
            this.parameterControl0x233CSub5.Name = "parameterControl0x233CSub5";
            this.parameterControl0x233CSub5.ParameterId = "I233C:5";
            this.parameterControl0x233CSub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x233CSub4
            // 
            resources.ApplyResources(this.parameterControl0x233CSub4, "parameterControl0x233CSub4");
            this.parameterControl0x233CSub4.Name = "parameterControl0x233CSub4";
            this.parameterControl0x233CSub4.ParameterId = "I233C:4";
            this.parameterControl0x233CSub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x233CSub3
            // 
            this.parameterControl0x233CSub3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD11;
            resources.ApplyResources(this.parameterControl0x233CSub3, "parameterControl0x233CSub3");
            this.parameterControl0x233CSub3.Name = "parameterControl0x233CSub3";
            this.parameterControl0x233CSub3.ParameterId = "I233C:3";
            this.parameterControl0x233CSub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x233CSub2
            // 
            this.parameterControl0x233CSub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD7;
            resources.ApplyResources(this.parameterControl0x233CSub2, "parameterControl0x233CSub2");
            this.parameterControl0x233CSub2.Name = "parameterControl0x233CSub2";
            this.parameterControl0x233CSub2.ParameterId = "I233C:2";
            this.parameterControl0x233CSub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x233CSub1
            // 
            this.parameterControl0x233CSub1.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x233CSub1, "parameterControl0x233CSub1");
            this.parameterControl0x233CSub1.Name = "parameterControl0x233CSub1";
            this.parameterControl0x233CSub1.ParameterId = "I233C:1";
            this.parameterControl0x233CSub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // buttonSelectUserObject1
            // 
            resources.ApplyResources(this.buttonSelectUserObject1, "buttonSelectUserObject1");
            this.buttonSelectUserObject1.Name = "buttonSelectUserObject1";
            this.buttonSelectUserObject1.UseVisualStyleBackColor = true;
            this.buttonSelectUserObject1.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // parameterControl0x233BSub5
            // 
            this.parameterControl0x233BSub5.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD11;
            resources.ApplyResources(this.parameterControl0x233BSub5, "parameterControl0x233BSub5");
            this.parameterControl0x233BSub5.Name = "parameterControl0x233BSub5";
            this.parameterControl0x233BSub5.ParameterId = "I233B:5";
            this.parameterControl0x233BSub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x233BSub4
            // 
            resources.ApplyResources(this.parameterControl0x233BSub4, "parameterControl0x233BSub4");
            this.parameterControl0x233BSub4.Name = "parameterControl0x233BSub4";
            this.parameterControl0x233BSub4.ParameterId = "I233B:4";
            this.parameterControl0x233BSub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x233BSub3
            // 
            this.parameterControl0x233BSub3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD11;
            resources.ApplyResources(this.parameterControl0x233BSub3, "parameterControl0x233BSub3");
            this.parameterControl0x233BSub3.Name = "parameterControl0x233BSub3";
            this.parameterControl0x233BSub3.ParameterId = "I233B:3";
            this.parameterControl0x233BSub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x233BSub2
            // 
            this.parameterControl0x233BSub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.STANDARD7;
            resources.ApplyResources(this.parameterControl0x233BSub2, "parameterControl0x233BSub2");
            this.parameterControl0x233BSub2.Name = "parameterControl0x233BSub2";
            this.parameterControl0x233BSub2.ParameterId = "I233B:2";
            this.parameterControl0x233BSub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x233BSub1
            // 
            this.parameterControl0x233BSub1.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x233BSub1, "parameterControl0x233BSub1");
            this.parameterControl0x233BSub1.Name = "parameterControl0x233BSub1";
            this.parameterControl0x233BSub1.ParameterId = "I233B:1";
            this.parameterControl0x233BSub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // parameterValueComponent0x2330Sub0
            // 
            this.parameterValueComponent0x2330Sub0.ParameterId = "I2330:0";
            this.parameterValueComponent0x2330Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2330Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2330Sub0_ParameterResultNotified);
            // 
            // toolTip2
            // 
            this.toolTip2.ShowAlways = true;
            // 
            // BacNetControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expandablePanelUserObjects);
            this.Controls.Add(this.panelTop);
            this.MinimumSize = new System.Drawing.Size(1135, 775);
            this.Name = "BacNetControl";
            this.panelTop.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).EndInit();
            this.expandablePanelUserObjects.ResumeLayout(false);
            this.ResumeLayout(false);
        }



        #endregion

        private System.Windows.Forms.Panel panelTop;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2631_37;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblRunReverseCCW;
        private System.Windows.Forms.Label lblRunForwardCW;
        private System.Windows.Forms.Label lblStartReverseCCW;
        private System.Windows.Forms.Label lblStartForwardCW;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBoxWarning;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_282B_1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2331Sub10;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2331Sub9;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2856Sub1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2335Sub1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2331Sub8;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2331Sub7;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2331Sub6;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2331Sub5;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2331Sub4;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2332Sub3;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2331Sub3;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2332Sub2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2331Sub2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2332Sub1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2331Sub1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2332Sub7;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2332Sub6;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2338Sub1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x233ASub5;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x233ASub4;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x233ASub3;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x233ASub2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x233ASub1;
        private GuiToolbox.ExpandablePanel expandablePanelUserObjects;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x233BSub5;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x233BSub4;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x233BSub3;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x233BSub2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x233BSub1;
        private System.Windows.Forms.Button buttonSelectUserObject1;
        private System.Windows.Forms.Button buttonSelectUserObject2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x233CSub5;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x233CSub4;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x233CSub3;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x233CSub2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x233CSub1;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x2330Sub0Val10;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x2330Sub0Val12;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x2330Sub0Val11;
        private System.Windows.Forms.Button buttonResetDefaultValues;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonResetCurrentValues;
        private ParameterToolbox.ParameterValueComponent parameterValueComponent0x2330Sub0;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolTip toolTip2;
    }
}
