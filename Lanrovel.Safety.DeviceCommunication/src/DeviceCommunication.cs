namespace Lanrovel.Safety.DeviceCommunication
{
  using System;
  using System.ComponentModel.Composition;
  using System.Globalization;
  using System.IO;

  using Lanrovel.Safety.Adapters;
  using Lanrovel.Safety.DeviceCommunication.Properties;
  using Lanrovel.Safety.Events;
  using Lanrovel.Safety.Services;

  using Microsoft.Practices.Prism.Events;

  /// <summary>
  /// Class that encapsulates communication to devices.
  /// </summary>
  [Export(typeof(IDeviceCommunication))]
  internal class DeviceCommunication : IDeviceCommunication, IAdapterService, IDisposable
  {
    /// <summary>
    /// The communication adapter.
    /// </summary>
    private ICommunicationAdapter communicationAdapter;

    /// <summary>
    /// Initializes a new instance of the <see cref="DeviceCommunication"/> class.
    /// </summary>
    /// <param name="adapterController">Reference to the adapter controller.</param>
    [ImportingConstructor]
    public DeviceCommunication(IAdapterController adapterController)
    {
      this.AdapterController = adapterController;
      // Subscribed in the constructor so that adapters registered before any communication call
      // are captured. Dispose removes the subscription again.
      adapterController.AdapterRegistered += this.AdapterControllerOnAdapterRegistered;
    }

    /// <summary>
    /// Gets or sets the common settings.
    /// </summary>
    [Import]
    internal ICommonSettings CommonSettings { get; set; }

    /// <summary>
    /// Gets or sets the adapter controller.
    /// </summary>
    [Import]
    public IAdapterController AdapterController { get; set; }

    /// <summary>
    /// Gets or sets the event aggregator.
    /// </summary>
    [Import]
    internal IEventAggregator EventAggregator { get; set; }

    /// <summary>
    /// Gets the communication adapter.
    /// </summary>
    private ICommunicationAdapter CommunicationAdapter
    {
      get
      {
        // Resolved lazily and cached on first use. A null result is not cached, so every access
        // asks the adapter controller again until an adapter exists. An adapter assigned by the
        // registration handler replaces the cached one.
        if (this.communicationAdapter == null)
        {
          this.communicationAdapter = this.AdapterController.GetAdapter<ICommunicationAdapter>();
          if (this.communicationAdapter != null)
          {
            this.communicationAdapter.ConnectionStateChanged += this.CommunicationAdapterOnConnectionStateChanged;
          }
        }

        return this.communicationAdapter;
      }
    }

    /// <summary>
    /// Read the connection state.
    /// </summary>
    public ConnectionState ConnectionState
    {
      get
      {
        // With no device information loaded, the state is Offline without asking the adapter. This
        // avoids the ArgumentNullException in GetConnectionState for a missing device object. An
        // EngineeringDevice of null while DeviceInformation exists still throws.
        return this.CommonSettings.DeviceInformation != null ?
          this.GetConnectionState(this.CommonSettings.DeviceInformation.EngineeringDevice) : ConnectionState.Offline;
      }
    }

    /// <summary>
    /// Retrieve connection status of given device.
    /// </summary>
    /// <param name="engineeringDevice">The engineering device.</param>
    /// <returns>Status of device (offline or online).</returns>
    public ConnectionState GetConnectionState(object engineeringDevice)
    {
      if (engineeringDevice == null)
      {
        throw new ArgumentNullException(nameof(engineeringDevice));
      }

      if (this.CommunicationAdapter == null)
      {
        return ConnectionState.Offline;
      }

      // Any adapter failure while querying the state is reported as Offline rather than thrown.
      // Callers, including CheckPrerequisites, therefore cannot tell a fault from a real
      // disconnect.
      try
      {
        return this.CommunicationAdapter.GetConnectionState(engineeringDevice);
      }
      catch
      {
        return ConnectionState.Offline;
      }
    }

    /// <summary>
    /// Read parameter with given address and subaddress from safety device.
    /// </summary>
    /// <param name="parameterAddress">Parameter address.</param>
    /// <param name="parameterSubaddress">Parameter subaddress.</param>
    /// <returns>Result.</returns>
    public CommunicationResult ReadParameter(int parameterAddress, int parameterSubaddress)
    {
      // This overload requires DeviceInformation to be set; if it is null, the property access
      // throws NullReferenceException before any result is built. The same holds for every
      // overload that reads from CommonSettings.
      return this.ReadParameter(this.CommonSettings.DeviceInformation.EngineeringDevice, parameterAddress, parameterSubaddress);
    }

    /// <summary>
    /// Write parameter to safety device.
    /// </summary>
    /// <param name="parameterAddress">Address.</param>
    /// <param name="parameterSubaddress">Subaddress.</param>
    /// <param name="val">Parameter value.</param>
    /// <param name="type">Output type.</param>
    /// <returns>Result.</returns>
    public CommunicationResult WriteParameter(int parameterAddress, int parameterSubaddress, object val, Type type)
    {
      var deviceInfo = this.CommonSettings.DeviceInformation;
      return this.WriteParameter(deviceInfo.EngineeringDevice, parameterAddress, parameterSubaddress, val, type);
    }

    /// <summary>
    /// Read parameter with given address and subaddress from safety device.
    /// </summary>
    /// <param name="engineeringDevice">The engineering device.</param>
    /// <param name="parameterAddress">Parameter address.</param>
    /// <param name="parameterSubaddress">Parameter subaddress.</param>
    /// <returns>Result.</returns>
    public CommunicationResult ReadParameter(object engineeringDevice, int parameterAddress, int parameterSubaddress)
    {
      if (engineeringDevice == null)
      {
        throw new ArgumentNullException(nameof(engineeringDevice));
      }

      var cr = this.CheckPrerequisites(engineeringDevice);
      if (cr == null)
      {
        try
        {
          // An adapter exception is turned into a failed result with the message text, so callers
          // only ever receive a CommunicationResult once the argument check passes.
          return this.CommunicationAdapter.ReadParameter(
            engineeringDevice,
            parameterAddress,
            parameterSubaddress);
        }
        catch (Exception ex)
        {
          cr = new CommunicationResult(
            false,
            null,
            string.Format(CultureInfo.InvariantCulture, "Error at communication adapter: {0}", ex.Message));
        }
      }

      return cr;
    }

    /// <summary>
    /// Write parameter to safety device.
    /// </summary>
    /// <param name="engineeringDevice">The engineering device.</param>
    /// <param name="parameterAddress">Address.</param>
    /// <param name="parameterSubaddress">Subaddress.</param>
    /// <param name="val">Parameter value.</param>
    /// <param name="type">Output type.</param>
    /// <returns>Result.</returns>
    public CommunicationResult WriteParameter(object engineeringDevice, int parameterAddress, int parameterSubaddress, object val, Type type)
    {
      if (engineeringDevice == null)
      {
        throw new ArgumentNullException(nameof(engineeringDevice));
      }

      var cr = this.CheckPrerequisites(engineeringDevice);
      if (cr == null)
      {
        try
        {
          return this.CommunicationAdapter.WriteParameter(
            engineeringDevice,
            parameterAddress,
            parameterSubaddress,
            val,
            type);
        }
        catch (Exception ex)
        {
          cr = new CommunicationResult(
            false,
            null,
            string.Format(CultureInfo.InvariantCulture, "Error at communication adapter: {0}", ex.Message));
        }
      }

      return cr;
    }

    /// <summary>
    /// Download a file from safety device.
    /// </summary>
    /// <param name="filePath">File path.</param>
    /// <param name="reader">File stream.</param>
    /// <param name="length">File length.</param>
    /// <returns>Result.</returns>
    public CommunicationResult DownloadFile(string filePath, BinaryReader reader, int length)
    {
      // The device is read from the common settings separately here and again in the adapter call.
      // If the settings change in between, the check and the transfer can apply to different
      // devices.
      var cr = this.CheckPrerequisites(this.CommonSettings.DeviceInformation.EngineeringDevice);

      if (cr == null)
      {
        try
        {
          return this.CommunicationAdapter.DownloadFile(
            this.CommonSettings.DeviceInformation.EngineeringDevice,
            filePath,
            reader,
            length);
        }
        catch (Exception ex)
        {
          cr = new CommunicationResult(
            false,
            null,
            string.Format(CultureInfo.InvariantCulture, "Error at communication adapter: {0}", ex.Message));
        }
      }

      return cr;
    }

    /// <summary>
    /// Upload a file to safety device.
    /// </summary>
    /// <param name="filePath">File path.</param>
    /// <param name="writer">File stream.</param>
    /// <returns>Result.</returns>
    public CommunicationResult UploadFile(string filePath, BinaryWriter writer)
    {
      var cr = this.CheckPrerequisites(this.CommonSettings.DeviceInformation.EngineeringDevice);

      if (cr == null)
      {
        try
        {
          return this.CommunicationAdapter.UploadFile(
            this.CommonSettings.DeviceInformation.EngineeringDevice,
            filePath,
            writer);
        }
        catch (Exception ex)
        {
          cr = new CommunicationResult(
            false,
            null,
            string.Format(CultureInfo.InvariantCulture, "Error at communication adapter: {0}", ex.Message));
        }
      }

      return cr;
    }

    /// <summary>
    /// Delete given file from safety device.
    /// </summary>
    /// <param name="filePath">File path.</param>
    /// <returns>Result.</returns>
    public CommunicationResult DeleteFile(string filePath)
    {
      var cr = this.CheckPrerequisites(this.CommonSettings.DeviceInformation.EngineeringDevice);

      if (cr == null)
      {
        // Captured after the prerequisite check; the check itself read the device independently.
        var deviceInfo = this.CommonSettings.DeviceInformation;
        try
        {
          return this.CommunicationAdapter.DeleteFile(deviceInfo.EngineeringDevice, filePath);
        }
        catch (Exception ex)
        {
          cr = new CommunicationResult(
            false,
            null,
            string.Format(CultureInfo.InvariantCulture, "Error at communication adapter: {0}", ex.Message));
        }
      }

      return cr;
    }

    /// <summary>
    /// Stop background communication to engineering device.
    /// </summary>
    /// <param name="client">Kind of background communication to be stopped.</param>
    /// <returns>Result of communication attempt.</returns>
    public CommunicationResult StopBackgroundCommunication(object client)
    {
      var cr = this.CheckPrerequisites(this.CommonSettings.DeviceInformation.EngineeringDevice);

      if (cr == null)
      {
        var deviceInfo = this.CommonSettings.DeviceInformation;
        try
        {
          return this.CommunicationAdapter.StopBackgroundCommunication(deviceInfo.EngineeringDevice, client);
        }
        catch (Exception ex)
        {
          cr = new CommunicationResult(
            false,
            null,
            string.Format(CultureInfo.InvariantCulture, "Error at communication adapter: {0}", ex.Message));
        }
      }

      return cr;
    }

    /// <summary>
    /// Restart background communication to engineering device.
    /// </summary>
    /// <param name="client">Kind of background communication to be started.</param>
    /// <returns>Result of communication attempt.</returns>
    public CommunicationResult RestartBackgroundCommunication(object client)
    {
      var cr = this.CheckPrerequisites(this.CommonSettings.DeviceInformation.EngineeringDevice);

      if (cr == null)
      {
        var deviceInfo = this.CommonSettings.DeviceInformation;
        try
        {
          return this.CommunicationAdapter.RestartBackgroundCommunication(deviceInfo.EngineeringDevice, client);
        }
        catch (Exception ex)
        {
          cr = new CommunicationResult(
            false,
            null,
            string.Format(CultureInfo.InvariantCulture, "Error at communication adapter: {0}", ex.Message));
        }
      }

      return cr;
    }

    /// <summary>
    /// Raise Event ConnectionStateChangedEvent.
    /// </summary>
    /// <param name="connectionState">The new state of connection.</param>
    protected virtual void OnConnectionStateChanged(ConnectionState connectionState)
    {
      var ea = EventAggregator.GetEvent<ConnectionStateChangedEvent>();
      // Publishing is skipped only if the aggregator returns no event. A missing EventAggregator
      // import would still throw before this check.
      if (ea != null)
      {
        ea.Publish(connectionState);
      }
    }

    /// <summary>
    /// Check prerequisites for communication: registered adapter and connection state.
    /// </summary>
    /// <param name="engineeringDevice">The engineering device.</param>
    /// <returns>Failed communication result, if not met; otherwise null.</returns>
    private CommunicationResult CheckPrerequisites(object engineeringDevice)
    {
      // Returns null when all prerequisites are met. Callers treat null as the signal to proceed.
      CommunicationResult cr = null;
      // The adapter check must come first. GetConnectionState also returns Offline when no adapter
      // exists, which would otherwise hide the more specific "adapter not registered" message.
      if (this.CommunicationAdapter == null)
      {
        cr = new CommunicationResult(
          false,
          null,
          Resources.AdapterNotRegistered);
      }
      else if (this.GetConnectionState(engineeringDevice) != ConnectionState.Online)
      {
        cr = new CommunicationResult(
          false,
          null,
          Resources.ErrorDeviceOffline);
      }

      return cr;
    }

    /// <summary>
    /// Raised when a new adapter is registered at adapter controller.
    /// </summary>
    /// <param name="sender">The sender object.</param>
    /// <param name="adapterRegisteredEventArgs">The adapter registered event args.</param>
    private void AdapterControllerOnAdapterRegistered(object sender, AdapterRegisteredEventArgs adapterRegisteredEventArgs)
    {
      // Registrations of other adapter kinds fall through the cast as null and are ignored.
      var ca = adapterRegisteredEventArgs.RegisteredAdapter as ICommunicationAdapter;

      // If registered adapter is ICommunicationAdapter, subscribe to ConnectionStateChanged event
      if (ca != null)
      {
        // The most recently registered communication adapter wins. The earlier adapter's
        // ConnectionStateChanged subscription is not removed here, so its events still reach the
        // handler. They are forwarded only if they match the current device.
        this.communicationAdapter = ca;
        this.communicationAdapter.ConnectionStateChanged += this.CommunicationAdapterOnConnectionStateChanged;
      }
    }

    /// <summary>
    /// Raise Event.
    /// </summary>
    /// <param name="sender">The sender object.</param>
    /// <param name="connectionStateArgs">The connection state.</param>
    private void CommunicationAdapterOnConnectionStateChanged(object sender, ConnectionStateEventArgs connectionStateArgs)
    {
      // Only changes for the device currently held in the common settings are forwarded. The check
      // is reference equality on object, so an equal but distinct device instance is ignored. With
      // no device information, every change is dropped.
      if (this.CommonSettings.DeviceInformation != null && this.CommonSettings.DeviceInformation.EngineeringDevice == connectionStateArgs.EngineeringDevice)
      {
        this.OnConnectionStateChanged(connectionStateArgs.ConnectionState);
      }
    }

    /// <summary>
    /// The current instance will be disposed.
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
      // There is no finalizer in this class. The call keeps the standard dispose pattern intact
      // for derived types.
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Release the event subscriptions.
    /// </summary>
    /// <param name="disposing">Indicates whether this instance is being disposed by the <see cref="Dispose()"/> method.</param>
    protected virtual void Dispose(bool disposing)
    {
      // Only managed subscriptions are released. No unmanaged resources are held, so the finalizer
      // path does nothing.
      if (disposing)
      {
        this.AdapterController.AdapterRegistered -= this.AdapterControllerOnAdapterRegistered;
        // Only the adapter that is currently held is unsubscribed. Subscriptions on adapters
        // replaced earlier are left as they are.
        if (this.communicationAdapter != null)
        {
          this.communicationAdapter.ConnectionStateChanged -= this.CommunicationAdapterOnConnectionStateChanged;
        }

        // Clearing the field means a later access of CommunicationAdapter would resolve an adapter
        // again from the controller.
        this.communicationAdapter = null;
      }
    }
  }
}
