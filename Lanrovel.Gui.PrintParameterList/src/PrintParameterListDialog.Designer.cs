namespace Lanrovel.Gui.PrintParameterList
{
    public partial class PrintParameterListDialog
    {
        private System.Windows.Forms.Button buttonOk;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton rbAllParameters;
        private System.Windows.Forms.RadioButton rbRange;
        private System.Windows.Forms.TextBox txtFrom;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.TextBox txtTo;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.GroupBox groupboxParameterSelection;
        private System.Windows.Forms.RadioButton rbAllDevices;
        private System.Windows.Forms.RadioButton rbSelectedDevices;
        private System.Windows.Forms.GroupBox groupboxDeviceSelection;
        private System.Windows.Forms.RadioButton rbCurrentGroup;
        private System.Windows.Forms.Label label6;
        private Lanrovel.Gui.CustomPrintDialog.PrinterSelectionControl printerSelectionControl;
        private System.Windows.Forms.Button buttonPreview;
        private System.Windows.Forms.CheckBox cbDifferntFactory;
        private System.Windows.Forms.CheckBox cbSettings;

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintParameterListDialog));
            this.rbAllParameters = new System.Windows.Forms.RadioButton();
            this.rbRange = new System.Windows.Forms.RadioButton();
            this.txtFrom = new System.Windows.Forms.TextBox();
            this.lblTo = new System.Windows.Forms.Label();
            this.txtTo = new System.Windows.Forms.TextBox();
            this.lblFrom = new System.Windows.Forms.Label();
            this.groupboxParameterSelection = new System.Windows.Forms.GroupBox();
            this.cbDifferntFactory = new System.Windows.Forms.CheckBox();
            this.cbSettings = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.rbCurrentGroup = new System.Windows.Forms.RadioButton();
            this.rbAllDevices = new System.Windows.Forms.RadioButton();
            this.rbSelectedDevices = new System.Windows.Forms.RadioButton();
            this.groupboxDeviceSelection = new System.Windows.Forms.GroupBox();
            this.printerSelectionControl = new Lanrovel.Gui.CustomPrintDialog.PrinterSelectionControl();
            this.buttonPreview = new System.Windows.Forms.Button();
            this.groupboxParameterSelection.SuspendLayout();
            this.groupboxDeviceSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbAllParameters
            // 
            resources.ApplyResources(this.rbAllParameters, "rbAllParameters");
            this.rbAllParameters.Name = "rbAllParameters";
            this.rbAllParameters.UseVisualStyleBackColor = true;
            // 
            // rbRange
            // 
            resources.ApplyResources(this.rbRange, "rbRange");
            this.rbRange.Name = "rbRange";
            this.rbRange.UseVisualStyleBackColor = true;
            this.rbRange.CheckedChanged += new System.EventHandler(this.rbRange_CheckedChanged);
            // 
            // txtFrom
            // 
            resources.ApplyResources(this.txtFrom, "txtFrom");
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.Click += new System.EventHandler(this.rangeTextBox_Clicked);
            this.txtFrom.TextChanged += new System.EventHandler(this.txtFrom_TextChanged);
            this.txtFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxRange_KeyPress);
            // 
            // lblTo
            // 
            resources.ApplyResources(this.lblTo, "lblTo");
            this.lblTo.Name = "lblTo";
            // 
            // txtTo
            // 
            resources.ApplyResources(this.txtTo, "txtTo");
            this.txtTo.Name = "txtTo";
            this.txtTo.Click += new System.EventHandler(this.rangeTextBox_Clicked);
            this.txtTo.TextChanged += new System.EventHandler(this.txtTo_TextChanged);
            this.txtTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxRange_KeyPress);
            // 
            // lblFrom
            // 
            resources.ApplyResources(this.lblFrom, "lblFrom");
            this.lblFrom.Name = "lblFrom";
            // 
            // groupboxParameterSelection
            // 
            this.groupboxParameterSelection.Controls.Add(this.cbDifferntFactory);
            this.groupboxParameterSelection.Controls.Add(this.cbSettings);
            this.groupboxParameterSelection.Controls.Add(this.label6);
            this.groupboxParameterSelection.Controls.Add(this.rbCurrentGroup);
            this.groupboxParameterSelection.Controls.Add(this.lblFrom);
            this.groupboxParameterSelection.Controls.Add(this.txtTo);
            this.groupboxParameterSelection.Controls.Add(this.lblTo);
            this.groupboxParameterSelection.Controls.Add(this.txtFrom);
            this.groupboxParameterSelection.Controls.Add(this.rbRange);
            this.groupboxParameterSelection.Controls.Add(this.rbAllParameters);
            resources.ApplyResources(this.groupboxParameterSelection, "groupboxParameterSelection");
            this.groupboxParameterSelection.Name = "groupboxParameterSelection";
            this.groupboxParameterSelection.TabStop = false;
            // 
            // cbDifferntFactory
            // 
            resources.ApplyResources(this.cbDifferntFactory, "cbDifferntFactory");
            this.cbDifferntFactory.Name = "cbDifferntFactory";
            this.cbDifferntFactory.UseVisualStyleBackColor = true;
            // 
            // cbSettings
            // 
            resources.ApplyResources(this.cbSettings, "cbSettings");
            this.cbSettings.Name = "cbSettings";
            this.cbSettings.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // rbCurrentGroup
            // 
            resources.ApplyResources(this.rbCurrentGroup, "rbCurrentGroup");
            this.rbCurrentGroup.Checked = true;
            this.rbCurrentGroup.Name = "rbCurrentGroup";
            this.rbCurrentGroup.TabStop = true;
            this.rbCurrentGroup.UseVisualStyleBackColor = true;
            // 
            // rbAllDevices
            // 
            resources.ApplyResources(this.rbAllDevices, "rbAllDevices");
            this.rbAllDevices.Name = "rbAllDevices";
            this.rbAllDevices.UseVisualStyleBackColor = true;
            this.rbAllDevices.CheckedChanged += new System.EventHandler(this.rbDeviceSelection_CheckedChanged);
            // 
            // rbSelectedDevices
            // 
            resources.ApplyResources(this.rbSelectedDevices, "rbSelectedDevices");
            this.rbSelectedDevices.Checked = true;
            this.rbSelectedDevices.Name = "rbSelectedDevices";
            this.rbSelectedDevices.TabStop = true;
            this.rbSelectedDevices.UseVisualStyleBackColor = true;
            this.rbSelectedDevices.CheckedChanged += new System.EventHandler(this.rbDeviceSelection_CheckedChanged);
            // 
            // groupboxDeviceSelection
            // 
            this.groupboxDeviceSelection.Controls.Add(this.rbSelectedDevices);
            this.groupboxDeviceSelection.Controls.Add(this.rbAllDevices);
            resources.ApplyResources(this.groupboxDeviceSelection, "groupboxDeviceSelection");
            this.groupboxDeviceSelection.Name = "groupboxDeviceSelection";
            this.groupboxDeviceSelection.TabStop = false;
            // 
            // printerSelectionControl
            // 
            resources.ApplyResources(this.printerSelectionControl, "printerSelectionControl");
            this.printerSelectionControl.Name = "printerSelectionControl";
            // 
            // buttonPreview
            // 
            resources.ApplyResources(this.buttonPreview, "buttonPreview");
            this.buttonPreview.Name = "buttonPreview";
            this.buttonPreview.UseVisualStyleBackColor = true;
            this.buttonPreview.Click += new System.EventHandler(this.buttonPreview_Click);
            // 
            // PrintParameterListDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.buttonPreview);
            this.Controls.Add(this.printerSelectionControl);
            this.Controls.Add(this.groupboxDeviceSelection);
            this.Controls.Add(this.groupboxParameterSelection);
            this.Name = "PrintParameterListDialog";
            this.groupboxParameterSelection.ResumeLayout(false);
            this.groupboxParameterSelection.PerformLayout();
            this.groupboxDeviceSelection.ResumeLayout(false);
            this.groupboxDeviceSelection.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
