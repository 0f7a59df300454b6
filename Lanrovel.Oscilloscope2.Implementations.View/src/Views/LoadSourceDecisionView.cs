/*
 * A popup dialog view that asks where data should be loaded from: the live device, a linked
 * offline device, or a file, with cancel as a fourth choice. Each button click records the choice
 * in the two IsLoading…Decided flags and then commits or dismisses the owning ParentDialog, so the
 * flags are set before the dialog reacts. The constructor replaces the designer's default button
 * images with icons from the frame environment when one is available. It also disables the
 * offline-device button unless the current device adapter has a linked offline device.
 */
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Adapter;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;
using System;
using System.Windows.Forms;

namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
  public class LoadSourceDecisionView : UserControl, ILoadSourceDecisionView
  {
    #region Constructors

    public LoadSourceDecisionView(IToolBase toolBase)
    {
      ToolBase = toolBase;
      InitializeComponent();

      // Device loading is the default decision until a button is clicked; the offline flag starts
      // false.
      IsLoadingFromDeviceDecided = true;

      // Every step is null-conditional, so a missing tool base, factory, adapter or provider just
      // leaves image null and the designer icons stay in place. The same device icon goes on both
      // device buttons.
      var image = ToolBase
        ?.FrameAdapterFactory
        ?.CreateFrameEnvironmentAdapter()
        ?.ResourceProvider
        ?.DeviceImage16X16;

      if (image != null)
      {
        DataSourceFromDeviceButton.Image = image;
        DataSourceFromOfflineDeviceButton.Image = image;
      }

      image = ToolBase
        ?.FrameAdapterFactory
        ?.CreateFrameEnvironmentAdapter()
        ?.ResourceProvider
        ?.DirectoryOpenImage16X16;
      if (image != null)
        DataSourceFromFileButton.Image = image;

      // The pattern fails when the adapter is absent or of another type, and also when it has no
      // linked offline device; either way the offline button is disabled.
      if (!(ToolBase?.DeviceFacade?.DeviceAdapter is ILinkableOfflineDeviceAdapter adapter) ||
        !adapter.HasLinkedOfflineDevice)
      {
        DataSourceFromOfflineDeviceButton.Enabled = false;
      }
    }
    #endregion
    #region IView Members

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
    {
      // Focus starts on the device button, the option that IsLoadingFromDeviceDecided already
      // defaults to.
      DataSourceFromDeviceButton.Focus();
    }

    public void Close()
    {  }
    #endregion
    #region ILoadSourceDecisionView Members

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

    public bool IsLoadingFromOfflineDeviceDecided { get; private set; }
    #endregion

    #region Event Reactions

    /// <summary>
    /// Each handler sets both flags before acting, so at most one is true. The file button and
    /// cancel both leave the flags false and differ only in calling Commit versus Dismiss.
    /// ParentDialog is dereferenced without a null check, so it must be assigned before any click.
    /// </summary>
    private void DataSourceFromDeviceButton_Click(object sender, EventArgs e)
    {
      IsLoadingFromOfflineDeviceDecided = false;
      IsLoadingFromDeviceDecided = true;
      ParentDialog.Commit();
    }

    private void DataSourceFromFileButton_Click(object sender, EventArgs e)
    {
      IsLoadingFromOfflineDeviceDecided = false;
      IsLoadingFromDeviceDecided = false;
      ParentDialog.Commit();
    }

    private void CancelationButton_Click(object sender, EventArgs e)
    {
      IsLoadingFromOfflineDeviceDecided = false;
      IsLoadingFromDeviceDecided = false;
      ParentDialog.Dismiss();
    }

    private void DataSourceFromOfflineDeviceButton_Click(object sender, System.EventArgs e)
    {
      IsLoadingFromOfflineDeviceDecided = true;
      IsLoadingFromDeviceDecided = false;
      ParentDialog.Commit();
    }

    #endregion

    #region Windows Form Designer generated code

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel SourceSelectionPanel;
    private System.Windows.Forms.Label HintTextLabel;
    private System.Windows.Forms.Button DataSourceFromFileButton;
    private System.Windows.Forms.Button DataSourceFromDeviceButton;
    private System.Windows.Forms.Button CancelationButton;
    private System.Windows.Forms.Button DataSourceFromOfflineDeviceButton;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadSourceDecisionView));
      SourceSelectionPanel = new System.Windows.Forms.Panel();
      CancelationButton = new System.Windows.Forms.Button();
      HintTextLabel = new System.Windows.Forms.Label();
      DataSourceFromFileButton = new System.Windows.Forms.Button();
      DataSourceFromDeviceButton = new System.Windows.Forms.Button();
      DataSourceFromOfflineDeviceButton = new System.Windows.Forms.Button();
      SourceSelectionPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // SourceSelectionPanel
      // 
      SourceSelectionPanel.Controls.Add(DataSourceFromOfflineDeviceButton);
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
      // DataSourceFromOfflineDeviceButton
      // 
      resources.ApplyResources(DataSourceFromOfflineDeviceButton, "DataSourceFromOfflineDeviceButton");
      DataSourceFromOfflineDeviceButton.Image = ViewResources.device_offline_16x16;
      DataSourceFromOfflineDeviceButton.Name = "DataSourceFromOfflineDeviceButton";
      DataSourceFromOfflineDeviceButton.UseVisualStyleBackColor = true;
      DataSourceFromOfflineDeviceButton.Click += DataSourceFromOfflineDeviceButton_Click;
      // 
      // LoadSourceDecisionView
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(SourceSelectionPanel);
      this.Name = "LoadSourceDecisionView";
      SourceSelectionPanel.ResumeLayout(false);
      SourceSelectionPanel.PerformLayout();
      this.ResumeLayout(false);
    }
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
