/*
 * A popup dialog view showing a message label and one checkbox, whose Checked state is the only
 * value it exposes, read and written through LoadAlwaysWithoutRequest. IsReadOnly maps onto the
 * checkbox's Enabled flag. Layout and texts come from the resource file applied in
 * InitializeComponent. The constructor must call InitializeComponent before any property touches
 * the checkbox, because the checkbox field is null until then.
 */
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Command;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;
using System.Windows.Forms;

namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
  public class LoadOscillogramRequestView : UserControl, ILoadOscillogramRequestView
  {
    private readonly IToolBase _toolBase;

    public LoadOscillogramRequestView(IToolBase toolBase)
    {
      _toolBase = toolBase;
      InitializeComponent();
    }

    public IToolBase ToolBase => _toolBase;

    public IPresenter Presenter { get; set; }

    /// <summary>
    /// The mapping is inverted: read-only means the checkbox is disabled. Setting true greys it out
    /// but leaves its Checked value, and so LoadAlwaysWithoutRequest, unchanged.
    /// </summary>
    public bool IsReadOnly
    {
      get { return !AutoUploadCheckBox.Enabled; }
      set { AutoUploadCheckBox.Enabled = !value; }
    }

    public void RefreshView()
    {  }

    public bool LoadAlwaysWithoutRequest
    {
      get { return AutoUploadCheckBox.Checked; }
      set { AutoUploadCheckBox.Checked = value; }
    } // LoadAlwaysWithoutRequest

    #region IPopupDialogView Members

    public IViewContainerPopupDialog ParentDialog { get; set; }

    int IPopupDialogView.Width
    {
      get { return this.Width; }
    }

    int IPopupDialogView.Height
    {
      get { return this.Height; }
    }

    /// <summary>
    /// Fixed at false. Reload, SetDefaultFocus and CleanUp below are empty, so the view keeps no
    /// state beyond the checkbox itself.
    /// </summary>
    public bool IsReloadable
    {
      get { return false; }
    }

    public void Reload()
    {  }

    public void SetDefaultFocus()
    {  }

    public void CleanUp()
    {  }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Windows Form Designer generated code

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label MessageTextLabel;
    private System.Windows.Forms.CheckBox AutoUploadCheckBox;

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadOscillogramRequestView));
      MessageTextLabel = new System.Windows.Forms.Label();
      AutoUploadCheckBox = new System.Windows.Forms.CheckBox();
      this.SuspendLayout();
      // 
      // MessageTextLabel
      // 
      resources.ApplyResources(MessageTextLabel, "MessageTextLabel");
      MessageTextLabel.Name = "MessageTextLabel";
      // 
      // AutoUploadCheckBox
      // 
      resources.ApplyResources(AutoUploadCheckBox, "AutoUploadCheckBox");
      AutoUploadCheckBox.Name = "AutoUploadCheckBox";
      AutoUploadCheckBox.UseVisualStyleBackColor = true;
      // 
      // LoadOscillogramRequestView
      // 
      this.AutoScaleMode = AutoScaleMode.Inherit;
      this.Controls.Add(AutoUploadCheckBox);
      this.Controls.Add(MessageTextLabel);
      this.Name = "LoadOscillogramRequestView";
      resources.ApplyResources(this, "$this");
      this.ResumeLayout(false);
    } // InitializeComponent

    #endregion
    #region Additional Members

    public void Close()
    {  }
    #endregion

  }
}
