namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.MotorBrakeControl
{
    partial class MotorBrakeControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MotorBrakeControl));
            this.lblTextSlvc = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.parCtrl_2820_7 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl1 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterDialogLabel1 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabel2 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parCtrl_2634_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterDialogLabel5 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabel_282A_005_6 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabel_2B0B = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabel8 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.pictureBoxDiagramm = new System.Windows.Forms.PictureBox();
            this.parameterDialogLabel_2820_008 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabel10 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.referenceNumberControl2 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parCtrl_2820_3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl3 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parCtrl_2820_2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl4 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterValueComponent_6060 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent();
            this.parameterValueComponent_2820_001 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent();
            this.panelAutomatic = new System.Windows.Forms.Panel();
            this.panelWarning_6060 = new System.Windows.Forms.Panel();
            this.parameterControl_6060_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelWarning = new System.Windows.Forms.Label();
            this.pictureBoxWarning1 = new System.Windows.Forms.PictureBox();
            this.parCtrl_2820_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panel_6060 = new System.Windows.Forms.Panel();
            this.parameterDialogLabel_2820_015_1 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabel_2B0E = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterControl6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl8 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl7 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.panelHorizontal = new System.Windows.Forms.Panel();
            this.parameterControl1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl5 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.radioButtonVertical = new System.Windows.Forms.RadioButton();
            this.parameterDialogLabel4 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.radioButtonHorizontal = new System.Windows.Forms.RadioButton();
            this.panelManual = new System.Windows.Forms.Panel();
            this.parameterDialogLabel3 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterControl4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterDialogLabel6 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterControl_2631_049 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.parCtrl_2820_1_B = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelNoBrake = new System.Windows.Forms.Panel();
            this.parameterControl9 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDiagramm)).BeginInit();
            this.panelAutomatic.SuspendLayout();
            this.panelWarning_6060.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning1)).BeginInit();
            this.panel_6060.SuspendLayout();
            this.panelHorizontal.SuspendLayout();
            this.panelManual.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelNoBrake.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTextSlvc
            // 
            resources.ApplyResources(this.lblTextSlvc, "lblTextSlvc");
            this.lblTextSlvc.Name = "lblTextSlvc";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // parCtrl_2820_7
            // 
            resources.ApplyResources(this.parCtrl_2820_7, "parCtrl_2820_7");
            this.parCtrl_2820_7.Name = "parCtrl_2820_7";
            this.parCtrl_2820_7.ParameterId = "I2820:3";
            this.parCtrl_2820_7.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // referenceNumberControl1
            // 
            resources.ApplyResources(this.referenceNumberControl1, "referenceNumberControl1");
            this.referenceNumberControl1.Name = "referenceNumberControl1";
            this.referenceNumberControl1.ReferenceNumber = 1;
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
            // parCtrl_2634_1
            // 
            this.parCtrl_2634_1.LanrovelLayout = 1;
            this.parCtrl_2634_1.LinkEnabled = true;
            resources.ApplyResources(this.parCtrl_2634_1, "parCtrl_2634_1");
            this.parCtrl_2634_1.Name = "parCtrl_2634_1";
            this.parCtrl_2634_1.ParameterId = "I2634:1";
            this.parCtrl_2634_1.ParameterMonitor = this.parameterMonitorComponent;
            this.parCtrl_2634_1.LinkClicked += new System.EventHandler<System.EventArgs>(this.parCtrl_2634_1_LinkClicked);
            // 
            // parameterDialogLabel5
            // 
            resources.ApplyResources(this.parameterDialogLabel5, "parameterDialogLabel5");
            this.parameterDialogLabel5.Name = "parameterDialogLabel5";
            // 
            // parameterDialogLabel_282A_005_6
            // 
            resources.ApplyResources(this.parameterDialogLabel_282A_005_6, "parameterDialogLabel_282A_005_6");
            this.parameterDialogLabel_282A_005_6.Name = "parameterDialogLabel_282A_005_6";
            // 
            // parameterDialogLabel_2B0B
            // 
            resources.ApplyResources(this.parameterDialogLabel_2B0B, "parameterDialogLabel_2B0B");
            this.parameterDialogLabel_2B0B.Name = "parameterDialogLabel_2B0B";
            // 
            // parameterDialogLabel8
            // 
            resources.ApplyResources(this.parameterDialogLabel8, "parameterDialogLabel8");
            this.parameterDialogLabel8.Name = "parameterDialogLabel8";
            // 
            // pictureBoxDiagramm
            // 
            this.pictureBoxDiagramm.Image = global::Lanrovel.Gui.Common.Resources.Resource.Horizontal___Closing_level_and_holding_load_active_900x650;
            resources.ApplyResources(this.pictureBoxDiagramm, "pictureBoxDiagramm");
            this.pictureBoxDiagramm.Name = "pictureBoxDiagramm";
            this.pictureBoxDiagramm.TabStop = false;
            // 
            // parameterDialogLabel_2820_008
            // 
            resources.ApplyResources(this.parameterDialogLabel_2820_008, "parameterDialogLabel_2820_008");
            this.parameterDialogLabel_2820_008.Name = "parameterDialogLabel_2820_008";
            // 
            // parameterDialogLabel10
            // 
            resources.ApplyResources(this.parameterDialogLabel10, "parameterDialogLabel10");
            this.parameterDialogLabel10.Name = "parameterDialogLabel10";
            // 
            // referenceNumberControl2
            // 
            resources.ApplyResources(this.referenceNumberControl2, "referenceNumberControl2");
            this.referenceNumberControl2.Name = "referenceNumberControl2";
            this.referenceNumberControl2.ReferenceNumber = 2;
            // 
            // parCtrl_2820_3
            // 
            resources.ApplyResources(this.parCtrl_2820_3, "parCtrl_2820_3");
            this.parCtrl_2820_3.Name = "parCtrl_2820_3";
            this.parCtrl_2820_3.ParameterId = "I2820:2";
            this.parCtrl_2820_3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // referenceNumberControl3
            // 
            resources.ApplyResources(this.referenceNumberControl3, "referenceNumberControl3");
            this.referenceNumberControl3.Name = "referenceNumberControl3";
            this.referenceNumberControl3.ReferenceNumber = 3;
            // 
            // parCtrl_2820_2
            // 
            resources.ApplyResources(this.parCtrl_2820_2, "parCtrl_2820_2");
            this.parCtrl_2820_2.Name = "parCtrl_2820_2";
            this.parCtrl_2820_2.ParameterId = "I2820:12";
            this.parCtrl_2820_2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // referenceNumberControl4
            // 
            resources.ApplyResources(this.referenceNumberControl4, "referenceNumberControl4");
            this.referenceNumberControl4.Name = "referenceNumberControl4";
            this.referenceNumberControl4.ReferenceNumber = 4;
            // 
            // parameterValueComponent_6060
            // 
            this.parameterValueComponent_6060.ParameterId = "I6060";
            this.parameterValueComponent_6060.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_6060.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_6060_ParameterResultNotified);
            // 
            // parameterValueComponent_2820_001
            // 
            this.parameterValueComponent_2820_001.ParameterId = "I2820:1";
            this.parameterValueComponent_2820_001.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_2820_001.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_2820_001_ParameterResultNotified);
            // 
            // panelAutomatic
            // 
            this.panelAutomatic.Controls.Add(this.panelWarning_6060);
            this.panelAutomatic.Controls.Add(this.parCtrl_2820_1);
            this.panelAutomatic.Controls.Add(this.panel_6060);
            resources.ApplyResources(this.panelAutomatic, "panelAutomatic");
            this.panelAutomatic.Name = "panelAutomatic";
            // 
            // panelWarning_6060
            // 
            this.panelWarning_6060.Controls.Add(this.parameterControl_6060_000);
            this.panelWarning_6060.Controls.Add(this.labelWarning);
            this.panelWarning_6060.Controls.Add(this.pictureBoxWarning1);
            resources.ApplyResources(this.panelWarning_6060, "panelWarning_6060");
            this.panelWarning_6060.Name = "panelWarning_6060";
            // 
            // parameterControl_6060_000
            // 
            this.parameterControl_6060_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_6060_000, "parameterControl_6060_000");
            this.parameterControl_6060_000.Name = "parameterControl_6060_000";
            this.parameterControl_6060_000.ParameterId = "I6060:0";
            this.parameterControl_6060_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelWarning
            // 
            resources.ApplyResources(this.labelWarning, "labelWarning");
            this.labelWarning.Name = "labelWarning";
            // 
            // pictureBoxWarning1
            // 
            this.pictureBoxWarning1.Image = global::Lanrovel.Gui.Common.Resources.Resource.message_warning_40x40;
            resources.ApplyResources(this.pictureBoxWarning1, "pictureBoxWarning1");
            this.pictureBoxWarning1.Name = "pictureBoxWarning1";
            this.pictureBoxWarning1.TabStop = false;
            // 
            // parCtrl_2820_1
            // 
            this.parCtrl_2820_1.LanrovelLayout = 1;
            resources.ApplyResources(this.parCtrl_2820_1, "parCtrl_2820_1");
            this.parCtrl_2820_1.Name = "parCtrl_2820_1";
            this.parCtrl_2820_1.ParameterId = "I2820:1";
            this.parCtrl_2820_1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panel_6060
            // 
            this.panel_6060.Controls.Add(this.parameterDialogLabel1);
            this.panel_6060.Controls.Add(this.parameterDialogLabel_2820_015_1);
            this.panel_6060.Controls.Add(this.referenceNumberControl1);
            this.panel_6060.Controls.Add(this.parameterDialogLabel_2B0E);
            this.panel_6060.Controls.Add(this.parCtrl_2820_7);
            this.panel_6060.Controls.Add(this.parameterControl6);
            this.panel_6060.Controls.Add(this.parameterDialogLabel10);
            this.panel_6060.Controls.Add(this.parameterControl5);
            this.panel_6060.Controls.Add(this.referenceNumberControl2);
            this.panel_6060.Controls.Add(this.referenceNumberControl8);
            this.panel_6060.Controls.Add(this.parameterDialogLabel_2820_008);
            this.panel_6060.Controls.Add(this.parameterControl2);
            this.panel_6060.Controls.Add(this.referenceNumberControl3);
            this.panel_6060.Controls.Add(this.parameterControl3);
            this.panel_6060.Controls.Add(this.pictureBoxDiagramm);
            this.panel_6060.Controls.Add(this.referenceNumberControl7);
            this.panel_6060.Controls.Add(this.parCtrl_2820_3);
            this.panel_6060.Controls.Add(this.panelHorizontal);
            this.panel_6060.Controls.Add(this.parameterDialogLabel_2B0B);
            this.panel_6060.Controls.Add(this.radioButtonVertical);
            this.panel_6060.Controls.Add(this.parameterDialogLabel8);
            this.panel_6060.Controls.Add(this.parameterDialogLabel4);
            this.panel_6060.Controls.Add(this.parameterDialogLabel_282A_005_6);
            this.panel_6060.Controls.Add(this.label4);
            this.panel_6060.Controls.Add(this.parameterDialogLabel5);
            this.panel_6060.Controls.Add(this.radioButtonHorizontal);
            this.panel_6060.Controls.Add(this.parCtrl_2634_1);
            this.panel_6060.Controls.Add(this.parameterDialogLabel2);
            resources.ApplyResources(this.panel_6060, "panel_6060");
            this.panel_6060.Name = "panel_6060";
            // 
            // parameterDialogLabel_2820_015_1
            // 
            resources.ApplyResources(this.parameterDialogLabel_2820_015_1, "parameterDialogLabel_2820_015_1");
            this.parameterDialogLabel_2820_015_1.Name = "parameterDialogLabel_2820_015_1";
            // 
            // parameterDialogLabel_2B0E
            // 
            resources.ApplyResources(this.parameterDialogLabel_2B0E, "parameterDialogLabel_2B0E");
            this.parameterDialogLabel_2B0E.Name = "parameterDialogLabel_2B0E";
            // 
            // parameterControl6
            // 
            this.parameterControl6.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl6, "parameterControl6");
            this.parameterControl6.Name = "parameterControl6";
            this.parameterControl6.ParameterId = "I2820:15";
            this.parameterControl6.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl5
            // 
            resources.ApplyResources(this.parameterControl5, "parameterControl5");
            this.parameterControl5.Name = "parameterControl5";
            this.parameterControl5.ParameterId = "I2820:13";
            this.parameterControl5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // referenceNumberControl8
            // 
            resources.ApplyResources(this.referenceNumberControl8, "referenceNumberControl8");
            this.referenceNumberControl8.Name = "referenceNumberControl8";
            this.referenceNumberControl8.ReferenceNumber = 7;
            // 
            // parameterControl2
            // 
            resources.ApplyResources(this.parameterControl2, "parameterControl2");
            this.parameterControl2.Name = "parameterControl2";
            this.parameterControl2.ParameterId = "I2820:8";
            this.parameterControl2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl3
            // 
            resources.ApplyResources(this.parameterControl3, "parameterControl3");
            this.parameterControl3.Name = "parameterControl3";
            this.parameterControl3.ParameterId = "I2C02:4";
            this.parameterControl3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // referenceNumberControl7
            // 
            resources.ApplyResources(this.referenceNumberControl7, "referenceNumberControl7");
            this.referenceNumberControl7.Name = "referenceNumberControl7";
            this.referenceNumberControl7.ReferenceNumber = 6;
            // 
            // panelHorizontal
            // 
            this.panelHorizontal.Controls.Add(this.parCtrl_2820_2);
            this.panelHorizontal.Controls.Add(this.parameterControl1);
            this.panelHorizontal.Controls.Add(this.referenceNumberControl4);
            this.panelHorizontal.Controls.Add(this.referenceNumberControl5);
            resources.ApplyResources(this.panelHorizontal, "panelHorizontal");
            this.panelHorizontal.Name = "panelHorizontal";
            // 
            // parameterControl1
            // 
            resources.ApplyResources(this.parameterControl1, "parameterControl1");
            this.parameterControl1.Name = "parameterControl1";
            this.parameterControl1.ParameterId = "I2820:7";
            this.parameterControl1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // referenceNumberControl5
            // 
            resources.ApplyResources(this.referenceNumberControl5, "referenceNumberControl5");
            this.referenceNumberControl5.Name = "referenceNumberControl5";
            this.referenceNumberControl5.ReferenceNumber = 5;
            // 
            // radioButtonVertical
            // 
            resources.ApplyResources(this.radioButtonVertical, "radioButtonVertical");
            this.radioButtonVertical.Name = "radioButtonVertical";
            this.radioButtonVertical.TabStop = true;
            this.radioButtonVertical.UseVisualStyleBackColor = true;
            this.radioButtonVertical.CheckedChanged += new System.EventHandler(this.radioButtonHorizontalVertikal_CheckedChanged);
            // 
            // parameterDialogLabel4
            // 
            resources.ApplyResources(this.parameterDialogLabel4, "parameterDialogLabel4");
            this.parameterDialogLabel4.Name = "parameterDialogLabel4";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // radioButtonHorizontal
            // 
            resources.ApplyResources(this.radioButtonHorizontal, "radioButtonHorizontal");
            this.radioButtonHorizontal.Name = "radioButtonHorizontal";
            this.radioButtonHorizontal.TabStop = true;
            this.radioButtonHorizontal.UseVisualStyleBackColor = true;
            this.radioButtonHorizontal.CheckedChanged += new System.EventHandler(this.radioButtonHorizontalVertikal_CheckedChanged);
            // 
            // panelManual
            // 
            this.panelManual.Controls.Add(this.parameterDialogLabel3);
            this.panelManual.Controls.Add(this.parameterControl4);
            this.panelManual.Controls.Add(this.parameterDialogLabel6);
            this.panelManual.Controls.Add(this.parameterControl_2631_049);
            this.panelManual.Controls.Add(this.label2);
            this.panelManual.Controls.Add(this.pictureBox1);
            this.panelManual.Controls.Add(this.parCtrl_2820_1_B);
            resources.ApplyResources(this.panelManual, "panelManual");
            this.panelManual.Name = "panelManual";
            // 
            // parameterDialogLabel3
            // 
            resources.ApplyResources(this.parameterDialogLabel3, "parameterDialogLabel3");
            this.parameterDialogLabel3.Name = "parameterDialogLabel3";
            // 
            // parameterControl4
            // 
            this.parameterControl4.LanrovelLayout = 1;
            this.parameterControl4.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl4, "parameterControl4");
            this.parameterControl4.Name = "parameterControl4";
            this.parameterControl4.ParameterId = "I2634:1";
            this.parameterControl4.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl4.LinkClicked += new System.EventHandler<System.EventArgs>(this.parCtrl_2634_1_LinkClicked);
            // 
            // parameterDialogLabel6
            // 
            resources.ApplyResources(this.parameterDialogLabel6, "parameterDialogLabel6");
            this.parameterDialogLabel6.Name = "parameterDialogLabel6";
            // 
            // parameterControl_2631_049
            // 
            this.parameterControl_2631_049.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2631_049, "parameterControl_2631_049");
            this.parameterControl_2631_049.Name = "parameterControl_2631_049";
            this.parameterControl_2631_049.ParameterId = "I2631:49";
            this.parameterControl_2631_049.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Lanrovel.Gui.Common.Resources.Resource.message_warning_40x40;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // parCtrl_2820_1_B
            // 
            this.parCtrl_2820_1_B.LanrovelLayout = 1;
            resources.ApplyResources(this.parCtrl_2820_1_B, "parCtrl_2820_1_B");
            this.parCtrl_2820_1_B.Name = "parCtrl_2820_1_B";
            this.parCtrl_2820_1_B.ParameterId = "I2820:1";
            this.parCtrl_2820_1_B.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panelNoBrake
            // 
            this.panelNoBrake.Controls.Add(this.parameterControl9);
            resources.ApplyResources(this.panelNoBrake, "panelNoBrake");
            this.panelNoBrake.Name = "panelNoBrake";
            // 
            // parameterControl9
            // 
            this.parameterControl9.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl9, "parameterControl9");
            this.parameterControl9.Name = "parameterControl9";
            this.parameterControl9.ParameterId = "I2820:1";
            this.parameterControl9.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // MotorBrakeControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelNoBrake);
            this.Controls.Add(this.panelManual);
            this.Controls.Add(this.panelAutomatic);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTextSlvc);
            this.MinimumSize = new System.Drawing.Size(1485, 1075);
            this.Name = "MotorBrakeControl";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDiagramm)).EndInit();
            this.panelAutomatic.ResumeLayout(false);
            this.panelWarning_6060.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning1)).EndInit();
            this.panel_6060.ResumeLayout(false);
            this.panel_6060.PerformLayout();
            this.panelHorizontal.ResumeLayout(false);
            this.panelManual.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelNoBrake.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTextSlvc;
        private System.Windows.Forms.Label label1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_2820_7;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl1;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel1;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_2634_1;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel5;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel_282A_005_6;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel_2B0B;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel8;
        private System.Windows.Forms.PictureBox pictureBoxDiagramm;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel_2820_008;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel10;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_2820_3;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl3;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_2820_2;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl4;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_6060;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_2820_001;
        private System.Windows.Forms.Panel panelAutomatic;
        private System.Windows.Forms.RadioButton radioButtonVertical;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton radioButtonHorizontal;
        private System.Windows.Forms.Panel panelWarning_6060;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_6060_000;
        private System.Windows.Forms.Label labelWarning;
        private System.Windows.Forms.PictureBox pictureBoxWarning1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_2820_1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl6;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl5;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl8;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl3;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl7;
        private System.Windows.Forms.Panel panelHorizontal;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl1;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl5;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel4;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel_2820_015_1;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel_2B0E;
        private System.Windows.Forms.Panel panel_6060;
        private System.Windows.Forms.Panel panelManual;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel3;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl4;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel6;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2631_049;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_2820_1_B;
        private System.Windows.Forms.Panel panelNoBrake;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl9;
    }
}
