#region Using directives

using System.Diagnostics.CodeAnalysis;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.GuiToolbox;

#endregion

namespace Lanrovel.AddIn.Device9400.Settings.BasicSetup
{
    public partial class BasicSetupControl {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasicSetupControl));
            this.panel1 = new System.Windows.Forms.Panel();
            this.parameterControl_0581_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0142_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0053_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0174_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0600_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0173_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0199_0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.expandablePanelBrakeResistorSettings = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.parameterControl_0138_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0137_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0134_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0133_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0131_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0130_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0129_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_574_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_573_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_572_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_571_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_570_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0569_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0181_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.expandablePanelDeviceMonitoring = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.parameterControl_0122_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0061_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0123_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0604_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0064_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panel1.SuspendLayout();
            this.expandablePanelBrakeResistorSettings.SuspendLayout();
            this.expandablePanelDeviceMonitoring.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.parameterControl_0581_000);
            this.panel1.Controls.Add(this.parameterControl_0142_000);
            this.panel1.Controls.Add(this.parameterControl_0053_000);
            this.panel1.Controls.Add(this.parameterControl_0174_000);
            this.panel1.Controls.Add(this.parameterControl_0600_000);
            this.panel1.Controls.Add(this.parameterControl_0173_000);
            this.panel1.Controls.Add(this.parameterControl_0199_0);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // parameterControl_0581_000
            // 
            this.parameterControl_0581_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_0581_000, "parameterControl_0581_000");
            this.parameterControl_0581_000.Name = "parameterControl_0581_000";
            this.parameterControl_0581_000.ParameterId = "C0581:0";
            this.parameterControl_0581_000.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // parameterControl_0142_000
            // 
            this.parameterControl_0142_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_0142_000, "parameterControl_0142_000");
            this.parameterControl_0142_000.Name = "parameterControl_0142_000";
            this.parameterControl_0142_000.ParameterId = "C0142:0";
            this.parameterControl_0142_000.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // parameterControl_0053_000
            // 
            resources.ApplyResources(this.parameterControl_0053_000, "parameterControl_0053_000");
            this.parameterControl_0053_000.Name = "parameterControl_0053_000";
            this.parameterControl_0053_000.ParameterId = "C0053:0";
            this.parameterControl_0053_000.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // parameterControl_0174_000
            // 
            resources.ApplyResources(this.parameterControl_0174_000, "parameterControl_0174_000");
            this.parameterControl_0174_000.Name = "parameterControl_0174_000";
            this.parameterControl_0174_000.ParameterId = "C0174:0";
            this.parameterControl_0174_000.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // parameterControl_0600_000
            // 
            this.parameterControl_0600_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_0600_000, "parameterControl_0600_000");
            this.parameterControl_0600_000.Name = "parameterControl_0600_000";
            this.parameterControl_0600_000.ParameterId = "C0600:0";
            this.parameterControl_0600_000.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // parameterControl_0173_000
            // 
            this.parameterControl_0173_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_0173_000, "parameterControl_0173_000");
            this.parameterControl_0173_000.Name = "parameterControl_0173_000";
            this.parameterControl_0173_000.ParameterId = "C0173:0";
            this.parameterControl_0173_000.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // parameterControl_0199_0
            // 
            this.parameterControl_0199_0.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_0199_0, "parameterControl_0199_0");
            this.parameterControl_0199_0.Name = "parameterControl_0199_0";
            this.parameterControl_0199_0.ParameterId = "C0199:0";
            this.parameterControl_0199_0.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // expandablePanelBrakeResistorSettings
            // 
            this.expandablePanelBrakeResistorSettings.Controls.Add(this.parameterControl_0138_000);
            this.expandablePanelBrakeResistorSettings.Controls.Add(this.parameterControl_0137_000);
            this.expandablePanelBrakeResistorSettings.Controls.Add(this.parameterControl_0134_000);
            this.expandablePanelBrakeResistorSettings.Controls.Add(this.parameterControl_0133_000);
            this.expandablePanelBrakeResistorSettings.Controls.Add(this.parameterControl_0131_000);
            this.expandablePanelBrakeResistorSettings.Controls.Add(this.parameterControl_0130_000);
            this.expandablePanelBrakeResistorSettings.Controls.Add(this.parameterControl_0129_000);
            this.expandablePanelBrakeResistorSettings.Controls.Add(this.parameterControl_574_000);
            this.expandablePanelBrakeResistorSettings.Controls.Add(this.parameterControl_573_000);
            this.expandablePanelBrakeResistorSettings.Controls.Add(this.parameterControl_572_000);
            this.expandablePanelBrakeResistorSettings.Controls.Add(this.parameterControl_571_000);
            this.expandablePanelBrakeResistorSettings.Controls.Add(this.parameterControl_570_000);
            this.expandablePanelBrakeResistorSettings.Controls.Add(this.parameterControl_0569_000);
            this.expandablePanelBrakeResistorSettings.Controls.Add(this.parameterControl_0181_000);
            resources.ApplyResources(this.expandablePanelBrakeResistorSettings, "expandablePanelBrakeResistorSettings");
            this.expandablePanelBrakeResistorSettings.ExpandedHeight = 225;
            this.expandablePanelBrakeResistorSettings.Name = "expandablePanelBrakeResistorSettings";
            // 
            // parameterControl_0138_000
            // 
            resources.ApplyResources(this.parameterControl_0138_000, "parameterControl_0138_000");
            this.parameterControl_0138_000.Name = "parameterControl_0138_000";
            this.parameterControl_0138_000.ParameterId = "C0138:0";
            this.parameterControl_0138_000.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // parameterControl_0137_000
            // 
            resources.ApplyResources(this.parameterControl_0137_000, "parameterControl_0137_000");
            this.parameterControl_0137_000.Name = "parameterControl_0137_000";
            this.parameterControl_0137_000.ParameterId = "C0137:0";
            this.parameterControl_0137_000.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // parameterControl_0134_000
            // 
            resources.ApplyResources(this.parameterControl_0134_000, "parameterControl_0134_000");
            this.parameterControl_0134_000.Name = "parameterControl_0134_000";
            this.parameterControl_0134_000.ParameterId = "C0134:0";
            this.parameterControl_0134_000.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // parameterControl_0133_000
            // 
            this.parameterControl_0133_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_0133_000, "parameterControl_0133_000");
            this.parameterControl_0133_000.Name = "parameterControl_0133_000";
            this.parameterControl_0133_000.ParameterId = "C0133:0";
            this.parameterControl_0133_000.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // parameterControl_0131_000
            // 
            resources.ApplyResources(this.parameterControl_0131_000, "parameterControl_0131_000");
            this.parameterControl_0131_000.Name = "parameterControl_0131_000";
            this.parameterControl_0131_000.ParameterId = "C0131:0";
            this.parameterControl_0131_000.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // parameterControl_0130_000
            // 
            resources.ApplyResources(this.parameterControl_0130_000, "parameterControl_0130_000");
            this.parameterControl_0130_000.Name = "parameterControl_0130_000";
            this.parameterControl_0130_000.ParameterId = "C0130:0";
            this.parameterControl_0130_000.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // parameterControl_0129_000
            // 
            resources.ApplyResources(this.parameterControl_0129_000, "parameterControl_0129_000");
            this.parameterControl_0129_000.Name = "parameterControl_0129_000";
            this.parameterControl_0129_000.ParameterId = "C0129:0";
            this.parameterControl_0129_000.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // parameterControl_574_000
            // 
            this.parameterControl_574_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_574_000, "parameterControl_574_000");
            this.parameterControl_574_000.Name = "parameterControl_574_000";
            this.parameterControl_574_000.ParameterId = "C0574:0";
            this.parameterControl_574_000.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // parameterControl_573_000
            // 
            this.parameterControl_573_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_573_000, "parameterControl_573_000");
            this.parameterControl_573_000.Name = "parameterControl_573_000";
            this.parameterControl_573_000.ParameterId = "C0573:0";
            this.parameterControl_573_000.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // parameterControl_572_000
            // 
            resources.ApplyResources(this.parameterControl_572_000, "parameterControl_572_000");
            this.parameterControl_572_000.Name = "parameterControl_572_000";
            this.parameterControl_572_000.ParameterId = "C0572:0";
            this.parameterControl_572_000.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // parameterControl_571_000
            // 
            this.parameterControl_571_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_571_000, "parameterControl_571_000");
            this.parameterControl_571_000.Name = "parameterControl_571_000";
            this.parameterControl_571_000.ParameterId = "C0571:0";
            this.parameterControl_571_000.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // parameterControl_570_000
            // 
            resources.ApplyResources(this.parameterControl_570_000, "parameterControl_570_000");
            this.parameterControl_570_000.Name = "parameterControl_570_000";
            this.parameterControl_570_000.ParameterId = "C0570:0";
            this.parameterControl_570_000.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // parameterControl_0569_000
            // 
            this.parameterControl_0569_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_0569_000, "parameterControl_0569_000");
            this.parameterControl_0569_000.Name = "parameterControl_0569_000";
            this.parameterControl_0569_000.ParameterId = "C0569:0";
            this.parameterControl_0569_000.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // parameterControl_0181_000
            // 
            resources.ApplyResources(this.parameterControl_0181_000, "parameterControl_0181_000");
            this.parameterControl_0181_000.Name = "parameterControl_0181_000";
            this.parameterControl_0181_000.ParameterId = "C0181:0";
            this.parameterControl_0181_000.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // expandablePanelDeviceMonitoring
            // 
            this.expandablePanelDeviceMonitoring.Controls.Add(this.parameterControl_0122_000);
            this.expandablePanelDeviceMonitoring.Controls.Add(this.parameterControl_0061_000);
            this.expandablePanelDeviceMonitoring.Controls.Add(this.parameterControl_0123_000);
            this.expandablePanelDeviceMonitoring.Controls.Add(this.parameterControl_0604_000);
            this.expandablePanelDeviceMonitoring.Controls.Add(this.parameterControl_0064_000);
            resources.ApplyResources(this.expandablePanelDeviceMonitoring, "expandablePanelDeviceMonitoring");
            this.expandablePanelDeviceMonitoring.ExpandedHeight = 175;
            this.expandablePanelDeviceMonitoring.Name = "expandablePanelDeviceMonitoring";
            // 
            // parameterControl_0122_000
            // 
            resources.ApplyResources(this.parameterControl_0122_000, "parameterControl_0122_000");
            this.parameterControl_0122_000.Name = "parameterControl_0122_000";
            this.parameterControl_0122_000.ParameterId = "C0122:0";
            this.parameterControl_0122_000.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // parameterControl_0061_000
            // 
            resources.ApplyResources(this.parameterControl_0061_000, "parameterControl_0061_000");
            this.parameterControl_0061_000.Name = "parameterControl_0061_000";
            this.parameterControl_0061_000.ParameterId = "C0061:0";
            this.parameterControl_0061_000.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // parameterControl_0123_000
            // 
            resources.ApplyResources(this.parameterControl_0123_000, "parameterControl_0123_000");
            this.parameterControl_0123_000.Name = "parameterControl_0123_000";
            this.parameterControl_0123_000.ParameterId = "C0123:0";
            this.parameterControl_0123_000.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // parameterControl_0604_000
            // 
            this.parameterControl_0604_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_0604_000, "parameterControl_0604_000");
            this.parameterControl_0604_000.Name = "parameterControl_0604_000";
            this.parameterControl_0604_000.ParameterId = "C0604:0";
            this.parameterControl_0604_000.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // parameterControl_0064_000
            // 
            resources.ApplyResources(this.parameterControl_0064_000, "parameterControl_0064_000");
            this.parameterControl_0064_000.Name = "parameterControl_0064_000";
            this.parameterControl_0064_000.ParameterId = "C0064:0";
            this.parameterControl_0064_000.ParameterMonitor = ((Lanrovel.Gui.ParameterToolbox.IParameterMonitor)(parameterMonitorComponent));
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expandablePanelDeviceMonitoring);
            this.Controls.Add(this.expandablePanelBrakeResistorSettings);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "BasicSetupControl";
            this.panel1.ResumeLayout(false);
            this.expandablePanelBrakeResistorSettings.ResumeLayout(false);
            this.expandablePanelDeviceMonitoring.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0199_0;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0173_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0053_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0174_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0600_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0581_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0142_000;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelBrakeResistorSettings;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0138_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0137_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0134_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0133_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0131_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0130_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0129_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_574_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_573_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_572_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_571_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_570_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0569_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0181_000;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelDeviceMonitoring;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0122_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0061_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0123_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0604_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0064_000;
    }
}
