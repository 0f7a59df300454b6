namespace Lanrovel.Gui.ParameterToolbox
{
    partial class ParameterMultiplicationControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterMultiplicationControl));
            this.labelUnit = new System.Windows.Forms.Label();
            this.valueEditControl = new Lanrovel.Gui.EditControls.ValueEditControl();
            this.dragDropTimer = new System.Windows.Forms.Timer(this.components);
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.label = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.baseParameterValueComponent = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.percentParameterValueComponent = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // labelUnit
            // 
            this.labelUnit.AutoEllipsis = true;
            resources.ApplyResources(this.labelUnit, "labelUnit");
            this.labelUnit.Name = "labelUnit";
            // 
            // valueEditControl
            // 
            this.valueEditControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.valueEditControl, "valueEditControl");
            this.valueEditControl.Name = "valueEditControl";
            // 
            // dragDropTimer
            // 
            this.dragDropTimer.Interval = 500;
            this.dragDropTimer.Tick += new System.EventHandler(this.dragDropTimer_Tick);
            // 
            // pbIcon
            // 
            this.pbIcon.Image = global::Lanrovel.Gui.ParameterToolbox.Properties.Resources.code_control;
            resources.ApplyResources(this.pbIcon, "pbIcon");
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.TabStop = false;
            this.pbIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbIcon_MouseDown);
            this.pbIcon.MouseEnter += new System.EventHandler(this.pbIcon_MouseEnter);
            // 
            // label
            // 
            this.label.AutoEllipsis = true;
            resources.ApplyResources(this.label, "label");
            this.label.Name = "label";
            // 
            // baseParameterValueComponent
            // 
            this.baseParameterValueComponent.ParameterId = "I0x6076:0";
            this.baseParameterValueComponent.ParameterMonitor = null;
            this.baseParameterValueComponent.Initialized += new System.EventHandler<Lanrovel.Model.Parameter.ParameterEventArgs>(this.baseParameterValueComponent_Initialized);
            this.baseParameterValueComponent.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.baseParameterValueComponent_ParameterResultNotified);
            // 
            // percentParameterValueComponent
            // 
            this.percentParameterValueComponent.ParameterId = "I0x6077:0";
            this.percentParameterValueComponent.ParameterMonitor = null;
            this.percentParameterValueComponent.Initialized += new System.EventHandler<Lanrovel.Model.Parameter.ParameterEventArgs>(this.percentParameterValueComponent_Initialized);
            this.percentParameterValueComponent.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.percentParameterValueComponent_ParameterResultNotified);
            // 
            // ParameterMultiplicationControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.labelUnit);
            this.Controls.Add(this.valueEditControl);
            this.Controls.Add(this.pbIcon);
            this.Controls.Add(this.label);
            this.Name = "ParameterMultiplicationControl";
            resources.ApplyResources(this, "$this");
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ParameterControl_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelUnit;
        private Lanrovel.Gui.EditControls.ValueEditControl valueEditControl;
        private System.Windows.Forms.Timer dragDropTimer;
        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.ToolTip toolTip;
        private ParameterValueComponent baseParameterValueComponent;
        private ParameterValueComponent percentParameterValueComponent;
    }
}
