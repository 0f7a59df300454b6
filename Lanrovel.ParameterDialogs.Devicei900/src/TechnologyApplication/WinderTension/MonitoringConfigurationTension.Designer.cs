namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.WinderTension
{
    partial class MonitoringConfigurationTension
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        /// <summary>
        /// required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitoringConfigurationTension));
            this.expandablePanel5 = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.parameterControl0x5051Sub96 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub16 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub38 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub12 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub97 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub10 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.expandablePanel3 = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.ledControl0x5050Sub110Bit21 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterControl0x5051Sub013 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.expandablePanel1 = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.ledControl0x5050Sub110Bit24 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x5050Sub10Bit24 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterControl0x5051Sub72 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.expandablePanel2 = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.parameterControl0x5051Sub96_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.textBoxSpeedLimitation = new System.Windows.Forms.TextBox();
            this.parameterControl0x5051sub34_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub9 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub12_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub37 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub35 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub14 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.ledControl0x5050Sub110Bit28 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.parameterValueComponent0x5051Sub14 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x5051Sub12 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x5051Sub96 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.expandablePanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.expandablePanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.expandablePanel1.SuspendLayout();
            this.expandablePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // expandablePanel5
            // 
            this.expandablePanel5.Controls.Add(this.parameterControl0x5051Sub96);
            this.expandablePanel5.Controls.Add(this.parameterControl0x5051Sub16);
            this.expandablePanel5.Controls.Add(this.parameterControl0x5051Sub38);
            this.expandablePanel5.Controls.Add(this.parameterControl0x5051Sub12);
            this.expandablePanel5.Controls.Add(this.parameterControl0x5051Sub97);
            this.expandablePanel5.Controls.Add(this.parameterControl0x5051Sub10);
            this.expandablePanel5.Controls.Add(this.pictureBox5);
            resources.ApplyResources(this.expandablePanel5, "expandablePanel5");
            this.expandablePanel5.ExpandedHeight = 425;
            this.expandablePanel5.Name = "expandablePanel5";
            // 
            // parameterControl0x5051Sub96
            // 
            this.parameterControl0x5051Sub96.AllowEdit = false;
            this.parameterControl0x5051Sub96.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl.LayoutType.geo_160x160__0;
            this.parameterControl0x5051Sub96.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl0x5051Sub96, "parameterControl0x5051Sub96");
            this.parameterControl0x5051Sub96.Name = "parameterControl0x5051Sub96";
            this.parameterControl0x5051Sub96.ParameterId = "I5051:96";
            this.parameterControl0x5051Sub96.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x5051Sub96.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // parameterControl0x5051Sub16
            // 
            this.parameterControl0x5051Sub16.AllowEdit = false;
            this.parameterControl0x5051Sub16.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl.LayoutType.geo_160x160__0;
            resources.ApplyResources(this.parameterControl0x5051Sub16, "parameterControl0x5051Sub16");
            this.parameterControl0x5051Sub16.Name = "parameterControl0x5051Sub16";
            this.parameterControl0x5051Sub16.ParameterId = "I5051:16";
            this.parameterControl0x5051Sub16.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub38
            // 
            this.parameterControl0x5051Sub38.AllowEdit = false;
            this.parameterControl0x5051Sub38.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl.LayoutType.geo_160x160__0;
            this.parameterControl0x5051Sub38.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl0x5051Sub38, "parameterControl0x5051Sub38");
            this.parameterControl0x5051Sub38.Name = "parameterControl0x5051Sub38";
            this.parameterControl0x5051Sub38.ParameterId = "I5051:38";
            this.parameterControl0x5051Sub38.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x5051Sub38.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // parameterControl0x5051Sub12
            // 
            this.parameterControl0x5051Sub12.AllowEdit = false;
            this.parameterControl0x5051Sub12.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl.LayoutType.geo_160x160__0;
            this.parameterControl0x5051Sub12.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl0x5051Sub12, "parameterControl0x5051Sub12");
            this.parameterControl0x5051Sub12.Name = "parameterControl0x5051Sub12";
            this.parameterControl0x5051Sub12.ParameterId = "I5051:12";
            this.parameterControl0x5051Sub12.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x5051Sub12.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // parameterControl0x5051Sub97
            // 
            this.parameterControl0x5051Sub97.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl.LayoutType.geo_160x160__0;
            resources.ApplyResources(this.parameterControl0x5051Sub97, "parameterControl0x5051Sub97");
            this.parameterControl0x5051Sub97.Name = "parameterControl0x5051Sub97";
            this.parameterControl0x5051Sub97.ParameterId = "I5051:97";
            this.parameterControl0x5051Sub97.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub10
            // 
            this.parameterControl0x5051Sub10.AllowEdit = false;
            this.parameterControl0x5051Sub10.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl.LayoutType.geo_160x160__0;
            resources.ApplyResources(this.parameterControl0x5051Sub10, "parameterControl0x5051Sub10");
            this.parameterControl0x5051Sub10.Name = "parameterControl0x5051Sub10";
            this.parameterControl0x5051Sub10.ParameterId = "I5051:10";
            this.parameterControl0x5051Sub10.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Master_velocity_limitation_1175x400;
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            // 
            // expandablePanel3
            // 
            this.expandablePanel3.Controls.Add(this.ledControl0x5050Sub110Bit21);
            this.expandablePanel3.Controls.Add(this.parameterControl0x5051Sub013);
            this.expandablePanel3.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.expandablePanel3, "expandablePanel3");
            this.expandablePanel3.ExpandedHeight = 195;
            this.expandablePanel3.Name = "expandablePanel3";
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
            // parameterControl0x5051Sub013
            // 
            resources.ApplyResources(this.parameterControl0x5051Sub013, "parameterControl0x5051Sub013");
            this.parameterControl0x5051Sub013.Name = "parameterControl0x5051Sub013";
            this.parameterControl0x5051Sub013.ParameterId = "I5051:013";
            this.parameterControl0x5051Sub013.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Diameter_1175x175;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // expandablePanel1
            // 
            this.expandablePanel1.Controls.Add(this.ledControl0x5050Sub110Bit24);
            this.expandablePanel1.Controls.Add(this.ledControl0x5050Sub10Bit24);
            this.expandablePanel1.Controls.Add(this.parameterControl0x5051Sub72);
            resources.ApplyResources(this.expandablePanel1, "expandablePanel1");
            this.expandablePanel1.ExpandedHeight = 95;
            this.expandablePanel1.Name = "expandablePanel1";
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
            // ledControl0x5050Sub10Bit24
            // 
            this.ledControl0x5050Sub10Bit24.BitExpression = null;
            this.ledControl0x5050Sub10Bit24.BitIndex = 24;
            resources.ApplyResources(this.ledControl0x5050Sub10Bit24, "ledControl0x5050Sub10Bit24");
            this.ledControl0x5050Sub10Bit24.Name = "ledControl0x5050Sub10Bit24";
            this.ledControl0x5050Sub10Bit24.ParameterId = "I5050:10";
            this.ledControl0x5050Sub10Bit24.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub72
            // 
            resources.ApplyResources(this.parameterControl0x5051Sub72, "parameterControl0x5051Sub72");
            this.parameterControl0x5051Sub72.Name = "parameterControl0x5051Sub72";
            this.parameterControl0x5051Sub72.ParameterId = "I5051:72";
            this.parameterControl0x5051Sub72.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // expandablePanel2
            // 
            this.expandablePanel2.Controls.Add(this.label2);
            this.expandablePanel2.Controls.Add(this.label1);
            this.expandablePanel2.Controls.Add(this.parameterControl0x5051Sub96_1);
            this.expandablePanel2.Controls.Add(this.textBoxSpeedLimitation);
            this.expandablePanel2.Controls.Add(this.parameterControl0x5051sub34_1);
            this.expandablePanel2.Controls.Add(this.parameterControl0x5051Sub9);
            this.expandablePanel2.Controls.Add(this.parameterControl0x5051Sub12_1);
            this.expandablePanel2.Controls.Add(this.parameterControl0x5051Sub37);
            this.expandablePanel2.Controls.Add(this.parameterControl0x5051Sub35);
            this.expandablePanel2.Controls.Add(this.parameterControl0x5051Sub14);
            this.expandablePanel2.Controls.Add(this.ledControl0x5050Sub110Bit28);
            this.expandablePanel2.Controls.Add(this.pictureBox2);
            resources.ApplyResources(this.expandablePanel2, "expandablePanel2");
            this.expandablePanel2.ExpandedHeight = 400;
            this.expandablePanel2.Name = "expandablePanel2";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // parameterControl0x5051Sub96_1
            // 
            this.parameterControl0x5051Sub96_1.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x5051Sub96_1, "parameterControl0x5051Sub96_1");
            this.parameterControl0x5051Sub96_1.Name = "parameterControl0x5051Sub96_1";
            this.parameterControl0x5051Sub96_1.ParameterId = "I5051:96";
            this.parameterControl0x5051Sub96_1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // textBoxSpeedLimitation
            // 
            resources.ApplyResources(this.textBoxSpeedLimitation, "textBoxSpeedLimitation");
            this.textBoxSpeedLimitation.Name = "textBoxSpeedLimitation";
            this.textBoxSpeedLimitation.ReadOnly = true;
            // 
            // parameterControl0x5051sub34_1
            // 
            this.parameterControl0x5051sub34_1.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x5051sub34_1, "parameterControl0x5051sub34_1");
            this.parameterControl0x5051sub34_1.Name = "parameterControl0x5051sub34_1";
            this.parameterControl0x5051sub34_1.ParameterId = "I5051:34";
            this.parameterControl0x5051sub34_1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub9
            // 
            this.parameterControl0x5051Sub9.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x5051Sub9, "parameterControl0x5051Sub9");
            this.parameterControl0x5051Sub9.Name = "parameterControl0x5051Sub9";
            this.parameterControl0x5051Sub9.ParameterId = "I5051:009";
            this.parameterControl0x5051Sub9.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub12_1
            // 
            this.parameterControl0x5051Sub12_1.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x5051Sub12_1, "parameterControl0x5051Sub12_1");
            this.parameterControl0x5051Sub12_1.Name = "parameterControl0x5051Sub12_1";
            this.parameterControl0x5051Sub12_1.ParameterId = "I5051:12";
            this.parameterControl0x5051Sub12_1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub37
            // 
            this.parameterControl0x5051Sub37.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x5051Sub37, "parameterControl0x5051Sub37");
            this.parameterControl0x5051Sub37.Name = "parameterControl0x5051Sub37";
            this.parameterControl0x5051Sub37.ParameterId = "I5051:37";
            this.parameterControl0x5051Sub37.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub35
            // 
            this.parameterControl0x5051Sub35.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x5051Sub35, "parameterControl0x5051Sub35");
            this.parameterControl0x5051Sub35.Name = "parameterControl0x5051Sub35";
            this.parameterControl0x5051Sub35.ParameterId = "I5051:35";
            this.parameterControl0x5051Sub35.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub14
            // 
            resources.ApplyResources(this.parameterControl0x5051Sub14, "parameterControl0x5051Sub14");
            this.parameterControl0x5051Sub14.Name = "parameterControl0x5051Sub14";
            this.parameterControl0x5051Sub14.ParameterId = "I5051:14";
            this.parameterControl0x5051Sub14.ParameterMonitor = this.parameterMonitorComponent;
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
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Speed_limitation_1175x380;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // parameterValueComponent0x5051Sub14
            // 
            this.parameterValueComponent0x5051Sub14.ParameterId = "I5051:14";
            this.parameterValueComponent0x5051Sub14.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x5051Sub14.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x5051Sub14_ParameterResultNotified);
            // 
            // parameterValueComponent0x5051Sub12
            // 
            this.parameterValueComponent0x5051Sub12.ParameterId = "I5051:12";
            this.parameterValueComponent0x5051Sub12.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x5051Sub12.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent5051Sub12_ParameterResultNotified);
            // 
            // parameterValueComponent0x5051Sub96
            // 
            this.parameterValueComponent0x5051Sub96.ParameterId = "I5051:96";
            this.parameterValueComponent0x5051Sub96.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x5051Sub96.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x5051Sub96_ParameterResultNotified);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expandablePanel5);
            this.Controls.Add(this.expandablePanel3);
            this.Controls.Add(this.expandablePanel2);
            this.Controls.Add(this.expandablePanel1);
            this.MinimumSize = new System.Drawing.Size(1000, 1120);
            this.Name = "MonitoringConfigurationTension";
            this.Controls.SetChildIndex(this.expandablePanel1, 0);
            this.Controls.SetChildIndex(this.expandablePanel2, 0);
            this.Controls.SetChildIndex(this.expandablePanel3, 0);
            this.Controls.SetChildIndex(this.expandablePanel5, 0);
            this.expandablePanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.expandablePanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.expandablePanel1.ResumeLayout(false);
            this.expandablePanel2.ResumeLayout(false);
            this.expandablePanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private GuiToolbox.ExpandablePanel expandablePanel5;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit21;
        private GuiToolbox.ExpandablePanel expandablePanel3;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub013;
        private GuiToolbox.ExpandablePanel expandablePanel1;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit24;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub10Bit24;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub72;
        private GuiToolbox.ExpandablePanel expandablePanel2;
        private Gui.ParameterToolbox.LedControl ledControl0x5050Sub110Bit28;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub14;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub35;
        private System.Windows.Forms.PictureBox pictureBox2;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub37;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051sub34_1;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub9;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub12_1;
        private System.Windows.Forms.TextBox textBoxSpeedLimitation;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub96;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub16;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub38;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub12;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub97;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub10;
        private System.Windows.Forms.PictureBox pictureBox5;
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x5051Sub14;
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x5051Sub12;
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x5051Sub96;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5051Sub96_1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
    }
}
