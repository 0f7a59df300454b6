/*
 * Builds a parameter page for S-shaped ramps. It shows a picture with numbered reference markers
 * and five ParameterControls, each bound to a device parameter id through the shared
 * parameterMonitorComponent. Three of the controls (I2916, I2917, I2918) have links enabled and
 * share one LinkClicked handler. Initialize sets a target dialog id in their Tag, and a click on
 * any of them makes the dialog container navigate to that id.
 */
using System;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.Parameter;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.SShapedRamps
{
    public class SShapedRamps : ParameterDialogBase
    {
        private System.ComponentModel.IContainer components;
        private PictureBox pictureBox1;
        private ParameterControl parCtrl_291E_1;
        private Label label12;
        private GraphicsToolbox.ReferenceNumberControl referenceNumberControl1;
        /// <summary>
        /// This is one of the three linked controls. A click goes wherever its Tag, set in
        /// Initialize, points.
        /// </summary>
        private ParameterControl parCtrl_2916;
        private GraphicsToolbox.ReferenceNumberControl referenceNumberControl2;
        private ParameterControl parCtrl_2B0E;
        private GraphicsToolbox.ReferenceNumberControl referenceNumberControl3;
        private ParameterControl parCtrl_2917;
        private GraphicsToolbox.ReferenceNumberControl referenceNumberControl4;
        private ParameterControl parCtrl_2918;
        private GraphicsToolbox.ReferenceNumberControl referenceNumberControl5;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel1;

        #region Construction

        public SShapedRamps()
        {
            InitializeComponent();
        }
        public override void Initialize(IDevice device, Lanrovel.Gui.ParameterDialogs.IParameterDialogDescription description, Lanrovel.Gui.ParameterDialogs.IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);
            // The Tag holds the dialog id that parCtrl_LinkClicked reads. Only the controls that
            // subscribe to LinkClicked need one, and all three point to the same dialog.
            parCtrl_2916.Tag = "PdIdAccelerationDecelerationAndFrequencyLimits";
            parCtrl_2917.Tag = "PdIdAccelerationDecelerationAndFrequencyLimits";
            parCtrl_2918.Tag = "PdIdAccelerationDecelerationAndFrequencyLimits";
        }

        #endregion Construction

        /// <summary>
        /// Event handler for the LinkClicked event
        /// Used to open into another device parameter dialog
        /// </summary>
        private void parCtrl_LinkClicked ( object sender , EventArgs e )
        {

            // The handler is shared, so the target comes from the sender's Tag. A sender that is
            // not a Control, or a null or empty Tag, turns the click into a no-op.
            Control senderControl = sender as Control;
            if ( senderControl == null)
            {
                return;
            }

            string dialogId = senderControl.Tag as string;
            if ( string.IsNullOrEmpty ( dialogId ) )
            {
                return;
            }

            ParameterDialogContainer.NavigateTo ( dialogId );
        }
        

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( System.Boolean disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            // The base cleanup runs whether or not disposing is true.
            base.Dispose( disposing );
        }

        #endregion

        #region Windows Forms Designer generated code

        /// <summary>
        /// This method is required for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SShapedRamps));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.parCtrl_291E_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label12 = new System.Windows.Forms.Label();
            this.referenceNumberControl1 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parCtrl_2916 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl2 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parCtrl_2B0E = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl3 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parCtrl_2917 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl4 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parCtrl_2918 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl5 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterDialogLabel1 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.s_factor_700x550));
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // parCtrl_291E_1
            // 
            resources.ApplyResources(this.parCtrl_291E_1, "parCtrl_291E_1");
            this.parCtrl_291E_1.Name = "parCtrl_291E_1";
            this.parCtrl_291E_1.ParameterId = "I291E:1";
            this.parCtrl_291E_1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // referenceNumberControl1
            // 
            resources.ApplyResources(this.referenceNumberControl1, "referenceNumberControl1");
            this.referenceNumberControl1.Name = "referenceNumberControl1";
            this.referenceNumberControl1.ReferenceNumber = 3;
            // 
            // parCtrl_2916
            // 
            this.parCtrl_2916.LinkEnabled = true;
            resources.ApplyResources(this.parCtrl_2916, "parCtrl_2916");
            this.parCtrl_2916.Name = "parCtrl_2916";
            this.parCtrl_2916.ParameterId = "I2916";
            this.parCtrl_2916.ParameterMonitor = this.parameterMonitorComponent;
            this.parCtrl_2916.LinkClicked += new EventHandler<EventArgs>(parCtrl_LinkClicked);
            // 
            // referenceNumberControl2
            // 
            resources.ApplyResources(this.referenceNumberControl2, "referenceNumberControl2");
            this.referenceNumberControl2.Name = "referenceNumberControl2";
            this.referenceNumberControl2.ReferenceNumber = 1;
            // 
            // parCtrl_2B0E
            // 
            resources.ApplyResources(this.parCtrl_2B0E, "parCtrl_2B0E");
            this.parCtrl_2B0E.Name = "parCtrl_2B0E";
            this.parCtrl_2B0E.ParameterId = "I2B0E";
            this.parCtrl_2B0E.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // referenceNumberControl3
            // 
            resources.ApplyResources(this.referenceNumberControl3, "referenceNumberControl3");
            this.referenceNumberControl3.Name = "referenceNumberControl3";
            this.referenceNumberControl3.ReferenceNumber = 2;
            // 
            // parCtrl_2917
            // 
            this.parCtrl_2917.LinkEnabled = true;
            resources.ApplyResources(this.parCtrl_2917, "parCtrl_2917");
            this.parCtrl_2917.Name = "parCtrl_2917";
            this.parCtrl_2917.ParameterId = "I2917";
            this.parCtrl_2917.ParameterMonitor = this.parameterMonitorComponent;
            this.parCtrl_2917.LinkClicked += new EventHandler<EventArgs>(parCtrl_LinkClicked);
            // 
            // referenceNumberControl4
            // 
            resources.ApplyResources(this.referenceNumberControl4, "referenceNumberControl4");
            this.referenceNumberControl4.Name = "referenceNumberControl4";
            this.referenceNumberControl4.ReferenceNumber = 4;
            // 
            // parCtrl_2918
            // 
            this.parCtrl_2918.LinkEnabled = true;
            resources.ApplyResources(this.parCtrl_2918, "parCtrl_2918");
            this.parCtrl_2918.Name = "parCtrl_2918";
            this.parCtrl_2918.ParameterId = "I2918";
            this.parCtrl_2918.ParameterMonitor = this.parameterMonitorComponent;
            this.parCtrl_2918.LinkClicked += new EventHandler<EventArgs>(parCtrl_LinkClicked);
            // 
            // referenceNumberControl5
            // 
            resources.ApplyResources(this.referenceNumberControl5, "referenceNumberControl5");
            this.referenceNumberControl5.Name = "referenceNumberControl5";
            this.referenceNumberControl5.ReferenceNumber = 5;
            // 
            // parameterDialogLabel1
            // 
            resources.ApplyResources(this.parameterDialogLabel1, "parameterDialogLabel1");
            this.parameterDialogLabel1.Name = "parameterDialogLabel1";
            // 
            // SShapedRamps
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.parameterDialogLabel1);
            this.Controls.Add(this.referenceNumberControl5);
            this.Controls.Add(this.referenceNumberControl4);
            this.Controls.Add(this.referenceNumberControl3);
            this.Controls.Add(this.referenceNumberControl2);
            this.Controls.Add(this.referenceNumberControl1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.parCtrl_2918);
            this.Controls.Add(this.parCtrl_2917);
            this.Controls.Add(this.parCtrl_2B0E);
            this.Controls.Add(this.parCtrl_2916);
            this.Controls.Add(this.parCtrl_291E_1);
            this.Controls.Add(this.label12);
            this.MinimumSize = new System.Drawing.Size(1186, 600);
            this.Name = "SShapedRamps";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
