namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco
{
  partial class BitListForm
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BitListForm));
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.valueDec = new ValueTextBoxControl();
      this.valueHex = new ValueTextBoxControl();
      this.bitListControl = new Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco.BitListControl();
      this.SuspendLayout();
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // valueDec
      // 
      this.valueDec.AcceptsReturn = true;
      resources.ApplyResources(this.valueDec, "valueDec");
      this.valueDec.Name = "valueDec";
      this.valueDec.ValueStyle = Lanrovel.Gui.Common.ValueStyle.DecimalStyle;
      this.valueDec.TextChanged += new System.EventHandler(this.valueDec_TextChanged);
      // 
      // valueHex
      // 
      this.valueHex.AcceptsReturn = true;
      resources.ApplyResources(this.valueHex, "valueHex");
      this.valueHex.Name = "valueHex";
      this.valueHex.ValueStyle = Lanrovel.Gui.Common.ValueStyle.HexadecimalStyle;
      this.valueHex.TextChanged += new System.EventHandler(this.valueHex_TextChanged);
      // 
      // bitListControl
      // 
      resources.ApplyResources(this.bitListControl, "bitListControl");
      this.bitListControl.Name = "bitListControl";
      this.bitListControl.ParameterManager = null;
      this.bitListControl.ValueChanged += new System.EventHandler(this.bitListControl_ValueChanged);
      // 
      // BitListForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.label1);
      this.Controls.Add(this.valueDec);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.valueHex);
      this.Controls.Add(this.bitListControl);
      this.Name = "BitListForm";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BitListForm_FormClosed);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco.BitListControl bitListControl;
    private ValueTextBoxControl valueHex;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private ValueTextBoxControl valueDec;
  }
}
