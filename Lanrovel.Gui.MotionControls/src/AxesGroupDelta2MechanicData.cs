/*
 * Lays out the mechanic-data page for a two-axis delta group: a fixed kinematics picture, seven
 * parameter fields and three colored labels. InitializeComponent, run by the constructor, creates
 * each control and applies its layout from the resource file. It binds every ParameterControl to a
 * "SubNOffset3" parameter id through the one inherited parameterMonitorComponentBase, so all
 * fields share that monitor. Layout is suspended while the controls are added and resumed once at
 * the end.
 */
using System.Windows.Forms;
namespace Lanrovel.Gui.MotionControls
{
    using Gui.MotionControlBase;
    using Gui.ParameterToolbox;

    /// <summary>Mechanic data of axes group delta 2 move group</summary>
    public class AxesGroupDelta2MechanicData : MotionBaseControl
    {
        #region construction and destruction

        /// <summary>Constructor</summary>
        public AxesGroupDelta2MechanicData()
        {
            this.InitializeComponent();
        }

        #endregion construction and destruction

        #region components

        /// <summary>Designer components container</summary>
        private System.ComponentModel.IContainer components;

        /// <summary>Releases the unmanaged resources used by the Control and optionally releases the managed resources.</summary>
        /// <param name="disposing">
        ///   <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Only explicit disposal releases the designer container, and a null container is
            // skipped.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // Base disposal runs on both paths, so the inherited control still frees its own
            // resources.
            base.Dispose(disposing);
        }
        #endregion components

        #region designer block

        private ParameterControl pcL2;
        private ParameterControl pcA2Off;
        private ParameterControl pcA4Off;
        private PictureBox pbMotor;
        private ParameterControl pcL1;
        private ParameterControl pcH0;
        private ParameterControl pcL3;
        /// <summary>
        /// Of the controls on this page, only pcSub8 sets LanrovelLayout to 1.
        /// </summary>
        private ParameterControl pcSub8;
        private Label label2;
        private Label label1;
        private Label label5;

        /// <summary>Initializes the GUI components</summary>
        private void InitializeComponent()
        {
        	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AxesGroupDelta2MechanicData));
        	this.pcL2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
        	this.pcA2Off = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
        	this.pcA4Off = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
        	this.pbMotor = new System.Windows.Forms.PictureBox();
        	this.pcL1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
        	this.pcH0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
        	this.pcL3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
        	this.pcSub8 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
        	this.label2 = new System.Windows.Forms.Label();
        	this.label1 = new System.Windows.Forms.Label();
        	this.label5 = new System.Windows.Forms.Label();
        	((System.ComponentModel.ISupportInitialize)(this.pbMotor)).BeginInit();
        	this.SuspendLayout();
        	// 
        	// pcL2
        	// 
        	resources.ApplyResources(this.pcL2, "pcL2");
        	this.pcL2.Name = "pcL2";
        	this.pcL2.ParameterId = "Sub6Offset3";
        	this.pcL2.ParameterMonitor = this.parameterMonitorComponentBase;
        	// 
        	// pcA2Off
        	// 
        	resources.ApplyResources(this.pcA2Off, "pcA2Off");
        	this.pcA2Off.Name = "pcA2Off";
        	this.pcA2Off.ParameterId = "Sub3Offset3";
        	this.pcA2Off.ParameterMonitor = this.parameterMonitorComponentBase;
        	// 
        	// pcA4Off
        	// 
        	resources.ApplyResources(this.pcA4Off, "pcA4Off");
        	this.pcA4Off.Name = "pcA4Off";
        	this.pcA4Off.ParameterId = "Sub5Offset3";
        	this.pcA4Off.ParameterMonitor = this.parameterMonitorComponentBase;
        	// 
        	// pbMotor
        	// 
        	this.pbMotor.BackgroundImage = Lanrovel.Gui.MotionControls.Resources.Delta2dof_Kinematikparameter_400Pxl;
        	resources.ApplyResources(this.pbMotor, "pbMotor");
        	this.pbMotor.Name = "pbMotor";
        	this.pbMotor.TabStop = false;
        	// 
        	// pcL1
        	// 
        	resources.ApplyResources(this.pcL1, "pcL1");
        	this.pcL1.Name = "pcL1";
        	this.pcL1.ParameterId = "Sub4Offset3";
        	this.pcL1.ParameterMonitor = this.parameterMonitorComponentBase;
        	// 
        	// pcH0
        	// 
        	resources.ApplyResources(this.pcH0, "pcH0");
        	this.pcH0.Name = "pcH0";
        	this.pcH0.ParameterId = "Sub2Offset3";
        	this.pcH0.ParameterMonitor = this.parameterMonitorComponentBase;
        	// 
        	// pcL3
        	// 
        	resources.ApplyResources(this.pcL3, "pcL3");
        	this.pcL3.Name = "pcL3";
        	this.pcL3.ParameterId = "Sub7Offset3";
        	this.pcL3.ParameterMonitor = this.parameterMonitorComponentBase;
        	// 
        	// pcSub8
        	// 
        	this.pcSub8.LanrovelLayout = 1;
        	resources.ApplyResources(this.pcSub8, "pcSub8");
        	this.pcSub8.Name = "pcSub8";
        	this.pcSub8.ParameterId = "Sub8Offset3";
        	this.pcSub8.ParameterMonitor = this.parameterMonitorComponentBase;
        	// 
        	// label2
        	// 
        	resources.ApplyResources(this.label2, "label2");
        	this.label2.ForeColor = System.Drawing.Color.Blue;
        	this.label2.Name = "label2";
        	// 
        	// label1
        	// 
        	resources.ApplyResources(this.label1, "label1");
        	this.label1.ForeColor = System.Drawing.Color.Green;
        	this.label1.Name = "label1";
        	// 
        	// label5
        	// 
        	resources.ApplyResources(this.label5, "label5");
        	this.label5.ForeColor = System.Drawing.Color.Red;
        	this.label5.Name = "label5";
        	// 
        	// AxesGroupDelta2MechanicData
        	// 
        	resources.ApplyResources(this, "$this");
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.Controls.Add(this.label2);
        	this.Controls.Add(this.label1);
        	this.Controls.Add(this.label5);
        	this.Controls.Add(this.pcSub8);
        	this.Controls.Add(this.pcL3);
        	this.Controls.Add(this.pcL2);
        	this.Controls.Add(this.pcA2Off);
        	this.Controls.Add(this.pcA4Off);
        	this.Controls.Add(this.pbMotor);
        	this.Controls.Add(this.pcL1);
        	this.Controls.Add(this.pcH0);
        	this.Name = "AxesGroupDelta2MechanicData";
        	((System.ComponentModel.ISupportInitialize)(this.pbMotor)).EndInit();
        	this.ResumeLayout(false);
        	this.PerformLayout();
        }
        #endregion designer block
    }
}
