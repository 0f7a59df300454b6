namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.QuickStop
{
    using System;
    using System.Drawing;
    using System.Windows;
    using System.ComponentModel;
    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Gui.ParameterToolbox;
    using Lanrovel.GuiToolbox;

    partial class QuickStopCtrl : ParameterDialogBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private ParameterControl parCtrl_2631_3;
        private ParameterControl parCtrl_291C;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label1;
        private ParameterControl parCtrl_2631_2;
        private ParameterControl parCtrl_2631_1;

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
        /// Required method 
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickStopCtrl));
            this.parCtrl_2631_3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl_291C = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label11 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.parCtrl_2631_2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl_2631_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.parameterDialogLabel1 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabel2 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabel3 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabel4 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.parCtrl_2B0E = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl1 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.ledControlI0x2DB8_1_2 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlI0x2DB8_1_1 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlI0x2DB8_1_0 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // parCtrl_2631_3
            // 
            this.parCtrl_2631_3.LanrovelLayout = 1;
            resources.ApplyResources(this.parCtrl_2631_3, "parCtrl_2631_3");
            this.parCtrl_2631_3.Name = "parCtrl_2631_3";
            this.parCtrl_2631_3.ParameterId = "I2631:3";
            this.parCtrl_2631_3.ParameterMonitor = this.parameterMonitorComponent;
            this.parCtrl_2631_3.LinkClicked += new System.EventHandler<System.EventArgs>(this.parCtrl_LinkClicked);
            // 
            // parCtrl_291C
            // 
            resources.ApplyResources(this.parCtrl_291C, "parCtrl_291C");
            this.parCtrl_291C.Name = "parCtrl_291C";
            this.parCtrl_291C.ParameterId = "I291C";
            this.parCtrl_291C.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // parCtrl_2631_2
            // 
            this.parCtrl_2631_2.LanrovelLayout = 1;
            resources.ApplyResources(this.parCtrl_2631_2, "parCtrl_2631_2");
            this.parCtrl_2631_2.Name = "parCtrl_2631_2";
            this.parCtrl_2631_2.ParameterId = "I2631:2";
            this.parCtrl_2631_2.ParameterMonitor = this.parameterMonitorComponent;
            this.parCtrl_2631_2.LinkClicked += new System.EventHandler<System.EventArgs>(this.parCtrl_LinkClicked);
            // 
            // parCtrl_2631_1
            // 
            this.parCtrl_2631_1.LanrovelLayout = 1;
            resources.ApplyResources(this.parCtrl_2631_1, "parCtrl_2631_1");
            this.parCtrl_2631_1.Name = "parCtrl_2631_1";
            this.parCtrl_2631_1.ParameterId = "I2631:1";
            this.parCtrl_2631_1.ParameterMonitor = this.parameterMonitorComponent;
            this.parCtrl_2631_1.LinkClicked += new System.EventHandler<System.EventArgs>(this.parCtrl_LinkClicked);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.Example_6b_Quick_stop_ramp_to_stop_600x4251;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // parameterDialogLabel1
            // 
            resources.ApplyResources(this.parameterDialogLabel1, "parameterDialogLabel1");
            this.parameterDialogLabel1.Name = "parameterDialogLabel1";
            // 
            // parameterDialogLabel2
            // 
            resources.ApplyResources(this.parameterDialogLabel2, "parameterDialogLabel2");
            this.parameterDialogLabel2.Name = "parameterDialogLabel2";
            // 
            // parameterDialogLabel3
            // 
            resources.ApplyResources(this.parameterDialogLabel3, "parameterDialogLabel3");
            this.parameterDialogLabel3.Name = "parameterDialogLabel3";
            // 
            // parameterDialogLabel4
            // 
            resources.ApplyResources(this.parameterDialogLabel4, "parameterDialogLabel4");
            this.parameterDialogLabel4.Name = "parameterDialogLabel4";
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
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // parCtrl_2B0E
            // 
            resources.ApplyResources(this.parCtrl_2B0E, "parCtrl_2B0E");
            this.parCtrl_2B0E.Name = "parCtrl_2B0E";
            this.parCtrl_2B0E.ParameterId = "I2B0E";
            this.parCtrl_2B0E.ParameterMonitor = this.parameterMonitorComponent;
            this.parCtrl_2B0E.LinkClicked += new System.EventHandler<System.EventArgs>(this.parCtrl_LinkClicked);
            // 
            // referenceNumberControl1
            // 
            resources.ApplyResources(this.referenceNumberControl1, "referenceNumberControl1");
            this.referenceNumberControl1.Name = "referenceNumberControl1";
            this.referenceNumberControl1.ReferenceNumber = 1;
            // 
            // ledControlI0x2DB8_1_2
            // 
            this.ledControlI0x2DB8_1_2.BitExpression = null;
            this.ledControlI0x2DB8_1_2.BitIndex = 2;
            resources.ApplyResources(this.ledControlI0x2DB8_1_2, "ledControlI0x2DB8_1_2");
            this.ledControlI0x2DB8_1_2.Name = "ledControlI0x2DB8_1_2";
            this.ledControlI0x2DB8_1_2.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_2.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_2.TextRequired = false;
            // 
            // ledControlI0x2DB8_1_1
            // 
            this.ledControlI0x2DB8_1_1.BitExpression = null;
            this.ledControlI0x2DB8_1_1.BitIndex = 1;
            resources.ApplyResources(this.ledControlI0x2DB8_1_1, "ledControlI0x2DB8_1_1");
            this.ledControlI0x2DB8_1_1.Name = "ledControlI0x2DB8_1_1";
            this.ledControlI0x2DB8_1_1.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_1.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_1.TextRequired = false;
            // 
            // ledControlI0x2DB8_1_0
            // 
            this.ledControlI0x2DB8_1_0.BitExpression = null;
            resources.ApplyResources(this.ledControlI0x2DB8_1_0, "ledControlI0x2DB8_1_0");
            this.ledControlI0x2DB8_1_0.Name = "ledControlI0x2DB8_1_0";
            this.ledControlI0x2DB8_1_0.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_0.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_0.TextRequired = false;
            // 
            // QuickStopCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ledControlI0x2DB8_1_2);
            this.Controls.Add(this.ledControlI0x2DB8_1_1);
            this.Controls.Add(this.ledControlI0x2DB8_1_0);
            this.Controls.Add(this.referenceNumberControl1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.parameterDialogLabel4);
            this.Controls.Add(this.parameterDialogLabel3);
            this.Controls.Add(this.parameterDialogLabel2);
            this.Controls.Add(this.parameterDialogLabel1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.parCtrl_2631_1);
            this.Controls.Add(this.parCtrl_2631_2);
            this.Controls.Add(this.parCtrl_2B0E);
            this.Controls.Add(this.parCtrl_2631_3);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.parCtrl_291C);
            this.MinimumSize = new System.Drawing.Size(1041, 537);
            this.Name = "QuickStopCtrl";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private ParameterDialogLabel parameterDialogLabel1;
        private ParameterDialogLabel parameterDialogLabel2;
        private ParameterDialogLabel parameterDialogLabel3;
        private ParameterDialogLabel parameterDialogLabel4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_2B0E;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl1;
        private LedControl ledControlI0x2DB8_1_2;
        private LedControl ledControlI0x2DB8_1_1;
        private LedControl ledControlI0x2DB8_1_0;

    }
}
