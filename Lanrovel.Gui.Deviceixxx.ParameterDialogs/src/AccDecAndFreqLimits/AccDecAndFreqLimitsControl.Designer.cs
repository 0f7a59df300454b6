using Lanrovel.Gui.ParameterToolbox;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AccDecAndFreqLimits
{
	partial class AccDecAndFreqLimitsControl
	{
		#region Windows peripheral coding
    
		private System.ComponentModel.IContainer components = null;
	
		/// <summary>
		/// Clean up any resources used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}
	
		/// <summary>
		/// Required method for Designer support. 
		/// Do not change the contents of this method in the code editor!
		/// </summary>
		void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccDecAndFreqLimitsControl));
            this.parCtrl_2918 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl_2917 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl4 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl3 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl2 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl1 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBoxI2838_1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.parCtrl_2631_2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl_2915 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl_2916 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl_2B0E_0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl_2B0B_0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelAccelerationTime = new System.Windows.Forms.Label();
            this.labelDecelerationTime = new System.Windows.Forms.Label();
            this.parCtrl_291A = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl_4021_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl_291C = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl_2919 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl_4021_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.ledControl1 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl2 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl3 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl4 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.parCtrl_2631_039 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label10 = new System.Windows.Forms.Label();
            this.parCtrl_291B = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label11 = new System.Windows.Forms.Label();
            this.parameterValueComponent_6041_000 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent_4020_001 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent_401F_003 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent_2DB8_002 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent_2B0E_000 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent_291B_000 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxI2838_1)).BeginInit();
            this.SuspendLayout();
            // 
            // parCtrl_2918
            // 
            this.parCtrl_2918.LanrovelLayout = LanrovelLayoutType.SelectionListWithLabelOfMinimalAndMaximalValue;
            resources.ApplyResources(this.parCtrl_2918, "parCtrl_2918");
            this.parCtrl_2918.Name = "parCtrl_2918";
            this.parCtrl_2918.ParameterId = "I2918";
            this.parCtrl_2918.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl_2917
            // 
            this.parCtrl_2917.LanrovelLayout = LanrovelLayoutType.NumberDropDown;
            resources.ApplyResources(this.parCtrl_2917, "parCtrl_2917");
            this.parCtrl_2917.Name = "parCtrl_2917";
            this.parCtrl_2917.ParameterId = "I2917";
            this.parCtrl_2917.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // referenceNumberControl4
            // 
            resources.ApplyResources(this.referenceNumberControl4, "referenceNumberControl4");
            this.referenceNumberControl4.Name = "referenceNumberControl4";
            this.referenceNumberControl4.ReferenceNumber = 4;
            // 
            // referenceNumberControl3
            // 
            resources.ApplyResources(this.referenceNumberControl3, "referenceNumberControl3");
            this.referenceNumberControl3.Name = "referenceNumberControl3";
            this.referenceNumberControl3.ReferenceNumber = 3;
            // 
            // referenceNumberControl2
            // 
            resources.ApplyResources(this.referenceNumberControl2, "referenceNumberControl2");
            this.referenceNumberControl2.Name = "referenceNumberControl2";
            this.referenceNumberControl2.ReferenceNumber = 2;
            // 
            // referenceNumberControl1
            // 
            resources.ApplyResources(this.referenceNumberControl1, "referenceNumberControl1");
            this.referenceNumberControl1.Name = "referenceNumberControl1";
            this.referenceNumberControl1.ReferenceNumber = 1;
            // 
            // label5
            // 
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.label5.UseCompatibleTextRendering = true;
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.label3.UseCompatibleTextRendering = true;
            // 
            // pictureBoxI2838_1
            // 
            this.pictureBoxI2838_1.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.frequency_limits_700x600;
            resources.ApplyResources(this.pictureBoxI2838_1, "pictureBoxI2838_1");
            this.pictureBoxI2838_1.Name = "pictureBoxI2838_1";
            this.pictureBoxI2838_1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // parCtrl_2631_2
            // 
            this.parCtrl_2631_2.LanrovelLayout = LanrovelLayoutType.Link;
            resources.ApplyResources(this.parCtrl_2631_2, "parCtrl_2631_2");
            this.parCtrl_2631_2.Name = "parCtrl_2631_2";
            this.parCtrl_2631_2.ParameterId = "I2631:2";
            this.parCtrl_2631_2.ParameterMonitor = this.parameterMonitorComponent;
            this.parCtrl_2631_2.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // parCtrl_2915
            // 
            this.parCtrl_2915.LanrovelLayout = LanrovelLayoutType.SelectionListWithLabelOfMinimalAndMaximalValueAndUnit;
            resources.ApplyResources(this.parCtrl_2915, "parCtrl_2915");
            this.parCtrl_2915.Name = "parCtrl_2915";
            this.parCtrl_2915.ParameterId = "I2915";
            this.parCtrl_2915.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl_2916
            // 
            this.parCtrl_2916.LanrovelLayout = LanrovelLayoutType.SelectionListWithLabelOfMinimalAndMaximalValueAndUnit;
            resources.ApplyResources(this.parCtrl_2916, "parCtrl_2916");
            this.parCtrl_2916.Name = "parCtrl_2916";
            this.parCtrl_2916.ParameterId = "I2916";
            this.parCtrl_2916.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl_2B0E_0
            // 
            this.parCtrl_2B0E_0.LanrovelLayout = LanrovelLayoutType.Display;
            resources.ApplyResources(this.parCtrl_2B0E_0, "parCtrl_2B0E_0");
            this.parCtrl_2B0E_0.Name = "parCtrl_2B0E_0";
            this.parCtrl_2B0E_0.ParameterId = "I2B0E:0";
            this.parCtrl_2B0E_0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl_2B0B_0
            // 
            this.parCtrl_2B0B_0.LanrovelLayout = LanrovelLayoutType.Display;
            resources.ApplyResources(this.parCtrl_2B0B_0, "parCtrl_2B0B_0");
            this.parCtrl_2B0B_0.Name = "parCtrl_2B0B_0";
            this.parCtrl_2B0B_0.ParameterId = "I2B0B:0";
            this.parCtrl_2B0B_0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelAccelerationTime
            // 
            resources.ApplyResources(this.labelAccelerationTime, "labelAccelerationTime");
            this.labelAccelerationTime.Name = "labelAccelerationTime";
            // 
            // labelDecelerationTime
            // 
            resources.ApplyResources(this.labelDecelerationTime, "labelDecelerationTime");
            this.labelDecelerationTime.Name = "labelDecelerationTime";
            // 
            // parCtrl_291A
            // 
            this.parCtrl_291A.LanrovelLayout = LanrovelLayoutType.SelectionListWithLabelOfMinimalAndMaximalValue;
            resources.ApplyResources(this.parCtrl_291A, "parCtrl_291A");
            this.parCtrl_291A.Name = "parCtrl_291A";
            this.parCtrl_291A.ParameterId = "I291A";
            this.parCtrl_291A.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl_4021_002
            // 
            this.parCtrl_4021_002.LanrovelLayout = LanrovelLayoutType.SelectionListWithLabelOfMinimalAndMaximalValue;
            resources.ApplyResources(this.parCtrl_4021_002, "parCtrl_4021_002");
            this.parCtrl_4021_002.Name = "parCtrl_4021_002";
            this.parCtrl_4021_002.ParameterId = "I4021:2";
            this.parCtrl_4021_002.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl_291C
            // 
            this.parCtrl_291C.LanrovelLayout = LanrovelLayoutType.SelectionListWithLabelOfMinimalAndMaximalValue;
            resources.ApplyResources(this.parCtrl_291C, "parCtrl_291C");
            this.parCtrl_291C.Name = "parCtrl_291C";
            this.parCtrl_291C.ParameterId = "I291C";
            this.parCtrl_291C.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl_2919
            // 
            this.parCtrl_2919.LanrovelLayout = LanrovelLayoutType.SelectionListWithLabelOfMinimalAndMaximalValue;
            resources.ApplyResources(this.parCtrl_2919, "parCtrl_2919");
            this.parCtrl_2919.Name = "parCtrl_2919";
            this.parCtrl_2919.ParameterId = "I2919";
            this.parCtrl_2919.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl_4021_001
            // 
            this.parCtrl_4021_001.LanrovelLayout = LanrovelLayoutType.SelectionListWithLabelOfMinimalAndMaximalValue;
            resources.ApplyResources(this.parCtrl_4021_001, "parCtrl_4021_001");
            this.parCtrl_4021_001.Name = "parCtrl_4021_001";
            this.parCtrl_4021_001.ParameterId = "I4021:1";
            this.parCtrl_4021_001.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl1
            // 
            this.ledControl1.BitExpression = null;
            this.ledControl1.BitIndex = ((uint)(1u));
            resources.ApplyResources(this.ledControl1, "ledControl1");
            this.ledControl1.Name = "ledControl1";
            this.ledControl1.ParameterId = null;
            this.ledControl1.TextRequired = false;
            // 
            // ledControl2
            // 
            this.ledControl2.BitExpression = null;
            this.ledControl2.BitIndex = ((uint)(1u));
            resources.ApplyResources(this.ledControl2, "ledControl2");
            this.ledControl2.Name = "ledControl2";
            this.ledControl2.ParameterId = null;
            this.ledControl2.TextRequired = false;
            // 
            // ledControl3
            // 
            this.ledControl3.BitExpression = null;
            this.ledControl3.BitIndex = ((uint)(1u));
            resources.ApplyResources(this.ledControl3, "ledControl3");
            this.ledControl3.Name = "ledControl3";
            this.ledControl3.ParameterId = null;
            this.ledControl3.TextRequired = false;
            // 
            // ledControl4
            // 
            this.ledControl4.BitExpression = null;
            this.ledControl4.BitIndex = ((uint)(1u));
            resources.ApplyResources(this.ledControl4, "ledControl4");
            this.ledControl4.Name = "ledControl4";
            this.ledControl4.ParameterId = null;
            this.ledControl4.TextRequired = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // parCtrl_2631_039
            // 
            this.parCtrl_2631_039.LanrovelLayout = LanrovelLayoutType.Text;
            resources.ApplyResources(this.parCtrl_2631_039, "parCtrl_2631_039");
            this.parCtrl_2631_039.Name = "parCtrl_2631_039";
            this.parCtrl_2631_039.ParameterId = "I2631:39";
            this.parCtrl_2631_039.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // parCtrl_291B
            // 
            this.parCtrl_291B.LanrovelLayout = LanrovelLayoutType.SelectionListWithLabelOfMinimalAndMaximalValue;
            resources.ApplyResources(this.parCtrl_291B, "parCtrl_291B");
            this.parCtrl_291B.Name = "parCtrl_291B";
            this.parCtrl_291B.ParameterId = "I291B";
            this.parCtrl_291B.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // parameterValueComponent_6041_000
            // 
            this.parameterValueComponent_6041_000.ParameterId = "I6041:0";
            this.parameterValueComponent_6041_000.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_6041_000.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_6041_000_ParameterResultNotified);
            // 
            // parameterValueComponent_4020_001
            // 
            this.parameterValueComponent_4020_001.ParameterId = "I4020:1";
            this.parameterValueComponent_4020_001.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_4020_001.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_4020_001_ParameterResultNotified);
            // 
            // parameterValueComponent_401F_003
            // 
            this.parameterValueComponent_401F_003.ParameterId = "I401F:3";
            this.parameterValueComponent_401F_003.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_401F_003.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_401F_003_ParameterResultNotified);
            // 
            // parameterValueComponent_2DB8_002
            // 
            this.parameterValueComponent_2DB8_002.ParameterId = "I2DB8:2";
            this.parameterValueComponent_2DB8_002.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_2DB8_002.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_2DB8_002_ParameterResultNotified);
            // 
            // parameterValueComponent_2B0E_000
            // 
            this.parameterValueComponent_2B0E_000.ParameterId = "I2B0E:0";
            this.parameterValueComponent_2B0E_000.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_2B0E_000.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_2B0E_000_ParameterResultNotified);
            // 
            // parameterValueComponent_291B_000
            // 
            this.parameterValueComponent_291B_000.ParameterId = "I291B:0";
            this.parameterValueComponent_291B_000.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_291B_000.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_291B_000_ParameterResultNotified);
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label4
            // 
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // AccDecAndFreqLimitsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.parCtrl_291B);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.parCtrl_2631_039);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.ledControl4);
            this.Controls.Add(this.ledControl3);
            this.Controls.Add(this.ledControl2);
            this.Controls.Add(this.ledControl1);
            this.Controls.Add(this.parCtrl_4021_001);
            this.Controls.Add(this.parCtrl_2919);
            this.Controls.Add(this.parCtrl_291C);
            this.Controls.Add(this.parCtrl_4021_002);
            this.Controls.Add(this.parCtrl_291A);
            this.Controls.Add(this.parCtrl_2918);
            this.Controls.Add(this.labelDecelerationTime);
            this.Controls.Add(this.parCtrl_2917);
            this.Controls.Add(this.labelAccelerationTime);
            this.Controls.Add(this.parCtrl_2B0B_0);
            this.Controls.Add(this.parCtrl_2B0E_0);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.referenceNumberControl2);
            this.Controls.Add(this.pictureBoxI2838_1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.parCtrl_2631_2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.referenceNumberControl1);
            this.Controls.Add(this.referenceNumberControl4);
            this.Controls.Add(this.referenceNumberControl3);
            this.Controls.Add(this.parCtrl_2916);
            this.Controls.Add(this.parCtrl_2915);
            this.MinimumSize = new System.Drawing.Size(1270, 960);
            this.Name = "AccDecAndFreqLimitsControl";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxI2838_1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_2631_2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_2915;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBoxI2838_1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_2918;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_2917;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl4;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl3;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_2916;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_2B0E_0;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_2B0B_0;
        private System.Windows.Forms.Label labelAccelerationTime;
        private System.Windows.Forms.Label labelDecelerationTime;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_291A;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_4021_002;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_291C;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_2919;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_4021_001;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl1;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl2;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl3;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_2631_039;
        private System.Windows.Forms.Label label10;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_291B;
        private System.Windows.Forms.Label label11;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_6041_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_4020_001;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_401F_003;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_2DB8_002;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_2B0E_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_291B_000;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;   
	}
}
