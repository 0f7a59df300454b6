namespace Lanrovel.Gui.DeviceInsertionControls.Online
{
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;

  using JetBrains.Annotations;
  using Lanrovel.Engineering;
  using Lanrovel.GuiToolbox.EditControls.IPAddress;
  using Lanrovel.Model.Communication;
  using Lanrovel.Model.ConnectionManager;

  /// <summary>Provides functionality related to control for selecting connection channel.</summary>
  public class ConnectionSelectControl : UserControl
  {
    private bool browsePageDisplayed;

    /// <summary>Required designer variable.</summary>
    private IContainer components;

    private AddOnlineDevicePage addOnlineDevicePage;

    private BrowseOnlineDevicePage browseOnlineDevicePage;

    /// <summary>Event handler for browse radio button selection changed.</summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    public event EventHandler<BrowseRadioButtonCheckChangedEventArgs> BrowseRadioButtonCheckChanged;

    public event EventHandler<IpAddressValidityChangedEventArgs> IpAddressValidityChangedEvent;

    /// <summary>Event handler for connection list selection changed.</summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    public event EventHandler<ConnectionListSelectionChangedEventArgs> ConnectionListSelectionChanged;

    /// <summary>Event handler for device searching started.</summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    public event EventHandler DeviceSearchStarted;

    /// <summary>Event handler for device searching stopped.</summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    public event EventHandler DeviceSearchStopped;

    /// <summary>
    /// Gets or sets a id the control is only used in the case of changing channels is to to be
    /// restricted to one connection.
    /// </summary>
    [UsedImplicitly]
    [Category("UserControlSettings")]
    [Browsable(true)]
    public bool RestrictSingleConnection { get; set; }

    /// <summary>Gets a value indicating whether browse radio button is checked.</summary>
    /// <value><c>true</c> if browse radio button checked, <c>false</c> otherwise.</value>
    public bool IsBrowseRadioButtonChecked
    {
      get
      {
        // While the browse page is shown this returns false, whatever the state of the radio
        // button on the hidden entry page.
        if (this.browsePageDisplayed)
        {
          return false;
        }

        return this.addOnlineDevicePage.IsBrowseRadioButtonChecked;
      }
    }

    /// <summary>Initializes a new instance of the <see cref="ConnectionSelectControl"/> class.</summary>
    public ConnectionSelectControl()
    {
      this.InitializeComponent();
    }

    /// <summary>Creates the connections.</summary>
    /// <returns>The collection of connections.</returns>
    [CanBeNull]
    public ReadOnlyCollection<IConnection> CreateConnections()
    {
      if (this.browsePageDisplayed)
      {
        // Browse mode still takes the channel from the entry page's selected connection, so the
        // entry page must hold a selection before this is called.
        return this.browseOnlineDevicePage.CreateConnections(this.addOnlineDevicePage.SelectedConnection.Channel);
      }

      return this.addOnlineDevicePage.CreateConnections();
    }

    /// <summary>Initializes control setting objects, etc. Must be called before usage of control.</summary>
    [UsedImplicitly]
    public void Initialize()
    {
      // The designer value is copied once here, so later changes to RestrictSingleConnection do
      // not reach the entry page until Initialize runs again.
      this.addOnlineDevicePage.RestrictSingleConnection = this.RestrictSingleConnection;

      // Handlers are attached in Initialize rather than the constructor, so no event is forwarded
      // until Initialize has been called. A second call attaches every handler again.
      this.addOnlineDevicePage.BrowseRadioButtonCheckChanged += this.AddOnlineDevicePage_BrowseRadioButtonCheckChanged;
      this.addOnlineDevicePage.IpAddressValidityChangedEvent += this.AddOnlineDevicePageOnIpAddressValidityChangedEvent;

      this.browseOnlineDevicePage.ConnectionListSelectionChanged += this.BrowseOnlineDevicePage_ConnectionListSelectionChanged;
      this.browseOnlineDevicePage.DeviceSearchStarted += this.BrowseOnlineDevicePage_DeviceSearchStarted;
      this.browseOnlineDevicePage.DeviceSearchStopped += this.BrowseOnlineDevicePage_DeviceSearchStopped;

      this.addOnlineDevicePage.Initialize();

      // Both pages were already added in InitializeComponent. Adding a control that is already in
      // the collection leaves one entry for each page.
      this.Controls.Add(this.addOnlineDevicePage);
      this.Controls.Add(this.browseOnlineDevicePage);

      this.addOnlineDevicePage.Dock = DockStyle.Fill;
      this.browseOnlineDevicePage.Dock = DockStyle.Fill;

      // The control always starts on the entry page, whatever the designer resources set.
      this.addOnlineDevicePage.Visible = true;
      this.browseOnlineDevicePage.Visible = false;
      this.browsePageDisplayed = false;
    }

    /// <summary>Aborts searching.</summary>
    public void AbortSearch()
    {
      if (this.browsePageDisplayed)
      {
        this.browseOnlineDevicePage.AbortSearch();
      }
    }

    /// <summary>Starts searching.</summary>
    public void StartSearch()
    {
      if (this.browsePageDisplayed)
      {
        this.browseOnlineDevicePage.StartSearch();
      }
    }

    /// <summary>Shows browse device page.</summary>
    public void ShowBrowseDevicePage()
    {
      // Showing the browse page means the entry page no longer drives validation; its two
      // forwarded events are detached below and attached again only in HideBrowseDevicePage.
      this.addOnlineDevicePage.Visible = false;
      this.browseOnlineDevicePage.Visible = true;
      this.browsePageDisplayed = true;

      // The flag must be set before this call, because StartSearch does nothing while
      // browsePageDisplayed is false.
      this.StartSearch();

      // unsubscribe for event handling as browse mode no longer requires user input validity validation
      this.addOnlineDevicePage.BrowseRadioButtonCheckChanged -= this.AddOnlineDevicePage_BrowseRadioButtonCheckChanged;
      this.addOnlineDevicePage.IpAddressValidityChangedEvent -= this.AddOnlineDevicePageOnIpAddressValidityChangedEvent;
    }

    /// <summary>Enables or disables browse page.</summary>
    /// <param name="enableDisable">Flag to enable or disable browse page.</param>
    public void EnableDisableBrowseDevicePage(bool enableDisable)
    {
      // Only a visible browse page is changed. A call made while it is hidden has no effect and is
      // not applied when the page is shown later.
      if (this.browseOnlineDevicePage.Visible)
      {
        this.browseOnlineDevicePage.Enabled = enableDisable;
      }
    }

    /// <summary>Hides browse device page.</summary>
    public void HideBrowseDevicePage()
    {
      this.addOnlineDevicePage.Visible = true;
      this.browseOnlineDevicePage.Visible = false;
      // AbortSearch must run before the flag is cleared; after it is cleared the call does nothing
      // and a running search would not be stopped.
      this.AbortSearch();
      this.browsePageDisplayed = false;

      // These attachments pair with the detachments in ShowBrowseDevicePage. Calling this method
      // without a prior ShowBrowseDevicePage attaches the handlers a second time, and each event
      // is then forwarded twice.
      this.addOnlineDevicePage.BrowseRadioButtonCheckChanged += this.AddOnlineDevicePage_BrowseRadioButtonCheckChanged;
      this.addOnlineDevicePage.IpAddressValidityChangedEvent += this.AddOnlineDevicePageOnIpAddressValidityChangedEvent;
    }

    /// <summary>Gets the connection information.</summary>
    /// <returns>Connection information.</returns>
    [UsedImplicitly]
    public ConnectionInformation GetConnectionInformation()
    {
      // The information always comes from the entry page, even while the browse page is displayed.
      return this.addOnlineDevicePage.GetConnectionInformation();
    }

    /// <summary>Saves the settings.</summary>
    public void SaveSettings()
    {
      this.addOnlineDevicePage.SaveSettings();
    }

    private void BrowseOnlineDevicePage_DeviceSearchStopped(object sender, EventArgs e)
    {
      if (this.DeviceSearchStopped != null)
      {
        this.DeviceSearchStopped(sender, e);
      }
    }

    private void BrowseOnlineDevicePage_DeviceSearchStarted(object sender, EventArgs e)
    {
      if (this.DeviceSearchStarted != null)
      {
        this.DeviceSearchStarted(sender, e);
      }
    }

    /// <summary>Event handler for connection list selection changed.</summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    private void BrowseOnlineDevicePage_ConnectionListSelectionChanged(object sender, ConnectionListSelectionChangedEventArgs e)
    {
      if (this.ConnectionListSelectionChanged != null)
      {
        this.ConnectionListSelectionChanged(sender, e);
      }
    }

    /// <summary>Event handler for browse radio button selection changed.</summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    private void AddOnlineDevicePage_BrowseRadioButtonCheckChanged(object sender, BrowseRadioButtonCheckChangedEventArgs e)
    {
      if (this.BrowseRadioButtonCheckChanged != null)
      {
        this.BrowseRadioButtonCheckChanged(sender, e);
      }
    }

    /// <summary>Event handler for user Input during Ip Address is not valid.</summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    private void AddOnlineDevicePageOnIpAddressValidityChangedEvent(object sender, IpAddressValidityChangedEventArgs e)
    {
      // Unlike the other forwarded events, this one is raised with this control as the sender
      // instead of the entry page.
      this.IpAddressValidityChangedEvent?.Invoke(this, e);
    }

    /// <summary>Clean up any resources being used.</summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (this.components != null)
        {
          this.components.Dispose();
        }

        if (this.addOnlineDevicePage != null)
        {
          // Only the validity handler is detached here; the other handlers stay attached to the
          // child pages.
          this.addOnlineDevicePage.IpAddressValidityChangedEvent -= this.AddOnlineDevicePageOnIpAddressValidityChangedEvent;
        }
      }

      base.Dispose(disposing);
    }

    /// <summary>Required method for Designer support.</summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(ConnectionSelectControl));
      this.browseOnlineDevicePage = new BrowseOnlineDevicePage();
      this.addOnlineDevicePage = new AddOnlineDevicePage();
      this.SuspendLayout();

      // browseOnlineDevicePage
      resources.ApplyResources(this.browseOnlineDevicePage, "browseOnlineDevicePage");
      this.browseOnlineDevicePage.Name = "browseOnlineDevicePage";

      // addOnlineDevicePage
      resources.ApplyResources(this.addOnlineDevicePage, "addOnlineDevicePage");
      this.addOnlineDevicePage.Name = "addOnlineDevicePage";
      this.addOnlineDevicePage.RestrictSingleConnection = false;

      // ConnectionSelectControl
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.addOnlineDevicePage);
      this.Controls.Add(this.browseOnlineDevicePage);
      this.Name = "ConnectionSelectControl";
      this.ResumeLayout(false);
    }
  }
}
