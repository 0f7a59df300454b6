/*
 * Builds and runs a WinForms parameter dialog for PROFINET settings. InitializeComponent creates
 * parameter controls, binds each to a device parameter id and to the shared
 * parameterMonitorComponent, and groups them into a main panel and two expandable panels.
 * Initialize must follow construction: it runs the base setup, then gives the two process-data
 * links their display text and a navigation id in Tag. A link click sends that Tag id to the
 * dialog container's NavigateTo. Dispose releases the components container before the base
 * cleanup.
 */
namespace Lanrovel.AddIn.Device9400.Settings.FieldbusSetup
{
    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Gui.ParameterToolbox;
    using Lanrovel.GuiToolbox;
    using Lanrovel.Model.Device;
    using System.Windows.Forms;

    /// <summary>
    /// Type definition for the PROFINET parameter dialog.
    /// </summary>
    [System.CLSCompliant(false)]
    public class ProfiNetControl : ParameterDialogBase
    {
        /// <summary>
        /// Released in Dispose only when disposing is true; a null value is skipped.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label label1;
        private LinkLabel linkLabelProcessData17To32;
        private LinkLabel linkLabelProcessData1To16;
        private Panel panel1;
        private ParameterControl parameterControl_13003_000;
        private ParameterControl parameterControl_13899_000;
        private ParameterControl parameterControl_13000_000;
        /// <summary>
        /// Each IP address control binds four subindices of one parameter, for example C13010:1 to
        /// C13010:4, and is read-only with initial text 0.0.0.0.
        /// </summary>
        private IPAddressControlWithName ipAddressControlWithName_13010;
        private ParameterControl parameterControl_13864_000;
        private ParameterControl parameterControl_13002_000;
        private ParameterControl parameterControl_13001_000;
        private ParameterControl parameterControl_13879_000;
        private ParameterControl parameterControl_13861_000;
        private IPAddressControlWithName ipAddressControlWithName_13012;
        private IPAddressControlWithName ipAddressControlWithName_13011;
        /// <summary>
        /// Holds four monitoring controls and opens to a height of 105; the I&amp;M panel below
        /// holds five controls and opens to 160.
        /// </summary>
        private ExpandablePanel expandablePanelFieldbusMonitoring;
        private ExpandablePanel expandablePanelIandMData;
        private ParameterControl parameterControl_13881_000;
        private ParameterControl parameterControl_13880_001;
        private ParameterControl parameterControl_13885_000;
        private ParameterControl parameterControl_13887_000;
        private ParameterControl parameterControl_13914_000;
        private ParameterControl parameterControl_13913_000;
        private ParameterControl parameterControl_13912_000;
        private ParameterControl parameterControl_13911_000;
        private ParameterControl parameterControl_13910_000;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfiNetControl"/> class.
        /// </summary>
        public ProfiNetControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initialize the parameter dialog.
        /// </summary>
        /// <param name="device">Device instance.</param>
        /// <param name="description">Dialog description.</param>
        /// <param name="container">Dialog container.</param>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            // The base setup runs first, so the dialog is initialised with its device, description
            // and container before the links are configured.
            base.Initialize(device, description, container);
            this.linkLabelProcessData1To16.Text = Defines.GetDisplayName("PdIdProcessData1To16");
            // The same id sets the link's display name and is kept in Tag for link_LinkClicked, so
            // the text and the target page match.
            this.linkLabelProcessData1To16.Tag = "PdIdProcessData1To16";
            this.linkLabelProcessData17To32.Text = Defines.GetDisplayName("PdIdProcessData17To32");
            this.linkLabelProcessData17To32.Tag = "PdIdProcessData17To32";
        }

