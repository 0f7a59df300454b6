namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.SyncAndCorrection
{
    using System;
    using System.ComponentModel;
    using Lanrovel.Gui.ParameterToolbox;

    public partial class TrimmingAndPositionOffset
    {
        /// <summary>
        ///     The picture box 1.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;

        /// <summary>
        /// The components of the dialog.
        /// </summary>
        private IContainer components;

        #region Windows Form Designer generated code
        
        /// <summary>
        ///     The ledControl0x5040Sub10Bit20.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x5040Sub10Bit20;

        /// <summary>
        /// LedControl ledControl0x5040Sub10bit21.
        /// </summary>
        private LedControl ledControl0x5040Sub10bit21;

        /// <summary>
        /// The parameter control for 5042Sub27.
        /// </summary>
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5042Sub27;

        /// <summary>
        /// The parameter control 0x5042Sub25.
        /// </summary>
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5042Sub25;

        /// <summary>
        /// The parameter control for 029.
        /// </summary>
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5042Sub29;

        /// <summary>
        /// The parameter control 0x5042Sub30.
        /// </summary>
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5042Sub30;

        /// <summary>
        /// The picture box switch 3.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxSwitch3;

        /// <summary>
        /// The ledControl0x5040Sub10bit23.
        /// </summary>
        private LedControl ledControl0x5040Sub10bit23;

        /// <summary>
        /// the parameterValueComponent0x5040Sub10.
        /// </summary>
        private ParameterValueComponent parameterValueComponent0x5040Sub10;

        /// <summary>
        /// The parameter control 0x5040Sub23.
        /// </summary>
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5040Sub23;

        /// <summary>
        /// The parameter control 0x5041Sub024.
        /// </summary>
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5041Sub024;

        /// <summary>
        /// The parameter control 0x5041Sub025.
        /// </summary>
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5041Sub025;

        /// <summary>
        /// The parameter control 0x5041Sub026.
        /// </summary>
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5041Sub026;

        /// <summary>
        /// The parameter control 0x5041Sub027.
        /// </summary>
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5041Sub027;

        /// <summary>
        /// The parameter control 0x5041Sub028.
        /// </summary>
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5041Sub028;

        /// <summary>
        /// The parameter control 0x5041Sub023.
        /// </summary>
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5041Sub023;

        /// <summary>
        /// The parameter control 0x5041Sub53.
        /// </summary>
        private Gui.ParameterToolbox.ParameterControl parameterControl0x5041Sub53;

        /// <summary>
        /// Initializes the components.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrimmingAndPositionOffset));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ledControl0x5040Sub10Bit20 = new LedControl();
            this.ledControl0x5040Sub10bit21 = new LedControl();
            this.parameterControl0x5042Sub27 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5042Sub25 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5042Sub29 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5042Sub30 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBoxSwitch3 = new System.Windows.Forms.PictureBox();
            this.ledControl0x5040Sub10bit23 = new LedControl();
            this.parameterValueComponent0x5040Sub10 = new ParameterValueComponent(this.components);
            this.parameterControl0x5040Sub23 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5041Sub024 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5041Sub025 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5041Sub026 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5041Sub027 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5041Sub028 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5041Sub023 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5041Sub53 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSwitch3)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resource.Timming_and_position_offset_900x475;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // ledControl0x5040Sub10Bit20
            // 
            this.ledControl0x5040Sub10Bit20.BitExpression = null;
            this.ledControl0x5040Sub10Bit20.BitIndex = 20;
            resources.ApplyResources(this.ledControl0x5040Sub10Bit20, "ledControl0x5040Sub10Bit20");
            this.ledControl0x5040Sub10Bit20.Name = "ledControl0x5040Sub10Bit20";
            this.ledControl0x5040Sub10Bit20.ParameterId = "I5040:10";
            this.ledControl0x5040Sub10Bit20.ParameterMonitor = (Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(this.parameterMonitorComponent);

            // 
            // ledControl0x5040Sub10bit21
            // 
            this.ledControl0x5040Sub10bit21.BitExpression = null;
            this.ledControl0x5040Sub10bit21.BitIndex = 21;
            resources.ApplyResources(this.ledControl0x5040Sub10bit21, "ledControl0x5040Sub10bit21");
            this.ledControl0x5040Sub10bit21.Name = "ledControl0x5040Sub10bit21";
            this.ledControl0x5040Sub10bit21.ParameterId = "I5040:10";
            this.ledControl0x5040Sub10bit21.ParameterMonitor = (Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(this.parameterMonitorComponent);
            // 
            // parameterControl0x5042Sub27
            // 
            this.parameterControl0x5042Sub27.AllowEdit = false;
            this.parameterControl0x5042Sub27.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ControllerPlatformLayout.Front;
            resources.ApplyResources(this.parameterControl0x5042Sub27, "parameterControl0x5042Sub27");
            this.parameterControl0x5042Sub27.Name = "parameterControl0x5042Sub27";
            this.parameterControl0x5042Sub27.ParameterId = "I5042:027";
            this.parameterControl0x5042Sub27.ParameterMonitor = (Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(this.parameterMonitorComponent);
            // 
            // parameterControl0x5042Sub25
            // 
            this.parameterControl0x5042Sub25.AllowEdit = false;
            this.parameterControl0x5042Sub25.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ControllerPlatformLayout.Front;
            resources.ApplyResources(this.parameterControl0x5042Sub25, "parameterControl0x5042Sub25");
            this.parameterControl0x5042Sub25.Name = "parameterControl0x5042Sub25";
            this.parameterControl0x5042Sub25.ParameterId = "I5042:025";
            this.parameterControl0x5042Sub25.ParameterMonitor = (Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(this.parameterMonitorComponent);
            // 
            // parameterControl0x5042Sub29
            // 
            this.parameterControl0x5042Sub29.AllowEdit = false;
            this.parameterControl0x5042Sub29.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ControllerPlatformLayout.Front;
            resources.ApplyResources(this.parameterControl0x5042Sub29, "parameterControl0x5042Sub29");
            this.parameterControl0x5042Sub29.Name = "parameterControl0x5042Sub29";
            this.parameterControl0x5042Sub29.ParameterId = "I5042:029";
            this.parameterControl0x5042Sub29.ParameterMonitor = (Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(this.parameterMonitorComponent);

            // 
            // parameterControl0x5042Sub30
            // 
            this.parameterControl0x5042Sub30.AllowEdit = false;
            this.parameterControl0x5042Sub30.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ControllerPlatformLayout.Front;
            resources.ApplyResources(this.parameterControl0x5042Sub30, "parameterControl0x5042Sub30");
            this.parameterControl0x5042Sub30.Name = "parameterControl0x5042Sub30";
            this.parameterControl0x5042Sub30.ParameterId = "I5042:030";
            this.parameterControl0x5042Sub30.ParameterMonitor = (Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(this.parameterMonitorComponent);

            // 
            // pictureBoxSwitch3
            // 
            this.pictureBoxSwitch3.Image = Resource.Signal_flow_switch_L2a_70x55;
            resources.ApplyResources(this.pictureBoxSwitch3, "pictureBoxSwitch3");
            this.pictureBoxSwitch3.Name = "pictureBoxSwitch3";
            this.pictureBoxSwitch3.TabStop = false;
            // 
            // ledControl0x5040Sub10bit23
            // 
            this.ledControl0x5040Sub10bit23.BitExpression = null;
            this.ledControl0x5040Sub10bit23.BitIndex = 23;
            resources.ApplyResources(this.ledControl0x5040Sub10bit23, "ledControl0x5040Sub10bit23");
            this.ledControl0x5040Sub10bit23.Name = "ledControl0x5040Sub10bit23";
            this.ledControl0x5040Sub10bit23.ParameterId = "I5040:10";
            this.ledControl0x5040Sub10bit23.ParameterMonitor = (Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(this.parameterMonitorComponent);
            // 
            // parameterValueComponent0x5040Sub10
            // 
            this.parameterValueComponent0x5040Sub10.ParameterId = "I5040:10";
            this.parameterValueComponent0x5040Sub10.ParameterMonitor = (Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(this.parameterMonitorComponent);
            this.parameterValueComponent0x5040Sub10.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x5040Sub10_ParameterResultNotified);
            // 
            // parameterControl0x5040Sub23
            // 
            this.parameterControl0x5040Sub23.AllowEdit = false;
            this.parameterControl0x5040Sub23.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl0x5040Sub23, "parameterControl0x5040Sub23");
            this.parameterControl0x5040Sub23.Name = "parameterControl0x5040Sub23";
            this.parameterControl0x5040Sub23.ParameterId = "I5040:023";
            this.parameterControl0x5040Sub23.ParameterMonitor = (Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(this.parameterMonitorComponent);
            this.parameterControl0x5040Sub23.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // parameterControl0x5041Sub024
            // 
            resources.ApplyResources(this.parameterControl0x5041Sub024, "parameterControl0x5041Sub024");
            this.parameterControl0x5041Sub024.Name = "parameterControl0x5041Sub024";
            this.parameterControl0x5041Sub024.ParameterId = "I5041:024";
            this.parameterControl0x5041Sub024.ParameterMonitor = (Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(this.parameterMonitorComponent);
            // 
            // parameterControl0x5041Sub025
            // 
            resources.ApplyResources(this.parameterControl0x5041Sub025, "parameterControl0x5041Sub025");
            this.parameterControl0x5041Sub025.Name = "parameterControl0x5041Sub025";
            this.parameterControl0x5041Sub025.ParameterId = "I5041:025";
            this.parameterControl0x5041Sub025.ParameterMonitor = (Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(this.parameterMonitorComponent);
            // 
            // parameterControl0x5041Sub026
            // 
            resources.ApplyResources(this.parameterControl0x5041Sub026, "parameterControl0x5041Sub026");
            this.parameterControl0x5041Sub026.Name = "parameterControl0x5041Sub026";
            this.parameterControl0x5041Sub026.ParameterId = "I5041:026";
            this.parameterControl0x5041Sub026.ParameterMonitor = (Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(this.parameterMonitorComponent);
            // 
            // parameterControl0x5041Sub027
            // 
            resources.ApplyResources(this.parameterControl0x5041Sub027, "parameterControl0x5041Sub027");
            this.parameterControl0x5041Sub027.Name = "parameterControl0x5041Sub027";
            this.parameterControl0x5041Sub027.ParameterId = "I5041:027";
            this.parameterControl0x5041Sub027.ParameterMonitor = (Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(this.parameterMonitorComponent);
            // 
            // parameterControl0x5041Sub028
            // 
            resources.ApplyResources(this.parameterControl0x5041Sub028, "parameterControl0x5041Sub028");
            this.parameterControl0x5041Sub028.Name = "parameterControl0x5041Sub028";
            this.parameterControl0x5041Sub028.ParameterId = "I5041:028";
            this.parameterControl0x5041Sub028.ParameterMonitor = (Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(this.parameterMonitorComponent);
            // 
            // parameterControl0x5041Sub023
            // 
            this.parameterControl0x5041Sub023.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ControllerPlatformLayout.Rear;
            resources.ApplyResources(this.parameterControl0x5041Sub023, "parameterControl0x5041Sub023");
            this.parameterControl0x5041Sub023.Name = "parameterControl0x5041Sub023";
            this.parameterControl0x5041Sub023.ParameterId = "I5041:023";
            this.parameterControl0x5041Sub023.ParameterMonitor = (Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(this.parameterMonitorComponent);
            // 
            // parameterControl0x5041Sub53
            // 
            resources.ApplyResources(this.parameterControl0x5041Sub53, "parameterControl0x5041Sub53");
            this.parameterControl0x5041Sub53.Name = "parameterControl0x5041Sub53";
            this.parameterControl0x5041Sub53.ParameterId = "I5041:053";
            this.parameterControl0x5041Sub53.ParameterMonitor = (Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(this.parameterMonitorComponent);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.parameterControl0x5041Sub53);
            this.Controls.Add(this.parameterControl0x5041Sub023);
            this.Controls.Add(this.parameterControl0x5041Sub028);
            this.Controls.Add(this.parameterControl0x5041Sub027);
            this.Controls.Add(this.parameterControl0x5041Sub026);
            this.Controls.Add(this.parameterControl0x5041Sub025);
            this.Controls.Add(this.parameterControl0x5041Sub024);
            this.Controls.Add(this.parameterControl0x5040Sub23);
            this.Controls.Add(this.ledControl0x5040Sub10bit23);
            this.Controls.Add(this.pictureBoxSwitch3);
            this.Controls.Add(this.parameterControl0x5042Sub29);
            this.Controls.Add(this.parameterControl0x5042Sub30);
            this.Controls.Add(this.parameterControl0x5042Sub25);
            this.Controls.Add(this.parameterControl0x5042Sub27);
            this.Controls.Add(this.ledControl0x5040Sub10bit21);
            this.Controls.Add(this.ledControl0x5040Sub10Bit20);
            this.Controls.Add(this.pictureBox1);
            this.MinimumSize = new System.Drawing.Size(1200, 575);
            this.Name = "TrimmingAndPositionOffset";
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.ledControl0x5040Sub10Bit20, 0);
            this.Controls.SetChildIndex(this.ledControl0x5040Sub10bit21, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5042Sub27, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5042Sub25, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5042Sub30, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5042Sub29, 0);
            this.Controls.SetChildIndex(this.pictureBoxSwitch3, 0);
            this.Controls.SetChildIndex(this.ledControl0x5040Sub10bit23, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5040Sub23, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5041Sub024, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5041Sub025, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5041Sub026, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5041Sub027, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5041Sub028, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5041Sub023, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5041Sub53, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSwitch3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
