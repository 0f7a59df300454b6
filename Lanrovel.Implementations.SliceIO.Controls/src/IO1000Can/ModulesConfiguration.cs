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
  using Lanrovel.Model.Parameter;
  using Lanrovel.Services.ConnectionManager;
  using Lanrovel.Services.Device;
  using Lanrovel.Services.HelpManager;
  using Lanrovel.Services.HelpManager.Utilities;
  using Lanrovel.Services.SliceIO;

  using GUI = global::Lanrovel.GUI;

  using Unity;

  /// <summary>
  /// Dialog for configuring SliceIO master.
  /// </summary>
  [HelpContextType(HelpTargetContext.Device), HelpDialogReferenceName("HI_00000022")]
  public partial class ModulesConfiguration : GUI.HelpManager.BasicDialogHelpControl, ISliceIOAddInControl
  {
    #region Fields

    /// <summary>
    /// Remembers the entry whose grid is in the panel, so a selection event for the same item does
    /// not clear and re-add that grid.
    /// </summary>
    private ModuleListEntry lastSelectedEntry;

    /// <summary>
    /// The station, whose connection alone switches the grid online or offline.
    /// </summary>
    private IDevice station;

    #endregion  //Fields

    #region Private subclasses

    /// <summary>
    /// A list item pairing the display text with its module. The grid is created on first
    /// selection, kept for later reselection and disposed in Dispose.
    /// </summary>
    private class ModuleListEntry
    {
      /// <summary>
      /// Konstruktor.
      /// </summary>
      /// <param name="text">display name</param>
      /// <param name="deviceModule">device module</param>
      public ModuleListEntry(string text, IDeviceModule deviceModule)
      {
        this.Text = text;
        this.DeviceModule = deviceModule;
        this.Control = null;
      }

      /// <summary>
      /// Gets or sets display name.
      /// </summary>
      private string Text { get; set; }

      /// <summary>
      /// Gets device module.
      /// </summary>
      public IDeviceModule DeviceModule { get; private set; }

      /// <summary>
      /// Gets or sets module content control.
      /// </summary>
      public IModuleGridControl Control { get; set; }

      /// <summary>
      /// Returns a string that represents the current object.
      /// </summary>
      /// <returns>
      /// A string that represents the current object.
      /// </returns>
      public override string ToString()
      {
        // The ListBox shows ToString, so this is the visible label.
        return this.Text;
      }
    }

    #endregion  //Private subclasses

    #region Construction

    /// <summary>
    /// Class constructor
    /// </summary>
    public ModulesConfiguration()
    {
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

    /// <summary>
    /// Gets a reference to the device modules management. 
    /// </summary>
    [Dependency, Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IDeviceModuleManager DeviceModuleManager { get; set; }

    /// <summary>
    /// Gets a reference to the description service.
    /// </summary>
    [Dependency, Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IDescriptionManager DescriptionManager { get; set; }

    #endregion  //Properties

    #region IDeviceAddInControl Members

    /// <summary>
    /// Initialize addin control.
    /// </summary>
    /// <param name="controlDescription">AddIn control description.</param>
    /// <param name="device">device.</param>
    public void Initialize(IAddInControlDescription controlDescription, IDevice device)
    {
      var helpProviderService = SystemManager.GetService<IHelpProviderFactory>();
      HelpProvider = helpProviderService.GetDeviceHelpProvider(device);
      this.AddInControlDescription = controlDescription;
      this.station = device;

      // Selecting the first entry inside LoadModuleList raises SelectedIndexChanged at once, so
      // the first grid is built before the subscription below.
      this.LoadModuleList(device);

      //Subscribe to connection change event to combine parameters offline/online when possible
      this.ConnectionManager.ConnectionStateChanged += ConnectionManager_ConnectionStateChanged;
    }

    #endregion //IDeviceAddInControl Members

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
      this.ParameterUpdateTimer.Enabled = true;
    }

    /// <summary>
    /// Event handler: Control will be hidden.
    /// </summary>
    public void OnHideAddInControl()
    {
      this.ParameterUpdateTimer.Enabled = false;

      this.SetCurrentViewOffline();
    }

    #endregion //IAddInControl Members

    #region Load module list

    /// <summary>
    /// This methods fills the ModuleList.
    /// </summary>
    private void LoadModuleList(IDevice device)
    {
      // A null device leaves the list empty and nothing selected.
      if (device == null)
      {
        return;
      }

      foreach (var deviceModule in this.DeviceModuleManager.GetDeviceModules(device))
      {
        if (deviceModule != null)
        {
          var slot = this.DeviceModuleManager.GetSlot(deviceModule);
          // The label has the form "<slot>:  <description>". Slot "S1" with description "AI4"
          // gives "S1:  AI4". Without a slot it is ":  AI4". Without a description it is just
          // "S1". With neither it is empty.
          var moduleListEntryText = string.Empty;

          if (slot != null)
          {
            moduleListEntryText = slot.DisplayName;
          }

          var description = this.DescriptionManager.GetDescription(deviceModule);

          if (description != null)
          {
            moduleListEntryText += ":  " + description.DisplayName;
          }

          this.ModuleList.Items.Add(new ModuleListEntry(moduleListEntryText, deviceModule));
        }
      }

      // This raises SelectedIndexChanged, which builds and shows the first module's grid.
      if (this.ModuleList.Items.Count > 0)
      {
        this.ModuleList.SelectedIndex = 0;
      }
    }
    #endregion  //Load modulelist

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

    private void ModuleList_SelectedIndexChanged(object sender, EventArgs e)
    {
      var entryNew = ModuleList.SelectedItem as ModuleListEntry;

      // Reselecting the same entry keeps the grid and its online state untouched.
      if (entryNew == lastSelectedEntry)
      {
        return;
      }

      lastSelectedEntry = entryNew;

      // There is no entry when the selection is cleared (index -1). The panel is then emptied
      // after the old grid is set offline.
      if (entryNew == null)
      {
        this.SetCurrentViewOffline();

        this.WorkbenchPanel.Controls.Clear();

        return;
      }

      // Each entry builds its grid once, so InitTabControl runs only once per module.
      if (entryNew.Control == null)
      {
        entryNew.Control = this.CreateGrid();
        entryNew.Control.AddInControl.Dock = DockStyle.Fill;
        entryNew.Control.InitTabControl(entryNew.DeviceModule);
      }

      // Only the outgoing grid is set offline here. The incoming grid is not switched online until
      // the next connection state change.
      this.SetCurrentViewOffline();

      this.WorkbenchPanel.Controls.Clear();
      this.WorkbenchPanel.Controls.Add(entryNew.Control.AddInControl);
    }

    /// <summary>
    /// Only the selected grid renews its subscription; cached grids of other entries are left
    /// alone.
    /// </summary>
    private void ParameterUpdateTimer_Tick(object sender, EventArgs e)
    {
      var entry = ModuleList.SelectedItem as ModuleListEntry;

      if (entry == null)
      {
        return;
      }

      if (entry.Control == null)
      {
        return;
      }

      entry.Control.UpdateParameterSubscription();
    }

    /// <summary>
    /// A missing connection and a closed one both count as offline. This affects only the grid
    /// currently in the panel; another device's connection leaves it as it is.
    /// </summary>
    private void ConnectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
    {
      if (e.Device != this.station)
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
        // Cached grids of unselected entries are not children of this control, so neither
        // components nor base.Dispose would reach them.
        foreach (var entryObj in this.ModuleList.Items)
        {
          var entry = entryObj as ModuleListEntry;

          if (entry != null && entry.Control != null)
          {
            entry.Control.Dispose();

            entry.Control = null;
          }
        }

        components.Dispose();
      }

      base.Dispose(disposing);
    }

    #endregion  //Event handler, overrides
  }
}
