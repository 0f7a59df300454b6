/*
 * Lays out the mechanic-data page for a four-axis SCARA group: a fixed kinematics picture, two
 * parameter fields and three colored labels. InitializeComponent, called from the constructor,
 * creates the controls and applies resource-file layout. It binds pcH0 to "Sub2Offset3" and
 * pcA2Off to "Sub3Offset3" through the inherited parameterMonitorComponentBase. The labels are
 * added to Controls before the picture, so in WinForms z-order they are drawn on top of it.
 */
namespace Lanrovel.Gui.MotionControls
{
    using System.Windows.Forms;
    using Gui.MotionControlBase;
    using Gui.ParameterToolbox;

    /// <summary>Mechanic data of axes group SCARA 4 MOVE group</summary>
    public class AxesGroupScara4MechanicData : MotionBaseControl
    {
        #region construction and destruction

        /// <summary>Constructor</summary>
        public AxesGroupScara4MechanicData()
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
            // Only explicit disposal touches the managed container, and a null container is
            // skipped.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // Always chained, so inherited resources are released on both the dispose and
            // finalizer paths.
            base.Dispose(disposing);
        }
        #endregion components

        #region designer block

        private ParameterControl pcA2Off;
        /// <summary>
        /// Its background image is set once in InitializeComponent and never changed afterwards,
        /// unlike the delta three-axis page.
        /// </summary>
        private PictureBox pbMotor;
        private ParameterControl pcH0;
        private Label label2;
        private Label label1;
        private Label label5;

        /// <summary>Initializes the GUI components</summary>
        private void InitializeComponent()
        {
        	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AxesGroupScara4MechanicData));
        	this.pcA2Off = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
        	this.pbMotor = new System.Windows.Forms.PictureBox();
        	this.pcH0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
        	this.label2 = new System.Windows.Forms.Label();
        	this.label1 = new System.Windows.Forms.Label();
        	this.label5 = new System.Windows.Forms.Label();
        	((System.ComponentModel.ISupportInitialize)(this.pbMotor)).BeginInit();
        	this.SuspendLayout();
        	// 
        	// pcA2Off
        	// 
        	resources.ApplyResources(this.pcA2Off, "pcA2Off");
        	this.pcA2Off.Name = "pcA2Off";
        	this.pcA2Off.ParameterId = "Sub3Offset3";
        	this.pcA2Off.ParameterMonitor = this.parameterMonitorComponentBase;
        	// 
        	// pbMotor
        	// 
        	this.pbMotor.BackgroundImage = Lanrovel.Gui.MotionControls.Resources.Scara4dof_Kinematikparameter_400Pxl;
        	resources.ApplyResources(this.pbMotor, "pbMotor");
        	this.pbMotor.Name = "pbMotor";
        	this.pbMotor.TabStop = false;
        	// 
        	// pcH0
        	// 
        	resources.ApplyResources(this.pcH0, "pcH0");
        	this.pcH0.Name = "pcH0";
        	this.pcH0.ParameterId = "Sub2Offset3";
        	this.pcH0.ParameterMonitor = this.parameterMonitorComponentBase;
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
        	// AxesGroupScara4MechanicData
        	// 
        	resources.ApplyResources(this, "$this");
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.Controls.Add(this.label2);
        	this.Controls.Add(this.label1);
        	this.Controls.Add(this.label5);
        	this.Controls.Add(this.pcA2Off);
        	this.Controls.Add(this.pbMotor);
        	this.Controls.Add(this.pcH0);
        	this.Name = "AxesGroupScara4MechanicData";
        	((System.ComponentModel.ISupportInitialize)(this.pbMotor)).EndInit();
        	this.ResumeLayout(false);
        	this.PerformLayout();
        }
        #endregion designer block
    }
}
