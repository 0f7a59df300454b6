namespace Lanrovel.Implementations.SliceIO.Controls.IO1000Can
{
  partial class DiagnosisBaseControl
  {
    private System.ComponentModel.IContainer components;
    private DiagnosticsControl diagnosticsControl1;

    #region Component Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagnosisBaseControl));
      this.diagnosticsControl1 = new DiagnosticsControl();
      this.SuspendLayout();
      // 
      // diagnosticsControl1
      // 
      resources.ApplyResources(this.diagnosticsControl1, "diagnosticsControl1");
      this.diagnosticsControl1.Name = "diagnosticsControl1";
      // 
      // DiagnosisBaseControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.diagnosticsControl1);
      this.Name = "DiagnosisBaseControl";
      this.SizeChanged += new System.EventHandler(this.DiagnosisBaseControl_SizeChanged);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
