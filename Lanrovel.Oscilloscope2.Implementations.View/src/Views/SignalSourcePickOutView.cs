/*
 * A popup dialog view that lets the user choose one signal source from a drop-down list, with a
 * label showing explanatory InfoText. Assigning SignalSources rebuilds the combo box, wrapping
 * each source in a SignalSourceItem. SelectedSignalSource unwraps whichever item is selected.
 */
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
  public class SignalSourcePickOutView : UserControl, ISignalSourcePickOutView
  {
    #region Constructors

    public SignalSourcePickOutView(IToolBase toolBase)
    {
      ToolBase = toolBase;
      InitializeComponent();
    }

    #endregion
    #region ISignalSourcePickOutView implementation

    public IToolBase ToolBase { get; private set; }
    public IPresenter Presenter { get; set; }
    public bool IsReadOnly { get; set; }

    public void RefreshView()
    { }
    #endregion
    #region IPopupDialogView implementation

    public IViewContainerPopupDialog ParentDialog { get; set; }

    public bool IsReloadable
    {
      get
      {
        return false;
      }
    }

    public void Reload()
    { }

    public void SetDefaultFocus()
    { }

    public void Close()
    { }

    #endregion
    #region ISignalSourcePickOutView implementation

    IEnumerable<ISignalSource> _signalSources;
    public IEnumerable<ISignalSource> SignalSources
    {
      get
      {
        return _signalSources;
      }
      set
      {
        _signalSources = value;
        SignalSourcesComboBox.Items.Clear();
        // An empty string goes in first as a blank entry. It is not a SignalSourceItem, so
        // choosing it makes SelectedSignalSource return null. With two sources the box holds three
        // items.
        SignalSourcesComboBox.Items.Add(string.Empty);
        foreach (ISignalSource signalSource in _signalSources)
        {
          SignalSourcesComboBox.Items.Add(new SignalSourceItem(signalSource));
        }
      }
    }

    public ISignalSource SelectedSignalSource
    {
      get 
      {
        // The as-cast yields null both when nothing is selected and when the blank first entry is
        // selected.
        var listItem = SignalSourcesComboBox.SelectedItem as SignalSourceItem;
        return listItem == null ? null : listItem.SignalSource;
      }
      set
      {

      }
    }

    /// <summary>
    /// Passes straight through to the label, so it returns whatever was last assigned, or the text
    /// the resource file set.
    /// </summary>
    public string InfoText
    {
      get { return InfoTextLabel.Text; }
      set { InfoTextLabel.Text = value; }
    }

    #endregion

    #region Nested types

    /// <summary>
    /// Wraps a source so that the drop-down, which displays items through ToString, shows the
    /// source's Name. A null source shows as empty text.
    /// </summary>
    class SignalSourceItem
    {
      public SignalSourceItem(ISignalSource signalSource)
      {
        _signalSource = signalSource;
      }

      public override string ToString()
      {
        if (_signalSource == null)
          return string.Empty;

        return _signalSource.Name;
      }

      private readonly ISignalSource _signalSource;

      public ISignalSource SignalSource
      {
        get { return _signalSource; }
      }
    }
    #endregion
    #region Non public services

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ComboBox SignalSourcesComboBox;
    private System.Windows.Forms.Label InfoTextLabel;
    private System.Windows.Forms.Label label1;

    public void CleanUp()
    {
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The DropDownList style set below prevents typing free text, so only listed items can be
    /// selected.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignalSourcePickOutView));
      SignalSourcesComboBox = new System.Windows.Forms.ComboBox();
      InfoTextLabel = new System.Windows.Forms.Label();
      label1 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // SignalSourcesComboBox
      // 
      resources.ApplyResources(SignalSourcesComboBox, "SignalSourcesComboBox");
      SignalSourcesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      SignalSourcesComboBox.FormattingEnabled = true;
      SignalSourcesComboBox.Name = "SignalSourcesComboBox";
      // 
      // InfoTextLabel
      // 
      resources.ApplyResources(InfoTextLabel, "InfoTextLabel");
      InfoTextLabel.Name = "InfoTextLabel";
      // 
      // label1
      // 
      resources.ApplyResources(label1, "label1");
      label1.Name = "label1";
      // 
      // SignalSourcePickOutView
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(label1);
      this.Controls.Add(InfoTextLabel);
      this.Controls.Add(SignalSourcesComboBox);
      this.Name = "SignalSourcePickOutView";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
    #region IPopupDialogView members

    int IPopupDialogView.Width
    {
      get
      {
        return this.Width;
      }
    }

    int IPopupDialogView.Height
    {
      get
      {
        return this.Height;
      }
    }
    #endregion
  }
}
