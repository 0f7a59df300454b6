namespace Lanrovel.AddIn.I700ControllerSettings
{
    partial class ControllerSettingsBaseControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent pvcI2c00;
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorControl;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent pvc6060;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.Panel actionPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbOperationMode;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl1;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Force every Control inside the actionPanel to be disposed!
                for(int i = actionPanel.Controls.Count-1; i >= 0; i--)
                {
                    System.Windows.Forms.Control ctrl = actionPanel.Controls[i];
                    actionPanel.Controls.RemoveAt(i);
                    ctrl.Dispose();
                }
                if (csPositionModeSmAsm != null)
                {
                    this.csPositionModeSmAsm.Dispose();
                }
                if (csVelocityModeSmAsm != null)
                {
                    this.csVelocityModeSmAsm.Dispose();
                }
                if (csTorqueModeSmAsm != null)
                {
                    this.csTorqueModeSmAsm.Dispose();
                }
                if (csVelocityModeVf != null)
                {
                    this.csVelocityModeVf.Dispose();
                }
                if (velocityModeVf != null)
                {
                    this.velocityModeVf.Dispose();
                }
                if (velocityModeSmAsm != null)
                {
                    this.velocityModeSmAsm.Dispose();
                }

                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode fur die Designerunterstutzung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geandert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControllerSettingsBaseControl));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.actionPanel = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbOperationMode = new System.Windows.Forms.ComboBox();
            this.ledControl1 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.parameterMonitorControl = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.pvcI2c00 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.pvc6060 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            resources.ApplyResources(this.splitContainer.Panel1, "splitContainer.Panel1");
            this.splitContainer.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer.Panel1.Controls.Add(this.actionPanel);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.label2);
            this.splitContainer.Panel2.Controls.Add(this.label1);
            this.splitContainer.Panel2.Controls.Add(this.cbOperationMode);
            this.splitContainer.Panel2.Controls.Add(this.ledControl1);
            this.splitContainer.TabStop = false;
            // 
            // actionPanel
            // 
            resources.ApplyResources(this.actionPanel, "actionPanel");
            this.actionPanel.Name = "actionPanel";
            // 
            // label2
            // 
            this.label2.AutoEllipsis = true;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbOperationMode
            // 
            this.cbOperationMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOperationMode.FormattingEnabled = true;
            resources.ApplyResources(this.cbOperationMode, "cbOperationMode");
            this.cbOperationMode.Name = "cbOperationMode";
            this.cbOperationMode.SelectedIndexChanged += new System.EventHandler(this.cbOperationMode_SelectedIndexChanged);
            // 
            // ledControl1
            // 
            this.ledControl1.BitExpression = null;
            resources.ApplyResources(this.ledControl1, "ledControl1");
            this.ledControl1.Name = "ledControl1";
            this.ledControl1.ParameterId = null;
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            // 
            // pvcI2c00
            // 
            this.pvcI2c00.ParameterId = "I2C00";
            this.pvcI2c00.ParameterMonitor = this.parameterMonitorControl;
            this.pvcI2c00.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.pvcI2c00_ParameterResultNotified);
            // 
            // pvc6060
            // 
            this.pvc6060.ParameterId = "I6060";
            this.pvc6060.ParameterMonitor = this.parameterMonitorControl;
            this.pvc6060.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.pvc6060_ParameterResultNotified);
            // 
            // ControllerSettingsBaseControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(50, 50);
            this.Name = "ControllerSettingsBaseControl";
            resources.ApplyResources(this, "$this");
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
