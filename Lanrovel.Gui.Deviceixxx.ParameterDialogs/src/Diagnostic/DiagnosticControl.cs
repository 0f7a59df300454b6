/*
 * A WinForms parameter page with two expandable panels. The first holds controls bound to I2D84:1
 * and I2D84:2. The second holds two labels and controls bound to I2D40:2 and I2D40:4.
 * InitializeComponent builds this layout and links every parameter control to the inherited
 * parameterMonitorComponent. Initialize then retitles each panel from the display name of subindex
 * 1 of its index, read from the device. Dispose frees the designer container before handing off to
 * the base.
 */
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Diagnostic
{
    /// <summary>
    /// Creates a user control for the diagnostic xxxModules from FW1.0
    /// </summary>
    public class DiagnosticControl : ParameterDialogBase
    {
        #region Fields

        private System.ComponentModel.IContainer components;
        private GuiToolbox.ExpandablePanel expandablePanel1;
        private ParameterToolbox.ParameterControl parameterControl1;
        private ParameterToolbox.ParameterControl parameterControl2;
        private GuiToolbox.ExpandablePanel expandablePanel2;
        private ParameterToolbox.ParameterControl parameterControl3;
        private ParameterToolbox.ParameterControl parameterControl4;
        private Label label2;
        private Label label1;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosticControl"/> class.
        /// </summary>
        public DiagnosticControl()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on both paths so the base class can release its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// This is called by the framework to initialize the UserControl.
        /// </summary>
        /// <param name="device">The device</param>
        /// <param name="description">The IParameterDialogDescription</param>
        /// <param name="container">The IParameterDialogContainer</param>
        public override void Initialize(Lanrovel.Model.Device.IDevice device, Lanrovel.Gui.ParameterDialogs.IParameterDialogDescription description, Lanrovel.Gui.ParameterDialogs.IParameterDialogContainer container)
        {
            // Base setup runs first, then only the panel titles are changed here.
            base.Initialize(device, description, container);

            IIndexParameterManager indexParamManager = SystemManager.GetService<IIndexParameterManager>();
            // Subindex 1 of index 0x2D84 on this device supplies the first panel's title. If it is
            // null, the title from the resources stays.
            IIndexParameter ip = indexParamManager.GetIndexParameter(device, 0x2D84, 1);
            if (ip != null)
            {
                string displayName = ip.DisplayName;
                // For a display name of "Title: detail", pos is 5 and the panel shows "Title".
                // With no colon, pos is -1 and the title is left unchanged.
                int pos = displayName.IndexOf(':');
                if (pos >= 0)
                    this.expandablePanel1.Text = displayName.Substring(0, pos);
            }

            // The second panel takes its title from subindex 1 of 0x2D40, although its controls
            // show subindexes 2 and 4.
            ip = indexParamManager.GetIndexParameter(device, 0x2D40, 1);
            if (ip != null)
            {
                string displayName = ip.DisplayName;
                int pos = displayName.IndexOf(':');
                if (pos >= 0)
                    this.expandablePanel2.Text = displayName.Substring(0, pos);
            }

        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagnosticControl));
            this.expandablePanel1 = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.parameterControl2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.expandablePanel2 = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.parameterControl3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.expandablePanel1.SuspendLayout();
            this.expandablePanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // expandablePanel1
            // 
            this.expandablePanel1.Controls.Add(this.parameterControl2);
            this.expandablePanel1.Controls.Add(this.parameterControl1);
            resources.ApplyResources(this.expandablePanel1, "expandablePanel1");
            this.expandablePanel1.ExpandedHeight = 105;
            this.expandablePanel1.Name = "expandablePanel1";
            // 
            // parameterControl2
            // 
            resources.ApplyResources(this.parameterControl2, "parameterControl2");
            this.parameterControl2.Name = "parameterControl2";
            this.parameterControl2.ParameterId = "I2D84:2";
            this.parameterControl2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl1
            // 
            resources.ApplyResources(this.parameterControl1, "parameterControl1");
            this.parameterControl1.Name = "parameterControl1";
            this.parameterControl1.ParameterId = "I2D84:1";
            this.parameterControl1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // expandablePanel2
            // 
            this.expandablePanel2.Controls.Add(this.label2);
            this.expandablePanel2.Controls.Add(this.label1);
            this.expandablePanel2.Controls.Add(this.parameterControl3);
            this.expandablePanel2.Controls.Add(this.parameterControl4);
            resources.ApplyResources(this.expandablePanel2, "expandablePanel2");
            this.expandablePanel2.ExpandedHeight = 260;
            this.expandablePanel2.Name = "expandablePanel2";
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
            // parameterControl3
            // 
            resources.ApplyResources(this.parameterControl3, "parameterControl3");
            this.parameterControl3.Name = "parameterControl3";
            this.parameterControl3.ParameterId = "I2D40:2";
            this.parameterControl3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl4
            // 
            resources.ApplyResources(this.parameterControl4, "parameterControl4");
            this.parameterControl4.Name = "parameterControl4";
            this.parameterControl4.ParameterId = "I2D40:4";
            this.parameterControl4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expandablePanel2);
            this.Controls.Add(this.expandablePanel1);
            this.MinimumSize = new System.Drawing.Size(500, 374);
            this.Name = "DiagnosticControl";
            this.expandablePanel1.ResumeLayout(false);
            this.expandablePanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Methods
    }

}
