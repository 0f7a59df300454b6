/*
 * Builds a Profibus setup page of parameter controls plus two links that open other parameter
 * pages. InitializeComponent places five parameter controls, a label and both links in panel1, and
 * seven more parameter controls in an expandable panel. Every parameter control is bound by
 * ParameterId to a code and subindex and uses the same parameterMonitorComponent. Initialize then
 * gives each link its display text and a Tag holding a page ID. A click passes that Tag to the
 * container's NavigateTo, so the order is constructor, then Initialize, then clicks.
 */
using System;
using System.Windows.Forms;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;

namespace Lanrovel.AddIn.Device9400.Settings.FieldbusSetup
{
    /// <summary>
    /// Parameter dialog control for the setup of the Profibus fieldbus.
    /// </summary>
    [CLSCompliant(false)]
    public class ProfibusControl : ParameterDialogBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProfibusControl"/> class.
        /// </summary>
        public ProfibusControl()
        {
            // Creates and lays out all child controls from the resources. Initialize sets the link
            // texts after this, so any text the resources give the links shows only before
            // Initialize runs.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>                         
        /// <param name="device">The device object the parameter dialog belongs to.</param>
        /// <param name="description">Object with description data for the parameter dialog.</param>
        /// <param name="container">Object with available functionalities from container.</param>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            // The base class is initialized first, before the links are labelled and tagged.
            base.Initialize(device, description, container);

            // The display text comes from Defines, using the same key that is then stored in Tag.
            linkLabelProcessData1To16.Text = Defines.GetDisplayName("PdIdProcessData1To16");
            // Tag holds the page ID that link_LinkClicked passes to NavigateTo, so it must match
            // the ID used for the display name.
            linkLabelProcessData1To16.Tag = "PdIdProcessData1To16";

            linkLabelProcessData17To32.Text = Defines.GetDisplayName("PdIdProcessData17To32");
            // The same ID serves as display-name key and navigation target for the second link.
            linkLabelProcessData17To32.Tag = "PdIdProcessData17To32";
        }

