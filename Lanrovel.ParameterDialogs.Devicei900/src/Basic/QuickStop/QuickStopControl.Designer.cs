namespace Lanrovel.ParameterDialogs.Devicei900.Basic.QuickStop
{
    partial class QuickStopControl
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
            if (disposing)
            {
                this.components?.Dispose();
                ConnectionManager.ConnectionStateChanged -= this.ConnectionManager_ConnectionStateChanged;
                this.offlineParameterControl0x2DD3Sub1.ValueChanged -= this.OfflineParameterControl0x2DD3Sub1_OnValueChanged;
                this.quickStopControl1ForStandardTAs.ValuesChangedEvent -= this.QuickStopControl1ForStandardTAs_OnValuesChangedEvent;
                this.quickStopControl2ForStandardTAs.ValuesChangedEvent -= this.QuickStopControl2ForStandardTAs_OnValuesChangedEvent;
                this.quickStopControl1ForCiA402Advanced.ValuesChangedEvent -= this.QuickStopControl1ForCiA402Advanced_OnValuesChangedEvent;
                this.quickStopControl2ForCiA402Advanced.ValuesChangedEvent -= this.QuickStopControl2ForCiA402Advanced_OnValuesChangedEvent;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickStopControl));
            this.parameterControl0x605ASub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x6085Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2826Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x605ESub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelInfo1 = new System.Windows.Forms.Label();
            this.expandablePanelQuickStop = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.offlineParameterControl0x2DD3Sub1 = new Lanrovel.ParameterDialogs.Devicei900.Motion.Basic.OfflineParameterControl();
            this.pictureBoxQuickStop = new System.Windows.Forms.PictureBox();
            this.referenceNumberControl2 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.labelQuickStopTimeUnit = new System.Windows.Forms.Label();
            this.labelQuickStopDistanceUnit = new System.Windows.Forms.Label();
            this.textBoxQuickStopTime = new System.Windows.Forms.TextBox();
            this.textBoxQuickStopDistance = new System.Windows.Forms.TextBox();
            this.labelQuickStopTime = new System.Windows.Forms.Label();
            this.labelQuickStopDistance = new System.Windows.Forms.Label();
            this.ledControl0x6041Sub0Bit5 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterControl0x2DD3Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C01Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.radioButtonSpeedSetpoint = new System.Windows.Forms.RadioButton();
            this.radioButtonRatedSpeed = new System.Windows.Forms.RadioButton();
            this.expandablePanelApplicationQuickStop1 = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.quickStopControl2ForStandardTAs = new Lanrovel.ParameterDialogs.Devicei900.Basic.QuickStop.StandardTAs.QuickStopControl2();
            this.quickStopControl1ForStandardTAs = new Lanrovel.ParameterDialogs.Devicei900.Basic.QuickStop.StandardTAs.QuickStopControl1();
            this.linkLabelKinematics = new System.Windows.Forms.LinkLabel();
            this.parameterControl0x500ASub49 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500ASub48 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.expandablePanelApplicationQuickStop2 = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.labelInfo2 = new System.Windows.Forms.Label();
            this.quickStopControl2ForCiA402Advanced = new Lanrovel.ParameterDialogs.Devicei900.Basic.QuickStop.CiA402Advanced.QuickStopControl2();
            this.quickStopControl1ForCiA402Advanced = new Lanrovel.ParameterDialogs.Devicei900.Basic.QuickStop.CiA402Advanced.QuickStopControl1();
            this.parameterControl0x503FSub10 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500DSub49 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500DSub48 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterValueComponent0x500ASub49 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500DSub49 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2C01Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x608FSub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2DD3Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x6085Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.panelHeader = new System.Windows.Forms.Panel();
            this.labelHeader = new System.Windows.Forms.Label();
            this.expandablePanelQuickStop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxQuickStop)).BeginInit();
            this.expandablePanelApplicationQuickStop1.SuspendLayout();
            this.expandablePanelApplicationQuickStop2.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // parameterControl0x605ASub0
            // 
            this.parameterControl0x605ASub0.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x605ASub0, "parameterControl0x605ASub0");
            this.parameterControl0x605ASub0.Name = "parameterControl0x605ASub0";
            this.parameterControl0x605ASub0.ParameterId = "I605A:0";
            this.parameterControl0x605ASub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x6085Sub0
            // 
            resources.ApplyResources(this.parameterControl0x6085Sub0, "parameterControl0x6085Sub0");
            this.parameterControl0x6085Sub0.Name = "parameterControl0x6085Sub0";
            this.parameterControl0x6085Sub0.ParameterId = "I6085:0";
            this.parameterControl0x6085Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2826Sub0
            // 
            resources.ApplyResources(this.parameterControl0x2826Sub0, "parameterControl0x2826Sub0");
            this.parameterControl0x2826Sub0.Name = "parameterControl0x2826Sub0";
            this.parameterControl0x2826Sub0.ParameterId = "I2826:0";
            this.parameterControl0x2826Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x605ESub0
            // 
            this.parameterControl0x605ESub0.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x605ESub0, "parameterControl0x605ESub0");
            this.parameterControl0x605ESub0.Name = "parameterControl0x605ESub0";
            this.parameterControl0x605ESub0.ParameterId = "I605E:0";
            this.parameterControl0x605ESub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelInfo1
            // 
            resources.ApplyResources(this.labelInfo1, "labelInfo1");
            this.labelInfo1.Name = "labelInfo1";
            // 
            // expandablePanelQuickStop
            // 
            this.expandablePanelQuickStop.Controls.Add(this.offlineParameterControl0x2DD3Sub1);
            this.expandablePanelQuickStop.Controls.Add(this.pictureBoxQuickStop);
            this.expandablePanelQuickStop.Controls.Add(this.referenceNumberControl2);
            this.expandablePanelQuickStop.Controls.Add(this.labelQuickStopTimeUnit);
            this.expandablePanelQuickStop.Controls.Add(this.labelQuickStopDistanceUnit);
            this.expandablePanelQuickStop.Controls.Add(this.textBoxQuickStopTime);
            this.expandablePanelQuickStop.Controls.Add(this.textBoxQuickStopDistance);
            this.expandablePanelQuickStop.Controls.Add(this.labelQuickStopTime);
            this.expandablePanelQuickStop.Controls.Add(this.labelQuickStopDistance);
            this.expandablePanelQuickStop.Controls.Add(this.ledControl0x6041Sub0Bit5);
            this.expandablePanelQuickStop.Controls.Add(this.parameterControl0x2DD3Sub1);
            this.expandablePanelQuickStop.Controls.Add(this.parameterControl0x2C01Sub4);
            this.expandablePanelQuickStop.Controls.Add(this.radioButtonSpeedSetpoint);
            this.expandablePanelQuickStop.Controls.Add(this.radioButtonRatedSpeed);
            this.expandablePanelQuickStop.Controls.Add(this.parameterControl0x605ESub0);
            this.expandablePanelQuickStop.Controls.Add(this.labelInfo1);
            this.expandablePanelQuickStop.Controls.Add(this.parameterControl0x605ASub0);
            this.expandablePanelQuickStop.Controls.Add(this.parameterControl0x6085Sub0);
            this.expandablePanelQuickStop.Controls.Add(this.parameterControl0x2826Sub0);
            resources.ApplyResources(this.expandablePanelQuickStop, "expandablePanelQuickStop");
            this.expandablePanelQuickStop.ExpandedHeight = 275;
            this.expandablePanelQuickStop.Name = "expandablePanelQuickStop";
            // 
            // offlineParameterControl0x2DD3Sub1
            // 
            resources.ApplyResources(this.offlineParameterControl0x2DD3Sub1, "offlineParameterControl0x2DD3Sub1");
            this.offlineParameterControl0x2DD3Sub1.Name = "offlineParameterControl0x2DD3Sub1";
            this.offlineParameterControl0x2DD3Sub1.ParameterName = "$DISPLAYNAME$";
            this.offlineParameterControl0x2DD3Sub1.ParameterUnit = "$UNIT$";
            this.offlineParameterControl0x2DD3Sub1.ParameterValue = 0D;
            // 
            // pictureBoxQuickStop
            // 
            this.pictureBoxQuickStop.Image = Resource.quick_stop_ramp1_300x225;
            resources.ApplyResources(this.pictureBoxQuickStop, "pictureBoxQuickStop");
            this.pictureBoxQuickStop.Name = "pictureBoxQuickStop";
            this.pictureBoxQuickStop.TabStop = false;
            // 
            // referenceNumberControl2
            // 
            resources.ApplyResources(this.referenceNumberControl2, "referenceNumberControl2");
            this.referenceNumberControl2.Name = "referenceNumberControl2";
            this.referenceNumberControl2.ReferenceNumber = 1;
            // 
            // labelQuickStopTimeUnit
            // 
            resources.ApplyResources(this.labelQuickStopTimeUnit, "labelQuickStopTimeUnit");
            this.labelQuickStopTimeUnit.Name = "labelQuickStopTimeUnit";
            // 
            // labelQuickStopDistanceUnit
            // 
            resources.ApplyResources(this.labelQuickStopDistanceUnit, "labelQuickStopDistanceUnit");
            this.labelQuickStopDistanceUnit.Name = "labelQuickStopDistanceUnit";
            // 
            // textBoxQuickStopTime
            // 
            resources.ApplyResources(this.textBoxQuickStopTime, "textBoxQuickStopTime");
            this.textBoxQuickStopTime.Name = "textBoxQuickStopTime";
            this.textBoxQuickStopTime.ReadOnly = true;
            // 
            // textBoxQuickStopDistance
            // 
            resources.ApplyResources(this.textBoxQuickStopDistance, "textBoxQuickStopDistance");
            this.textBoxQuickStopDistance.Name = "textBoxQuickStopDistance";
            this.textBoxQuickStopDistance.ReadOnly = true;
            // 
            // labelQuickStopTime
            // 
            resources.ApplyResources(this.labelQuickStopTime, "labelQuickStopTime");
            this.labelQuickStopTime.Name = "labelQuickStopTime";
            // 
            // labelQuickStopDistance
            // 
            resources.ApplyResources(this.labelQuickStopDistance, "labelQuickStopDistance");
            this.labelQuickStopDistance.Name = "labelQuickStopDistance";
            // 
            // ledControl0x6041Sub0Bit5
            // 
            this.ledControl0x6041Sub0Bit5.BitExpression = null;
            this.ledControl0x6041Sub0Bit5.BitIndex = 5;
            this.ledControl0x6041Sub0Bit5.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Status;
            resources.ApplyResources(this.ledControl0x6041Sub0Bit5, "ledControl0x6041Sub0Bit5");
            this.ledControl0x6041Sub0Bit5.Name = "ledControl0x6041Sub0Bit5";
            this.ledControl0x6041Sub0Bit5.ParameterId = "I6041:0";
            this.ledControl0x6041Sub0Bit5.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl0x6041Sub0Bit5.TabStop = false;
            // 
            // parameterControl0x2DD3Sub1
            // 
            this.parameterControl0x2DD3Sub1.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2DD3Sub1, "parameterControl0x2DD3Sub1");
            this.parameterControl0x2DD3Sub1.Name = "parameterControl0x2DD3Sub1";
            this.parameterControl0x2DD3Sub1.ParameterId = "I2DD3:1";
            this.parameterControl0x2DD3Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C01Sub4
            // 
            this.parameterControl0x2C01Sub4.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2C01Sub4, "parameterControl0x2C01Sub4");
            this.parameterControl0x2C01Sub4.Name = "parameterControl0x2C01Sub4";
            this.parameterControl0x2C01Sub4.ParameterId = "I2C01:4";
            this.parameterControl0x2C01Sub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // radioButtonSpeedSetpoint
            // 
            resources.ApplyResources(this.radioButtonSpeedSetpoint, "radioButtonSpeedSetpoint");
            this.radioButtonSpeedSetpoint.Name = "radioButtonSpeedSetpoint";
            this.radioButtonSpeedSetpoint.TabStop = true;
            this.radioButtonSpeedSetpoint.UseVisualStyleBackColor = true;
            this.radioButtonSpeedSetpoint.CheckedChanged += new System.EventHandler(this.RadioButtonSpeedSetPoint_CheckedChanged);
            // 
            // radioButtonRatedSpeed
            // 
            resources.ApplyResources(this.radioButtonRatedSpeed, "radioButtonRatedSpeed");
            this.radioButtonRatedSpeed.Checked = true;
            this.radioButtonRatedSpeed.Name = "radioButtonRatedSpeed";
            this.radioButtonRatedSpeed.TabStop = true;
            this.radioButtonRatedSpeed.UseVisualStyleBackColor = true;
            this.radioButtonRatedSpeed.CheckedChanged += new System.EventHandler(this.RadioButtonRatedSpeed_CheckedChanged);
            // 
            // expandablePanelApplicationQuickStop1
            // 
            this.expandablePanelApplicationQuickStop1.Controls.Add(this.quickStopControl2ForStandardTAs);
            this.expandablePanelApplicationQuickStop1.Controls.Add(this.quickStopControl1ForStandardTAs);
            this.expandablePanelApplicationQuickStop1.Controls.Add(this.linkLabelKinematics);
            this.expandablePanelApplicationQuickStop1.Controls.Add(this.parameterControl0x500ASub49);
            this.expandablePanelApplicationQuickStop1.Controls.Add(this.parameterControl0x500ASub48);
            resources.ApplyResources(this.expandablePanelApplicationQuickStop1, "expandablePanelApplicationQuickStop1");
            this.expandablePanelApplicationQuickStop1.ExpandedHeight = 300;
            this.expandablePanelApplicationQuickStop1.Name = "expandablePanelApplicationQuickStop1";
            // 
            // quickStopControl2ForStandardTAs
            // 
            resources.ApplyResources(this.quickStopControl2ForStandardTAs, "quickStopControl2ForStandardTAs");
            this.quickStopControl2ForStandardTAs.Name = "quickStopControl2ForStandardTAs";
            // 
            // quickStopControl1ForStandardTAs
            // 
            resources.ApplyResources(this.quickStopControl1ForStandardTAs, "quickStopControl1ForStandardTAs");
            this.quickStopControl1ForStandardTAs.Name = "quickStopControl1ForStandardTAs";
            // 
            // linkLabelKinematics
            // 
            resources.ApplyResources(this.linkLabelKinematics, "linkLabelKinematics");
            this.linkLabelKinematics.Name = "linkLabelKinematics";
            this.linkLabelKinematics.TabStop = true;
            this.linkLabelKinematics.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelKinematics_LinkClicked);
            // 
            // parameterControl0x500ASub49
            // 
            resources.ApplyResources(this.parameterControl0x500ASub49, "parameterControl0x500ASub49");
            this.parameterControl0x500ASub49.Name = "parameterControl0x500ASub49";
            this.parameterControl0x500ASub49.ParameterId = "I500A:49";
            this.parameterControl0x500ASub49.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500ASub48
            // 
            resources.ApplyResources(this.parameterControl0x500ASub48, "parameterControl0x500ASub48");
            this.parameterControl0x500ASub48.Name = "parameterControl0x500ASub48";
            this.parameterControl0x500ASub48.ParameterId = "I500A:48";
            this.parameterControl0x500ASub48.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // expandablePanelApplicationQuickStop2
            // 
            this.expandablePanelApplicationQuickStop2.Controls.Add(this.labelInfo2);
            this.expandablePanelApplicationQuickStop2.Controls.Add(this.quickStopControl2ForCiA402Advanced);
            this.expandablePanelApplicationQuickStop2.Controls.Add(this.quickStopControl1ForCiA402Advanced);
            this.expandablePanelApplicationQuickStop2.Controls.Add(this.parameterControl0x503FSub10);
            this.expandablePanelApplicationQuickStop2.Controls.Add(this.parameterControl0x500DSub49);
            this.expandablePanelApplicationQuickStop2.Controls.Add(this.parameterControl0x500DSub48);
            resources.ApplyResources(this.expandablePanelApplicationQuickStop2, "expandablePanelApplicationQuickStop2");
            this.expandablePanelApplicationQuickStop2.ExpandedHeight = 320;
            this.expandablePanelApplicationQuickStop2.Name = "expandablePanelApplicationQuickStop2";
            // 
            // labelInfo2
            // 
            resources.ApplyResources(this.labelInfo2, "labelInfo2");
            this.labelInfo2.Name = "labelInfo2";
            // 
            // quickStopControl2ForCiA402Advanced
            // 
            resources.ApplyResources(this.quickStopControl2ForCiA402Advanced, "quickStopControl2ForCiA402Advanced");
            this.quickStopControl2ForCiA402Advanced.Name = "quickStopControl2ForCiA402Advanced";
            // 
            // quickStopControl1ForCiA402Advanced
            // 
            resources.ApplyResources(this.quickStopControl1ForCiA402Advanced, "quickStopControl1ForCiA402Advanced");
            this.quickStopControl1ForCiA402Advanced.Name = "quickStopControl1ForCiA402Advanced";
            // 
            // parameterControl0x503FSub10
            // 
            this.parameterControl0x503FSub10.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x503FSub10, "parameterControl0x503FSub10");
            this.parameterControl0x503FSub10.Name = "parameterControl0x503FSub10";
            this.parameterControl0x503FSub10.ParameterId = "I503F:10";
            this.parameterControl0x503FSub10.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500DSub49
            // 
            resources.ApplyResources(this.parameterControl0x500DSub49, "parameterControl0x500DSub49");
            this.parameterControl0x500DSub49.Name = "parameterControl0x500DSub49";
            this.parameterControl0x500DSub49.ParameterId = "I500D:49";
            this.parameterControl0x500DSub49.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500DSub48
            // 
            resources.ApplyResources(this.parameterControl0x500DSub48, "parameterControl0x500DSub48");
            this.parameterControl0x500DSub48.Name = "parameterControl0x500DSub48";
            this.parameterControl0x500DSub48.ParameterId = "I500D:48";
            this.parameterControl0x500DSub48.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterValueComponent0x500ASub49
            // 
            this.parameterValueComponent0x500ASub49.ParameterId = "I500A:49";
            this.parameterValueComponent0x500ASub49.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub49.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub49_ParameterResultNotified);
            // 
            // parameterValueComponent0x500DSub49
            // 
            this.parameterValueComponent0x500DSub49.ParameterId = "I500D:49";
            this.parameterValueComponent0x500DSub49.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500DSub49.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500DSub49_ParameterResultNotified);
            // 
            // parameterValueComponent0x2C01Sub4
            // 
            this.parameterValueComponent0x2C01Sub4.ParameterId = "I2C01:4";
            this.parameterValueComponent0x2C01Sub4.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2C01Sub4.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2C01Sub4_ParameterResultNotified);
            // 
            // parameterValueComponent0x608FSub1
            // 
            this.parameterValueComponent0x608FSub1.ParameterId = "I608F:1";
            this.parameterValueComponent0x608FSub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x608FSub1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x608FSub1_ParameterResultNotified);
            // 
            // parameterValueComponent0x2DD3Sub1
            // 
            this.parameterValueComponent0x2DD3Sub1.ParameterId = "I2DD3:1";
            this.parameterValueComponent0x2DD3Sub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2DD3Sub1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2DD3Sub1_ParameterResultNotified);
            // 
            // parameterValueComponent0x6085Sub0
            // 
            this.parameterValueComponent0x6085Sub0.ParameterId = "I6085:0";
            this.parameterValueComponent0x6085Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x6085Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x6085Sub0_ParameterResultNotified);
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.labelHeader);
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.Name = "panelHeader";
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            this.labelHeader.Name = "labelHeader";
            // 
            // QuickStopControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expandablePanelApplicationQuickStop1);
            this.Controls.Add(this.expandablePanelApplicationQuickStop2);
            this.Controls.Add(this.expandablePanelQuickStop);
            this.Controls.Add(this.panelHeader);
            this.Name = "QuickStopControl";
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.expandablePanelQuickStop, 0);
            this.Controls.SetChildIndex(this.expandablePanelApplicationQuickStop2, 0);
            this.Controls.SetChildIndex(this.expandablePanelApplicationQuickStop1, 0);
            this.expandablePanelQuickStop.ResumeLayout(false);
            this.expandablePanelQuickStop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxQuickStop)).EndInit();
            this.expandablePanelApplicationQuickStop1.ResumeLayout(false);
            this.expandablePanelApplicationQuickStop1.PerformLayout();
            this.expandablePanelApplicationQuickStop2.ResumeLayout(false);
            this.expandablePanelApplicationQuickStop2.PerformLayout();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x605ASub0;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x6085Sub0;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2826Sub0;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x605ESub0;
        private System.Windows.Forms.Label labelInfo1;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelQuickStop;
        private System.Windows.Forms.RadioButton radioButtonSpeedSetpoint;
        private System.Windows.Forms.RadioButton radioButtonRatedSpeed;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2C01Sub4;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2DD3Sub1;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x6041Sub0Bit5;
        private System.Windows.Forms.TextBox textBoxQuickStopDistance;
        private System.Windows.Forms.Label labelQuickStopTime;
        private System.Windows.Forms.Label labelQuickStopDistance;
        private System.Windows.Forms.TextBox textBoxQuickStopTime;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl2;
        private System.Windows.Forms.Label labelQuickStopTimeUnit;
        private System.Windows.Forms.Label labelQuickStopDistanceUnit;
        private System.Windows.Forms.PictureBox pictureBoxQuickStop;
        private Lanrovel.ParameterDialogs.Devicei900.Motion.Basic.OfflineParameterControl offlineParameterControl0x2DD3Sub1;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelApplicationQuickStop1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500ASub49;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500ASub48;
        private System.Windows.Forms.LinkLabel linkLabelKinematics;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelApplicationQuickStop2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500DSub49;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500DSub48;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x503FSub10;
        private Lanrovel.ParameterDialogs.Devicei900.Basic.QuickStop.StandardTAs.QuickStopControl1 quickStopControl1ForStandardTAs;
        private Lanrovel.ParameterDialogs.Devicei900.Basic.QuickStop.StandardTAs.QuickStopControl2 quickStopControl2ForStandardTAs;
        private Lanrovel.ParameterDialogs.Devicei900.Basic.QuickStop.CiA402Advanced.QuickStopControl1 quickStopControl1ForCiA402Advanced;
        private Lanrovel.ParameterDialogs.Devicei900.Basic.QuickStop.CiA402Advanced.QuickStopControl2 quickStopControl2ForCiA402Advanced;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub49;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500DSub49;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2C01Sub4;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x608FSub1;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2DD3Sub1;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x6085Sub0;
        private System.Windows.Forms.Label labelInfo2;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Label labelHeader;
    }
}
