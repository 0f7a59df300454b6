namespace Lanrovel.ParameterDialogs.Devicei900.Motion
{
    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Gui.ParameterToolbox;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Represents the Basic Motion Setting dialog in the container based device dialogs for Motion Control.
    /// </summary>
    /// <remarks>
    /// <para>This class is designed to work appropriately with Visual Studio Designer integration.</para>
    /// <para>See <see cref="UserControl"/> for additional details.</para>
    /// </remarks>
    public class BasicMotionControl : ParameterDialogBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500ASub30;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500ASub31;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500ASub32;
        private System.Windows.Forms.PictureBox pictureBox0x500ASub30;
        private System.Windows.Forms.LinkLabel linkLabelBasic;
        private System.Windows.Forms.PictureBox pictureBoxHoming;
        private System.Windows.Forms.PictureBox pictureBoxBasic;
        private System.Windows.Forms.PictureBox pictureBoxManualJog;
        private System.Windows.Forms.PictureBox pictureBoxLimits;
        private System.Windows.Forms.LinkLabel linkLabelHoming;
        private System.Windows.Forms.LinkLabel linkLabelManualJog;
        private System.Windows.Forms.LinkLabel linkLabelLimits;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub30;
        private Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation.NavigationControl navigationControl1;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x4000Sub0;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelVM;
        private System.Windows.Forms.LinkLabel linkLabelLimitsVM;
        private System.Windows.Forms.LinkLabel linkLabelManualJogVM;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.LinkLabel linkLabelBasicVM;
        private System.Windows.Forms.PictureBox pictureBox0x500CSub30;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500CSub31;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500CSub30;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500CSub30;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.LinkLabel linkLabelPositionController;
        private System.Windows.Forms.PictureBox pictureBoxPositionController;

        #region " Windows Form Designer generated code "

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    // The parameter value components were created with this container, so
                    // disposing it releases them as well.
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Lanrovel.ParameterDialogs.Devicei900.Motion.BasicMotionControl));
            this.parameterControl0x500ASub30 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500ASub31 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500ASub32 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox0x500ASub30 = new System.Windows.Forms.PictureBox();
            this.linkLabelBasic = new System.Windows.Forms.LinkLabel();
            this.pictureBoxHoming = new System.Windows.Forms.PictureBox();
            this.pictureBoxBasic = new System.Windows.Forms.PictureBox();
            this.pictureBoxManualJog = new System.Windows.Forms.PictureBox();
            this.pictureBoxLimits = new System.Windows.Forms.PictureBox();
            this.linkLabelHoming = new System.Windows.Forms.LinkLabel();
            this.linkLabelManualJog = new System.Windows.Forms.LinkLabel();
            this.linkLabelLimits = new System.Windows.Forms.LinkLabel();
            this.parameterValueComponent0x500ASub30 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.navigationControl1 = new Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation.NavigationControl();
            this.parameterValueComponent0x4000Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.expandablePanelVM = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.linkLabelLimitsVM = new System.Windows.Forms.LinkLabel();
            this.linkLabelManualJogVM = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.linkLabelBasicVM = new System.Windows.Forms.LinkLabel();
            this.pictureBox0x500CSub30 = new System.Windows.Forms.PictureBox();
            this.parameterControl0x500CSub31 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500CSub30 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterValueComponent0x500CSub30 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.panelTop = new System.Windows.Forms.Panel();
            this.linkLabelPositionController = new System.Windows.Forms.LinkLabel();
            this.pictureBoxPositionController = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox0x500ASub30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHoming)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBasic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxManualJog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLimits)).BeginInit();
            this.expandablePanelVM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox0x500CSub30)).BeginInit();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPositionController)).BeginInit();
            this.SuspendLayout();
            // 
            // parameterControl0x500ASub30
            // 
            this.parameterControl0x500ASub30.AllowEdit = false;
            this.parameterControl0x500ASub30.LanrovelLayout = 1;
            this.parameterControl0x500ASub30.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl0x500ASub30, "parameterControl0x500ASub30");
            this.parameterControl0x500ASub30.Name = "parameterControl0x500ASub30";
            this.parameterControl0x500ASub30.ParameterId = "I500A:30";
            this.parameterControl0x500ASub30.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x500ASub30.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // parameterControl0x500ASub31
            // 
            this.parameterControl0x500ASub31.AllowEdit = false;
            this.parameterControl0x500ASub31.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl0x500ASub31, "parameterControl0x500ASub31");
            this.parameterControl0x500ASub31.Name = "parameterControl0x500ASub31";
            this.parameterControl0x500ASub31.ParameterId = "I500A:31";
            this.parameterControl0x500ASub31.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x500ASub31.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // parameterControl0x500ASub32
            // 
            this.parameterControl0x500ASub32.AllowEdit = false;
            this.parameterControl0x500ASub32.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl0x500ASub32, "parameterControl0x500ASub32");
            this.parameterControl0x500ASub32.Name = "parameterControl0x500ASub32";
            this.parameterControl0x500ASub32.ParameterId = "I500A:32";
            this.parameterControl0x500ASub32.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x500ASub32.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // pictureBox0x500ASub30
            // 
            this.pictureBox0x500ASub30.Image = Resource.limited_150x100;
            resources.ApplyResources(this.pictureBox0x500ASub30, "pictureBox0x500ASub30");
            this.pictureBox0x500ASub30.Name = "pictureBox0x500ASub30";
            this.pictureBox0x500ASub30.TabStop = false;
            // 
            // linkLabelBasic
            // 
            resources.ApplyResources(this.linkLabelBasic, "linkLabelBasic");
            this.linkLabelBasic.Name = "linkLabelBasic";
            this.linkLabelBasic.TabStop = true;
            this.linkLabelBasic.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // pictureBoxHoming
            // 
            this.pictureBoxHoming.Image = Resource.FB_homing_70x401;
            resources.ApplyResources(this.pictureBoxHoming, "pictureBoxHoming");
            this.pictureBoxHoming.Name = "pictureBoxHoming";
            this.pictureBoxHoming.TabStop = false;
            // 
            // pictureBoxBasic
            // 
            this.pictureBoxBasic.Image = Resource.FB_basic_setting_70x40;
            resources.ApplyResources(this.pictureBoxBasic, "pictureBoxBasic");
            this.pictureBoxBasic.Name = "pictureBoxBasic";
            this.pictureBoxBasic.TabStop = false;
            // 
            // pictureBoxManualJog
            // 
            this.pictureBoxManualJog.Image = Resource.FB_manual_jog_70x401;
            resources.ApplyResources(this.pictureBoxManualJog, "pictureBoxManualJog");
            this.pictureBoxManualJog.Name = "pictureBoxManualJog";
            this.pictureBoxManualJog.TabStop = false;
            // 
            // pictureBoxLimits
            // 
            this.pictureBoxLimits.Image = Resource.fb_limits_70x40;
            resources.ApplyResources(this.pictureBoxLimits, "pictureBoxLimits");
            this.pictureBoxLimits.Name = "pictureBoxLimits";
            this.pictureBoxLimits.TabStop = false;
            // 
            // linkLabelHoming
            // 
            resources.ApplyResources(this.linkLabelHoming, "linkLabelHoming");
            this.linkLabelHoming.Name = "linkLabelHoming";
            this.linkLabelHoming.TabStop = true;
            this.linkLabelHoming.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelManualJog
            // 
            resources.ApplyResources(this.linkLabelManualJog, "linkLabelManualJog");
            this.linkLabelManualJog.Name = "linkLabelManualJog";
            this.linkLabelManualJog.TabStop = true;
            this.linkLabelManualJog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelLimits
            // 
            resources.ApplyResources(this.linkLabelLimits, "linkLabelLimits");
            this.linkLabelLimits.Name = "linkLabelLimits";
            this.linkLabelLimits.TabStop = true;
            this.linkLabelLimits.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // parameterValueComponent0x500ASub30
            // 
            this.parameterValueComponent0x500ASub30.ParameterId = "I500A:30";
            this.parameterValueComponent0x500ASub30.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub30.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub30_ParameterResultNotified);
            // 
            // parameterValueComponent0x4000Sub0
            // 
            this.parameterValueComponent0x4000Sub0.ParameterId = "I4000:0";
            this.parameterValueComponent0x4000Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x4000Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x4000Sub0_ParameterResultNotified);
            // 
            // expandablePanelVM
            // 
            this.expandablePanelVM.Controls.Add(this.linkLabelLimitsVM);
            this.expandablePanelVM.Controls.Add(this.linkLabelManualJogVM);
            this.expandablePanelVM.Controls.Add(this.pictureBox1);
            this.expandablePanelVM.Controls.Add(this.pictureBox2);
            this.expandablePanelVM.Controls.Add(this.pictureBox3);
            this.expandablePanelVM.Controls.Add(this.linkLabelBasicVM);
            this.expandablePanelVM.Controls.Add(this.pictureBox0x500CSub30);
            this.expandablePanelVM.Controls.Add(this.parameterControl0x500CSub31);
            this.expandablePanelVM.Controls.Add(this.parameterControl0x500CSub30);
            resources.ApplyResources(this.expandablePanelVM, "expandablePanelVM");
            this.expandablePanelVM.ExpandedHeight = 300;
            this.expandablePanelVM.Name = "expandablePanelVM";
            // 
            // linkLabelLimitsVM
            // 
            resources.ApplyResources(this.linkLabelLimitsVM, "linkLabelLimitsVM");
            this.linkLabelLimitsVM.Name = "linkLabelLimitsVM";
            this.linkLabelLimitsVM.TabStop = true;
            this.linkLabelLimitsVM.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelManualJogVM
            // 
            resources.ApplyResources(this.linkLabelManualJogVM, "linkLabelManualJogVM");
            this.linkLabelManualJogVM.Name = "linkLabelManualJogVM";
            this.linkLabelManualJogVM.TabStop = true;
            this.linkLabelManualJogVM.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resource.fb_limits_70x40;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = Resource.FB_manual_jog_70x401;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = Resource.FB_basic_setting_70x40;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // linkLabelBasicVM
            // 
            resources.ApplyResources(this.linkLabelBasicVM, "linkLabelBasicVM");
            this.linkLabelBasicVM.Name = "linkLabelBasicVM";
            this.linkLabelBasicVM.TabStop = true;
            this.linkLabelBasicVM.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // pictureBox0x500CSub30
            // 
            this.pictureBox0x500CSub30.Image = Resource.limited_150x100;
            resources.ApplyResources(this.pictureBox0x500CSub30, "pictureBox0x500CSub30");
            this.pictureBox0x500CSub30.Name = "pictureBox0x500CSub30";
            this.pictureBox0x500CSub30.TabStop = false;
            // 
            // parameterControl0x500CSub31
            // 
            this.parameterControl0x500CSub31.AllowEdit = false;
            this.parameterControl0x500CSub31.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl0x500CSub31, "parameterControl0x500CSub31");
            this.parameterControl0x500CSub31.Name = "parameterControl0x500CSub31";
            this.parameterControl0x500CSub31.ParameterId = "I500C:31";
            this.parameterControl0x500CSub31.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x500CSub31.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // parameterControl0x500CSub30
            // 
            this.parameterControl0x500CSub30.AllowEdit = false;
            this.parameterControl0x500CSub30.LanrovelLayout = 1;
            this.parameterControl0x500CSub30.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl0x500CSub30, "parameterControl0x500CSub30");
            this.parameterControl0x500CSub30.Name = "parameterControl0x500CSub30";
            this.parameterControl0x500CSub30.ParameterId = "I500C:30";
            this.parameterControl0x500CSub30.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x500CSub30.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // parameterValueComponent0x500CSub30
            // 
            this.parameterValueComponent0x500CSub30.ParameterId = "I500C:30";
            this.parameterValueComponent0x500CSub30.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500CSub30.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500CSub30_ParameterResultNotified);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.linkLabelPositionController);
            this.panelTop.Controls.Add(this.pictureBoxPositionController);
            this.panelTop.Controls.Add(this.navigationControl1);
            this.panelTop.Controls.Add(this.parameterControl0x500ASub30);
            this.panelTop.Controls.Add(this.parameterControl0x500ASub31);
            this.panelTop.Controls.Add(this.linkLabelLimits);
            this.panelTop.Controls.Add(this.parameterControl0x500ASub32);
            this.panelTop.Controls.Add(this.linkLabelManualJog);
            this.panelTop.Controls.Add(this.pictureBox0x500ASub30);
            this.panelTop.Controls.Add(this.linkLabelHoming);
            this.panelTop.Controls.Add(this.linkLabelBasic);
            this.panelTop.Controls.Add(this.pictureBoxLimits);
            this.panelTop.Controls.Add(this.pictureBoxHoming);
            this.panelTop.Controls.Add(this.pictureBoxManualJog);
            this.panelTop.Controls.Add(this.pictureBoxBasic);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // linkLabelPositionController
            // 
            resources.ApplyResources(this.linkLabelPositionController, "linkLabelPositionController");
            this.linkLabelPositionController.Name = "linkLabelPositionController";
            this.linkLabelPositionController.TabStop = true;
            this.linkLabelPositionController.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // pictureBoxPositionController
            // 
            this.pictureBoxPositionController.Image = Resource.fb_p__controller_70x40;
            resources.ApplyResources(this.pictureBoxPositionController, "pictureBoxPositionController");
            this.pictureBoxPositionController.Name = "pictureBoxPositionController";
            this.pictureBoxPositionController.TabStop = false;
            // 
            // navigationControl1
            // 
            resources.ApplyResources(this.navigationControl1, "navigationControl1");
            this.navigationControl1.Name = "navigationControl1";
            // 
            // BasicMotionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expandablePanelVM);
            this.Controls.Add(this.panelTop);
            this.MinimumSize = new System.Drawing.Size(1210, 650);
            this.Name = "BasicMotionControl";
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.expandablePanelVM, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox0x500ASub30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHoming)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBasic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxManualJog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLimits)).EndInit();
            this.expandablePanelVM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox0x500CSub30)).EndInit();
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPositionController)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion " Windows Form Designer generated code "

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicMotionControl"/> class.
        /// </summary>
        public BasicMotionControl()
        {
            this.InitializeComponent();
        }

        #region Methods

        /// <summary>
        /// Initializes the parameter dialog. Use this method to initialize the parameter dialog.
        /// </summary>
        /// <param name="device">Device on which the parameter dialog will work.</param>
        /// <param name="description">IParameterDialogDescription of the parameter dialog.</param>
        /// <param name="container">IParameterDialog container for navigation.</param>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            // The navigation bar can be wider than the designer size, so the width check below has
            // to run after it is initialized.
            navigationControl1.Initialize(device, container, "PdIdMotion", new Defines().GetMainDialogs(device));

            // The dialog grows to fit the navigation bar plus a 10 pixel margin. The minimum size
            // is then pinned to it so the user cannot shrink the bar out of view. For example, a
            // 1300 wide bar on a 1210 wide dialog gives a width and minimum width of 1310.
            if (this.navigationControl1.Width > this.Width)
            {
                this.Width = this.navigationControl1.Width + 10;
                this.MinimumSize = this.Size;
            }

            //Link Labels
            this.linkLabelBasic.Tag = "PdIdBasicMotion";
            // Each link navigates to the dialog id stored in its Tag, and the displayed text is
            // looked up from the same id. The Tag and text must stay in step.
            this.linkLabelBasic.Text = Defines.GetDisplayName("PdIdBasicMotion");

            this.linkLabelHoming.Tag = "PdIdHoming";
            this.linkLabelHoming.Text = Defines.GetDisplayName("PdIdHoming");

            this.linkLabelManualJog.Tag = "PdIdManualJog";
            this.linkLabelManualJog.Text = Defines.GetDisplayName("PdIdManualJog");

            this.linkLabelLimits.Tag = "PdIdLimits";
            this.linkLabelLimits.Text = Defines.GetDisplayName("PdIdLimits");

            this.linkLabelPositionController.Tag = "PdIdMotionPositionController";
            this.linkLabelPositionController.Text = Defines.GetDisplayName("PdIdMotionPositionController");

            // Parameter Control visualisation
            this.parameterControl0x500ASub30.Tag = "PdIdKinematics";
            // All three kinematics values lead to the same kinematics dialog.
            this.parameterControl0x500ASub32.Tag = "PdIdKinematics";
            this.parameterControl0x500ASub31.Tag = "PdIdKinematics";

            //Link Labels
            this.linkLabelBasicVM.Tag = "PdIdBasicVM";
            this.linkLabelBasicVM.Text = Defines.GetDisplayName("PdIdBasicVM");

            this.linkLabelManualJogVM.Tag = "PdIdManualJogVM";
            this.linkLabelManualJogVM.Text = Defines.GetDisplayName("PdIdManualJogVM");

            this.linkLabelLimitsVM.Tag = "PdIdLimitsVM";
            this.linkLabelLimitsVM.Text = Defines.GetDisplayName("PdIdLimitsVM");

            // Parameter Control visualisation
            this.parameterControl0x500CSub30.Tag = "PdIdKinematics";
            this.parameterControl0x500CSub31.Tag = "PdIdKinematics";

            //Hall Module not available?
            if (!Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.ExistsParameter(device, new IndexId(0x5045, 200))) this.expandablePanelVM.Visible = false;
            // The position controller link and its picture are hidden together when parameter
            // 0x500A:0x5C is absent. The VM panel above is hidden the same way when 0x5045:200 is
            // absent.
            if (!Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.ExistsParameter(device, new IndexId(0x500A, 0x5C))) 
            {
                this.linkLabelPositionController.Visible = false;
                this.pictureBoxPositionController.Visible = false;
            }
        }

        /// <summary>
        /// Link label clicked
        /// </summary>
        /// <param name="sender">Object which has raised the event.</param>
        /// <param name="e">Arguments of the event.</param>
        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            LinkLabel linkLabel = sender as LinkLabel;
            if (linkLabel == null)
            {
                return;
            }

            // Tags are only set in Initialize. A click on a link without a Tag does nothing
            // instead of navigating.
            if (linkLabel.Tag == null)
            {
                return;
            }

            // The Tag string must name a dialog that the container can navigate to.
            this.ParameterDialogContainer.NavigateTo(linkLabel.Tag.ToString());
        }

        /// <summary>
        /// Parameter control clicked
        /// </summary>
        /// <param name="sender">Object which has raised the event.</param>
        /// <param name="e">Arguments of the event.</param>
        private void parameterControl_LinkClicked(object sender, EventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            ParameterControl parameterControl = sender as ParameterControl;
            if (parameterControl == null)
            {
                return;
            }

            // Parameter controls without a Tag are ignored. The kinematics controls get theirs in
            // Initialize.
            if (parameterControl.Tag == null)
            {
                return;
            }

            this.ParameterDialogContainer.NavigateTo(parameterControl.Tag.ToString());
        }

        /// <summary>
        /// Parameter value component initialized
        /// </summary>
        /// <param name="sender">Object which has raised the event.</param>
        /// <param name="e">Arguments of the event.</param>
        private void parameterValueComponent0x500ASub30_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Results that are missing, failed or not yet verified return without touching
            // visibility, so the controls keep whatever state they had before.
            if (e == null ||
                e.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            // Only 0 and 1 are told apart. Any other verified value hides both the sub 31 control
            // and the picture. When this panel's picture is shown, it always carries the modulo
            // image.
            int value = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
        
            if (value == 0)
            {
                this.parameterControl0x500ASub31.Visible = true;
                this.pictureBox0x500ASub30.Visible = true;
                this.pictureBox0x500ASub30.Image = Resource.modulo_150x100;
            }
            else if (value == 1)
            {
                this.parameterControl0x500ASub31.Visible = false;
                this.pictureBox0x500ASub30.Visible = false;
            }
            else
            {
                this.parameterControl0x500ASub31.Visible = false;
                this.pictureBox0x500ASub30.Visible = false;
            }
        }

        /// <summary>
        /// Parameter value component initialized
        /// </summary>
        /// <param name="sender">Object which has raised the event.</param>
        /// <param name="e">Arguments of the event.</param>
        private void parameterValueComponent0x4000Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // The same guards apply here. An unverified or failed read leaves the homing link as
            // it was.
            if (e == null ||
                e.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            // Homing is hidden only for the linear rack mode. Every other verified value makes it
            // visible again, so a later change of the mode restores the link and its picture.
            int value = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
#if MISSING_ROT_GEAR_LOAD_MODE
            if (value == (int)Defines.RotGearLoadMode.LinearAxisRack)
            {
                this.linkLabelHoming.Visible = false;
                this.pictureBoxHoming.Visible = false;
            }
            else
#endif
            {
                this.linkLabelHoming.Visible = true;
                this.pictureBoxHoming.Visible = true;
            }

        }
  
        /// <summary>
        /// Parameter value component initialized
        /// </summary>
        /// <param name="sender">Object which has raised the event.</param>
        /// <param name="e">Arguments of the event.</param>
        private void parameterValueComponent0x500CSub30_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // The same guards apply here. Visibility changes only on a verified value without
            // error.
            if (e == null ||
                e.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            // Convert.ToInt32 throws if the value cannot be converted or lies outside the Int32
            // range.
            int value = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);

            // Value 0 shows sub 31 with the modulo image. Value 1 keeps the picture but switches
            // it to the limited image. Any other value hides both.
            if (value == 0)
            {
                this.parameterControl0x500CSub31.Visible = true;
                this.pictureBox0x500CSub30.Visible = true;
                this.pictureBox0x500CSub30.Image = Resource.modulo_150x100;
            }
            else if (value == 1)
            {
                this.parameterControl0x500CSub31.Visible = false;
                this.pictureBox0x500CSub30.Visible = true;
                this.pictureBox0x500CSub30.Image = Resource.limited_150x100;
            }
            else
            {
                this.parameterControl0x500CSub31.Visible = false;
                this.pictureBox0x500CSub30.Visible = false;
            }
        }
        #endregion Methods
    }
}
