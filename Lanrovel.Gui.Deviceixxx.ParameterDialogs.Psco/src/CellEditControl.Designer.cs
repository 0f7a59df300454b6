using System.ComponentModel;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco
{
  partial class CellEditControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CellEditControl));
      this.valueEditControl = new ValueEditControl();
      this.SuspendLayout();
      // 
      // valueEditControl
      // 
      this.valueEditControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      resources.ApplyResources(this.valueEditControl, "valueEditControl");
      this.valueEditControl.Name = "valueEditControl";
      this.valueEditControl.ValueConfirmed += new System.EventHandler<System.EventArgs>(this.valueEditControl_ValueConfirmed);
      this.valueEditControl.EditCanceled += new System.EventHandler<System.EventArgs>(this.valueEditControl_EditCanceled);
      this.valueEditControl.VisibleChanged += new System.EventHandler(this.valueEditControl_VisibleChanged);
      this.valueEditControl.Leave += new System.EventHandler(this.valueEditControl_Leave);
      // 
      // CellEditControl
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.valueEditControl);
      this.Name = "CellEditControl";
      resources.ApplyResources(this, "$this");
      this.ResumeLayout(false);

    }

    #endregion

    private ValueEditControl valueEditControl;
  }
}