        /// <summary>
        /// InitializeComponent wires this handler to the LinkClicked event of both link labels.
        /// </summary>
        private void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Both links share this handler, and the sender tells which page to open.
            var link = sender as LinkLabel;
            // The as cast yields null for a sender that is not a LinkLabel, so such a call does
            // nothing instead of throwing.
            if (link != null)
            {
                // Tag is set only in Initialize, so Initialize must run before a link can be
                // clicked.
                ParameterDialogContainer.NavigateTo(link.Tag.ToString());
            }
        }


        /// <summary>
        /// In the standard dispose pattern, disposing is true for an explicit Dispose call and
        /// false from a finalizer. Only the explicit path may touch other managed objects such as
        /// components.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // InitializeComponent never assigns components, so it can be null here.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }

            // The base class is disposed on every call, whether or not managed resources were
            // released above.
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfibusControl));
            this.panel1 = new System.Windows.Forms.Panel();
            this.expandablePanelFieldbusMonitoring = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.linkLabelProcessData17To32 = new System.Windows.Forms.LinkLabel();
            this.linkLabelProcessData1To16 = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.parameterControl_13899_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_13864_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_13920_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_13863_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_13861_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_13886_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_13880_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_13880_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_13885_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_13881_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_13882_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_13882_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panel1.SuspendLayout();
            this.expandablePanelFieldbusMonitoring.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.parameterControl_13863_000);
            this.panel1.Controls.Add(this.parameterControl_13861_000);
            this.panel1.Controls.Add(this.parameterControl_13920_000);
            this.panel1.Controls.Add(this.parameterControl_13864_000);
            this.panel1.Controls.Add(this.parameterControl_13899_000);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.linkLabelProcessData17To32);
            this.panel1.Controls.Add(this.linkLabelProcessData1To16);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // expandablePanelFieldbusMonitoring
            // 
            this.expandablePanelFieldbusMonitoring.Controls.Add(this.parameterControl_13882_002);
            this.expandablePanelFieldbusMonitoring.Controls.Add(this.parameterControl_13882_001);
            this.expandablePanelFieldbusMonitoring.Controls.Add(this.parameterControl_13881_000);
            this.expandablePanelFieldbusMonitoring.Controls.Add(this.parameterControl_13885_000);
            this.expandablePanelFieldbusMonitoring.Controls.Add(this.parameterControl_13880_002);
            this.expandablePanelFieldbusMonitoring.Controls.Add(this.parameterControl_13880_001);
            this.expandablePanelFieldbusMonitoring.Controls.Add(this.parameterControl_13886_000);
            resources.ApplyResources(this.expandablePanelFieldbusMonitoring, "expandablePanelFieldbusMonitoring");
            this.expandablePanelFieldbusMonitoring.ExpandedHeight = 205;
            this.expandablePanelFieldbusMonitoring.Name = "expandablePanelFieldbusMonitoring";
            // 
            // linkLabelProcessData17To32
            // 
            resources.ApplyResources(this.linkLabelProcessData17To32, "linkLabelProcessData17To32");
            this.linkLabelProcessData17To32.Name = "linkLabelProcessData17To32";
            this.linkLabelProcessData17To32.TabStop = true;
            this.linkLabelProcessData17To32.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_LinkClicked);
            // 
            // linkLabelProcessData1To16
            // 
            resources.ApplyResources(this.linkLabelProcessData1To16, "linkLabelProcessData1To16");
            this.linkLabelProcessData1To16.Name = "linkLabelProcessData1To16";
            this.linkLabelProcessData1To16.TabStop = true;
            this.linkLabelProcessData1To16.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_LinkClicked);
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // parameterControl_13899_000
            // 
            this.parameterControl_13899_000.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Amount1P0;
            resources.ApplyResources(this.parameterControl_13899_000, "parameterControl_13899_000");
            this.parameterControl_13899_000.Name = "parameterControl_13899_000";
            this.parameterControl_13899_000.ParameterId = "C13899:0";
            this.parameterControl_13899_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_13864_000
            // 
            this.parameterControl_13864_000.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Amount1P0;
            resources.ApplyResources(this.parameterControl_13864_000, "parameterControl_13864_000");
            this.parameterControl_13864_000.Name = "parameterControl_13864_000";
            this.parameterControl_13864_000.ParameterId = "C13864:0";
            this.parameterControl_13864_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_13920_000
            // 
            this.parameterControl_13920_000.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Amount1P0;
            resources.ApplyResources(this.parameterControl_13920_000, "parameterControl_13920_000");
            this.parameterControl_13920_000.Name = "parameterControl_13920_000";
            this.parameterControl_13920_000.ParameterId = "C13920:0";
            this.parameterControl_13920_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_13863_000
            // 
            this.parameterControl_13863_000.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Amount1P0;
            resources.ApplyResources(this.parameterControl_13863_000, "parameterControl_13863_000");
            this.parameterControl_13863_000.Name = "parameterControl_13863_000";
            this.parameterControl_13863_000.ParameterId = "C13863:0";
            this.parameterControl_13863_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_13861_000
            // 
            this.parameterControl_13861_000.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Amount1P0;
            resources.ApplyResources(this.parameterControl_13861_000, "parameterControl_13861_000");
            this.parameterControl_13861_000.Name = "parameterControl_13861_000";
            this.parameterControl_13861_000.ParameterId = "C13861:0";
            this.parameterControl_13861_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_13886_000
            // 
            this.parameterControl_13886_000.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Amount21P4;
            resources.ApplyResources(this.parameterControl_13886_000, "parameterControl_13886_000");
            this.parameterControl_13886_000.Name = "parameterControl_13886_000";
            this.parameterControl_13886_000.ParameterId = "C13886:0";
            this.parameterControl_13886_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_13880_001
            // 
            this.parameterControl_13880_001.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Amount1P0;
            resources.ApplyResources(this.parameterControl_13880_001, "parameterControl_13880_001");
            this.parameterControl_13880_001.Name = "parameterControl_13880_001";
            this.parameterControl_13880_001.ParameterId = "C13880:1";
            this.parameterControl_13880_001.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_13880_002
            // 
            this.parameterControl_13880_002.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Amount1P0;
            resources.ApplyResources(this.parameterControl_13880_002, "parameterControl_13880_002");
            this.parameterControl_13880_002.Name = "parameterControl_13880_002";
            this.parameterControl_13880_002.ParameterId = "C13880:2";
            this.parameterControl_13880_002.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_13885_000
            // 
            this.parameterControl_13885_000.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Amount1P0;
            resources.ApplyResources(this.parameterControl_13885_000, "parameterControl_13885_000");
            this.parameterControl_13885_000.Name = "parameterControl_13885_000";
            this.parameterControl_13885_000.ParameterId = "C13885:0";
            this.parameterControl_13885_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_13881_000
            // 
            this.parameterControl_13881_000.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Amount1P0;
            resources.ApplyResources(this.parameterControl_13881_000, "parameterControl_13881_000");
            this.parameterControl_13881_000.Name = "parameterControl_13881_000";
            this.parameterControl_13881_000.ParameterId = "C13881:0";
            this.parameterControl_13881_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_13882_001
            // 
            this.parameterControl_13882_001.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Amount1P0;
            resources.ApplyResources(this.parameterControl_13882_001, "parameterControl_13882_001");
            this.parameterControl_13882_001.Name = "parameterControl_13882_001";
            this.parameterControl_13882_001.ParameterId = "C13882:1";
            this.parameterControl_13882_001.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_13882_002
            // 
            this.parameterControl_13882_002.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Amount1P0;
            resources.ApplyResources(this.parameterControl_13882_002, "parameterControl_13882_002");
            this.parameterControl_13882_002.Name = "parameterControl_13882_002";
            this.parameterControl_13882_002.ParameterId = "C13882:2";
            this.parameterControl_13882_002.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ProfibusControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expandablePanelFieldbusMonitoring);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(800, 470);
            this.Name = "ProfibusControl";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.expandablePanelFieldbusMonitoring.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelFieldbusMonitoring;
        private System.Windows.Forms.LinkLabel linkLabelProcessData17To32;
        private System.Windows.Forms.LinkLabel linkLabelProcessData1To16;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Each field name encodes its ParameterId. For example, parameterControl_13863_000 is
        /// bound to "C13863:0", so the last three digits are the subindex. These five controls sit
        /// in panel1 and are always visible.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_13863_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_13861_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_13920_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_13864_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_13899_000;
        /// <summary>
        /// These seven controls sit in expandablePanelFieldbusMonitoring, which InitializeComponent
        /// gives an ExpandedHeight of 205. Only parameterControl_13886_000 uses the Amount21P4
        /// layout; the rest use Amount1P0.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_13882_002;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_13882_001;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_13881_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_13885_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_13880_002;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_13880_001;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_13886_000;
    }
}
