/*
 * Builds a fixed dialog that lays a background image, two labels, six parameter controls and one
 * red LED over a form at least 925 by 450 in size. Each control gets its ParameterId once in
 * InitializeComponent and is bound to the base class's parameterMonitorComponent. Position, size
 * and text come from the class resources through ApplyResources, and the class adds no handlers or
 * runtime logic of its own.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Optimizing.CiaVelMode.VfCtrlOpenLoop
{
    /// <summary>
    /// Current controller dialog
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506", Justification = "Suppressed according to coding guidelines")]
    public class ImaxControllerCtrl : Lanrovel.Gui.ParameterDialogs.ParameterDialogBase
    {
        #region Member Attribute

        /// <summary>
        /// InitializeComponent never creates this container, so it stays null and the Dispose check
        /// below skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Each ParameterId is set separately in InitializeComponent, so renaming a field does not
        /// change which parameter it shows.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x6078Sub0;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x6073Sub0;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2B0BSub0;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2DDDSub0;
        /// <summary>
        /// The two I2B08 subindex controls use LanrovelLayout 6, while the four controls above use
        /// 15.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2B08Sub1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2B08Sub2;
        /// <summary>
        /// Shows only bit 10 of I2831:0, drawn red. BitIndex and ParameterId must stay consistent
        /// with this name.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlI0x2831Sub0Bit10;
        /// <summary>
        /// Both labels get their text and placement only from resources.
        /// </summary>
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        #endregion // Member Attribute

        #region Constructor and Initialization

        /// <summary>
        /// Initializes a new instance of the ImaxControllerCtrl class.
        /// </summary>
        public ImaxControllerCtrl()
        {
            // All parameter ids and monitor bindings are fixed in InitializeComponent. This class
            // has no Initialize override and no event handlers.
            InitializeComponent();
        }


        #endregion // Constructor and Initialization

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose runs for both true and false, after the container check, so the base
            // class always gets its call.
            base.Dispose(disposing);
        }

        #endregion // Dispose

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImaxControllerCtrl));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.parameterControl0x6078Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x6073Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2B0BSub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2DDDSub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2B08Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2B08Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.ledControlI0x2831Sub0Bit10 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.Imax_controller_875x400;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // parameterControl0x6078Sub0
            // 
            this.parameterControl0x6078Sub0.LanrovelLayout = 15;
            resources.ApplyResources(this.parameterControl0x6078Sub0, "parameterControl0x6078Sub0");
            this.parameterControl0x6078Sub0.Name = "parameterControl0x6078Sub0";
            this.parameterControl0x6078Sub0.ParameterId = "I6078:0";
            this.parameterControl0x6078Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x6073Sub0
            // 
            this.parameterControl0x6073Sub0.LanrovelLayout = 15;
            resources.ApplyResources(this.parameterControl0x6073Sub0, "parameterControl0x6073Sub0");
            this.parameterControl0x6073Sub0.Name = "parameterControl0x6073Sub0";
            this.parameterControl0x6073Sub0.ParameterId = "I6073:0";
            this.parameterControl0x6073Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2B0BSub0
            // 
            this.parameterControl0x2B0BSub0.LanrovelLayout = 15;
            resources.ApplyResources(this.parameterControl0x2B0BSub0, "parameterControl0x2B0BSub0");
            this.parameterControl0x2B0BSub0.Name = "parameterControl0x2B0BSub0";
            this.parameterControl0x2B0BSub0.ParameterId = "I2B0B:0";
            this.parameterControl0x2B0BSub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2DDDSub0
            // 
            this.parameterControl0x2DDDSub0.LanrovelLayout = 15;
            resources.ApplyResources(this.parameterControl0x2DDDSub0, "parameterControl0x2DDDSub0");
            this.parameterControl0x2DDDSub0.Name = "parameterControl0x2DDDSub0";
            this.parameterControl0x2DDDSub0.ParameterId = "I2DDD:0";
            this.parameterControl0x2DDDSub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2B08Sub1
            // 
            this.parameterControl0x2B08Sub1.LanrovelLayout = 6;
            resources.ApplyResources(this.parameterControl0x2B08Sub1, "parameterControl0x2B08Sub1");
            this.parameterControl0x2B08Sub1.Name = "parameterControl0x2B08Sub1";
            this.parameterControl0x2B08Sub1.ParameterId = "I2B08:1";
            this.parameterControl0x2B08Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2B08Sub2
            // 
            this.parameterControl0x2B08Sub2.LanrovelLayout = 6;
            resources.ApplyResources(this.parameterControl0x2B08Sub2, "parameterControl0x2B08Sub2");
            this.parameterControl0x2B08Sub2.Name = "parameterControl0x2B08Sub2";
            this.parameterControl0x2B08Sub2.ParameterId = "I2B08:2";
            this.parameterControl0x2B08Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControlI0x2831Sub0Bit10
            // 
            this.ledControlI0x2831Sub0Bit10.BitExpression = null;
            this.ledControlI0x2831Sub0Bit10.BitIndex = 10;
            this.ledControlI0x2831Sub0Bit10.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
            resources.ApplyResources(this.ledControlI0x2831Sub0Bit10, "ledControlI0x2831Sub0Bit10");
            this.ledControlI0x2831Sub0Bit10.Name = "ledControlI0x2831Sub0Bit10";
            this.ledControlI0x2831Sub0Bit10.ParameterId = "I2831:0";
            this.ledControlI0x2831Sub0Bit10.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2831Sub0Bit10.TextAlignment = Lanrovel.Gui.ParameterToolbox.Alignment.TopLeft;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ledControlI0x2831Sub0Bit10);
            this.Controls.Add(this.parameterControl0x2B08Sub2);
            this.Controls.Add(this.parameterControl0x2B08Sub1);
            this.Controls.Add(this.parameterControl0x2DDDSub0);
            this.Controls.Add(this.parameterControl0x2B0BSub0);
            this.Controls.Add(this.parameterControl0x6073Sub0);
            this.Controls.Add(this.parameterControl0x6078Sub0);
            this.Controls.Add(this.pictureBox1);
            this.MinimumSize = new System.Drawing.Size(925, 450);
            this.Name = "ImaxControllerCtrl";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion // Component Designer generated code
    }
}
