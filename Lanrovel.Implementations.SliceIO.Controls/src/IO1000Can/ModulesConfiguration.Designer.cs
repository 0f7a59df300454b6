namespace Lanrovel.Implementations.SliceIO.Controls.IO1000Can
{
  partial class ModulesConfiguration
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ListBox ModuleList;
    private System.Windows.Forms.Panel WorkbenchPanel;
    private System.Windows.Forms.Splitter splitter1;
    private System.Windows.Forms.Timer ParameterUpdateTimer;

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModulesConfiguration));
      this.ModuleList = new System.Windows.Forms.ListBox();
      this.WorkbenchPanel = new System.Windows.Forms.Panel();
      this.splitter1 = new System.Windows.Forms.Splitter();
      this.ParameterUpdateTimer = new System.Windows.Forms.Timer(this.components);
      this.SuspendLayout();
      // 
      // ModuleList
      // 
      this.ModuleList.BackColor = System.Drawing.SystemColors.AppWorkspace;
      resources.ApplyResources(this.ModuleList, "ModuleList");
      this.ModuleList.ForeColor = System.Drawing.SystemColors.HighlightText;
      this.ModuleList.FormattingEnabled = true;
      this.ModuleList.Name = "ModuleList";
      this.ModuleList.SelectedIndexChanged += new System.EventHandler(this.ModuleList_SelectedIndexChanged);
      // 
      // WorkbenchPanel
      // 
      resources.ApplyResources(this.WorkbenchPanel, "WorkbenchPanel");
      this.WorkbenchPanel.Name = "WorkbenchPanel";
      // 
      // splitter1
      // 
      resources.ApplyResources(this.splitter1, "splitter1");
      this.splitter1.Name = "splitter1";
      this.splitter1.TabStop = false;
      // 
      // ParameterUpdateTimer
      // 
      this.ParameterUpdateTimer.Interval = 200;
      this.ParameterUpdateTimer.Tick += new System.EventHandler(this.ParameterUpdateTimer_Tick);
      // 
      // ModulesConfiguration
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.WorkbenchPanel);
      this.Controls.Add(this.splitter1);
      this.Controls.Add(this.ModuleList);
      this.Name = "ModulesConfiguration";
      this.ResumeLayout(false);
    }

    #endregion
  }
}
