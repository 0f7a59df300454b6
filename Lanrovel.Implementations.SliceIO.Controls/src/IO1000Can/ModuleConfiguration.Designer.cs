namespace Lanrovel.Implementations.SliceIO.Controls.IO1000Can
{
  partial class ModuleConfiguration
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel WorkbenchPanel;
    private System.Windows.Forms.Timer ParameterUpdateTimer;

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModuleConfiguration));
      this.WorkbenchPanel = new System.Windows.Forms.Panel();
      this.ParameterUpdateTimer = new System.Windows.Forms.Timer(this.components);
      this.SuspendLayout();
      // 
      // WorkbenchPanel
      // 
      resources.ApplyResources(this.WorkbenchPanel, "WorkbenchPanel");
      this.WorkbenchPanel.Name = "WorkbenchPanel";
      // 
      // ParameterUpdateTimer
      // 
      this.ParameterUpdateTimer.Interval = 200;
      this.ParameterUpdateTimer.Tick += new System.EventHandler(this.ParameterUpdateTimer_Tick);
      // 
      // ModuleConfiguration
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.WorkbenchPanel);
      this.Name = "ModuleConfiguration";
      this.ResumeLayout(false);
    }

    #endregion
  }
}
