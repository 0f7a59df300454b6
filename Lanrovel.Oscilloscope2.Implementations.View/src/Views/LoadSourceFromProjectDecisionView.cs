/*
 * A popup dialog view offering a choice between loading from the device and loading from a project
 * file, plus cancel. Each click stores the choice in IsLoadingFromDeviceDecided and
 * IsLoadingFromProjectDecided and then commits or dismisses ParentDialog. The constructor replaces
 * the designer icons with frame-environment images when these resolve.
 */
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Adapter;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;
using System;
using System.Windows.Forms;

namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
  public class LoadSourceFromProjectDecisionView : UserControl, ILoadSourceFromProjectDecisionView
  {
    #region Constructors

    public LoadSourceFromProjectDecisionView(IToolBase toolBase)
    {
      ToolBase = toolBase;
      InitializeComponent();

      // Device loading is preselected; IsLoadingFromProjectDecided stays false until the file
      // button is clicked.
      IsLoadingFromDeviceDecided = true;

      // A null anywhere along the null-conditional chain yields a null image, and then the
      // designer's icon from ViewResources is kept. CreateFrameEnvironmentAdapter is called once
      // per image.
      var image = ToolBase
        ?.FrameAdapterFactory
        ?.CreateFrameEnvironmentAdapter()
        ?.ResourceProvider
        ?.DeviceImage16X16;
      if (image != null)
        DataSourceFromDeviceButton.Image = image;

      image = ToolBase
        ?.FrameAdapterFactory
        ?.CreateFrameEnvironmentAdapter()
        ?.ResourceProvider
        ?.DirectoryOpenImage16X16;
      if (image != null)
        DataSourceFromFileButton.Image = image;
    }
    #endregion
    #region ILoadLoadSourceFromProjectDecisionView Members

    public IToolBase ToolBase { get; }

    public IPresenter Presenter { get; set; }

    public bool IsReadOnly { get; set; }

    public void RefreshView()
    {  }

    public void CleanUp()
    {  }

    #endregion
    #region ISimpleRequestView Members

    public IViewContainerPopupDialog ParentDialog { get; set; }

    public bool IsReloadable => false;

    public void Reload()
    { }

    public void SetDefaultFocus()
    {
      // Focus starts on the device button, the same option that IsLoadingFromDeviceDecided
      // defaults to.
      DataSourceFromDeviceButton.Focus();
    }

    public void Close()
    {  }
    #endregion
    #region ILoadSourceFromProjectDecisionView Members

    public string RequestText 
    {
      get
      {
        return HintTextLabel.Text;
      }
      set
      {
        HintTextLabel.Text = value;
      }
    }

    public bool IsLoadingFromDeviceDecided { get; private set; }

    public bool IsLoadingFromProjectDecided { get; private set; }
    #endregion

    #region Event Reactions

    /// <summary>
    /// Each handler writes both flags, so at most one is true at a time. Cancel clears both and
    /// calls Dismiss instead of Commit. ParentDialog is used without a null check, so it must be
    /// assigned before the buttons can be clicked.
    /// </summary>
    private void DataSourceFromDeviceButton_Click(object sender, EventArgs e)
    {
      IsLoadingFromProjectDecided = false;
      IsLoadingFromDeviceDecided = true;
      ParentDialog.Commit();
    }

    private void DataSourceFromFileButton_Click(object sender, EventArgs e)
    {
      IsLoadingFromProjectDecided = true;
      IsLoadingFromDeviceDecided = false;
      ParentDialog.Commit();
    }

    private void CancelationButton_Click(object sender, EventArgs e)
    {
      IsLoadingFromProjectDecided = false;
      IsLoadingFromDeviceDecided = false;
      ParentDialog.Dismiss();
    }
    #endregion
    #region Windows Form Designer generated code
    #region Non public services

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel SourceSelectionPanel;
    private System.Windows.Forms.Label HintTextLabel;
    private System.Windows.Forms.Button DataSourceFromFileButton;
    private System.Windows.Forms.Button DataSourceFromDeviceButton;
    private System.Windows.Forms.Button CancelationButton;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// ApplyResources sets positions, sizes and texts from the resource file. The explicit Image
    /// assignments give the file and device buttons their default icons, which the constructor
    /// later overrides when the environment provides images.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadSourceFromProjectDecisionView));
      SourceSelectionPanel = new System.Windows.Forms.Panel();
      CancelationButton = new System.Windows.Forms.Button();
      HintTextLabel = new System.Windows.Forms.Label();
      DataSourceFromFileButton = new System.Windows.Forms.Button();
      DataSourceFromDeviceButton = new System.Windows.Forms.Button();
      SourceSelectionPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // SourceSelectionPanel
      // 
      SourceSelectionPanel.Controls.Add(CancelationButton);
      SourceSelectionPanel.Controls.Add(HintTextLabel);
      SourceSelectionPanel.Controls.Add(DataSourceFromFileButton);
      SourceSelectionPanel.Controls.Add(DataSourceFromDeviceButton);
      resources.ApplyResources(SourceSelectionPanel, "SourceSelectionPanel");
      SourceSelectionPanel.Name = "SourceSelectionPanel";
      // 
      // CancelationButton
      // 
      resources.ApplyResources(CancelationButton, "CancelationButton");
      CancelationButton.Name = "CancelationButton";
      CancelationButton.UseVisualStyleBackColor = true;
      CancelationButton.Click += CancelationButton_Click;
      // 
      // HintTextLabel
      // 
      resources.ApplyResources(HintTextLabel, "HintTextLabel");
      HintTextLabel.Name = "HintTextLabel";
      // 
      // DataSourceFromFileButton
      // 
      resources.ApplyResources(DataSourceFromFileButton, "DataSourceFromFileButton");
      DataSourceFromFileButton.Image = ViewResources.open_16x16;
      DataSourceFromFileButton.Name = "DataSourceFromFileButton";
      DataSourceFromFileButton.UseVisualStyleBackColor = true;
      DataSourceFromFileButton.Click += DataSourceFromFileButton_Click;
      // 
      // DataSourceFromDeviceButton
      // 
      resources.ApplyResources(DataSourceFromDeviceButton, "DataSourceFromDeviceButton");
      DataSourceFromDeviceButton.Image = ViewResources.device_offline_16x16;
      DataSourceFromDeviceButton.Name = "DataSourceFromDeviceButton";
      DataSourceFromDeviceButton.UseVisualStyleBackColor = true;
      DataSourceFromDeviceButton.Click += DataSourceFromDeviceButton_Click;
      // 
      // LoadSourceFromProjectDecisionView
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(SourceSelectionPanel);
      this.Name = "LoadSourceFromProjectDecisionView";
      SourceSelectionPanel.ResumeLayout(false);
      SourceSelectionPanel.PerformLayout();
      this.ResumeLayout(false);
    }
    #endregion
    #endregion
    #region IPopupDialogView Members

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
