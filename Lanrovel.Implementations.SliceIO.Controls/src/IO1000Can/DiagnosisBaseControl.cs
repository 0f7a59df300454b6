namespace Lanrovel.Implementations.SliceIO.Controls.IO1000Can
{
  using System;
  using System.Windows.Forms;

  using Lanrovel.Engineering;
  using Lanrovel.Model.AddInManagement;
  using Lanrovel.Model.Device;
  using Lanrovel.Model.HelpManager;
  using Lanrovel.Services.HelpManager;
  using Lanrovel.Services.HelpManager.Utilities;
  using Lanrovel.Services.SliceIO;

  using GUI = global::Lanrovel.GUI;


  /// <summary>
  /// Dialog for diagnostic and device commands.
  /// </summary>
  [HelpContextType(HelpTargetContext.Device), HelpDialogReferenceName("HI_00000020")]
  public partial class DiagnosisBaseControl : GUI.HelpManager.BasicDialogHelpControl, ISliceIODiagnosisAddInControl
  {
    #region Fields

    private ITracing tracing;
    private int vScrollBarWidth;

    #endregion  //Fields

    #region Construction, destruction


    /// <summary>
    /// Class constructor
    /// </summary>
    public DiagnosisBaseControl()
    {
      this.InitializeComponent();
      tracing = SystemManager.GetTracing(this);
    }

    #endregion //Construction, destruction

    #region IAddInControl Members

    /// <summary>
    /// Gets sub control.
    /// </summary>
    public System.Windows.Forms.Control AddInControl
    {
      get
      {
        return this;
      }
    }

    /// <summary>
    /// Gets addin control description.
    /// </summary>
    public IAddInControlDescription AddInControlDescription { get; private set; }

    /// <summary>
    /// Event handler: Control will be shown.
    /// </summary>
    public void OnShowAddInControl()
    {
      // Showing and hiding are passed straight to the inner diagnostics control.
      this.diagnosticsControl1.ShowAddInControl();
    }

    /// <summary>
    /// Event handler: Control will be hidden.
    /// </summary>
    public void OnHideAddInControl()
    {
      this.diagnosticsControl1.HideAddInControl();
    }
    #endregion //IAddInControl Members

    #region IModuleDiagAddInControl Members

    /// <summary>
    /// Initialize addin control.
    /// </summary>
    /// <param name="controlDescription">AddIn control description.</param>
    /// <param name="device">device.</param>
    public void Initialize(IAddInControlDescription controlDescription, IDevice device)
    {
      var helpProviderService = SystemManager.GetService<IHelpProviderFactory>();
      HelpProvider = helpProviderService.GetDeviceHelpProvider(device);
      AddInControlDescription = controlDescription;
      this.diagnosticsControl1.Initialize(device);

      // Determines the width of a vertical scroll bar.
      using (var vScrollBar = new VScrollBar())
      {
        // A temporary scroll bar supplies the system width, and it is disposed at once. Until
        // Initialize has run the width is 0, so resizing then uses the full width.
        vScrollBarWidth = vScrollBar.Width;
      }
    }
    #endregion  //IModuleDiagAddInControl Members

    #region Overrides

    private void DiagnosisBaseControl_SizeChanged(object sender, EventArgs e)
    {
      // Determine whether a scroll bar for the diagnostic control will be shown.
      if (this.Height < diagnosticsControl1.Height)
      {
        this.diagnosticsControl1.Width = this.Bounds.Width - vScrollBarWidth;
      }
      else
      {
        this.diagnosticsControl1.Width = this.Bounds.Width;
      }
    }

    /// <summary>
    /// Releases the unmanaged resources used by the control and optionally releases the managed resources.
    /// </summary>
    /// <param name="disposing">
    /// true to release both managed and unmanaged resources; false to release only unmanaged resources.
    /// </param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    #endregion //Overrides
  }
}
