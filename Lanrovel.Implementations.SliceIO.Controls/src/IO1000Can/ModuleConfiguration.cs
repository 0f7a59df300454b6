namespace Lanrovel.Implementations.SliceIO.Controls.IO1000Can
{
  using System;
  using System.ComponentModel;
  using System.Linq;
  using System.Windows.Forms;

  using Lanrovel.Engineering;
  using Lanrovel.Implementations.SliceIO.Controls.Common;
  using Lanrovel.Implementations.SliceIO.Controls.IO1000Can.TabPages;
  using Lanrovel.Model.AddInManagement;
  using Lanrovel.Model.Device;
  using Lanrovel.Model.HelpManager;
  using Lanrovel.Services.ConnectionManager;
  using Lanrovel.Services.Device;
  using Lanrovel.Services.HelpManager;
  using Lanrovel.Services.HelpManager.Utilities;
  using Lanrovel.Services.SliceIO;

  using GUI = global::Lanrovel.GUI;

  using Unity;

  /// <summary>
  /// Dialog for configuring a Lanrovel device module.
  /// </summary>
  [HelpContextType(HelpTargetContext.Module), HelpDialogReferenceName("HI_00000021")]
  public partial class ModuleConfiguration : GUI.HelpManager.BasicDialogHelpControl, ISliceIOModuleAddInControl
  {
    #region Fields

    /// <summary>
    /// The module's device, whose connection alone switches the grid online or offline.
    /// </summary>
    private IDevice moduleDevice;

    #endregion  //Fields

    #region Construction

    /// <summary>
    /// Class constructor.
    /// </summary>
    public ModuleConfiguration()
    {
      // Without an initialized SystemManager no services are injected, so ConnectionManager stays
      // null.
      if (SystemManager.IsInitialized)
      {
        SystemManager.InjectServices(this);
      }

      this.InitializeComponent();
    }

    #endregion  //Construction

    #region Properties

    /// <summary>
    /// Creates a module's grid: the CAN station's, unless the slice-I/O factory gives the EtherCAT
    /// station's.
    /// </summary>
    internal Func<IModuleGridControl> CreateGrid { get; set; } = () => new ModuleGridControl();

    /// <summary>
    /// Gets a reference to the Device Connection service. 
    /// </summary>
    [Dependency, Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IConnectionManager ConnectionManager { get; set; }

    #endregion  //Properties

    #region IModuleAddInControl Members

    /// <summary>
    /// Initialize addin control.
    /// </summary>
    /// <param name="controlDescription">AddIn control description.</param>
    /// <param name="device">device.</param>
    public void Initialize(IAddInControlDescription controlDescription, IDeviceModule device)
    {
      var helpProviderService = SystemManager.GetService<IHelpProviderFactory>();
      HelpProvider = helpProviderService.GetDeviceModuleHelpProvider(device);
      this.AddInControlDescription = controlDescription;
      this.moduleDevice = SystemManager.GetService<IDeviceModuleManager>().GetDevice(device);

      // A new grid is built on every Initialize; clearing the panel below makes it replace the
      // previous content rather than stack next to it.
      var moduleControl = this.CreateGrid();
      moduleControl.AddInControl.Dock = DockStyle.Fill;
      moduleControl.InitTabControl(device);

      //Subscribe to connection change event to combine parameters offline/online when possible
      this.ConnectionManager.ConnectionStateChanged += ConnectionManager_ConnectionStateChanged;

      // This runs before the new grid is added to the panel, so it only reaches grids left from an
      // earlier Initialize.
      this.SetCurrentViewOffline();

      //Add all module content controls to WorkbenchPanel
      this.WorkbenchPanel.Controls.Clear();
      this.WorkbenchPanel.Controls.Add(moduleControl.AddInControl);
    }

    #endregion //IModuleAddInControl Members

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
      // While the control is shown, the timer renews the grid's parameter subscription every 200
      // ms.
      this.ParameterUpdateTimer.Enabled = true;
    }

    /// <summary>
    /// Event handler: Control will be hidden.
    /// </summary>
    public void OnHideAddInControl()
    {
      // Stop the timer first so that no tick renews subscriptions after the view has gone offline.
      this.ParameterUpdateTimer.Enabled = false;

      this.SetCurrentViewOffline();
    }

    #endregion //IAddInControl Members

    #region Connection initiation

    private void SetCurrentViewOffline()
    {
      var controlList = WorkbenchPanel.Controls.OfType<IModuleGridControl>();
      foreach (var control in controlList)
      {
        control.SetOffline();
      }
    }

    private void SetCurrentViewOnline()
    {
      var controlList = WorkbenchPanel.Controls.OfType<IModuleGridControl>();
      foreach (var control in controlList)
      {
        control.SetOnline();
      }
    }

    #endregion  //Connection initiation

    #region Event handler, overrides

    /// <summary>
    /// The WinForms timer ticks on the UI thread. With an empty panel this does nothing.
    /// </summary>
    private void ParameterUpdateTimer_Tick(object sender, EventArgs e)
    {
      var controlList = WorkbenchPanel.Controls.OfType<IModuleGridControl>();
      foreach (var control in controlList)
      {
        control.UpdateParameterSubscription();
      }
    }

    /// <summary>
    /// A missing connection and a closed one both count as offline. Another device's connection
    /// leaves the grid as it is.
    /// </summary>
    private void ConnectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
    {
      if (e.Device != this.moduleDevice)
      {
        return;
      }

      var connection = this.ConnectionManager.GetConnection(e.Device);

      if (connection == null || connection.IsOpen == false)
      {
        this.SetCurrentViewOffline();
      }
      else
      {
        this.SetCurrentViewOnline();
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
      // Unsubscribe before going offline so a state change during disposal cannot switch the grid
      // back online.
      if (this.ConnectionManager != null)
      {
        this.ConnectionManager.ConnectionStateChanged -= ConnectionManager_ConnectionStateChanged;
      }

      this.SetCurrentViewOffline();

      if (disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    #endregion  //Event handler, overrides
  }
}
