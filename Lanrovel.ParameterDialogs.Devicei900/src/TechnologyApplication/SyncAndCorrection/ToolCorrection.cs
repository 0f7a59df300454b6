/*
 * Builds the tool-correction parameter page. InitializeComponent creates the controls, binds each
 * ParameterControl to an I5041 or I5042 parameter id through the inherited
 * parameterMonitorComponent, and splits them between a top panel and a collapsible correction
 * panel. Two non-visual ParameterValueComponents watch I5041:129 and I5041:130. Their
 * notifications swap the two switch pictures between an "a" and a "b" image. Initialize tags the
 * I5041:120 control with a page id, and its link handler passes that id to the container's
 * NavigateTo.
 */
namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.SyncAndCorrection
{
    using Lanrovel.Gui.ApplicationDialogs;
    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Gui.ParameterToolbox;
    using Lanrovel.GuiToolbox;
    using LanrovelLayouts = Lanrovel.Gui.ParameterToolbox.LanrovelLayouts;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    /// <summary>
    /// Tool-correction page. It shows I5041/I5042 parameters and mirrors the two mode parameters in
    /// switch pictures.
    /// </summary>
    public class ToolCorrection : ParameterDialogBase
    {
        /// <summary>
        /// Owns the two ParameterValueComponents, which are created with it as their container, so
        /// disposing it in Dispose releases them as well.
        /// </summary>
        private IContainer components;
        private PictureBox pictureBox1;
        private PictureBox pictureBoxSwitch2;
        private Panel panelTop;
        private ParameterControl parameterControl0x5041Sub130;
        private ParameterControl parameterControl0x5041Sub120;
        private ParameterControl parameterControl0x5042Sub140;
        private ParameterControl parameterControl0x5042Sub141;
        private ParameterControl parameterControl0x5042Sub142;
        private ParameterControl parameterControl0x5042Sub143;
        private ParameterControl parameterControl0x5041Sub124;
        private ParameterControl parameterControl0x5041Sub125;
        private ParameterControl parameterControl0x5041Sub123;
        private ParameterControl parameterControl0x5041Sub122;
        /// <summary>
        /// Non-visual watcher of I5041:130, kept apart from the control that shows the same
        /// parameter. Only its notification event is used, to drive pictureBoxSwitch2.
        /// </summary>
        private ParameterValueComponent parameterValueComponent0x5041Sub130;
        private Label label1;
        private ExpandablePanel expandablePanelCorrection;
        private ParameterControl parameterControl0x5041Sub129;
        /// <summary>
        /// Non-visual watcher of I5041:129 whose notifications drive pictureBoxSwitch1.
        /// </summary>
        private ParameterValueComponent parameterValueComponent0x5041Sub129;
        private Label label4;
        private Label label3;
        private PictureBox pictureBoxSwitch1;
        private PictureBox pictureBox2;
        private ParameterControl parameterControl0x5041Sub121;
        private ParameterControl parameterControl0x5041Sub127;
        private ParameterControl parameterControl0x5041Sub126;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label2;
        private ParameterControl parameterControl0x5042Sub39;
        private ParameterControl parameterControl0x5042Sub40;
        public ToolCorrection()
        {
            this.InitializeComponent();
            // The correction panel starts collapsed and opens to its ExpandedHeight of 310.
            this.expandablePanelCorrection.IsExpanded = false;
        }

        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            // The base Initialize receives the device, description and container before the Tag is
            // set.
            base.Initialize(device, description, container);
            // The link handler reads this Tag as the navigation target. Sub120 is the only control
            // with its link enabled.
            this.parameterControl0x5041Sub120.Tag = "PdIdTechnologyApplicationSyncAndCorrection";
        }

        private void parameterValueComponent0x5041Sub129_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
          // Results that are null, errored or not yet verified are ignored, so the switch picture
          // keeps what it last showed. Before any result arrives that is the mode-0 picture set in
          // InitializeComponent.
          if (e == null || e.ParameterResult == null || (e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null) || (e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified))
            return;
          // Convert.ToUInt32 throws OverflowException for a negative value, so such a value is not
          // skipped like other unknown modes.
          uint num = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);
          // For example, a verified value of 1 shows the L2b picture, 0 shows L2a, and 5 returns
          // without change.
          if (num == 0U)
          {
            this.pictureBoxSwitch1.Image = Resource.Signal_flow_switch_L2a_70x55;
          }
          else
          {
            // Only modes 0 and 1 have a picture; any other value leaves the current image
            // unchanged.
            if (num != 1U)
              return;
            this.pictureBoxSwitch1.Image = Resource.Signal_flow_switch_L2b_70x55;
          }
        }

        private void parameterValueComponent0x5041Sub130_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
          // Same filtering as the I5041:129 handler, but it drives pictureBoxSwitch2 from
          // I5041:130.
          if (e == null || e.ParameterResult == null || (e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null) || (e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified))
            return;
          // As in the I5041:129 handler, a negative value throws here instead of being skipped.
          uint num = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);
          // A value of 0 shows the La picture and 1 shows Lb, matching the La image set in
          // InitializeComponent as the start state.
          if (num == 0U)
          {
            this.pictureBoxSwitch2.Image = Resource.Signal_flow_switch_La_70x55;
          }
          else
          {
            if (num != 1U)
              return;
            this.pictureBoxSwitch2.Image = Resource.Signal_flow_switch_Lb_70x55;
          }
        }

        private void parameterControl0x5041Sub120_LinkClicked(object sender, EventArgs e)
        {
            if (sender == null)
                return;
            // The handler is wired only to the I5041:120 control, but the cast keeps it usable for
            // any ParameterControl sender.
            ParameterControl parameterControl = sender as ParameterControl;
            if (parameterControl == null || parameterControl.Tag == null)
                return;
            // The Tag string is passed to NavigateTo as a page id. A control without a Tag does
            // nothing on click.
            this.ParameterDialogContainer.NavigateTo(parameterControl.Tag.ToString());
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose (disposing is true). The base
            // class is disposed in either case.
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each control gets its position, size and text from the resource file through
        /// ApplyResources under its own name, so layout is not set in this code. BeginInit and
        /// SuspendLayout hold back updates until the matching EndInit and ResumeLayout calls at the
        /// end. The two SetChildIndex calls leave expandablePanelCorrection at index 0 and panelTop
        /// at index 1. The page cannot shrink below 1643 by 780.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ToolCorrection));
            this.pictureBox1 = new PictureBox();
            this.pictureBoxSwitch2 = new PictureBox();
            this.parameterControl0x5041Sub130 = new ParameterControl();
            this.parameterControl0x5041Sub120 = new ParameterControl();
            this.parameterControl0x5042Sub140 = new ParameterControl();
            this.parameterControl0x5042Sub141 = new ParameterControl();
            this.parameterControl0x5042Sub142 = new ParameterControl();
            this.parameterControl0x5042Sub143 = new ParameterControl();
            this.parameterControl0x5041Sub124 = new ParameterControl();
            this.parameterControl0x5041Sub125 = new ParameterControl();
            this.parameterControl0x5041Sub123 = new ParameterControl();
            this.parameterControl0x5041Sub122 = new ParameterControl();
            this.parameterValueComponent0x5041Sub130 = new ParameterValueComponent(this.components);
            this.label1 = new Label();
            this.expandablePanelCorrection = new ExpandablePanel();
            this.label7 = new Label();
            this.label6 = new Label();
            this.label5 = new Label();
            this.label2 = new Label();
            this.parameterControl0x5041Sub121 = new ParameterControl();
            this.parameterControl0x5041Sub127 = new ParameterControl();
            this.parameterControl0x5041Sub126 = new ParameterControl();
            this.pictureBox2 = new PictureBox();
            this.panelTop = new Panel();
            this.parameterControl0x5042Sub40 = new ParameterControl();
            this.parameterControl0x5042Sub39 = new ParameterControl();
            this.label4 = new Label();
            this.parameterControl0x5041Sub129 = new ParameterControl();
            this.pictureBoxSwitch1 = new PictureBox();
            this.label3 = new Label();
            this.parameterValueComponent0x5041Sub129 = new ParameterValueComponent(this.components);
            ((ISupportInitialize) this.pictureBox1).BeginInit();
            ((ISupportInitialize) this.pictureBoxSwitch2).BeginInit();
            this.expandablePanelCorrection.SuspendLayout();
            ((ISupportInitialize) this.pictureBox2).BeginInit();
            this.panelTop.SuspendLayout();
            ((ISupportInitialize) this.pictureBoxSwitch1).BeginInit();
            this.SuspendLayout();
            this.pictureBox1.Image = Lanrovel.ParameterDialogs.Devicei900.Resource.Tool_correction_1600x425;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBoxSwitch2.Image = Lanrovel.ParameterDialogs.Devicei900.Resource.Signal_flow_switch_La_70x55;
            resources.ApplyResources(this.pictureBoxSwitch2, "pictureBoxSwitch2");
            this.pictureBoxSwitch2.Name = "pictureBoxSwitch2";
            this.pictureBoxSwitch2.TabStop = false;
            this.parameterControl0x5041Sub130.LanrovelLayout = LanrovelLayouts.Bottom;
            resources.ApplyResources(this.parameterControl0x5041Sub130, "parameterControl0x5041Sub130");
            this.parameterControl0x5041Sub130.Name = "parameterControl0x5041Sub130";
            this.parameterControl0x5041Sub130.ParameterId = "I5041:130";
            this.parameterControl0x5041Sub130.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x5041Sub120.AllowEdit = false;
            this.parameterControl0x5041Sub120.LanrovelLayout = LanrovelLayouts.Bottom;
            this.parameterControl0x5041Sub120.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl0x5041Sub120, "parameterControl0x5041Sub120");
            this.parameterControl0x5041Sub120.Name = "parameterControl0x5041Sub120";
            this.parameterControl0x5041Sub120.ParameterId = "I5041:120";
            this.parameterControl0x5041Sub120.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x5041Sub120.LinkClicked += new EventHandler<EventArgs>(this.parameterControl0x5041Sub120_LinkClicked);
            this.parameterControl0x5042Sub140.LanrovelLayout = LanrovelLayouts.BottomResize;
            resources.ApplyResources(this.parameterControl0x5042Sub140, "parameterControl0x5042Sub140");
            this.parameterControl0x5042Sub140.Name = "parameterControl0x5042Sub140";
            this.parameterControl0x5042Sub140.ParameterId = "I5042:140";
            this.parameterControl0x5042Sub140.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x5042Sub141.AllowEdit = false;
            this.parameterControl0x5042Sub141.LanrovelLayout = LanrovelLayouts.BottomResize;
            resources.ApplyResources(this.parameterControl0x5042Sub141, "parameterControl0x5042Sub141");
            this.parameterControl0x5042Sub141.Name = "parameterControl0x5042Sub141";
            this.parameterControl0x5042Sub141.ParameterId = "I5042:141";
            this.parameterControl0x5042Sub141.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x5042Sub142.AllowEdit = false;
            this.parameterControl0x5042Sub142.LanrovelLayout = LanrovelLayouts.BottomResize;
            resources.ApplyResources(this.parameterControl0x5042Sub142, "parameterControl0x5042Sub142");
            this.parameterControl0x5042Sub142.Name = "parameterControl0x5042Sub142";
            this.parameterControl0x5042Sub142.ParameterId = "I5042:142";
            this.parameterControl0x5042Sub142.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x5042Sub143.AllowEdit = false;
            this.parameterControl0x5042Sub143.LanrovelLayout = LanrovelLayouts.BottomResize;
            resources.ApplyResources(this.parameterControl0x5042Sub143, "parameterControl0x5042Sub143");
            this.parameterControl0x5042Sub143.Name = "parameterControl0x5042Sub143";
            this.parameterControl0x5042Sub143.ParameterId = "I5042:143";
            this.parameterControl0x5042Sub143.ParameterMonitor = this.parameterMonitorComponent;
            resources.ApplyResources(this.parameterControl0x5041Sub124, "parameterControl0x5041Sub124");
            this.parameterControl0x5041Sub124.Name = "parameterControl0x5041Sub124";
            this.parameterControl0x5041Sub124.ParameterId = "I5041:124";
            this.parameterControl0x5041Sub124.ParameterMonitor = this.parameterMonitorComponent;
            resources.ApplyResources(this.parameterControl0x5041Sub125, "parameterControl0x5041Sub125");
            this.parameterControl0x5041Sub125.Name = "parameterControl0x5041Sub125";
            this.parameterControl0x5041Sub125.ParameterId = "I5041:125";
            this.parameterControl0x5041Sub125.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x5041Sub123.LanrovelLayout = LanrovelLayouts.BottomResize;
            resources.ApplyResources(this.parameterControl0x5041Sub123, "parameterControl0x5041Sub123");
            this.parameterControl0x5041Sub123.Name = "parameterControl0x5041Sub123";
            this.parameterControl0x5041Sub123.ParameterId = "I5041:123";
            this.parameterControl0x5041Sub123.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x5041Sub122.LanrovelLayout = LanrovelLayouts.BottomResize;
            resources.ApplyResources(this.parameterControl0x5041Sub122, "parameterControl0x5041Sub122");
            this.parameterControl0x5041Sub122.Name = "parameterControl0x5041Sub122";
            this.parameterControl0x5041Sub122.ParameterId = "I5041:122";
            this.parameterControl0x5041Sub122.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x5041Sub130.ParameterId = "I5041:130";
            this.parameterValueComponent0x5041Sub130.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x5041Sub130.ParameterResultNotified += new EventHandler<ParameterResultEventArgs>(this.parameterValueComponent0x5041Sub130_ParameterResultNotified);
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.expandablePanelCorrection.Controls.Add(this.label7);
            this.expandablePanelCorrection.Controls.Add(this.label6);
            this.expandablePanelCorrection.Controls.Add(this.label5);
            this.expandablePanelCorrection.Controls.Add(this.label2);
            this.expandablePanelCorrection.Controls.Add(this.parameterControl0x5041Sub121);
            this.expandablePanelCorrection.Controls.Add(this.parameterControl0x5041Sub127);
            this.expandablePanelCorrection.Controls.Add(this.parameterControl0x5041Sub126);
            this.expandablePanelCorrection.Controls.Add(this.parameterControl0x5041Sub125);
            this.expandablePanelCorrection.Controls.Add(this.parameterControl0x5041Sub124);
            this.expandablePanelCorrection.Controls.Add(this.pictureBox2);
            resources.ApplyResources(this.expandablePanelCorrection, "expandablePanelCorrection");
            this.expandablePanelCorrection.ExpandedHeight = 310;
            this.expandablePanelCorrection.Name = "expandablePanelCorrection";
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.parameterControl0x5041Sub121, "parameterControl0x5041Sub121");
            this.parameterControl0x5041Sub121.Name = "parameterControl0x5041Sub121";
            this.parameterControl0x5041Sub121.ParameterId = "I5041:121";
            this.parameterControl0x5041Sub121.ParameterMonitor = this.parameterMonitorComponent;
            resources.ApplyResources(this.parameterControl0x5041Sub127, "parameterControl0x5041Sub127");
            this.parameterControl0x5041Sub127.Name = "parameterControl0x5041Sub127";
            this.parameterControl0x5041Sub127.ParameterId = "I5041:127";
            this.parameterControl0x5041Sub127.ParameterMonitor = this.parameterMonitorComponent;
            resources.ApplyResources(this.parameterControl0x5041Sub126, "parameterControl0x5041Sub126");
            this.parameterControl0x5041Sub126.Name = "parameterControl0x5041Sub126";
            this.parameterControl0x5041Sub126.ParameterId = "I5041:126";
            this.parameterControl0x5041Sub126.ParameterMonitor = this.parameterMonitorComponent;
            this.pictureBox2.Image = Lanrovel.ParameterDialogs.Devicei900.Resource.Mark_and_correction_window_tool_950x275;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            this.panelTop.Controls.Add(this.parameterControl0x5042Sub40);
            this.panelTop.Controls.Add(this.parameterControl0x5042Sub39);
            this.panelTop.Controls.Add(this.label4);
            this.panelTop.Controls.Add(this.parameterControl0x5041Sub129);
            this.panelTop.Controls.Add(this.pictureBoxSwitch1);
            this.panelTop.Controls.Add(this.label3);
            this.panelTop.Controls.Add(this.pictureBoxSwitch2);
            this.panelTop.Controls.Add(this.parameterControl0x5041Sub130);
            this.panelTop.Controls.Add(this.parameterControl0x5041Sub120);
            this.panelTop.Controls.Add(this.parameterControl0x5042Sub140);
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Controls.Add(this.parameterControl0x5042Sub141);
            this.panelTop.Controls.Add(this.parameterControl0x5041Sub123);
            this.panelTop.Controls.Add(this.parameterControl0x5042Sub142);
            this.panelTop.Controls.Add(this.parameterControl0x5041Sub122);
            this.panelTop.Controls.Add(this.parameterControl0x5042Sub143);
            this.panelTop.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            this.parameterControl0x5042Sub40.LanrovelLayout = LanrovelLayouts.BottomResize;
            resources.ApplyResources(this.parameterControl0x5042Sub40, "parameterControl0x5042Sub40");
            this.parameterControl0x5042Sub40.Name = "parameterControl0x5042Sub40";
            this.parameterControl0x5042Sub40.ParameterId = "I5042:40";
            this.parameterControl0x5042Sub40.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x5042Sub39.LanrovelLayout = LanrovelLayouts.BottomResize;
            resources.ApplyResources(this.parameterControl0x5042Sub39, "parameterControl0x5042Sub39");
            this.parameterControl0x5042Sub39.Name = "parameterControl0x5042Sub39";
            this.parameterControl0x5042Sub39.ParameterId = "I5042:39";
            this.parameterControl0x5042Sub39.ParameterMonitor = this.parameterMonitorComponent;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.parameterControl0x5041Sub129.LanrovelLayout = LanrovelLayouts.Bottom;
            resources.ApplyResources(this.parameterControl0x5041Sub129, "parameterControl0x5041Sub129");
            this.parameterControl0x5041Sub129.Name = "parameterControl0x5041Sub129";
            this.parameterControl0x5041Sub129.ParameterId = "I5041:129";
            this.parameterControl0x5041Sub129.ParameterMonitor = this.parameterMonitorComponent;
            this.pictureBoxSwitch1.Image = Lanrovel.ParameterDialogs.Devicei900.Resource.Signal_flow_switch_L2a_70x55;
            resources.ApplyResources(this.pictureBoxSwitch1, "pictureBoxSwitch1");
            this.pictureBoxSwitch1.Name = "pictureBoxSwitch1";
            this.pictureBoxSwitch1.TabStop = false;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.parameterValueComponent0x5041Sub129.ParameterId = "I5041:129";
            this.parameterValueComponent0x5041Sub129.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x5041Sub129.ParameterResultNotified += new EventHandler<ParameterResultEventArgs>(this.parameterValueComponent0x5041Sub129_ParameterResultNotified);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.expandablePanelCorrection);
            this.Controls.Add(this.panelTop);
            this.MinimumSize = new Size(1643, 780);
            this.Name = "ToolCorrection";
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.expandablePanelCorrection, 0);
            ((ISupportInitialize) this.pictureBox1).EndInit();
            ((ISupportInitialize) this.pictureBoxSwitch2).EndInit();
            this.expandablePanelCorrection.ResumeLayout(false);
            this.expandablePanelCorrection.PerformLayout();
            ((ISupportInitialize) this.pictureBox2).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((ISupportInitialize) this.pictureBoxSwitch1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
