namespace Lanrovel.Gui.Print
{
    public partial class CommonPrintDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonPrintDialog));
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.groupBoxPrintRange = new System.Windows.Forms.GroupBox();
            this.rbPages = new System.Windows.Forms.RadioButton();
            this.lblFrom = new System.Windows.Forms.Label();
            this.txtFrom = new System.Windows.Forms.NumericUpDown();
            this.lblTo = new System.Windows.Forms.Label();
            this.txtTo = new System.Windows.Forms.NumericUpDown();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.label10 = new System.Windows.Forms.Label();
            this.updownCopies = new System.Windows.Forms.NumericUpDown();
            this.cbCollate = new System.Windows.Forms.CheckBox();
            this.groupBoxCopies = new System.Windows.Forms.GroupBox();
            this.cbPrintToFile = new System.Windows.Forms.CheckBox();
            this.buttonPreview = new System.Windows.Forms.Button();
            this.grpOther = new System.Windows.Forms.GroupBox();
            this.printerSelectionControl = new Lanrovel.Gui.CustomPrintDialog.PrinterSelectionControl();
            this.backgroundWorkerPrint = new System.ComponentModel.BackgroundWorker();
            this.groupBoxPrintRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updownCopies)).BeginInit();
            this.groupBoxCopies.SuspendLayout();
            this.grpOther.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbAll
            // 
            this.rbAll.Checked = true;
            resources.ApplyResources(this.rbAll, "rbAll");
            this.rbAll.Name = "rbAll";
            this.rbAll.TabStop = true;
            this.rbAll.CheckedChanged += new System.EventHandler(this.rbAll_CheckedChanged);
            // 
            // groupBoxPrintRange
            // 
            this.groupBoxPrintRange.Controls.Add(this.rbAll);
            this.groupBoxPrintRange.Controls.Add(this.rbPages);
            this.groupBoxPrintRange.Controls.Add(this.lblFrom);
            this.groupBoxPrintRange.Controls.Add(this.txtFrom);
            this.groupBoxPrintRange.Controls.Add(this.lblTo);
            this.groupBoxPrintRange.Controls.Add(this.txtTo);
            resources.ApplyResources(this.groupBoxPrintRange, "groupBoxPrintRange");
            this.groupBoxPrintRange.Name = "groupBoxPrintRange";
            this.groupBoxPrintRange.TabStop = false;
            // 
            // rbPages
            // 
            resources.ApplyResources(this.rbPages, "rbPages");
            this.rbPages.Name = "rbPages";
            // 
            // lblFrom
            // 
            resources.ApplyResources(this.lblFrom, "lblFrom");
            this.lblFrom.Name = "lblFrom";
            // 
            // txtFrom
            // 
            resources.ApplyResources(this.txtFrom, "txtFrom");
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.Value = new decimal(new int[] { 1, 0, 0, 0 });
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
            this.txtTo.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // pictureBox
            // 
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // updownCopies
            // 
            resources.ApplyResources(this.updownCopies, "updownCopies");
            this.updownCopies.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.updownCopies.Name = "updownCopies";
            this.updownCopies.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // cbCollate
            // 
            this.cbCollate.Checked = true;
            this.cbCollate.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.cbCollate, "cbCollate");
            this.cbCollate.Name = "cbCollate";
            // 
            // groupBoxCopies
            // 
            this.groupBoxCopies.Controls.Add(this.pictureBox);
            this.groupBoxCopies.Controls.Add(this.label10);
            this.groupBoxCopies.Controls.Add(this.updownCopies);
            this.groupBoxCopies.Controls.Add(this.cbCollate);
            resources.ApplyResources(this.groupBoxCopies, "groupBoxCopies");
            this.groupBoxCopies.Name = "groupBoxCopies";
            this.groupBoxCopies.TabStop = false;
            // 
            // cbPrintToFile
            // 
            resources.ApplyResources(this.cbPrintToFile, "cbPrintToFile");
            this.cbPrintToFile.Name = "cbPrintToFile";
            this.cbPrintToFile.UseVisualStyleBackColor = true;
            // 
            // buttonPreview
            // 
            resources.ApplyResources(this.buttonPreview, "buttonPreview");
            this.buttonPreview.Name = "buttonPreview";
            this.buttonPreview.UseVisualStyleBackColor = true;
            this.buttonPreview.Click += new System.EventHandler(this.buttonPreview_Click);
            // 
            // grpOther
            // 
            this.grpOther.Controls.Add(this.cbPrintToFile);
            resources.ApplyResources(this.grpOther, "grpOther");
            this.grpOther.Name = "grpOther";
            this.grpOther.TabStop = false;
            // 
            // printerSelectionControl
            // 
            resources.ApplyResources(this.printerSelectionControl, "printerSelectionControl");
            this.printerSelectionControl.Name = "printerSelectionControl";
            // 
            // backgroundWorkerPrint
            // 
            this.backgroundWorkerPrint.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerPrint_DoWork);
            this.backgroundWorkerPrint.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerPrint_RunWorkerCompleted);
            // 
            // CommonPrintDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBoxPrintRange);
            this.Controls.Add(this.groupBoxCopies);
            this.Controls.Add(this.buttonPreview);
            this.Controls.Add(this.printerSelectionControl);
            this.Controls.Add(this.grpOther);
            this.Name = "CommonPrintDialog";
            this.groupBoxPrintRange.ResumeLayout(false);
            this.groupBoxPrintRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updownCopies)).EndInit();
            this.groupBoxCopies.ResumeLayout(false);
            this.groupBoxCopies.PerformLayout();
            this.grpOther.ResumeLayout(false);
            this.grpOther.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RadioButton rbAll;
        private System.Windows.Forms.GroupBox groupBoxPrintRange;
        private System.Windows.Forms.RadioButton rbPages;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.NumericUpDown txtFrom;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.NumericUpDown txtTo;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown updownCopies;
        private System.Windows.Forms.CheckBox cbCollate;
        private System.Windows.Forms.GroupBox groupBoxCopies;
        private System.Windows.Forms.CheckBox cbPrintToFile;
        private System.Windows.Forms.Button buttonPreview;
        private Lanrovel.Gui.CustomPrintDialog.PrinterSelectionControl printerSelectionControl;
        private System.Windows.Forms.GroupBox grpOther;
        private System.ComponentModel.BackgroundWorker backgroundWorkerPrint;
    }
}
