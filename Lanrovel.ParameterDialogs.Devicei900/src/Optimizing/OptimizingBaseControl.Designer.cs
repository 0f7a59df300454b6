namespace Lanrovel.ParameterDialogs.Devicei900.Optimizing
{
    partial class OptimizingBaseControl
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptimizingBaseControl));
            this.ledControlActiveInDevice = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterValueComponent0x2C00Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x6061Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.SuspendLayout();
            // 
            // ledControlActiveInDevice
            // 
            this.ledControlActiveInDevice.BitExpression = null;
            resources.ApplyResources(this.ledControlActiveInDevice, "ledControlActiveInDevice");
            this.ledControlActiveInDevice.Name = "ledControlActiveInDevice";
            this.ledControlActiveInDevice.ParameterId = null;
            this.ledControlActiveInDevice.TextAlignment = Lanrovel.Gui.ParameterToolbox.Alignment.Right;
            // 
            // parameterValueComponent0x2C00Sub0
            // 
            this.parameterValueComponent0x2C00Sub0.ParameterId = "I2C00:0";
            this.parameterValueComponent0x2C00Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2C00Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2C00Sub0_ParameterResultNotified);
            // 
            // parameterValueComponent0x6061Sub0
            // 
            this.parameterValueComponent0x6061Sub0.ParameterId = "I6061:0";
            this.parameterValueComponent0x6061Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x6061Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x6061Sub0_ParameterResultNotified);
            // 
            // OptimizingBaseControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ledControlActiveInDevice);
            this.Name = "OptimizingBaseControl";
            this.Controls.SetChildIndex(this.ledControlActiveInDevice, 0);
            this.ResumeLayout(false);
        }

        #endregion

        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlActiveInDevice;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2C00Sub0;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x6061Sub0;
    }
}
