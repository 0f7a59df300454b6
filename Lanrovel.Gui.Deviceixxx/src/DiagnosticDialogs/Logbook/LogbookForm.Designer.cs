namespace Lanrovel.Gui.Deviceixxx.DiagnosticDialogs.Logbook
{
    partial class LogbookForm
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
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelCurrentTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelState = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBarReading = new System.Windows.Forms.ToolStripProgressBar();
            this.sbtnResetError = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.parameterMonitorComponent = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.logbookEtherCATControl = new Lanrovel.Gui.ServiceDataUpload.LogbookEtherCATControl();
            this.parameterValueComponent0x2D81S3 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelTime,
            this.toolStripStatusLabelCurrentTime,
            this.toolStripStatusLabelState,
            this.toolStripProgressBarReading});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            // 
            // toolStripStatusLabelTime
            // 
            this.toolStripStatusLabelTime.Name = "toolStripStatusLabelTime";
            resources.ApplyResources(this.toolStripStatusLabelTime, "toolStripStatusLabelTime");
            // 
            // toolStripStatusLabelCurrentTime
            // 
            resources.ApplyResources(this.toolStripStatusLabelCurrentTime, "toolStripStatusLabelCurrentTime");
            this.toolStripStatusLabelCurrentTime.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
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
            // toolStripProgressBarReading
            // 
            this.toolStripProgressBarReading.Name = "toolStripProgressBarReading";
            resources.ApplyResources(this.toolStripProgressBarReading, "toolStripProgressBarReading");
            // 
            // sbtnResetError
            // 
            resources.ApplyResources(this.sbtnResetError, "sbtnResetError");
            this.sbtnResetError.Name = "sbtnResetError";
            this.sbtnResetError.UseVisualStyleBackColor = true;
            this.sbtnResetError.Click += new System.EventHandler(this.SbtnResetErrorClick);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // logbookEtherCATControl
            // 
            resources.ApplyResources(this.logbookEtherCATControl, "logbookEtherCATControl");
            this.logbookEtherCATControl.Name = "logbookEtherCATControl";
            // 
            // parameterValueComponent0x2D81S3
            // 
            this.parameterValueComponent0x2D81S3.ParameterId = "I0x2D81:3";
            this.parameterValueComponent0x2D81S3.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2D81S3.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2D81S3_ParameterResultNotified);
            // 
            // LogbookForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonClose;
            this.Controls.Add(this.logbookEtherCATControl);
            this.Controls.Add(this.sbtnResetError);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.statusStrip);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogbookForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LogbookFormFormClosing);
            this.Load += new System.EventHandler(this.LogbookFormLoad);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.LogbookFormHelpRequested);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelTime;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelCurrentTime;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelState;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBarReading;
        private System.Windows.Forms.Button sbtnResetError;
        private System.Windows.Forms.Button buttonClose;
        private ParameterToolbox.ParameterMonitorComponent parameterMonitorComponent;
        private ServiceDataUpload.LogbookEtherCATControl logbookEtherCATControl;
        private ParameterToolbox.ParameterValueComponent parameterValueComponent0x2D81S3;
    }
}
