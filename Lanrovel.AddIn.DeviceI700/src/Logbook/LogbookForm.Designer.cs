namespace Lanrovel.AddIn.DeviceI700.Logbook
{
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class LogbookForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogbookForm));
            this.buttonClose = new System.Windows.Forms.Button();
            this.toolStripProgressBarReading = new System.Windows.Forms.ToolStripProgressBar();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelCurrentTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelState = new System.Windows.Forms.ToolStripStatusLabel();
            this.parameterMonitorComponent = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.parameterValueComponent0x2580S4 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.toolTipLogbook = new System.Windows.Forms.ToolTip(this.components);
            this.sbtnResetError = new Lanrovel.GuiToolbox.SplitButton();
            this.contextMenuStripResetError = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.axisAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.axisBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logbookEtherCATControl = new Lanrovel.Gui.ServiceDataUpload.LogbookEtherCATControl();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStripResetError.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // toolStripProgressBarReading
            // 
            this.toolStripProgressBarReading.Name = "toolStripProgressBarReading";
            resources.ApplyResources(this.toolStripProgressBarReading, "toolStripProgressBarReading");
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelTime,
            this.toolStripStatusLabelCurrentTime,
            this.toolStripStatusLabelState,
            this.toolStripProgressBarReading});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusLabelTime
            // 
            this.toolStripStatusLabelTime.Name = "toolStripStatusLabelTime";
            resources.ApplyResources(this.toolStripStatusLabelTime, "toolStripStatusLabelTime");
            // 
            // toolStripStatusLabelCurrentTime
            // 
            resources.ApplyResources(this.toolStripStatusLabelCurrentTime, "toolStripStatusLabelCurrentTime");
            this.toolStripStatusLabelCurrentTime.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabelCurrentTime.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.toolStripStatusLabelCurrentTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabelCurrentTime.Name = "toolStripStatusLabelCurrentTime";
            // 
            // toolStripStatusLabelState
            // 
            resources.ApplyResources(this.toolStripStatusLabelState, "toolStripStatusLabelState");
            this.toolStripStatusLabelState.Name = "toolStripStatusLabelState";
            this.toolStripStatusLabelState.Spring = true;
            // 
            // parameterValueComponent0x2580S4
            // 
            this.parameterValueComponent0x2580S4.ParameterId = "I0x2580:4";
            this.parameterValueComponent0x2580S4.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2580S4.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2580S4_ParameterResultNotified);
            // 
            // sbtnResetError
            // 
            resources.ApplyResources(this.sbtnResetError, "sbtnResetError");
            this.sbtnResetError.ContextMenuStrip = this.contextMenuStripResetError;
            this.sbtnResetError.Name = "sbtnResetError";
            this.toolTipLogbook.SetToolTip(this.sbtnResetError, resources.GetString("sbtnResetError.ToolTip"));
            this.sbtnResetError.UseVisualStyleBackColor = true;
            this.sbtnResetError.Click += new System.EventHandler(this.sbtnResetError_Click);
            // 
            // contextMenuStripResetError
            // 
            this.contextMenuStripResetError.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.axisAToolStripMenuItem,
            this.axisBToolStripMenuItem});
            this.contextMenuStripResetError.Name = "contextMenuStripResetError";
            resources.ApplyResources(this.contextMenuStripResetError, "contextMenuStripResetError");
            // 
            // axisAToolStripMenuItem
            // 
            this.axisAToolStripMenuItem.Name = "axisAToolStripMenuItem";
            resources.ApplyResources(this.axisAToolStripMenuItem, "axisAToolStripMenuItem");
            this.axisAToolStripMenuItem.Click += new System.EventHandler(this.axisAToolStripMenuItem_Click);
            // 
            // axisBToolStripMenuItem
            // 
            this.axisBToolStripMenuItem.Name = "axisBToolStripMenuItem";
            resources.ApplyResources(this.axisBToolStripMenuItem, "axisBToolStripMenuItem");
            this.axisBToolStripMenuItem.Click += new System.EventHandler(this.axisBToolStripMenuItem_Click);
            // 
            // logbookEtherCATControl
            // 
            resources.ApplyResources(this.logbookEtherCATControl, "logbookEtherCATControl");
            this.logbookEtherCATControl.Name = "logbookEtherCATControl";
            // 
            // LogbookForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonClose;
            this.Controls.Add(this.logbookEtherCATControl);
            this.Controls.Add(this.sbtnResetError);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.statusStrip1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogbookForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LogbookForm_FormClosing);
            this.Load += new System.EventHandler(this.LogbookForm_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.LogbookForm_HelpRequested);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStripResetError.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Button buttonClose;
        private ToolStripProgressBar toolStripProgressBarReading;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabelState;
        private ToolStripStatusLabel toolStripStatusLabelCurrentTime;
        private ToolStripStatusLabel toolStripStatusLabelTime;
        private Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponent;
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2580S4;
        private ToolTip toolTipLogbook;
        private GuiToolbox.SplitButton sbtnResetError;
        private ContextMenuStrip contextMenuStripResetError;
        private ToolStripMenuItem axisAToolStripMenuItem;
        private ToolStripMenuItem axisBToolStripMenuItem;
        private Gui.ServiceDataUpload.LogbookEtherCATControl logbookEtherCATControl;
    }
}
