namespace LoadIdentificationAddIn.GUI
{
    using Lanrovel.Gui.ParameterToolbox;
    using LoadIdentificationAddIn.Devices;
    using LoadIdentificationAddIn.Properties;
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Settings panel with the PRBS amplitudes for the speed and position loops and four read-only
    /// drive values bound through ParamMonitor.
    /// </summary>
    public class IdentificationControli900 : UserControl
    {
#if MISSING_DEVICES
        public IdentificationDevicei900 IdentificationDevice;
#endif
        public ParameterMonitorComponent ParamMonitor;
        private GroupBox grpMechanicalSettings;
        private ParameterControl pcMaximalmoment;
        private ParameterControl pcNennmoment;
        private GroupBox grpPRBSSetting_SpeedLoop;
        private Button btHelpPRBS_Drz;
        private Label label70;
        private TextBox txtPrbsAmplitudeDrz;
        private Label label71;
        private Label label74;
        private GroupBox grpPRBSSetting_PosLoop;
        private Button btHelpPRBS_Pos;
        private Label label1;
        private TextBox txtPrbsAmplitudePos;
        private Label label2;
        private Label label3;
        private ParameterControl pcRatedCurrent;
        private ParameterControl pcMaxCurrent;
        private IContainer components;

        public IdentificationControli900() : base()
        {
            this.InitializeComponent();
            // Filling the amplitude boxes here means the getters see numeric text until the user
            // edits it.
            this.SetDefaultSettings();
        }

        /// <summary>
        /// Each click opens a new modeless help window, so several can be open at once.
        /// </summary>
        private void btHelpPRBS_Drz_Click(object sender, EventArgs e)
        {
            ImageForm form = new ImageForm(Resources.PRBS_Drz);
            form.Show();
        }

        private void btHelpPRBS_Pos_Click(object sender, EventArgs e)
        {
            ImageForm form = new ImageForm(Resources.PRBS_Pos);
            form.Show();
        }

        public void SetDefaultSettings()
        {
            this.txtPrbsAmplitudeDrz.Text = "20";
            this.txtPrbsAmplitudePos.Text = "2";
        }

        /// <summary>
        /// Dots and commas become the current culture's decimal separator before Convert.ToSingle
        /// parses with the current culture, so "2.5" and "2,5" read alike. Empty or non-numeric text
        /// throws FormatException.
        /// </summary>
        public float GetPrbsAmplitudeDrz()
        {
            string s = this.txtPrbsAmplitudeDrz.Text;
            string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            s = s.Replace(".", sep).Replace(",", sep);

            return Convert.ToSingle(s);
        }

