/*
 * Shows a device's fieldbus slave settings as a page of a parameter dialog. It combines read-only
 * parameter fields, a picture of the device and one panel per fieldbus module. The designer code
 * binds every parameter field to the base class's parameterMonitorComponent. Initialize must run
 * after construction: it hands the device to the base class and to the visualization, sets the
 * logos and decides which module panels are visible. OnShow and OnHide pass show and hide on to
 * the visualization. A click on a module link opens the dialog page named by that link's Tag.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Parameter;
using Lanrovel.ParameterDialogs.Devicec500.Common;

namespace Lanrovel.ParameterDialogs.Devicec500.Communication
{
    /// <summary>
    /// A user control for the fieldbus slave settings.
    /// </summary>
    [SuppressMessage("ReSharper", "LocalizableElement", Justification = "No strings.")]
    public class FieldbusSlaveControl : ParameterDialogBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region UIElements

        /// <summary>
        /// Label E2 value description.
        /// </summary>
        private Label label2;
        /// <summary>
        /// Label E1.
        /// </summary>
        private Label label1;
        /// <summary>
        /// UI element for drawing the plugs.
        /// </summary>
        private DeviceVisualizationControl deviceVisualizationControl;
        /// <summary>
        /// E2.
        /// </summary>
        private ParameterControl parameterControl0x231FSub4;
        /// <summary>
        /// E1.
        /// </summary>
        private ParameterControl parameterControl0x231FSub2;
        /// <summary>
        /// Label E2.
        /// </summary>
        private Label label3;
        /// <summary>
        /// Label E1.
        /// </summary>
        private Label label4;
        /// <summary>
        /// Label description.
        /// </summary>
        private Label label5;
        /// <summary>
        /// UI element containing ProfiNet logo.
        /// </summary>
        private LinkLabel linkLabelProfiNet;
        /// <summary>
        /// UI element containing ProfiNet logo.
        /// </summary>
        private Panel panelProfiNet;
        /// <summary>
        /// UI element containing ProfiNet logo.
        /// </summary>
        private PictureBox pictureBoxProfiNet;
        /// <summary>
        /// UI element containing EtherCAT logo.
        /// </summary>
        private Panel panelEtherCat;
        /// <summary>
        /// UI element containing EtherCAT logo.
        /// </summary>
        private PictureBox pictureBox1;
        /// <summary>
        /// UI element containing EtherCAT logo.
        /// </summary>
        private LinkLabel linkLabelEtherCat;
        /// <summary>
        /// Label fault reaction.
        /// </summary>
        private Label label6;
        /// <summary>
        /// Fault reaction event.
        /// </summary>
        private ParameterControl parameterControl0x2859Sub2;
        /// <summary>
        /// Fault reaction event.
        /// </summary>
        private ParameterControl parameterControl0x2859Sub1;
        /// <summary>
        /// Fault reaction event.
        /// </summary>
        private ParameterControl parameterControl0x2859Sub4;
        /// <summary>
        /// Fault reaction event.
        /// </summary>
        private ParameterControl parameterControl0x2859Sub3;
        /// <summary>
        /// Fault reaction event.
        /// </summary>
        private ParameterControl parameterControl0x2859Sub5;
        /// <summary>
        /// Diagnostic setting.
        /// </summary>
        private ParameterControl parameterControl0x285ASub1;
        /// <summary>
        /// Label diagnostic setting.
        /// </summary>
        private Label label7;

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public FieldbusSlaveControl()
        {
            // Every ParameterControl is bound here to parameterMonitorComponent, so that member
            // must already exist from the base class. No device data is present until Initialize
            // runs.
            InitializeComponent();
        }

        /// <summary>Initializes the user control.</summary>
        /// <param name="device">The underlying device this user control depends on.</param>
        /// <param name="description">The description object for this user control.</param>
        /// <param name="container">The dialog container object for this user control.</param>
        public override void Initialize(Model.Device.IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            // The base class is set up first, so the container and monitor that later code relies
            // on are in place.
            base.Initialize(device, description, container);

            // The visualization must receive the device before OnShow can forward to it.
            this.deviceVisualizationControl.Initialize(device);

            // The logos are set here, not in the designer code. The picture boxes stretch them to
            // 100x50 and 80x30.
            this.pictureBoxProfiNet.Image = Resources.PROFINETLogo_100x50;
            this.pictureBox1.Image = Resources.EtherCATLogo_80x30;

            /* force 'is SlaveMode support present' */
            this.panelProfiNet.Visible = Defines.ExistsParameter(device, new IndexId(0x2380, 0));
            this.panelEtherCat.Visible = false; /* currently EtherCAT is yet not supported */
            
            // The Tag is the navigation target that linkLabel_LinkClicked reads. The EtherCAT link
            // gets no tag here, so a click on it stops at the null-tag check.
            this.linkLabelProfiNet.Tag = "PdIdProfinet";
        }

        /// <see cref="ParameterDialogBase.OnShow"/>
        public override void OnShow()
        {
            base.OnShow();

            // This is forwarded after the base call. OnHide keeps the same order.
            this.deviceVisualizationControl.OnShow();
        }

        /// <see cref="ParameterDialogBase.OnHide"/>
        public override void OnHide()
        {
            base.OnHide();

            this.deviceVisualizationControl.OnHide();
        }

        /// <summary>
        /// Both link labels share this handler. It turns the clicked label's Tag into a navigation
        /// request on ParameterDialogContainer. For example, a PROFINET click navigates to
        /// "PdIdProfinet".
        /// </summary>
        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            // A sender that is not a LinkLabel becomes null through "as" and is ignored, so no
            // exception is thrown.
            var linkLabel = sender as LinkLabel;
            if (linkLabel == null)
            {
                return;
            }

            // A label without a Tag has no target, so the click does nothing.
            if (linkLabel.Tag == null)
            {
                return;
            }

            // ToString lets Tag hold any object. A string tag passes through unchanged.
            this.ParameterDialogContainer.NavigateTo(linkLabel.Tag.ToString());
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on explicit disposal (disposing true), not on the
            // finalizer path.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base Dispose runs in both cases, so the base class always releases its own
            // resources.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.deviceVisualizationControl = new Lanrovel.ParameterDialogs.Devicec500.Common.DeviceVisualizationControl();
            this.parameterControl0x231FSub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x231FSub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.linkLabelProfiNet = new System.Windows.Forms.LinkLabel();
            this.panelProfiNet = new System.Windows.Forms.Panel();
            this.pictureBoxProfiNet = new System.Windows.Forms.PictureBox();
            this.panelEtherCat = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.linkLabelEtherCat = new System.Windows.Forms.LinkLabel();
            this.label6 = new System.Windows.Forms.Label();
            this.parameterControl0x2859Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2859Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2859Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2859Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2859Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x285ASub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label7 = new System.Windows.Forms.Label();
            this.panelProfiNet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProfiNet)).BeginInit();
            this.panelEtherCat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(150, 105);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 13);
            this.label2.TabIndex = 214;
            this.label2.Text = "E2";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(150, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(20, 13);
            this.label1.TabIndex = 213;
            this.label1.Text = "E1";
            // 
            // deviceVisualizationControl
            // 
            this.deviceVisualizationControl.Location = new System.Drawing.Point(35, 10);
            this.deviceVisualizationControl.Name = "deviceVisualizationControl";
            this.deviceVisualizationControl.Size = new System.Drawing.Size(110, 140);
            this.deviceVisualizationControl.TabIndex = 212;
            // 
            // parameterControl0x231FSub4
            // 
            this.parameterControl0x231FSub4.AllowEdit = false;
            this.parameterControl0x231FSub4.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelParameterLayout.FullContent;
            this.parameterControl0x231FSub4.Location = new System.Drawing.Point(255, 35);
            this.parameterControl0x231FSub4.Name = "parameterControl0x231FSub4";
            this.parameterControl0x231FSub4.ParameterId = "I231F:4";
            this.parameterControl0x231FSub4.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x231FSub4.Size = new System.Drawing.Size(350, 21);
            this.parameterControl0x231FSub4.TabIndex = 221;
            // 
            // parameterControl0x231FSub2
            // 
            this.parameterControl0x231FSub2.AllowEdit = false;
            this.parameterControl0x231FSub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelParameterLayout.FullContent;
            this.parameterControl0x231FSub2.Location = new System.Drawing.Point(255, 10);
            this.parameterControl0x231FSub2.Name = "parameterControl0x231FSub2";
            this.parameterControl0x231FSub2.ParameterId = "I231F:2";
            this.parameterControl0x231FSub2.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x231FSub2.Size = new System.Drawing.Size(350, 21);
            this.parameterControl0x231FSub2.TabIndex = 220;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(230, 38);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 13);
            this.label3.TabIndex = 223;
            this.label3.Text = "E2:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(230, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 13);
            this.label4.TabIndex = 222;
            this.label4.Text = "E1:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(255, 65);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(281, 13);
            this.label5.TabIndex = 224;
            this.label5.Text = "The inverter supports the following fieldbus slave modules:";
            // 
            // linkLabelProfiNet
            // 
            this.linkLabelProfiNet.AutoSize = true;
            this.linkLabelProfiNet.Location = new System.Drawing.Point(0, 15);
            this.linkLabelProfiNet.Name = "linkLabelProfiNet";
            this.linkLabelProfiNet.Size = new System.Drawing.Size(61, 13);
            this.linkLabelProfiNet.TabIndex = 225;
            this.linkLabelProfiNet.TabStop = true;
            this.linkLabelProfiNet.Text = "PROFINET";
            this.linkLabelProfiNet.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // panelProfiNet
            // 
            this.panelProfiNet.Controls.Add(this.pictureBoxProfiNet);
            this.panelProfiNet.Controls.Add(this.linkLabelProfiNet);
            this.panelProfiNet.Location = new System.Drawing.Point(255, 80);
            this.panelProfiNet.Name = "panelProfiNet";
            this.panelProfiNet.Size = new System.Drawing.Size(360, 50);
            this.panelProfiNet.TabIndex = 226;
            // 
            // pictureBoxProfiNet
            // 
            this.pictureBoxProfiNet.Location = new System.Drawing.Point(145, 0);
            this.pictureBoxProfiNet.Name = "pictureBoxProfiNet";
            this.pictureBoxProfiNet.Size = new System.Drawing.Size(100, 50);
            this.pictureBoxProfiNet.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxProfiNet.TabIndex = 226;
            this.pictureBoxProfiNet.TabStop = false;
            // 
            // panelEtherCat
            // 
            this.panelEtherCat.Controls.Add(this.pictureBox1);
            this.panelEtherCat.Controls.Add(this.linkLabelEtherCat);
            this.panelEtherCat.Location = new System.Drawing.Point(255, 130);
            this.panelEtherCat.Name = "panelEtherCat";
            this.panelEtherCat.Size = new System.Drawing.Size(360, 40);
            this.panelEtherCat.TabIndex = 227;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(145, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(80, 30);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 226;
            this.pictureBox1.TabStop = false;
            // 
            // linkLabelEtherCat
            // 
            this.linkLabelEtherCat.AutoSize = true;
            this.linkLabelEtherCat.Location = new System.Drawing.Point(0, 15);
            this.linkLabelEtherCat.Name = "linkLabelEtherCat";
            this.linkLabelEtherCat.Size = new System.Drawing.Size(53, 13);
            this.linkLabelEtherCat.TabIndex = 225;
            this.linkLabelEtherCat.TabStop = true;
            this.linkLabelEtherCat.Text = "EtherCAT";
            this.linkLabelEtherCat.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(255, 190);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(74, 13);
            this.label6.TabIndex = 228;
            this.label6.Text = "Fault reaction:";
            // 
            // parameterControl0x2859Sub2
            // 
            this.parameterControl0x2859Sub2.AllowEdit = false;
            this.parameterControl0x2859Sub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelParameterLayout.FullContent;
            this.parameterControl0x2859Sub2.Location = new System.Drawing.Point(255, 235);
            this.parameterControl0x2859Sub2.Name = "parameterControl0x2859Sub2";
            this.parameterControl0x2859Sub2.ParameterId = "I2859:2";
            this.parameterControl0x2859Sub2.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x2859Sub2.Size = new System.Drawing.Size(350, 21);
            this.parameterControl0x2859Sub2.TabIndex = 230;
            // 
            // parameterControl0x2859Sub1
            // 
            this.parameterControl0x2859Sub1.AllowEdit = false;
            this.parameterControl0x2859Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelParameterLayout.FullContent;
            this.parameterControl0x2859Sub1.Location = new System.Drawing.Point(255, 210);
            this.parameterControl0x2859Sub1.Name = "parameterControl0x2859Sub1";
            this.parameterControl0x2859Sub1.ParameterId = "I2859:1";
            this.parameterControl0x2859Sub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x2859Sub1.Size = new System.Drawing.Size(350, 21);
            this.parameterControl0x2859Sub1.TabIndex = 229;
            // 
            // parameterControl0x2859Sub4
            // 
            this.parameterControl0x2859Sub4.AllowEdit = false;
            this.parameterControl0x2859Sub4.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelParameterLayout.FullContent;
            this.parameterControl0x2859Sub4.Location = new System.Drawing.Point(255, 285);
            this.parameterControl0x2859Sub4.Name = "parameterControl0x2859Sub4";
            this.parameterControl0x2859Sub4.ParameterId = "I2859:4";
            this.parameterControl0x2859Sub4.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x2859Sub4.Size = new System.Drawing.Size(350, 21);
            this.parameterControl0x2859Sub4.TabIndex = 232;
            // 
            // parameterControl0x2859Sub3
            // 
            this.parameterControl0x2859Sub3.AllowEdit = false;
            this.parameterControl0x2859Sub3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelParameterLayout.FullContent;
            this.parameterControl0x2859Sub3.Location = new System.Drawing.Point(255, 260);
            this.parameterControl0x2859Sub3.Name = "parameterControl0x2859Sub3";
            this.parameterControl0x2859Sub3.ParameterId = "I2859:3";
            this.parameterControl0x2859Sub3.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x2859Sub3.Size = new System.Drawing.Size(350, 21);
            this.parameterControl0x2859Sub3.TabIndex = 231;
            // 
            // parameterControl0x2859Sub5
            // 
            this.parameterControl0x2859Sub5.AllowEdit = false;
            this.parameterControl0x2859Sub5.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelParameterLayout.FullContent;
            this.parameterControl0x2859Sub5.Location = new System.Drawing.Point(255, 310);
            this.parameterControl0x2859Sub5.Name = "parameterControl0x2859Sub5";
            this.parameterControl0x2859Sub5.ParameterId = "I2859:5";
            this.parameterControl0x2859Sub5.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x2859Sub5.Size = new System.Drawing.Size(350, 21);
            this.parameterControl0x2859Sub5.TabIndex = 233;
            // 
            // parameterControl0x285ASub1
            // 
            this.parameterControl0x285ASub1.AllowEdit = false;
            this.parameterControl0x285ASub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelParameterLayout.ParameterValueOnly;
            this.parameterControl0x285ASub1.Location = new System.Drawing.Point(255, 380);
            this.parameterControl0x285ASub1.Name = "parameterControl0x285ASub1";
            this.parameterControl0x285ASub1.ParameterId = "I285A:1";
            this.parameterControl0x285ASub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x285ASub1.Size = new System.Drawing.Size(350, 21);
            this.parameterControl0x285ASub1.TabIndex = 235;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(255, 360);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(99, 13);
            this.label7.TabIndex = 234;
            this.label7.Text = "Diognostic settings:";
            // 
            // FieldbusSlaveControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.parameterControl0x285ASub1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.parameterControl0x2859Sub5);
            this.Controls.Add(this.parameterControl0x2859Sub4);
            this.Controls.Add(this.parameterControl0x2859Sub3);
            this.Controls.Add(this.parameterControl0x2859Sub2);
            this.Controls.Add(this.parameterControl0x2859Sub1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.panelEtherCat);
            this.Controls.Add(this.panelProfiNet);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.parameterControl0x231FSub4);
            this.Controls.Add(this.parameterControl0x231FSub2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.deviceVisualizationControl);
            this.MinimumSize = new System.Drawing.Size(630, 420);
            this.Name = "FieldbusSlaveControl";
            this.Size = new System.Drawing.Size(630, 420);
            this.Controls.SetChildIndex(this.deviceVisualizationControl, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.parameterControl0x231FSub2, 0);
            this.Controls.SetChildIndex(this.parameterControl0x231FSub4, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.panelProfiNet, 0);
            this.Controls.SetChildIndex(this.panelEtherCat, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2859Sub1, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2859Sub2, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2859Sub3, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2859Sub4, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2859Sub5, 0);
            this.Controls.SetChildIndex(this.label7, 0);
            this.Controls.SetChildIndex(this.parameterControl0x285ASub1, 0);
            this.panelProfiNet.ResumeLayout(false);
            this.panelProfiNet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProfiNet)).EndInit();
            this.panelEtherCat.ResumeLayout(false);
            this.panelEtherCat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
