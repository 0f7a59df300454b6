namespace Lanrovel.Gui.MotionControls
{
    partial class AxesGroupBasicSettings
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AxesGroupBasicSettings));
            this.pcMaxPathVelTrans = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterMonitorComponentMaxValues = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.pcMaxPathAccRot = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterMonitorComponentPathPlanning = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.pcMaxPathAccTrans = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcMaxPathVelRot = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcMaxPathJerkTrans = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcMaxPathJerkRot = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.expPanelPathPlanning = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pc100percBlending = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.expPanelMaxValues = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.pcLimitPathToMainAxes = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.expPanelPathPlanning.SuspendLayout();
            this.expPanelMaxValues.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pcMaxPathVelTrans
            // 
            resources.ApplyResources(this.pcMaxPathVelTrans, "pcMaxPathVelTrans");
            this.pcMaxPathVelTrans.Name = "pcMaxPathVelTrans";
            this.pcMaxPathVelTrans.ParameterId = "Sub45Offset0";
            this.pcMaxPathVelTrans.ParameterMonitor = this.parameterMonitorComponentMaxValues;
            // 
            // parameterMonitorComponentMaxValues
            // 
            this.parameterMonitorComponentMaxValues.ExtendedSelectSameAttributesEnabled = false;
            // 
            // pcMaxPathAccRot
            // 
            resources.ApplyResources(this.pcMaxPathAccRot, "pcMaxPathAccRot");
            this.pcMaxPathAccRot.Name = "pcMaxPathAccRot";
            this.pcMaxPathAccRot.ParameterId = "Sub32Offset0";
            this.pcMaxPathAccRot.ParameterMonitor = this.parameterMonitorComponentPathPlanning;
            // 
            // parameterMonitorComponentPathPlanning
            // 
            this.parameterMonitorComponentPathPlanning.ExtendedSelectSameAttributesEnabled = false;
            // 
            // pcMaxPathAccTrans
            // 
            resources.ApplyResources(this.pcMaxPathAccTrans, "pcMaxPathAccTrans");
            this.pcMaxPathAccTrans.Name = "pcMaxPathAccTrans";
            this.pcMaxPathAccTrans.ParameterId = "Sub46Offset0";
            this.pcMaxPathAccTrans.ParameterMonitor = this.parameterMonitorComponentMaxValues;
            // 
            // pcMaxPathVelRot
            // 
            resources.ApplyResources(this.pcMaxPathVelRot, "pcMaxPathVelRot");
            this.pcMaxPathVelRot.Name = "pcMaxPathVelRot";
            this.pcMaxPathVelRot.ParameterId = "Sub31Offset0";
            this.pcMaxPathVelRot.ParameterMonitor = this.parameterMonitorComponentPathPlanning;
            // 
            // pcMaxPathJerkTrans
            // 
            resources.ApplyResources(this.pcMaxPathJerkTrans, "pcMaxPathJerkTrans");
            this.pcMaxPathJerkTrans.Name = "pcMaxPathJerkTrans";
            this.pcMaxPathJerkTrans.ParameterId = "Sub47Offset0";
            this.pcMaxPathJerkTrans.ParameterMonitor = this.parameterMonitorComponentMaxValues;
            // 
            // pcMaxPathJerkRot
            // 
            resources.ApplyResources(this.pcMaxPathJerkRot, "pcMaxPathJerkRot");
            this.pcMaxPathJerkRot.Name = "pcMaxPathJerkRot";
            this.pcMaxPathJerkRot.ParameterId = "Sub33Offset0";
            this.pcMaxPathJerkRot.ParameterMonitor = this.parameterMonitorComponentPathPlanning;
            // 
            // expPanelPathPlanning
            // 
            this.expPanelPathPlanning.Controls.Add(this.label3);
            this.expPanelPathPlanning.Controls.Add(this.pcMaxPathVelRot);
            this.expPanelPathPlanning.Controls.Add(this.label4);
            this.expPanelPathPlanning.Controls.Add(this.pc100percBlending);
            this.expPanelPathPlanning.Controls.Add(this.pcMaxPathAccRot);
            this.expPanelPathPlanning.Controls.Add(this.pcMaxPathJerkRot);
            resources.ApplyResources(this.expPanelPathPlanning, "expPanelPathPlanning");
            this.expPanelPathPlanning.ExpandedHeight = 213;
            this.expPanelPathPlanning.Name = "expPanelPathPlanning";
            this.expPanelPathPlanning.ExpandedChanged += new System.EventHandler(this.expPanelPathPlanning_ExpandedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // pc100percBlending
            // 
            this.pc100percBlending.LanrovelLayout = 1;
            resources.ApplyResources(this.pc100percBlending, "pc100percBlending");
            this.pc100percBlending.Name = "pc100percBlending";
            this.pc100percBlending.ParameterId = "Sub35Offset0";
            this.pc100percBlending.ParameterMonitor = this.parameterMonitorComponentPathPlanning;
            // 
            // expPanelMaxValues
            // 
            this.expPanelMaxValues.Controls.Add(this.pcLimitPathToMainAxes);
            this.expPanelMaxValues.Controls.Add(this.label2);
            this.expPanelMaxValues.Controls.Add(this.pcMaxPathVelTrans);
            this.expPanelMaxValues.Controls.Add(this.label1);
            this.expPanelMaxValues.Controls.Add(this.pcMaxPathJerkTrans);
            this.expPanelMaxValues.Controls.Add(this.pcMaxPathAccTrans);
            resources.ApplyResources(this.expPanelMaxValues, "expPanelMaxValues");
            this.expPanelMaxValues.ExpandedHeight = 213;
            this.expPanelMaxValues.Name = "expPanelMaxValues";
            this.expPanelMaxValues.ExpandedChanged += new System.EventHandler(this.expPanelMaxValues_ExpandedChanged);
            // 
            // pcLimitPathToMainAxes
            // 
            this.pcLimitPathToMainAxes.LanrovelLayout = 1;
            resources.ApplyResources(this.pcLimitPathToMainAxes, "pcLimitPathToMainAxes");
            this.pcLimitPathToMainAxes.Name = "pcLimitPathToMainAxes";
            this.pcLimitPathToMainAxes.ParameterId = "Sub40Offset0";
            this.pcLimitPathToMainAxes.ParameterMonitor = this.parameterMonitorComponentMaxValues;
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
            // panel1
            // 
            this.panel1.Controls.Add(this.label5);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // AxesGroupBasicSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expPanelPathPlanning);
            this.Controls.Add(this.expPanelMaxValues);
            this.Controls.Add(this.panel1);
            this.Name = "AxesGroupBasicSettings";
            this.expPanelPathPlanning.ResumeLayout(false);
            this.expPanelPathPlanning.PerformLayout();
            this.expPanelMaxValues.ResumeLayout(false);
            this.expPanelMaxValues.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcMaxPathVelTrans;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcMaxPathAccRot;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcMaxPathAccTrans;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcMaxPathVelRot;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcMaxPathJerkTrans;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcMaxPathJerkRot;
        private Lanrovel.GuiToolbox.ExpandablePanel expPanelPathPlanning;
        private Lanrovel.GuiToolbox.ExpandablePanel expPanelMaxValues;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcLimitPathToMainAxes;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pc100percBlending;
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponentMaxValues;
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponentPathPlanning;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label5;
    }
}