        /// <summary>
        /// Same parsing rules and exceptions as GetPrbsAmplitudeDrz.
        /// </summary>
        public float GetPrbsAmplitudePos()
        {
            string s = this.txtPrbsAmplitudePos.Text;
            string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            s = s.Replace(".", sep).Replace(",", sep);

            return Convert.ToSingle(s);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(IdentificationControli900));
            this.ParamMonitor = new ParameterMonitorComponent(this.components);
            this.grpMechanicalSettings = new GroupBox();
            this.pcMaxCurrent = new ParameterControl();
            this.pcRatedCurrent = new ParameterControl();
            this.pcNennmoment = new ParameterControl();
            this.pcMaximalmoment = new ParameterControl();
            this.grpPRBSSetting_SpeedLoop = new GroupBox();
            this.btHelpPRBS_Drz = new Button();
            this.label70 = new Label();
            this.txtPrbsAmplitudeDrz = new TextBox();
            this.label71 = new Label();
            this.label74 = new Label();
            this.grpPRBSSetting_PosLoop = new GroupBox();
            this.btHelpPRBS_Pos = new Button();
            this.label1 = new Label();
            this.txtPrbsAmplitudePos = new TextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.grpMechanicalSettings.SuspendLayout();
            this.grpPRBSSetting_SpeedLoop.SuspendLayout();
            this.grpPRBSSetting_PosLoop.SuspendLayout();
            base.SuspendLayout();
            this.grpMechanicalSettings.Controls.Add(this.pcMaxCurrent);
            this.grpMechanicalSettings.Controls.Add(this.pcRatedCurrent);
            this.grpMechanicalSettings.Controls.Add(this.pcNennmoment);
            this.grpMechanicalSettings.Controls.Add(this.pcMaximalmoment);
            resources.ApplyResources(this.grpMechanicalSettings, "grpMechanicalSettings");
            this.grpMechanicalSettings.Name = "grpMechanicalSettings";
            this.grpMechanicalSettings.TabStop = false;
            this.pcMaxCurrent.AllowEdit = false;
            resources.ApplyResources(this.pcMaxCurrent, "pcMaxCurrent");
            this.pcMaxCurrent.Name = "pcMaxCurrent";
            this.pcMaxCurrent.ParameterId = "I0x6073";
            this.pcMaxCurrent.ParameterMonitor = this.ParamMonitor;
            this.pcRatedCurrent.AllowEdit = false;
            resources.ApplyResources(this.pcRatedCurrent, "pcRatedCurrent");
            this.pcRatedCurrent.Name = "pcRatedCurrent";
            this.pcRatedCurrent.ParameterId = "I0x6075";
            this.pcRatedCurrent.ParameterMonitor = this.ParamMonitor;
            this.pcNennmoment.AllowEdit = false;
            resources.ApplyResources(this.pcNennmoment, "pcNennmoment");
            this.pcNennmoment.Name = "pcNennmoment";
            this.pcNennmoment.ParameterId = "I0x6076";
            this.pcNennmoment.ParameterMonitor = this.ParamMonitor;
            this.pcMaximalmoment.AllowEdit = false;
            resources.ApplyResources(this.pcMaximalmoment, "pcMaximalmoment");
            this.pcMaximalmoment.Name = "pcMaximalmoment";
            this.pcMaximalmoment.ParameterId = "I0x6072";
            this.pcMaximalmoment.ParameterMonitor = this.ParamMonitor;
            this.grpPRBSSetting_SpeedLoop.Controls.Add(this.btHelpPRBS_Drz);
            this.grpPRBSSetting_SpeedLoop.Controls.Add(this.label70);
            this.grpPRBSSetting_SpeedLoop.Controls.Add(this.txtPrbsAmplitudeDrz);
            this.grpPRBSSetting_SpeedLoop.Controls.Add(this.label71);
            this.grpPRBSSetting_SpeedLoop.Controls.Add(this.label74);
            resources.ApplyResources(this.grpPRBSSetting_SpeedLoop, "grpPRBSSetting_SpeedLoop");
            this.grpPRBSSetting_SpeedLoop.Name = "grpPRBSSetting_SpeedLoop";
            this.grpPRBSSetting_SpeedLoop.TabStop = false;
            resources.ApplyResources(this.btHelpPRBS_Drz, "btHelpPRBS_Drz");
            this.btHelpPRBS_Drz.Name = "btHelpPRBS_Drz";
            this.btHelpPRBS_Drz.UseVisualStyleBackColor = true;
            this.btHelpPRBS_Drz.Click += new EventHandler(this.btHelpPRBS_Drz_Click);
            resources.ApplyResources(this.label70, "label70");
            this.label70.Name = "label70";
            resources.ApplyResources(this.txtPrbsAmplitudeDrz, "txtPrbsAmplitudeDrz");
            this.txtPrbsAmplitudeDrz.Name = "txtPrbsAmplitudeDrz";
            resources.ApplyResources(this.label71, "label71");
            this.label71.Name = "label71";
            resources.ApplyResources(this.label74, "label74");
            this.label74.Name = "label74";
            this.grpPRBSSetting_PosLoop.Controls.Add(this.btHelpPRBS_Pos);
            this.grpPRBSSetting_PosLoop.Controls.Add(this.label1);
            this.grpPRBSSetting_PosLoop.Controls.Add(this.txtPrbsAmplitudePos);
            this.grpPRBSSetting_PosLoop.Controls.Add(this.label2);
            this.grpPRBSSetting_PosLoop.Controls.Add(this.label3);
            resources.ApplyResources(this.grpPRBSSetting_PosLoop, "grpPRBSSetting_PosLoop");
            this.grpPRBSSetting_PosLoop.Name = "grpPRBSSetting_PosLoop";
            this.grpPRBSSetting_PosLoop.TabStop = false;
            resources.ApplyResources(this.btHelpPRBS_Pos, "btHelpPRBS_Pos");
            this.btHelpPRBS_Pos.Name = "btHelpPRBS_Pos";
            this.btHelpPRBS_Pos.UseVisualStyleBackColor = true;
            this.btHelpPRBS_Pos.Click += new EventHandler(this.btHelpPRBS_Pos_Click);
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.txtPrbsAmplitudePos, "txtPrbsAmplitudePos");
            this.txtPrbsAmplitudePos.Name = "txtPrbsAmplitudePos";
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.grpPRBSSetting_PosLoop);
            base.Controls.Add(this.grpPRBSSetting_SpeedLoop);
            base.Controls.Add(this.grpMechanicalSettings);
            base.Name = "IdentificationControli900";
            this.grpMechanicalSettings.ResumeLayout(false);
            this.grpPRBSSetting_SpeedLoop.ResumeLayout(false);
            this.grpPRBSSetting_SpeedLoop.PerformLayout();
            this.grpPRBSSetting_PosLoop.ResumeLayout(false);
            this.grpPRBSSetting_PosLoop.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
