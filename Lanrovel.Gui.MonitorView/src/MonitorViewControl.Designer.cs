namespace Lanrovel.Gui.MonitorView
{
    partial class MonitorViewControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer RefreshDelayTimer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            if (connectionManager != null)
            {
                connectionManager.ConnectionStateChanged -= ConnectionManager_ConnectionStateChanged;
                connectionManager = null;
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitorViewControl));
            this.RefreshDelayTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // RefreshDelayTimer
            // 
            this.RefreshDelayTimer.Interval = 500;
            this.RefreshDelayTimer.Tick += new System.EventHandler(this.RefreshDelayTimer_Tick);
            // 
            // MonitorViewControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.DoubleBuffered = true;
            this.Name = "MonitorViewControl";
            this.SizeChanged += new System.EventHandler(this.MonitorViewControl_SizeChanged);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MonitorViewControl_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MonitorViewControl_DragEnter);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
