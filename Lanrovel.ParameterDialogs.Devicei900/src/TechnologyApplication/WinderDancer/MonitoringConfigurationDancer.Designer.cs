namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.WinderDancer
{
    using Lanrovel.Gui.ParameterToolbox;

    partial class MonitoringConfigurationDancer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ParameterControl parameterControl0x5052Sub197;
        private ParameterControl parameterControl0x5051Sub073;
        private ParameterControl parameterControl0x5051Sub013;
        private ParameterControl parameterControl0x5051Sub72;
        private ParameterControl parameterControl0x5052Sub195;
        private ParameterControl parameterControl0x5052Sub196;
        private ParameterControl parameterControl0x5052Sub189;
        private LedControl ledControl0x5050Sub110Bit24;
        private LedControl ledControl0x5050Sub10Bit24;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanel1;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanel2;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanel3;
        private LedControl ledControl0x5050Sub110Bit21;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanel4;
        private LedControl ledControl1;
        private ParameterControl parameterControl1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private LedControl ledControl0x5050Sub110Bit26;
        private LedControl ledControl0x5050Sub110Bit25;
        private LedControl ledControl0x5050Sub110Bit28;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanel5;
        private ParameterControl parameterControl0x5051Sub12;
        private System.Windows.Forms.PictureBox pictureBox5;
        private ParameterControl parameterControl0x5051Sub10;
        private ParameterControl parameterControl0x5051Sub38;
        private ParameterControl parameterControl0x5051Sub96;
        private ParameterControl parameterControl0x5051Sub97;
        private ParameterControl parameterControl0x5051Sub16;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitoringConfigurationDancer));
            this.parameterControl0x5052Sub197 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub073 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub013 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub72 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5052Sub195 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5052Sub196 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5052Sub189 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.ledControl0x5050Sub110Bit24 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x5050Sub10Bit24 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.expandablePanel1 = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.expandablePanel2 = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.ledControl0x5050Sub110Bit26 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x5050Sub110Bit25 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x5050Sub110Bit28 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.expandablePanel4 = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.ledControl1 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterControl1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.expandablePanel3 = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.ledControl0x5050Sub110Bit21 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.expandablePanel5 = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.parameterControl0x5051Sub96 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub16 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub38 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub12 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub97 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5051Sub10 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.expandablePanel1.SuspendLayout();
            this.expandablePanel2.SuspendLayout();
            this.expandablePanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.expandablePanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.expandablePanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.SuspendLayout();
            // 
            // parameterControl0x5052Sub197
            // 
            resources.ApplyResources(this.parameterControl0x5052Sub197, "parameterControl0x5052Sub197");
            this.parameterControl0x5052Sub197.Name = "parameterControl0x5052Sub197";
            this.parameterControl0x5052Sub197.ParameterId = "I5052:197";
            this.parameterControl0x5052Sub197.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub073
            // 
            this.parameterControl0x5051Sub073.LanrovelLayout = Lanrovel.Gui.GraphicsToolbox.LanrovelLayoutType.InCell;
            resources.ApplyResources(this.parameterControl0x5051Sub073, "parameterControl0x5051Sub073");
            this.parameterControl0x5051Sub073.Name = "parameterControl0x5051Sub073";
            this.parameterControl0x5051Sub073.ParameterId = "I5051:73";
            this.parameterControl0x5051Sub073.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub013
            // 
            resources.ApplyResources(this.parameterControl0x5051Sub013, "parameterControl0x5051Sub013");
            this.parameterControl0x5051Sub013.Name = "parameterControl0x5051Sub013";
            this.parameterControl0x5051Sub013.ParameterId = "I5051:013";
            this.parameterControl0x5051Sub013.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub72
            // 
            resources.ApplyResources(this.parameterControl0x5051Sub72, "parameterControl0x5051Sub72");
            this.parameterControl0x5051Sub72.Name = "parameterControl0x5051Sub72";
            this.parameterControl0x5051Sub72.ParameterId = "I5051:72";
            this.parameterControl0x5051Sub72.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5052Sub195
            // 
            resources.ApplyResources(this.parameterControl0x5052Sub195, "parameterControl0x5052Sub195");
            this.parameterControl0x5052Sub195.Name = "parameterControl0x5052Sub195";
            this.parameterControl0x5052Sub195.ParameterId = "I5052:195";
            this.parameterControl0x5052Sub195.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5052Sub196
            // 
            resources.ApplyResources(this.parameterControl0x5052Sub196, "parameterControl0x5052Sub196");
            this.parameterControl0x5052Sub196.Name = "parameterControl0x5052Sub196";
            this.parameterControl0x5052Sub196.ParameterId = "I5052:196";
            this.parameterControl0x5052Sub196.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5052Sub189
            // 
            this.parameterControl0x5052Sub189.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x5052Sub189, "parameterControl0x5052Sub189");
            this.parameterControl0x5052Sub189.Name = "parameterControl0x5052Sub189";
            this.parameterControl0x5052Sub189.ParameterId = "I5052:189";
            this.parameterControl0x5052Sub189.ParameterMonitor = this.parameterMonitorComponent;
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
            // expandablePanel1
            // 
            this.expandablePanel1.Controls.Add(this.ledControl0x5050Sub110Bit24);
            this.expandablePanel1.Controls.Add(this.ledControl0x5050Sub10Bit24);
            this.expandablePanel1.Controls.Add(this.parameterControl0x5051Sub073);
            this.expandablePanel1.Controls.Add(this.parameterControl0x5051Sub72);
            resources.ApplyResources(this.expandablePanel1, "expandablePanel1");
            this.expandablePanel1.ExpandedHeight = 95;
            this.expandablePanel1.Name = "expandablePanel1";
            // 
            // expandablePanel2
            // 
            this.expandablePanel2.Controls.Add(this.ledControl0x5050Sub110Bit26);
            this.expandablePanel2.Controls.Add(this.ledControl0x5050Sub110Bit25);
            this.expandablePanel2.Controls.Add(this.ledControl0x5050Sub110Bit28);
            this.expandablePanel2.Controls.Add(this.parameterControl0x5052Sub197);
            this.expandablePanel2.Controls.Add(this.parameterControl0x5052Sub195);
            this.expandablePanel2.Controls.Add(this.parameterControl0x5052Sub196);
            this.expandablePanel2.Controls.Add(this.parameterControl0x5052Sub189);
            this.expandablePanel2.Controls.Add(this.expandablePanel4);
            this.expandablePanel2.Controls.Add(this.pictureBox2);
            resources.ApplyResources(this.expandablePanel2, "expandablePanel2");
            this.expandablePanel2.ExpandedHeight = 350;
            this.expandablePanel2.Name = "expandablePanel2";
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
            // ledControl0x5050Sub110Bit25
            // 
            this.ledControl0x5050Sub110Bit25.BitExpression = null;
            this.ledControl0x5050Sub110Bit25.BitIndex = 25;
            resources.ApplyResources(this.ledControl0x5050Sub110Bit25, "ledControl0x5050Sub110Bit25");
            this.ledControl0x5050Sub110Bit25.Name = "ledControl0x5050Sub110Bit25";
            this.ledControl0x5050Sub110Bit25.ParameterId = "I5050:110";
            this.ledControl0x5050Sub110Bit25.ParameterMonitor = this.parameterMonitorComponent;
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
            // expandablePanel4
            // 
            this.expandablePanel4.Controls.Add(this.ledControl1);
            this.expandablePanel4.Controls.Add(this.parameterControl1);
            this.expandablePanel4.Controls.Add(this.pictureBox3);
            this.expandablePanel4.ExpandedHeight = 385;
            resources.ApplyResources(this.expandablePanel4, "expandablePanel4");
            this.expandablePanel4.Name = "expandablePanel4";
            // 
            // ledControl1
            // 
            this.ledControl1.BitExpression = null;
            this.ledControl1.BitIndex = 21;
            resources.ApplyResources(this.ledControl1, "ledControl1");
            this.ledControl1.Name = "ledControl1";
            this.ledControl1.ParameterId = "I5050:110";
            this.ledControl1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl1
            // 
            this.parameterControl1.AllowEdit = false;
            resources.ApplyResources(this.parameterControl1, "parameterControl1");
            this.parameterControl1.Name = "parameterControl1";
            this.parameterControl1.ParameterId = "I5051:014";
            this.parameterControl1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBox3
            // 
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Dancer_position_1175x325;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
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
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Diameter_1175x175;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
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
            this.expandablePanel5.ExpandedHeight = 420;
            this.expandablePanel5.Name = "expandablePanel5";
            // 
            // parameterControl0x5051Sub96
            // 
            this.parameterControl0x5051Sub96.AllowEdit = false;
            this.parameterControl0x5051Sub96.LanrovelLayout = Lanrovel.Gui.GraphicsToolbox.LanrovelLayoutType.InGroupBox;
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
            this.parameterControl0x5051Sub16.LanrovelLayout = Lanrovel.Gui.GraphicsToolbox.LanrovelLayoutType.InGroupBox;
            resources.ApplyResources(this.parameterControl0x5051Sub16, "parameterControl0x5051Sub16");
            this.parameterControl0x5051Sub16.Name = "parameterControl0x5051Sub16";
            this.parameterControl0x5051Sub16.ParameterId = "I5051:16";
            this.parameterControl0x5051Sub16.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub38
            // 
            this.parameterControl0x5051Sub38.AllowEdit = false;
            this.parameterControl0x5051Sub38.LanrovelLayout = Lanrovel.Gui.GraphicsToolbox.LanrovelLayoutType.InGroupBox;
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
            this.parameterControl0x5051Sub12.LanrovelLayout = Lanrovel.Gui.GraphicsToolbox.LanrovelLayoutType.InGroupBox;
            this.parameterControl0x5051Sub12.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl0x5051Sub12, "parameterControl0x5051Sub12");
            this.parameterControl0x5051Sub12.Name = "parameterControl0x5051Sub12";
            this.parameterControl0x5051Sub12.ParameterId = "I5051:12";
            this.parameterControl0x5051Sub12.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x5051Sub12.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // parameterControl0x5051Sub97
            // 
            this.parameterControl0x5051Sub97.LanrovelLayout = Lanrovel.Gui.GraphicsToolbox.LanrovelLayoutType.InGroupBox;
            resources.ApplyResources(this.parameterControl0x5051Sub97, "parameterControl0x5051Sub97");
            this.parameterControl0x5051Sub97.Name = "parameterControl0x5051Sub97";
            this.parameterControl0x5051Sub97.ParameterId = "I5051:97";
            this.parameterControl0x5051Sub97.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub10
            // 
            this.parameterControl0x5051Sub10.AllowEdit = false;
            this.parameterControl0x5051Sub10.LanrovelLayout = Lanrovel.Gui.GraphicsToolbox.LanrovelLayoutType.InGroupBox;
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
            // MonitoringConfigurationDancer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expandablePanel5);
            this.Controls.Add(this.expandablePanel3);
            this.Controls.Add(this.expandablePanel2);
            this.Controls.Add(this.expandablePanel1);
            this.MinimumSize = new System.Drawing.Size(1000, 1075);
            this.Name = "MonitoringConfigurationDancer";
            this.Controls.SetChildIndex(this.expandablePanel1, 0);
            this.Controls.SetChildIndex(this.expandablePanel2, 0);
            this.Controls.SetChildIndex(this.expandablePanel3, 0);
            this.Controls.SetChildIndex(this.expandablePanel5, 0);
            this.expandablePanel1.ResumeLayout(false);
            this.expandablePanel2.ResumeLayout(false);
            this.expandablePanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.expandablePanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.expandablePanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
