namespace Lanrovel.ParameterDialogs.Devicei900.Motion.BasicVM
{
   using System;
   using System.Windows.Forms;
   using Lanrovel.Gui.ParameterToolbox;

   partial class QuickstopVmControl2
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickstopVmControl2));
         this.radioButtonRatedVelocity = new System.Windows.Forms.RadioButton();
         this.radioButtonSetVelocity = new System.Windows.Forms.RadioButton();
         this.parameterMonitorComponent = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
         this.parameterControl0x500ASub15 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
         this.textBoxRatedVelocity = new System.Windows.Forms.TextBox();
         this.labelRatedVelocityUnit = new System.Windows.Forms.Label();
         this.pictureBox1 = new System.Windows.Forms.PictureBox();
         this.ledControl0x500CSub5Bit13 = new Lanrovel.Gui.ParameterToolbox.LedControl();
         this.labelQuickstopDistanceUnit = new System.Windows.Forms.Label();
         this.textBoxQuickstopDistance = new System.Windows.Forms.TextBox();
         this.labelQuickstopTimeUnit = new System.Windows.Forms.Label();
         this.textBoxQuickstopTime = new System.Windows.Forms.TextBox();
         this.labelQuickstopDistanceDisplayName = new System.Windows.Forms.Label();
         this.labelQuickstopTimeDisplayName = new System.Windows.Forms.Label();
         this.labelRatedVelocity = new System.Windows.Forms.Label();
         this.offlineParameterControl0x500ASub15 = new Lanrovel.ParameterDialogs.Devicei900.Motion.Basic.OfflineParameterControl();
         this.pictureBoxRamp = new System.Windows.Forms.PictureBox();
         this.parameterValueComponent0x2C01Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
         this.parameterValueComponent0x500ASub34 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
         this.parameterValueComponent0x500ASub33 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
         this.parameterValueComponent0x500ASub26 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
         this.parameterValueComponent0x500ASub25 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
         this.parameterValueComponent0x500ASub32 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
         this.parameterValueComponent0x500ASub48 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
         this.parameterValueComponent0x500ASub49 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
         this.parameterValueComponent0x500ASub15 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
         this.label1 = new System.Windows.Forms.Label();
         this.textBoxQuickstopTime2 = new System.Windows.Forms.TextBox();
         this.pictureBox2 = new System.Windows.Forms.PictureBox();
         this.parameterValueComponent0X5045Sub11 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRamp)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
         this.SuspendLayout();
         // 
         // radioButtonRatedVelocity
         // 
         resources.ApplyResources(this.radioButtonRatedVelocity, "radioButtonRatedVelocity");
         this.radioButtonRatedVelocity.Checked = true;
         this.radioButtonRatedVelocity.Name = "radioButtonRatedVelocity";
         this.radioButtonRatedVelocity.TabStop = true;
         this.radioButtonRatedVelocity.UseVisualStyleBackColor = true;
         this.radioButtonRatedVelocity.CheckedChanged += new System.EventHandler(this.radioButtonRatedVelocity_CheckedChanged);
         // 
         // radioButtonSetVelocity
         // 
         resources.ApplyResources(this.radioButtonSetVelocity, "radioButtonSetVelocity");
         this.radioButtonSetVelocity.Name = "radioButtonSetVelocity";
         this.radioButtonSetVelocity.UseVisualStyleBackColor = true;
         this.radioButtonSetVelocity.CheckedChanged += new System.EventHandler(this.radioButtonSetVelocity_CheckedChanged);
         // 
         // parameterControl0x500ASub15
         // 
         this.parameterControl0x500ASub15.AllowEdit = false;
         resources.ApplyResources(this.parameterControl0x500ASub15, "parameterControl0x500ASub15");
         this.parameterControl0x500ASub15.Name = "parameterControl0x500ASub15";
         this.parameterControl0x500ASub15.ParameterId = "I500A:15";
         this.parameterControl0x500ASub15.ParameterMonitor = this.parameterMonitorComponent;
         // 
         // textBoxRatedVelocity
         // 
         resources.ApplyResources(this.textBoxRatedVelocity, "textBoxRatedVelocity");
         this.textBoxRatedVelocity.Name = "textBoxRatedVelocity";
         this.textBoxRatedVelocity.ReadOnly = true;
         // 
         // labelRatedVelocityUnit
         // 
         resources.ApplyResources(this.labelRatedVelocityUnit, "labelRatedVelocityUnit");
         this.labelRatedVelocityUnit.Name = "labelRatedVelocityUnit";
         // 
         // pictureBox1
         // 
         this.pictureBox1.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.reference_1_16x16;
         resources.ApplyResources(this.pictureBox1, "pictureBox1");
         this.pictureBox1.Name = "pictureBox1";
         this.pictureBox1.TabStop = false;
         // 
         // ledControl0x500CSub5Bit13
         // 
         this.ledControl0x500CSub5Bit13.BitExpression = null;
         this.ledControl0x500CSub5Bit13.BitIndex = 13;
         resources.ApplyResources(this.ledControl0x500CSub5Bit13, "ledControl0x500CSub5Bit13");
         this.ledControl0x500CSub5Bit13.Name = "ledControl0x500CSub5Bit13";
         this.ledControl0x500CSub5Bit13.ParameterId = "I500C:5";
         this.ledControl0x500CSub5Bit13.ParameterMonitor = this.parameterMonitorComponent;
         // 
         // labelQuickstopDistanceUnit
         // 
         resources.ApplyResources(this.labelQuickstopDistanceUnit, "labelQuickstopDistanceUnit");
         this.labelQuickstopDistanceUnit.Name = "labelQuickstopDistanceUnit";
         // 
         // textBoxQuickstopDistance
         // 
         resources.ApplyResources(this.textBoxQuickstopDistance, "textBoxQuickstopDistance");
         this.textBoxQuickstopDistance.Name = "textBoxQuickstopDistance";
         this.textBoxQuickstopDistance.ReadOnly = true;
         // 
         // labelQuickstopTimeUnit
         // 
         resources.ApplyResources(this.labelQuickstopTimeUnit, "labelQuickstopTimeUnit");
         this.labelQuickstopTimeUnit.Name = "labelQuickstopTimeUnit";
         // 
         // textBoxQuickstopTime
         // 
         resources.ApplyResources(this.textBoxQuickstopTime, "textBoxQuickstopTime");
         this.textBoxQuickstopTime.Name = "textBoxQuickstopTime";
         this.textBoxQuickstopTime.ReadOnly = true;
         // 
         // labelQuickstopDistanceDisplayName
         // 
         resources.ApplyResources(this.labelQuickstopDistanceDisplayName, "labelQuickstopDistanceDisplayName");
         this.labelQuickstopDistanceDisplayName.Name = "labelQuickstopDistanceDisplayName";
         // 
         // labelQuickstopTimeDisplayName
         // 
         resources.ApplyResources(this.labelQuickstopTimeDisplayName, "labelQuickstopTimeDisplayName");
         this.labelQuickstopTimeDisplayName.Name = "labelQuickstopTimeDisplayName";
         // 
         // labelRatedVelocity
         // 
         resources.ApplyResources(this.labelRatedVelocity, "labelRatedVelocity");
         this.labelRatedVelocity.Name = "labelRatedVelocity";
         // 
         // offlineParameterControl0x500ASub15
         // 
         resources.ApplyResources(this.offlineParameterControl0x500ASub15, "offlineParameterControl0x500ASub15");
         this.offlineParameterControl0x500ASub15.Name = "offlineParameterControl0x500ASub15";
         this.offlineParameterControl0x500ASub15.ParameterName = "$DISPLAYNAME$";
         this.offlineParameterControl0x500ASub15.ParameterUnit = "$UNIT$";
         this.offlineParameterControl0x500ASub15.ParameterValue = 0D;
         // 
         // pictureBoxRamp
         // 
         this.pictureBoxRamp.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.quick_stop_ramp2_300x225;
         resources.ApplyResources(this.pictureBoxRamp, "pictureBoxRamp");
         this.pictureBoxRamp.Name = "pictureBoxRamp";
         this.pictureBoxRamp.TabStop = false;
         // 
         // parameterValueComponent0x2C01Sub4
         // 
         this.parameterValueComponent0x2C01Sub4.ParameterId = "I2C01:4";
         this.parameterValueComponent0x2C01Sub4.ParameterMonitor = this.parameterMonitorComponent;
         this.parameterValueComponent0x2C01Sub4.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2C01Sub4_ParameterResultNotified);
         // 
         // parameterValueComponent0x500ASub34
         // 
         this.parameterValueComponent0x500ASub34.ParameterId = "I500A:34";
         this.parameterValueComponent0x500ASub34.ParameterMonitor = this.parameterMonitorComponent;
         this.parameterValueComponent0x500ASub34.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub34_ParameterResultNotified);
         // 
         // parameterValueComponent0x500ASub33
         // 
         this.parameterValueComponent0x500ASub33.ParameterId = "I500A:33";
         this.parameterValueComponent0x500ASub33.ParameterMonitor = this.parameterMonitorComponent;
         this.parameterValueComponent0x500ASub33.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub33_ParameterResultNotified);
         // 
         // parameterValueComponent0x500ASub26
         // 
         this.parameterValueComponent0x500ASub26.ParameterId = "I500A:26";
         this.parameterValueComponent0x500ASub26.ParameterMonitor = this.parameterMonitorComponent;
         this.parameterValueComponent0x500ASub26.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub26_ParameterResultNotified);
         // 
         // parameterValueComponent0x500ASub25
         // 
         this.parameterValueComponent0x500ASub25.ParameterId = "I500A:25";
         this.parameterValueComponent0x500ASub25.ParameterMonitor = this.parameterMonitorComponent;
         this.parameterValueComponent0x500ASub25.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub25_ParameterResultNotified);
         // 
         // parameterValueComponent0x500ASub32
         // 
         this.parameterValueComponent0x500ASub32.ParameterId = "I500A:32";
         this.parameterValueComponent0x500ASub32.ParameterMonitor = this.parameterMonitorComponent;
         this.parameterValueComponent0x500ASub32.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub32_ParameterResultNotified);
         // 
         // parameterValueComponent0x500ASub48
         // 
         this.parameterValueComponent0x500ASub48.ParameterId = "I500C:48";
         this.parameterValueComponent0x500ASub48.ParameterMonitor = this.parameterMonitorComponent;
         this.parameterValueComponent0x500ASub48.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub48_ParameterResultNotified);
         // 
         // parameterValueComponent0x500ASub49
         // 
         this.parameterValueComponent0x500ASub49.ParameterId = "I500C:49";
         this.parameterValueComponent0x500ASub49.ParameterMonitor = this.parameterMonitorComponent;
         this.parameterValueComponent0x500ASub49.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub49_ParameterResultNotified);
         // 
         // parameterValueComponent0x500ASub15
         // 
         this.parameterValueComponent0x500ASub15.ParameterId = "I500C:15";
         this.parameterValueComponent0x500ASub15.ParameterMonitor = this.parameterMonitorComponent;
         this.parameterValueComponent0x500ASub15.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub15_ParameterResultNotified);
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // textBoxQuickstopTime2
         // 
         resources.ApplyResources(this.textBoxQuickstopTime2, "textBoxQuickstopTime2");
         this.textBoxQuickstopTime2.Name = "textBoxQuickstopTime2";
         this.textBoxQuickstopTime2.ReadOnly = true;
         // 
         // pictureBox2
         // 
         this.pictureBox2.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.reference_2_16x16;
         resources.ApplyResources(this.pictureBox2, "pictureBox2");
         this.pictureBox2.Name = "pictureBox2";
         this.pictureBox2.TabStop = false;
         // 
         // parameterValueComponent0X5045Sub11
         // 
         this.parameterValueComponent0X5045Sub11.ParameterId = "I5045:11";
         this.parameterValueComponent0X5045Sub11.ParameterMonitor = this.parameterMonitorComponent;
         this.parameterValueComponent0X5045Sub11.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0X5045Sub11_ParameterResultNotified);
         // 
         // QuickstopVmControl2
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.label1);
         this.Controls.Add(this.textBoxQuickstopTime2);
         this.Controls.Add(this.pictureBox2);
         this.Controls.Add(this.pictureBoxRamp);
         this.Controls.Add(this.offlineParameterControl0x500ASub15);
         this.Controls.Add(this.labelRatedVelocity);
         this.Controls.Add(this.labelQuickstopTimeDisplayName);
         this.Controls.Add(this.labelQuickstopDistanceDisplayName);
         this.Controls.Add(this.labelQuickstopTimeUnit);
         this.Controls.Add(this.textBoxQuickstopTime);
         this.Controls.Add(this.labelQuickstopDistanceUnit);
         this.Controls.Add(this.textBoxQuickstopDistance);
         this.Controls.Add(this.ledControl0x500CSub5Bit13);
         this.Controls.Add(this.pictureBox1);
         this.Controls.Add(this.labelRatedVelocityUnit);
         this.Controls.Add(this.textBoxRatedVelocity);
         this.Controls.Add(this.parameterControl0x500ASub15);
         this.Controls.Add(this.radioButtonSetVelocity);
         this.Controls.Add(this.radioButtonRatedVelocity);
         this.Name = "QuickstopVmControl2";
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRamp)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

        }

      private RadioButton radioButtonRatedVelocity;
      private RadioButton radioButtonSetVelocity;
      private ParameterMonitorComponent parameterMonitorComponent;
      private ParameterControl parameterControl0x500ASub15;
      private TextBox textBoxRatedVelocity;
      private Label labelRatedVelocityUnit;
      private PictureBox pictureBox1;
      private LedControl ledControl0x500CSub5Bit13;
      private Label labelQuickstopDistanceUnit;
      private TextBox textBoxQuickstopDistance;
      private Label labelQuickstopTimeUnit;
      private TextBox textBoxQuickstopTime;
      private Label labelQuickstopDistanceDisplayName;
      private Label labelQuickstopTimeDisplayName;
      private Label labelRatedVelocity;
      private Basic.OfflineParameterControl offlineParameterControl0x500ASub15;
      private PictureBox pictureBoxRamp;
      private ParameterValueComponent parameterValueComponent0x2C01Sub4;
      private ParameterValueComponent parameterValueComponent0x500ASub34;
      private ParameterValueComponent parameterValueComponent0x500ASub33;
      private ParameterValueComponent parameterValueComponent0x500ASub26;
      private ParameterValueComponent parameterValueComponent0x500ASub25;
      private ParameterValueComponent parameterValueComponent0x500ASub32;
      private ParameterValueComponent parameterValueComponent0x500ASub48;
      private ParameterValueComponent parameterValueComponent0x500ASub49;
      private ParameterValueComponent parameterValueComponent0x500ASub15;
      private Label label1;
      private TextBox textBoxQuickstopTime2;
      private PictureBox pictureBox2;
      private ParameterValueComponent parameterValueComponent0X5045Sub11;


        #endregion
    }
}
