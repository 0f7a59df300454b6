namespace Lanrovel.Gui.ParameterToolbox
{
    partial class IPAddressControlWithName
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IPAddressControlWithName));
            this.ipAddressControl1 = new Lanrovel.GuiToolbox.EditControls.IPAddress.IPAddressControl();
            this.label = new System.Windows.Forms.Label();
            this.parameterValueComponent1 = new ParameterValueComponent(this.components);
            this.parameterValueComponent2 = new ParameterValueComponent(this.components);
            this.parameterValueComponent3 = new ParameterValueComponent(this.components);
            this.parameterValueComponent4 = new ParameterValueComponent(this.components);
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // ipAddressControl1
            // 
            this.ipAddressControl1.AllowInternalTab = false;
            this.ipAddressControl1.AutoHeight = true;
            this.ipAddressControl1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddressControl1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipAddressControl1.FieldCount = ((uint)(4u));
            resources.ApplyResources(this.ipAddressControl1, "ipAddressControl1");
            this.ipAddressControl1.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipAddressControl1.Name = "ipAddressControl1";
            this.ipAddressControl1.ReadOnly = true;
            // 
            // label
            // 
            this.label.AutoEllipsis = true;
            resources.ApplyResources(this.label, "label");
            this.label.Name = "label";
            // 
            // parameterValueComponent1
            // 
            this.parameterValueComponent1.ParameterId = "C13010:1";
            this.parameterValueComponent1.ParameterMonitor = null;
            this.parameterValueComponent1.Initialized += new System.EventHandler<Lanrovel.Model.Parameter.ParameterEventArgs>(this.parameterValueComponent1_Initialized);
            this.parameterValueComponent1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent1_ParameterResultNotified);
            // 
            // parameterValueComponent2
            // 
            this.parameterValueComponent2.ParameterId = "C13010:2";
            this.parameterValueComponent2.ParameterMonitor = null;
            this.parameterValueComponent2.Initialized += new System.EventHandler<Lanrovel.Model.Parameter.ParameterEventArgs>(this.parameterValueComponent2_Initialized);
            this.parameterValueComponent2.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent2_ParameterResultNotified);
            // 
            // parameterValueComponent3
            // 
            this.parameterValueComponent3.ParameterId = "C13010:3";
            this.parameterValueComponent3.ParameterMonitor = null;
            this.parameterValueComponent3.Initialized += new System.EventHandler<Lanrovel.Model.Parameter.ParameterEventArgs>(this.parameterValueComponent3_Initialized);
            this.parameterValueComponent3.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent3_ParameterResultNotified);
            // 
            // parameterValueComponent4
            // 
            this.parameterValueComponent4.ParameterId = "C13010:4";
            this.parameterValueComponent4.ParameterMonitor = null;
            this.parameterValueComponent4.Initialized += new System.EventHandler<Lanrovel.Model.Parameter.ParameterEventArgs>(this.parameterValueComponent4_Initialized);
            this.parameterValueComponent4.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent4_ParameterResultNotified);
            // 
            // pbIcon
            // 
            resources.ApplyResources(this.pbIcon, "pbIcon");
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.TabStop = false;
            // 
            // IPAddressControlWithName
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pbIcon);
            this.Controls.Add(this.label);
            this.Controls.Add(this.ipAddressControl1);
            this.Name = "IPAddressControlWithName";
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private GuiToolbox.EditControls.IPAddress.IPAddressControl ipAddressControl1;
        private System.Windows.Forms.Label label;
        private ParameterValueComponent parameterValueComponent1;
        private ParameterValueComponent parameterValueComponent2;
        private ParameterValueComponent parameterValueComponent3;
        private ParameterValueComponent parameterValueComponent4;
        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
