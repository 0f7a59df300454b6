/*
 * Keeps per-device safety data for a project: the parameter set, its CRC, the download, loader and
 * edit passwords, the drive mode and the parameter set version, all held in a SafetyData element
 * that ProjectManager.GetDataElement returns for each device. The component decides whether a
 * device needs safety handling by checking its module slots, its description identity and the
 * supported safety device list. It can also read the parameter set and password files plus a CRC
 * parameter from a connected device. Default parameter sets are built by briefly opening a safety
 * editor controller on an STA thread. Open editors are tracked per device and closed when their
 * device is removed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Lanrovel;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.GciManager;
using Lanrovel.Model.Packages;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Model.Safety;
using Lanrovel.Services.Device;
using Lanrovel.Services.GciManager;
using Lanrovel.Services.Packages;
using Lanrovel.Services.ProjectManager;
using Lanrovel.Services.Safety;
using Lanrovel.Services.Parameter;
using Unity;
using Lanrovel.Model.ConnectionManager;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace Lanrovel.Implementations.Safety
{
  #region SafetyData class

  /// <summary>
  /// Per-device data element held by the project manager. Every value starts at its language
  /// default (null arrays and strings, zero CRC, default DriveMode, null version) until the
  /// component or an upload sets it.
  /// </summary>
  internal class SafetyData : IDataElement, ISafetyData
  {
    #region IDataElement Members

    /// <summary>
    /// Nothing to prepare here, because all state lives in the auto-properties below.
    /// </summary>
    public void Initialize(IProjectElement projectElement)
    {
    }

    #endregion

    #region ISafetyData Members

    /// <summary>
    /// Gets or sets the ParameterSetData.
    /// </summary>
    public byte[] ParameterSet { get; set; }

    /// <summary>
    /// Gets or sets the CRC of the ParameterSetData.
    /// </summary>
    public ulong ParameterSetCrc { get; set; }

    /// <summary>
    /// Gets or sets the DownloadPassword.
    /// </summary>
    public byte[] DownloadPassword { get; set; }

    /// <summary>
    /// Gets or sets the LoaderPassword.
    /// </summary>
    public byte[] LoaderPassword { get; set; }

    /// <summary>
    /// Gets or sets the EditPassword.
    /// </summary>
    public string EditPassword { get; set; }

    /// <summary>
    /// Gets or sets the drive mode.
    /// </summary>
    public DriveMode DriveMode { get; set; }

    /// <summary>
    /// Gets or sets the version of the safety parameter set.
    /// </summary>
    public Version ParametersetVersion { get; set; }

    #endregion
  }

  #endregion

  #region SafetyDataComponent class

  /// <summary>
  /// Implementation of Safety modul. 
  /// </summary>
  [Component]
  public class SafetyDataComponent : ISafetyManager, IComponent
  {
    #region constructors

    /// <summary>
    /// Constructor.
    /// </summary>
    public SafetyDataComponent()
    {
      // Fetched once per instance; only the password getters and setters use it, calling
      // EnterService on entry and LeaveService before returning.
      this.tracing = SystemManager.GetTracing(this);
    }

    #endregion constructors

    #region dependencies

    /// <summary>
    /// Project Manager.
    /// </summary>
    [Dependency]
    public IProjectManager ProjectManager
    {
      get
      {
        // Lazy fallback: if nothing was injected yet, SystemManager.InjectServices is asked to
        // fill this component, and the backing field is returned afterwards, which is still null
        // if injection did not set it through the setter.
        if (this.projectManager == null)
        {
          SystemManager.InjectServices( this );
        }

        return this.projectManager;
      }
      set
      {
        this.projectManager = value;
      }
    }

    /// <summary>
    /// Device Manager.
    /// </summary>
    [Dependency]
    public IDeviceManager DeviceManager
    {
      get
      {
        if (this.deviceManager == null)
        {
          SystemManager.InjectServices(this);
        }

        return this.deviceManager;
      }
      set
      {
        this.deviceManager = value;
      }
    }

    /// <summary>
    /// Description Manager.
    /// </summary>
    [Dependency]
    public IDescriptionManager DescriptionManager
    {
      get
      {
        if (this.descriptionManager == null)
        {
          SystemManager.InjectServices(this);
        }

        return this.descriptionManager;
      }
      set
      {
        this.descriptionManager = value;
      }
    }

    /// <summary>
    /// Module Manager.
    /// </summary>
    [Dependency]
    public IDeviceModuleManager DeviceModuleManager
    {
      get
      {
        if (deviceModuleManager == null)
        {
          SystemManager.InjectServices( this );
        }

        return deviceModuleManager;
      }
      set
      {
        deviceModuleManager = value;
      }
    }

    /// <summary>
    /// Gets or sets the safety device list.
    /// </summary>
    [Dependency]
    public ISafetyDevices SafetyDevices
    {
      get
      {
        if (this.safetyDevices == null)
        {
          SystemManager.InjectServices(this);
        }

        return this.safetyDevices;
      }
      set
      {
        this.safetyDevices = value;
      }
    }

    #endregion dependencies

    #region ISafetyManager Members

    /// <summary>
    /// Checks if a parameterised safety option is plugged in or is integrated.
    /// </summary>
    /// <param name="device">The device that should be checked.</param>
    /// <param name="application">The host application.</param>
    /// <returns>True if safety option is plugged in, otherwise false.</returns>
    public bool HasParameterisedSafetyOption(IDevice device, HostApplication application)
    {
      // Three checks run in order: a safety slot with the safety parameter channel, a description
      // identity prefix, then the supported safety device list for the host application. The first
      // check breaks its loop on a hit, and the last check runs only when nothing matched before
      // it.
      bool hasOption = false;


      if (device != null)
      {
        foreach (IDeviceModule module in DeviceModuleManager.GetDeviceModules(device))
        {
          ISlot slot = DeviceModuleManager.GetSlot(module);

          // A matching slot type alone is not enough. The device must also expose parameter
          // CodeId(15000, 0), so a slot without that parameter lets the loop continue with the
          // next module.
          if (slot.Type == "MSI8400" || slot.Type == "MSI9400")
          {
            if (SystemManager.GetService<IParameterManager>().GetParameter(device, new CodeId(15000, 0)) != null)
            {
              // Device contains a safety option with safety parameter channel
              hasOption = true;
              break;
            }
          }
        }
      }

      // This prefix check runs whatever the module loop found, and it uses the prefix without a
      // trailing '#'.
      IDeviceDescription description = DescriptionManager.GetDescription(device);
      if (description.Identity.EncodedType.StartsWith("1900#110000"))
      {
        // MOVIAS®
        hasOption = true;
      }

      // The application argument only matters here, so the same device can count as having an
      // option for one host application and not for another.
      if (!hasOption &&
          SafetyDevices.IsSafetyDeviceSupported(description.Identity.EncodedType, application))
      {
        // integrated safety controller
        hasOption = true;
      }

      return hasOption;
    }

    /// <summary>
    /// Calculates the hash value for the safety password.
    /// </summary>
    /// <param name="password">The password, which is the base for the calculation.</param>
    /// <returns>The calculated hash value as a 16 byte array.</returns>
    public byte[] CalculateSafetyPassword(string password)
    {
      // The string is hashed as UTF-16 little-endian bytes, so "ab" becomes the four bytes 61 00
      // 62 00 before hashing. The result is always a 16-byte MD5 digest, equal passwords always
      // give equal hashes, and an empty string hashes zero bytes.
      MD5 md5 = new MD5CryptoServiceProvider();

      // convert 'string' into an 'Unicode byte array' 
      var input = Encoding.Unicode.GetBytes(password);

      // calculate the Hash 
      return md5.ComputeHash(input);
    }

    /// <summary>
    /// Checks if the device has safety parameters initialized.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <returns><c>true</c>, if the device has safety parameters, otherwise <c>false</c>.</returns>
    public bool HasSafetyParameterset(IDevice device)
    {
      // True only when a parameter set byte array has been stored; a null device also gives false,
      // because GetSafetyParameterset returns null for it.
      return GetSafetyParameterset(device) != null;
    }

    /// <summary>
    /// Initializes the default safety parameterset for the device.
    /// </summary>
    /// <param name="device">The device to initialize.</param>
    /// <returns>The default parameterset.</returns>
    public byte[] InitializeDefaultSafetyParameterset(IDevice device)
    {
      // A null device returns early, before any service lookup, so no exception is thrown for it.
      if (device == null)
      {
        return null;
      }

      ISafetyEditorControllerFactory factory = SystemManager.GetService<ISafetyEditorControllerFactory>();

      // Check if safety editor controller is available
      if (factory == null)
      {
        // Thrown before the project data is touched, so a missing factory fails even when a
        // parameter set already exists.
        throw new NotSupportedException("Initialization of default safety parameter set is not supported");
      }

      // The element is fetched before initialization and read again at the end. The returned value
      // is whatever ParameterSet holds on this element once initialization has finished, or null
      // if nothing set it.
      SafetyData safetyData = ProjectManager.GetDataElement<SafetyData>(device);

      // Check if parameter set exists
      if (safetyData.ParameterSet == null)
      {
        // Check if not an STA thread
        if (Thread.CurrentThread.GetApartmentState() != ApartmentState.STA)
        {
          // Using STA worker thread to set defaults
          Thread thread = new Thread(() =>
            {
              // Runs the same private initialization as the STA branch below, only on the worker
              // thread.
              InitializeSafetyParameterset(device);
            });

          // The apartment state must be set before Start; it cannot be changed once the thread is
          // running.
          thread.SetApartmentState(ApartmentState.STA);
          thread.Start();
          // Join blocks the caller until initialization ends, so the ParameterSet read below sees
          // the result rather than a value taken before the worker ran.
          thread.Join();
        }
        else
        {
          // Call directly in STA
          InitializeSafetyParameterset(device);
        }
      }

      return safetyData.ParameterSet;
    }

    /// <summary>
    /// Get the safety parameterset crc valuef for the device.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <returns>The crc value.</returns>
    public ulong GetSafetyParametersetCrc(IDevice device)
    {
      if (device == null)
      {
        // Zero stands for "no CRC" for a null device, and it is also what a device without a
        // stored CRC returns.
        return 0;
      }

      return ProjectManager.GetDataElement<SafetyData>(device).ParameterSetCrc;
    }

    /// <summary>
    /// Checks if a download password is required for online parameterization.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <returns><c>true</c>, if a download password is required, otherwise <c>false</c>.</returns>
    public bool IsDownloadPasswordRequired(IDevice device)
    {
      // Uses the same slot and CodeId(15000, 0) rule as HasParameterisedSafetyOption, but ignores
      // the supported safety device list.
      bool needsPassword = false;

      if (device != null)
      {
        foreach (IDeviceModule module in DeviceModuleManager.GetDeviceModules(device))
        {
          ISlot slot = DeviceModuleManager.GetSlot(module);

          if (slot.Type == "MSI8400" || slot.Type == "MSI9400")
          {
            if (SystemManager.GetService<IParameterManager>().GetParameter(device, new CodeId(15000, 0)) != null)
            {
              // Device contains a safety option with safety parameter channel
              needsPassword = true;
              break;
            }
          }
        }
      }

      // Evaluated only when the module loop found nothing. Here the prefix includes a trailing
      // '#', so an identity must continue past "1900#110000" with a '#' to match.
      if (!needsPassword && DescriptionManager.GetDescription(device).Identity.EncodedType.StartsWith("1900#110000#"))
      {
        // Movias
        needsPassword = true;
      }

      return needsPassword;
    }

    /// <summary>
    /// Gets the download password for the device.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <returns>The password.</returns>
    public byte[] GetDownloadPassword(IDevice device)
    {
      // Tracing is entered before the null check, so a null device is traced and then throws.
      tracing.EnterService(device);
      if (device == null)
      {
        throw new ArgumentNullException("device");
      }

      // Returns the stored array itself, which is null when no password was ever set or uploaded
      // into the project.
      byte[] result = ProjectManager.GetDataElement<SafetyData>(device).DownloadPassword;

      tracing.LeaveService();
      return result;
    }

    /// <summary>
    /// Sets the download password for the device.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <param name="passwordValue">The new password.</param>
    public void SetDownloadPassword(IDevice device, byte[] passwordValue)
    {
      tracing.EnterService(device);
      if (device == null)
      {
        throw new ArgumentNullException("device");
      }

      // Fetch, assign, then mark modified: SetIsModified is given the same element that now holds
      // the new value, so the project records the change.
      SafetyData safetyData = ProjectManager.GetDataElement<SafetyData>( device );
      safetyData.DownloadPassword = passwordValue;
      ProjectManager.SetIsModified( device, safetyData );

      tracing.LeaveService();
    }

    /// <summary>
    /// Checks if a loader password is required for online parameterization.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <returns><c>true</c>, if a loader password is required, otherwise <c>false</c>.</returns>
    public bool IsLoaderPasswordRequired(IDevice device)
    {
      bool needsPassword = false;

      if (device != null)
      {
        foreach (IDeviceModule module in DeviceModuleManager.GetDeviceModules(device))
        {
          ISlot slot = DeviceModuleManager.GetSlot(module);

          if (slot.Type == "MSI8400" || slot.Type == "MSI9400")
          {
            if (SystemManager.GetService<IParameterManager>().GetParameter(device, new CodeId(15000, 0)) != null)
            {
              // Device contains a safety option with safety parameter channel
              needsPassword = true;
              break;
            }
          }
        }
      }

      // Only the slot check applies to the loader password; no description prefix makes it
      // required.
      return needsPassword;
    }

    /// <summary>
    /// Gets the loader password for the device.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <returns>The password.</returns>
    public byte[] GetLoaderPassword(IDevice device)
    {
      tracing.EnterService(device);
      if (device == null)
      {
        throw new ArgumentNullException("device");
      }

      // Same pattern as GetDownloadPassword: a direct read from the device's data element, with
      // null when nothing was set.
      byte[] result = ProjectManager.GetDataElement<SafetyData>(device).LoaderPassword;

      tracing.LeaveService();
      return result;
    }

    /// <summary>
    /// Sets the loader password for the device.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <param name="passwordValue">The new password.</param>
    public void SetLoaderPassword(IDevice device, byte[] passwordValue)
    {
      tracing.EnterService(device);
      if (device == null)
      {
        throw new ArgumentNullException("device");
      }

      // Follows the SetDownloadPassword order: assign, then flag the element as modified.
      SafetyData safetyData = ProjectManager.GetDataElement<SafetyData>(device);
      safetyData.LoaderPassword = passwordValue;
      ProjectManager.SetIsModified(device, safetyData);

      tracing.LeaveService();
    }

    /// <summary>
    /// Gets the edit password for the device.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <returns>The password.</returns>
    public string GetEditPassword(IDevice device)
    {
      tracing.EnterService(device);
      if (device == null)
      {
        throw new ArgumentNullException("device");
      }

      // A plain string, unlike the byte-array passwords; null when never set.
      string result = ProjectManager.GetDataElement<SafetyData>(device).EditPassword;

      tracing.LeaveService();
      return result;
    }

    /// <summary>
    /// Sets the edit password for the device.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <param name="passwordValue">The new password.</param>
    public void SetEditPassword(IDevice device, string passwordValue)
    {
      tracing.EnterService(device);
      if (device == null)
      {
        throw new ArgumentNullException("device");
      }

      // Stored as given; no hashing happens here, even though CalculateSafetyPassword exists.
      SafetyData safetyData = ProjectManager.GetDataElement<SafetyData>(device);
      safetyData.EditPassword = passwordValue;
      ProjectManager.SetIsModified(device, safetyData);

      tracing.LeaveService();
    }

    /// <summary>
    /// Uploads the safety data from the device.
    /// </summary>
    /// <param name="device">The device, from which the data should be uploaded.</param>
    /// <param name="cancelationToken">CancelationToken to stop service.</param>
    /// <returns>The safety data, if an error occured <c>null</c>.</returns>
    public ISafetyData UploadSafetyData(IDevice device, CancelationToken cancelationToken)
    {
      // The connection is obtained before the first cancellation check, so an already aborted
      // token still causes this lookup.
      IGciManager gciManager = SystemManager.GetService<IGciManager>();
      IGciConnection connection = gciManager.GetGciConnection(device);

      // Cancellation is checked between each device access. A null token means the upload always
      // runs to the end or to a failure.
      if (cancelationToken != null && cancelationToken.IsAborted)
      {
        return null;
      }

      // Read parameter set file
      byte[] parameterSet = ReadSafetyFile(gciManager, connection, "Device:\\NVM\\safety\\SafePar.ssf");
      // A failed read or an empty file ends the upload with null, and no partial SafetyData is
      // produced.
      if (parameterSet == null || parameterSet.Length == 0)
      {
        return null;
      }

      if (cancelationToken != null && cancelationToken.IsAborted)
      {
        return null;
      }
      // Read password file
      byte[] passwordValue = ReadSafetyFile(gciManager, connection, "Device:\\NVM\\safety\\SafePWD.pwd");
      // The password file content becomes the DownloadPassword. LoaderPassword, EditPassword,
      // DriveMode and version stay at their defaults in the returned object.
      if (passwordValue == null || passwordValue.Length == 0)
      {
        return null;
      }

      if (cancelationToken != null && cancelationToken.IsAborted)
      {
        return null;
      }

      // Add data to userdata object
      SafetyData safetyData = new SafetyData
        {
          ParameterSet = parameterSet, 
          DownloadPassword = passwordValue
        };

      // Get CRC
      IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();
      // The CRC comes from device parameter CodeId(15011, 2), read over the parameter manager
      // rather than from the files above.
      IParameter crcParameter = parameterManager.GetParameter(device, new CodeId(15011, 2));
      IParameterResult result = parameterManager.Read(crcParameter);

      if (!result.HasError)
      {
        // Convert.ToUInt32 throws on values outside the uint range; the result is then widened
        // into the ulong property. The returned object is new and is not stored in the project by
        // this method.
        safetyData.ParameterSetCrc = Convert.ToUInt32(result.ParameterValue.Value);

        // Everything succeeded, return data
        return safetyData;
      }

      // A CRC read error discards the files already read, so the caller sees the same null as for
      // a failed file read.
      return null;
    }

    /// <summary>
    /// Registers a safety editor.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <param name="safetyEditor">The safety editor.</param>
    public void RegisterSafetyEditor(IDevice device, ISafetyEditor safetyEditor)
    {
      // The indexer replaces any editor already registered for the device, so at most one editor
      // is kept per device.
      this.registeredSafetyEditors[device] = safetyEditor;
    }

    /// <summary>
    /// Unregisters a safety editor.
    /// </summary>
    /// <param name="safetyEditor">The safety editor.</param>
    public void UnregisterSafetyEditor(ISafetyEditor safetyEditor)
    {
      // We have to iterate because the the device is not known by caller
      foreach (KeyValuePair<IDevice, ISafetyEditor> item in this.registeredSafetyEditors)
      {
        // Comparison is by reference; only the first matching entry is removed.
        if (item.Value == safetyEditor)
        {
          this.registeredSafetyEditors.Remove(item.Key);
          // Returning right after Remove means the enumerator never advances over the changed
          // dictionary, which would otherwise throw.
          return;
        }
      }
    }

    public void StoreSafetyData(IDevice device)
    {
      // A device without a registered editor is silently skipped, and nothing is stored.
      if (this.registeredSafetyEditors.ContainsKey(device))
      {
        this.registeredSafetyEditors[device].StoreSafetyData();        
      }
    }


    #endregion ISafetyManager Members

    #region public properties

    /// <summary>
    /// Event which is raised, when the project settings edit password is changed.
    /// </summary>
    public event EventHandler ProjectSettingsEditPasswordChanged;

    #region ProjectSettingsEditPassword

    /// <summary>
    /// Gets or sets the project settings safety edit password (Password to activate safety editing).
    /// </summary>
    /// <value>The safety edit password.</value>
    public string ProjectSettingsEditPassword
    {
      get
      {
        // Without a current project the getter returns an empty string rather than null.
        IProject project = ProjectManager.CurrentProject;

        if (project == null)
        {
          return string.Empty;
        }

        return ProjectManager.GetDataElement<SafetyProjectSettings>(project).EditPassword;
      }
      set
      {
        IProject project = ProjectManager.CurrentProject;

        if (project == null)
        {
          return;
        }

        SafetyProjectSettings safetyData = ProjectManager.GetDataElement<SafetyProjectSettings>(project);

        // The event fires only on an actual change, so setting the same value again raises
        // nothing. With no project the value is dropped silently.
        if (safetyData.EditPassword != value)
        {
          safetyData.EditPassword = value;
          OnProjectSettingsEditPasswordChanged();
        }
      }
    }

    #endregion ProjectSettingsEditPassword

    /// <summary>
    /// Sets the device modified.
    /// </summary>
    /// <param name="device">The device.</param>
    public void SetModified(IDevice device)
    {
      // Marks the device's existing element as modified without changing any value. Callers use it
      // after editing data in place.
      SafetyData safetyData = ProjectManager.GetDataElement<SafetyData>(device);
      ProjectManager.SetIsModified(device, safetyData);
    }

    /// <summary>
    /// Determines whether [is drive mode selectable] [the specified device].
    /// </summary>
    /// <param name="device">The device.</param>
    /// <returns><c>true</c> if [is drive mode selectable] [the specified device]; otherwise, <c>false</c>.</returns>
    public bool IsDriveModeSelectable(IDevice device)
    {
      IDeviceDescription description = DescriptionManager.GetDescription(device);
      // The same prefix, including the trailing '#', as in IsDownloadPasswordRequired and
      // GetDefaultDriveMode, so these three checks agree on which devices match.
      if (description.Identity.EncodedType.StartsWith("1900#110000#")) // MOVIAS
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Gets the drive mode.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <returns>The drive mode.</returns>
    public DriveMode GetDriveMode(IDevice device)
    {
      return ProjectManager.GetDataElement<SafetyData>(device).DriveMode;
    }

    /// <summary>
    /// Sets the drive mode.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <param name="value">The drive mode.</param>
    public void SetDriveMode(IDevice device, DriveMode value)
    {
      // Writes straight into the device's data element.
      ProjectManager.GetDataElement<SafetyData>(device).DriveMode = value;
    }

    /// <summary>
    /// Gets the default drive mode.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <returns>The default drive mode.</returns>
    public DriveMode GetDefaultDriveMode(IDevice device)
    {
      IDeviceDescription description = DescriptionManager.GetDescription(device);
      // Matching devices default to ManualReset, and all others to Automatic.
      if (description.Identity.EncodedType.StartsWith("1900#110000#")) // MOVIAS
      {
        return DriveMode.ManualReset;
      }

      return DriveMode.Automatic;
    }

    /// <summary>
    /// Gets the version of the safety parameter set.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <returns>The version of the safety parameter set.</returns>
    public Version GetParametersetVersion(IDevice device)
    {
      return ProjectManager.GetDataElement<SafetyData>(device).ParametersetVersion;
    }

    /// <summary>
    /// Sets the version of the safety parameter set.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <param name="value">The version of the safety parameter set.</param>
    public void SetParametersetVersion(IDevice device, Version value)
    {
      ProjectManager.GetDataElement<SafetyData>(device).ParametersetVersion = value;
    }

    /// <summary>
    /// Gets the safety project settings.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <returns>The safety project settings.</returns>
    public SafetyProjectSettings GetSafetyProjectSettings(IDevice device)
    {
      if (device == null)
      {
        return null;
      }

      // The settings element is looked up per device here, while ProjectSettingsEditPassword looks
      // it up per current project.
      return ProjectManager.GetDataElement<SafetyProjectSettings>(device);
    }

    /// <summary>
    /// Gets the safety parameter set.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <returns>The safety parameter set.</returns>
    public byte[] GetSafetyParameterset(IDevice device)
    {
      if (device == null)
      {
        return null;
      }

      // Returns the stored array, not a copy; callers share it with the data element.
      return ProjectManager.GetDataElement<SafetyData>(device).ParameterSet;
    }

    #endregion public properties

    #region private functions

    /// <summary>
    /// Initializes the safety parameter set.
    /// </summary>
    /// <param name="device">The device.</param>
    private void InitializeSafetyParameterset(IDevice device)
    {
      // Checked again because this method can run on the worker thread started above,
      // independently of the caller's check.
      ISafetyEditorControllerFactory factory = SystemManager.GetService<ISafetyEditorControllerFactory>();

      if (factory == null)
      {
        throw new NotSupportedException("Initialization of default safety parameter set is not supported");
      }

      // Creating the editor control and closing it again is the whole initialization; no editor
      // control stays open when this returns.
      ISafetyEditorController safetyEditorController = factory.CreateSafetyEditorController(device);
      safetyEditorController.CreateSafetyEditorControl();
      safetyEditorController.CloseSafetyEditor();
    }

     /// <summary>
    /// Sets the safety parameter set.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <param name="parameterset">The parameter set.</param>
    /// <param name="crc">The crc value.</param>
    public void SetSafetyParameterset(IDevice device, byte[] parameterset, ulong crc)
    {
      // The parameter set and CRC are written together so they describe the same data. Both are
      // stored as passed, without validation.
      SafetyData safetyData = ProjectManager.GetDataElement<SafetyData>(device);
      safetyData.ParameterSet = parameterset;
      safetyData.ParameterSetCrc = crc;
    }

    /// <summary>
    /// Startups up the firmware safety module. 
    /// </summary>
    public void StartUp()
    {
      // Each call adds another handler. A repeated handler does nothing for a device already
      // removed, because of the ContainsKey check.
      this.DeviceManager.DevicesRemoved += (sender, args) =>
        {
          foreach (IDevice device in args.Devices)
          {
            if (this.registeredSafetyEditors.ContainsKey(device))
            {
              // The editor is closed before its entry is dropped, so no editor stays open for a
              // removed device.
              this.registeredSafetyEditors[device].Close();
              this.registeredSafetyEditors.Remove(device);
            }
          }
        };
    }

    /// <summary>
    /// Reads the safety file.
    /// </summary>
    /// <param name="gciManager">The GCI manager</param>
    /// <param name="connection">The connection.</param>
    /// <param name="path">The file path.</param>
    /// <returns>The file content.</returns>
    private byte[] ReadSafetyFile(IGciManager gciManager, IGciConnection connection, string path)
    {
      // ReadFile writes into this memory stream through the BinaryWriter. The content is then
      // copied into an exactly sized array, and null means the read failed.
      using (MemoryStream safetyMemoryStream = new MemoryStream())
      {
        try
        {
          BinaryWriter safetyParameterSetBinaryWriter = new BinaryWriter(safetyMemoryStream);

          // Read the file from drive
          if (gciManager.ReadFile(connection, path, safetyParameterSetBinaryWriter))
          {
            // After writing, the position sits at the end of the stream; resetting it lets Read
            // start from the first byte.
            safetyMemoryStream.Position = 0; // needed for safetyParameterSet.Length          

            // working copy of file
            byte[] workingContentArray = new byte[safetyMemoryStream.Length];

            // read stream into complete work array
            int offset = 0;
            // Read may return fewer bytes than asked, so the loop keeps going until offset equals
            // the stream length. Example: with a 100-byte stream, a first Read of 60 bytes leaves
            // 40 bytes for the next call.
            while (offset < safetyMemoryStream.Length)
            {
              offset += safetyMemoryStream.Read(workingContentArray, offset, Convert.ToInt32(safetyMemoryStream.Length) - offset);
            }

            return workingContentArray;
          }

          // ReadFile reported failure, and whatever it may have written is discarded.
          return null;

        }
        finally
        {
          safetyMemoryStream.Close();
        }
      }
    }

    /// <summary>
    /// Called when [project settings edit password changed].
    /// </summary>
    protected virtual void OnProjectSettingsEditPasswordChanged()
    {
      // Copying to a local ensures the handler tested for null is the one invoked, even if a
      // subscriber detaches in between.
      var handler = ProjectSettingsEditPasswordChanged;
      if (handler != null)
      {
        handler(this, EventArgs.Empty);
      }
    }

    #endregion private functions  

    #region private members

    /// <summary>
    /// All registered safety editors.
    /// </summary>
    private readonly Dictionary<IDevice, ISafetyEditor> registeredSafetyEditors = new Dictionary<IDevice, ISafetyEditor>();

    /// <summary>
    /// Management tracing.
    /// </summary>
    private readonly ITracing tracing;

    // local ProjectManager instance. Property accessor uses this.projectManager.
    private IProjectManager projectManager;

    /// <summary>
    /// Backing fields for the lazily injected dependency properties; each is set only through its
    /// property setter.
    /// </summary>
    private IDeviceModuleManager deviceModuleManager;

    private IDeviceManager deviceManager;

    private IDescriptionManager descriptionManager;

    private ISafetyDevices safetyDevices;

    #endregion private members
  }

  #endregion
}
