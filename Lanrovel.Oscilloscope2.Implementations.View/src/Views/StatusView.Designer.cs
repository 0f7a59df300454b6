namespace Lanrovel.Oscilloscope2.Implementations.View.Views {
    partial class StatusView {
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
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
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatusView));
            this.StatusStrip = new System.Windows.Forms.StatusStrip();
            this.MessageTextLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.OscilloscopeStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.RecordTimePredictionProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.CursorPositionStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.RecordingProgressPredictionTimer = new System.Windows.Forms.Timer(this.components);
            this.StatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // StatusStrip
            // 
            this.StatusStrip.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MessageTextLabel,
            this.OscilloscopeStatusLabel,
            this.RecordTimePredictionProgressBar,
            this.CursorPositionStatusLabel});
            resources.ApplyResources(this.StatusStrip, "StatusStrip");
            this.StatusStrip.Name = "StatusStrip";
            this.StatusStrip.SizingGrip = false;
            // 
            // MessageTextLabel
            // 
            resources.ApplyResources(this.MessageTextLabel, "MessageTextLabel");
            this.MessageTextLabel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.MessageTextLabel.Margin = new System.Windows.Forms.Padding(0, 3, 4, 2);
            this.MessageTextLabel.Name = "MessageTextLabel";
            // 
            // OscilloscopeStatusLabel
            // 
            resources.ApplyResources(this.OscilloscopeStatusLabel, "OscilloscopeStatusLabel");
            this.OscilloscopeStatusLabel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.OscilloscopeStatusLabel.Image = global::Lanrovel.Oscilloscope2.Implementations.View.ViewResources.deviceImage;
            this.OscilloscopeStatusLabel.Name = "OscilloscopeStatusLabel";
            // 
            // RecordTimePredictionProgressBar
            // 
            this.RecordTimePredictionProgressBar.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.RecordTimePredictionProgressBar.Name = "RecordTimePredictionProgressBar";
            resources.ApplyResources(this.RecordTimePredictionProgressBar, "RecordTimePredictionProgressBar");
            this.RecordTimePredictionProgressBar.Step = 1;
            this.RecordTimePredictionProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // CursorPositionStatusLabel
            // 
            this.CursorPositionStatusLabel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.CursorPositionStatusLabel.Margin = new System.Windows.Forms.Padding(210, 3, 0, 2);
            this.CursorPositionStatusLabel.Name = "CursorPositionStatusLabel";
            resources.ApplyResources(this.CursorPositionStatusLabel, "CursorPositionStatusLabel");
            // 
            // RecordingProgressPredictionTimer
            // 
            this.RecordingProgressPredictionTimer.Tick += new System.EventHandler(this.RecordingProgressPredictionTimer_Tick);
            // 
            // StatusView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.StatusStrip);
            this.Name = "StatusView";
            resources.ApplyResources(this, "$this");
            this.StatusStrip.ResumeLayout(false);
            this.StatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip StatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel MessageTextLabel;
        private System.Windows.Forms.ToolStripStatusLabel OscilloscopeStatusLabel;
        private System.Windows.Forms.ToolStripProgressBar RecordTimePredictionProgressBar;
        private System.Windows.Forms.Timer RecordingProgressPredictionTimer;
        private System.Windows.Forms.ToolStripStatusLabel CursorPositionStatusLabel;
    }
}