        /// <summary>
        /// Link clicked event handler.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data container.</param>
        private void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The as-cast yields null for a sender that is not a LinkLabel, and such a click is
            // ignored.
            LinkLabel linkLabel = sender as LinkLabel;
            if (null != linkLabel)
            {
                // Navigates to the page id stored in Tag by Initialize.
                this.ParameterDialogContainer.NavigateTo(linkLabel.Tag.ToString());
            }
        }

        /// <summary>
        /// Clean up all used resources.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not during
            // finalization.
            if (disposing)
            {
                if (null != this.components)
                {
                    this.components.Dispose();
                }
            }

            // Runs on both paths so the base control always releases its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the child controls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfiNetControl));
            this.label1 = new Label();
            this.linkLabelProcessData17To32 = new LinkLabel();
            this.linkLabelProcessData1To16 = new LinkLabel();
            this.panel1 = new Panel();
            this.parameterControl_13879_000 = new ParameterControl();
            this.parameterControl_13861_000 = new ParameterControl();
            this.ipAddressControlWithName_13012 = new IPAddressControlWithName();
            this.ipAddressControlWithName_13011 = new IPAddressControlWithName();
            this.parameterControl_13864_000 = new ParameterControl();
            this.parameterControl_13002_000 = new ParameterControl();
            this.parameterControl_13001_000 = new ParameterControl();
            this.parameterControl_13000_000 = new ParameterControl();
            this.ipAddressControlWithName_13010 = new IPAddressControlWithName();
            this.parameterControl_13899_000 = new ParameterControl();
            this.parameterControl_13003_000 = new ParameterControl();
            this.expandablePanelFieldbusMonitoring = new ExpandablePanel();
            this.parameterControl_13881_000 = new ParameterControl();
            this.parameterControl_13880_001 = new ParameterControl();
            this.parameterControl_13885_000 = new ParameterControl();
            this.parameterControl_13887_000 = new ParameterControl();
            this.expandablePanelIandMData = new ExpandablePanel();
            this.parameterControl_13914_000 = new ParameterControl();
            this.parameterControl_13913_000 = new ParameterControl();
            this.parameterControl_13912_000 = new ParameterControl();
            this.parameterControl_13911_000 = new ParameterControl();
            this.parameterControl_13910_000 = new ParameterControl();
            this.panel1.SuspendLayout();
            this.expandablePanelFieldbusMonitoring.SuspendLayout();
            this.expandablePanelIandMData.SuspendLayout();
            this.SuspendLayout();

            // label1
            this.label1.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";

            // linkLabelProcessData17To32
            resources.ApplyResources(this.linkLabelProcessData17To32, "linkLabelProcessData17To32");
            this.linkLabelProcessData17To32.Name = "linkLabelProcessData17To32";
            this.linkLabelProcessData17To32.TabStop = true;
            this.linkLabelProcessData17To32.LinkClicked += new LinkLabelLinkClickedEventHandler(this.link_LinkClicked);

            // linkLabelProcessData1To16
            resources.ApplyResources(this.linkLabelProcessData1To16, "linkLabelProcessData1To16");
            this.linkLabelProcessData1To16.Name = "linkLabelProcessData1To16";
            this.linkLabelProcessData1To16.TabStop = true;
            this.linkLabelProcessData1To16.LinkClicked += new LinkLabelLinkClickedEventHandler(this.link_LinkClicked);

            // panel1
            this.panel1.Controls.Add(this.parameterControl_13879_000);
            this.panel1.Controls.Add(this.parameterControl_13861_000);
            this.panel1.Controls.Add(this.ipAddressControlWithName_13012);
            this.panel1.Controls.Add(this.ipAddressControlWithName_13011);
            this.panel1.Controls.Add(this.parameterControl_13864_000);
            this.panel1.Controls.Add(this.parameterControl_13002_000);
            this.panel1.Controls.Add(this.parameterControl_13001_000);
            this.panel1.Controls.Add(this.parameterControl_13000_000);
            this.panel1.Controls.Add(this.ipAddressControlWithName_13010);
            this.panel1.Controls.Add(this.parameterControl_13899_000);
            this.panel1.Controls.Add(this.parameterControl_13003_000);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.linkLabelProcessData1To16);
            this.panel1.Controls.Add(this.linkLabelProcessData17To32);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";

            // parameterControl_13879_000
            this.parameterControl_13879_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_13879_000, "parameterControl_13879_000");
            this.parameterControl_13879_000.Name = "parameterControl_13879_000";
            this.parameterControl_13879_000.ParameterId = "C13879:0";
            this.parameterControl_13879_000.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_13861_000
            this.parameterControl_13861_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_13861_000, "parameterControl_13861_000");
            this.parameterControl_13861_000.Name = "parameterControl_13861_000";
            this.parameterControl_13861_000.ParameterId = "C13861:0";
            this.parameterControl_13861_000.ParameterMonitor = this.parameterMonitorComponent;

            // ipAddressControlWithName_13012
            this.ipAddressControlWithName_13012.IPText = "0.0.0.0";
            this.ipAddressControlWithName_13012.IsReadOnly = true;
            this.ipAddressControlWithName_13012.LabelText = "Active Gateway address";
            resources.ApplyResources(this.ipAddressControlWithName_13012, "ipAddressControlWithName_13012");
            this.ipAddressControlWithName_13012.Name = "ipAddressControlWithName_13012";
            this.ipAddressControlWithName_13012.ParameterId1 = "C13012:1";
            this.ipAddressControlWithName_13012.ParameterId2 = "C13012:2";
            this.ipAddressControlWithName_13012.ParameterId3 = "C13012:3";
            this.ipAddressControlWithName_13012.ParameterId4 = "C13012:4";
            this.ipAddressControlWithName_13012.ParameterMonitor = this.parameterMonitorComponent;

            // ipAddressControlWithName_13011
            this.ipAddressControlWithName_13011.IPText = "0.0.0.0";
            this.ipAddressControlWithName_13011.IsReadOnly = true;
            this.ipAddressControlWithName_13011.LabelText = "Active Subnetwork mask";
            resources.ApplyResources(this.ipAddressControlWithName_13011, "ipAddressControlWithName_13011");
            this.ipAddressControlWithName_13011.Name = "ipAddressControlWithName_13011";
            this.ipAddressControlWithName_13011.ParameterId1 = "C13011:1";
            this.ipAddressControlWithName_13011.ParameterId2 = "C13011:2";
            this.ipAddressControlWithName_13011.ParameterId3 = "C13011:3";
            this.ipAddressControlWithName_13011.ParameterId4 = "C13011:4";
            this.ipAddressControlWithName_13011.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_13864_000
            this.parameterControl_13864_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_13864_000, "parameterControl_13864_000");
            this.parameterControl_13864_000.Name = "parameterControl_13864_000";
            this.parameterControl_13864_000.ParameterId = "C13864:0";
            this.parameterControl_13864_000.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_13002_000
            this.parameterControl_13002_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_13002_000, "parameterControl_13002_000");
            this.parameterControl_13002_000.Name = "parameterControl_13002_000";
            this.parameterControl_13002_000.ParameterId = "C13002:0";
            this.parameterControl_13002_000.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_13001_000
            this.parameterControl_13001_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_13001_000, "parameterControl_13001_000");
            this.parameterControl_13001_000.Name = "parameterControl_13001_000";
            this.parameterControl_13001_000.ParameterId = "C13001:0";
            this.parameterControl_13001_000.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_13000_000
            this.parameterControl_13000_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_13000_000, "parameterControl_13000_000");
            this.parameterControl_13000_000.Name = "parameterControl_13000_000";
            this.parameterControl_13000_000.ParameterId = "C13000:0";
            this.parameterControl_13000_000.ParameterMonitor = this.parameterMonitorComponent;

            // ipAddressControlWithName_13010
            this.ipAddressControlWithName_13010.IPText = "0.0.0.0";
            this.ipAddressControlWithName_13010.IsReadOnly = true;
            this.ipAddressControlWithName_13010.LabelText = "Active IP address";
            resources.ApplyResources(this.ipAddressControlWithName_13010, "ipAddressControlWithName_13010");
            this.ipAddressControlWithName_13010.Name = "ipAddressControlWithName_13010";
            this.ipAddressControlWithName_13010.ParameterId1 = "C13010:1";
            this.ipAddressControlWithName_13010.ParameterId2 = "C13010:2";
            this.ipAddressControlWithName_13010.ParameterId3 = "C13010:3";
            this.ipAddressControlWithName_13010.ParameterId4 = "C13010:4";
            this.ipAddressControlWithName_13010.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_13899_000
            this.parameterControl_13899_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_13899_000, "parameterControl_13899_000");
            this.parameterControl_13899_000.Name = "parameterControl_13899_000";
            this.parameterControl_13899_000.ParameterId = "C13899:0";
            this.parameterControl_13899_000.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_13003_000
            this.parameterControl_13003_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_13003_000, "parameterControl_13003_000");
            this.parameterControl_13003_000.Name = "parameterControl_13003_000";
            this.parameterControl_13003_000.ParameterId = "C13003:0";
            this.parameterControl_13003_000.ParameterMonitor = this.parameterMonitorComponent;

            // expandablePanelFieldbusMonitoring
            this.expandablePanelFieldbusMonitoring.Controls.Add(this.parameterControl_13881_000);
            this.expandablePanelFieldbusMonitoring.Controls.Add(this.parameterControl_13880_001);
            this.expandablePanelFieldbusMonitoring.Controls.Add(this.parameterControl_13885_000);
            this.expandablePanelFieldbusMonitoring.Controls.Add(this.parameterControl_13887_000);
            resources.ApplyResources(this.expandablePanelFieldbusMonitoring, "expandablePanelFieldbusMonitoring");
            this.expandablePanelFieldbusMonitoring.ExpandedHeight = 105;
            this.expandablePanelFieldbusMonitoring.Name = "expandablePanelFieldbusMonitoring";

            // parameterControl_13881_000
            this.parameterControl_13881_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_13881_000, "parameterControl_13881_000");
            this.parameterControl_13881_000.Name = "parameterControl_13881_000";
            this.parameterControl_13881_000.ParameterId = "C13881:0";
            this.parameterControl_13881_000.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_13880_001
            this.parameterControl_13880_001.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_13880_001, "parameterControl_13880_001");
            this.parameterControl_13880_001.Name = "parameterControl_13880_001";
            this.parameterControl_13880_001.ParameterId = "C13880:1";
            this.parameterControl_13880_001.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_13885_000
            this.parameterControl_13885_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_13885_000, "parameterControl_13885_000");
            this.parameterControl_13885_000.Name = "parameterControl_13885_000";
            this.parameterControl_13885_000.ParameterId = "C13885:0";
            this.parameterControl_13885_000.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_13887_000
            this.parameterControl_13887_000.LanrovelLayout = 21;
            resources.ApplyResources(this.parameterControl_13887_000, "parameterControl_13887_000");
            this.parameterControl_13887_000.Name = "parameterControl_13887_000";
            this.parameterControl_13887_000.ParameterId = "C13887:0";
            this.parameterControl_13887_000.ParameterMonitor = this.parameterMonitorComponent;

            // expandablePanelIandMData
            this.expandablePanelIandMData.Controls.Add(this.parameterControl_13914_000);
            this.expandablePanelIandMData.Controls.Add(this.parameterControl_13913_000);
            this.expandablePanelIandMData.Controls.Add(this.parameterControl_13912_000);
            this.expandablePanelIandMData.Controls.Add(this.parameterControl_13911_000);
            this.expandablePanelIandMData.Controls.Add(this.parameterControl_13910_000);
            resources.ApplyResources(this.expandablePanelIandMData, "expandablePanelIandMData");
            this.expandablePanelIandMData.ExpandedHeight = 160;
            this.expandablePanelIandMData.Name = "expandablePanelIandMData";

            // parameterControl_13914_000
            this.parameterControl_13914_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_13914_000, "parameterControl_13914_000");
            this.parameterControl_13914_000.Name = "parameterControl_13914_000";
            this.parameterControl_13914_000.ParameterId = "C13914:0";
            this.parameterControl_13914_000.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_13913_000
            this.parameterControl_13913_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_13913_000, "parameterControl_13913_000");
            this.parameterControl_13913_000.Name = "parameterControl_13913_000";
            this.parameterControl_13913_000.ParameterId = "C13913:0";
            this.parameterControl_13913_000.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_13912_000
            this.parameterControl_13912_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_13912_000, "parameterControl_13912_000");
            this.parameterControl_13912_000.Name = "parameterControl_13912_000";
            this.parameterControl_13912_000.ParameterId = "C13912:0";
            this.parameterControl_13912_000.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_13911_000
            this.parameterControl_13911_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_13911_000, "parameterControl_13911_000");
            this.parameterControl_13911_000.Name = "parameterControl_13911_000";
            this.parameterControl_13911_000.ParameterId = "C13911:0";
            this.parameterControl_13911_000.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_13910_000
            this.parameterControl_13910_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_13910_000, "parameterControl_13910_000");
            this.parameterControl_13910_000.Name = "parameterControl_13910_000";
            this.parameterControl_13910_000.ParameterId = "C13910:0";
            this.parameterControl_13910_000.ParameterMonitor = this.parameterMonitorComponent;

            // ProfiNetControl
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.expandablePanelIandMData);
            this.Controls.Add(this.expandablePanelFieldbusMonitoring);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(850, 695);
            this.Name = "ProfiNetControl";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.expandablePanelFieldbusMonitoring.ResumeLayout(false);
            this.expandablePanelIandMData.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
