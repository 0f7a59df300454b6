namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.FlyingStartConfiguration
{
    using System.ComponentModel;
    using Lanrovel.Gui.ParameterToolbox;
    using Lanrovel.Model.Parameter;

    public class FlyingStartConfigurationControl : Gui.ParameterDialogs.ParameterDialogBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private ParameterControl parameterControl_2838_001;
        private System.Windows.Forms.Panel panel_2838_001;
        private ParameterControl parameterControl_2BA1_008;
        private ParameterControl parameterControl_2BA1_003;
        private ParameterControl parameterControl_2BA1_002;
        private ParameterControl parameterControl_2BA1_001;
        private ParameterControl parameterControl_6075_000;
        private ParameterValueComponent parameterValueComponent_2838_001;

        /// <summary>
        /// Initializes a new instance of the <see cref="FlyingStartConfigurationControl"/> class.
        /// </summary>
        public FlyingStartConfigurationControl()
        {
            this.InitializeComponent();
        }

        public override void Initialize(Model.Device.IDevice device, Gui.ParameterDialogs.IParameterDialogDescription description, Gui.ParameterDialogs.IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);
            this.parameterControl_2838_001.Tag = "PdIdStartingStoppingBehaviorSetup";
            this.parameterControl_6075_000.Tag = "PdIdAdvancedMotorSetup";
        }

        /// <summary>
        /// Handles the parameter result notification for the parameter 2838:001
        /// </summary>
        /// <param name="sender">Information about the sender.</param>
        /// <param name="e">Information about the event.</param>
        private void parameterValueComponent_2838_001_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.HasError || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.DeviceValue == null)
            {
                return;
            }

            if (System.Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue) == 2)
            {
                panel_2838_001.Visible = true;
            }
            else
            {
                panel_2838_001.Visible = false;
            }

        }

        /// <summary>
        /// Handles the link clicked event stored in the parameter control.
        /// </summary>
        /// <param name="sender">Information about the sender.</param>
        /// <param name="e">Information about the event.</param>
        private void parameterControl_LinkClicked(object sender, System.EventArgs e)
        {
            var control = sender as System.Windows.Forms.Control;
            if (control == null)
            {
                return;
            }

            var uniqueName = control.Tag as string;
            if (uniqueName == null)
            {
                return;
            }

            this.ParameterDialogContainer.NavigateTo(uniqueName);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlyingStartConfigurationControl));
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.parameterControl_2838_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panel_2838_001 = new System.Windows.Forms.Panel();
            this.parameterControl_2BA1_008 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2BA1_003 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2BA1_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2BA1_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_6075_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterValueComponent_2838_001 = new ParameterToolbox.ParameterValueComponent(this.components);
            this.panel_2838_001.SuspendLayout();
            this.SuspendLayout();
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // parameterControl_2838_001
            // 
            this.parameterControl_2838_001.LanrovelLayout = 1;
            this.parameterControl_2838_001.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2838_001, "parameterControl_2838_001");
            this.parameterControl_2838_001.Name = "parameterControl_2838_001";
            this.parameterControl_2838_001.ParameterId = "I2838:1";
            this.parameterControl_2838_001.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2838_001.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // panel_2838_001
            // 
            this.panel_2838_001.Controls.Add(this.parameterControl_2BA1_008);
            this.panel_2838_001.Controls.Add(this.parameterControl_2BA1_003);
            this.panel_2838_001.Controls.Add(this.parameterControl_2BA1_002);
            this.panel_2838_001.Controls.Add(this.parameterControl_2BA1_001);
            this.panel_2838_001.Controls.Add(this.parameterControl_6075_000);
            resources.ApplyResources(this.panel_2838_001, "panel_2838_001");
            this.panel_2838_001.Name = "panel_2838_001";
            // 
            // parameterControl_2BA1_008
            // 
            resources.ApplyResources(this.parameterControl_2BA1_008, "parameterControl_2BA1_008");
            this.parameterControl_2BA1_008.Name = "parameterControl_2BA1_008";
            this.parameterControl_2BA1_008.ParameterId = "I2BA1:8";
            this.parameterControl_2BA1_008.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2BA1_003
            // 
            resources.ApplyResources(this.parameterControl_2BA1_003, "parameterControl_2BA1_003");
            this.parameterControl_2BA1_003.Name = "parameterControl_2BA1_003";
            this.parameterControl_2BA1_003.ParameterId = "I2BA1:3";
            this.parameterControl_2BA1_003.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2BA1_002
            // 
            resources.ApplyResources(this.parameterControl_2BA1_002, "parameterControl_2BA1_002");
            this.parameterControl_2BA1_002.Name = "parameterControl_2BA1_002";
            this.parameterControl_2BA1_002.ParameterId = "I2BA1:2";
            this.parameterControl_2BA1_002.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2BA1_001
            // 
            resources.ApplyResources(this.parameterControl_2BA1_001, "parameterControl_2BA1_001");
            this.parameterControl_2BA1_001.Name = "parameterControl_2BA1_001";
            this.parameterControl_2BA1_001.ParameterId = "I2BA1:1";
            this.parameterControl_2BA1_001.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_6075_000
            // 
            this.parameterControl_6075_000.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_6075_000, "parameterControl_6075_000");
            this.parameterControl_6075_000.Name = "parameterControl_6075_000";
            this.parameterControl_6075_000.ParameterId = "I6075:0";
            this.parameterControl_6075_000.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_6075_000.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // parameterValueComponent_2838_001
            // 
            this.parameterValueComponent_2838_001.ParameterId = "I2838:1";
            this.parameterValueComponent_2838_001.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_2838_001.ParameterResultNotified += new System.EventHandler<ParameterResultEventArgs>(this.parameterValueComponent_2838_001_ParameterResultNotified);
            // 
            // FlyingStartConfigurationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_2838_001);
            this.Controls.Add(this.parameterControl_2838_001);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.MinimumSize = new System.Drawing.Size(1100, 375);
            this.Name = "FlyingStartConfigurationControl";
            this.panel_2838_001.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
