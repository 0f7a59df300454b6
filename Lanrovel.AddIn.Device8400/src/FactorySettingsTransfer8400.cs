/*
 * Carries out a device reset as a transfer, driven by the choices in ResetOptionSelections.
 * Execute counts the enabled steps to split a 0–100 progress scale. It then runs them in a fixed
 * order: inhibit the controller, master PIN, default setting, user settings, save, logbook, CAN
 * node reset, pausing after most of them. Execute stores the message handler that every
 * notification member writes to, so those members need Execute to have started first.
 * DeviceStrategyManager and ControllerState are injected lazily, and State records the outcome as
 * steps finish.
 */
namespace Lanrovel.AddIn.Device8400.FunctionExtensions
{
  using System.Threading;

  using Lanrovel.Engineering;
  using Lanrovel.Model.Communication;
  using Lanrovel.Model.DataTransferManager;
  using Lanrovel.Model.Device;
  using Lanrovel.Model.FactorySettings;
  using Lanrovel.Model.Parameter;
  using Lanrovel.Model.ProjectManager;
  using Lanrovel.Services.Communication;
  using Lanrovel.Services.ConnectionManager;
  using Lanrovel.Services.Device;
  using Lanrovel.Services.Motor;
  using Lanrovel.Services.Password;
  using Lanrovel.Strategies.FactorySettings;
  using Lanrovel.Strategies.ParameterSetTransfer;
  using Lanrovel.Strategies.ServiceDataUpload;
  using Lanrovel.SystemFacade.FactorySettings;
  using Lanrovel.SystemFacade.ParameterSetTransfer;

  using Unity;

  /// <summary>The factory settings transfer 8400.</summary>
  public class FactorySettingsTransfer8400 : IFactorySettingsTransfer, IFactorySettingsNotification,
                                             IParameterSetTransferNotification
  {
    #region Fields

    /// <summary>The tracing.</summary>
    private readonly ITracing tracing;

    /// <summary>The controller state.</summary>
    private IControllerState controllerState;

    /// <summary>The device strategy manager.</summary>
    private IDeviceStrategyManager deviceStrategyManager;
    #endregion

    #region Constructors

    /// <summary>Initializes a new instance of the <see cref="FactorySettingsTransfer8400"/> class.</summary>
    public FactorySettingsTransfer8400()
    {
      this.tracing = SystemManager.GetTracing(this);
    }
    #endregion

    #region IFactorySettingsNotification Members

    /// <summary>The notify progress.</summary>
    /// <param name="current">The current.</param>
    /// <param name="max">The max.</param>
    /// <param name="message">The message.</param>
    public void NotifyProgress(int current, int max, string message)
    {
      // Forwards to the handler stored by Execute; MessageHandler is only assigned there, so
      // before Execute it is null.
      this.MessageHandler.NotifyProgress(this, current, max, message);
    }
    #endregion

    #region ITransfer Members

    /// <summary>Gets or sets the transfer state.</summary>
    public TransferState State { get; private set; }

    /// <summary>Gets the is sequential.</summary>
    public bool IsSequential => false;

    /// <summary>Gets or sets the device.</summary>
    public IDevice Device { get; set; }

    /// <summary>The execute.</summary>
    /// <param name="messageHandler">The message handler.</param>
    public void Execute(ITransferMessageHandler messageHandler)
    {
      // State becomes Started even if a step later returns early; only the steps below move it to
      // Completed or Failed.
      this.State = TransferState.Started;

      // Stored before any step, because strategies that receive this object as their notification
      // report through NotifyProgress, NotifyError and NotifyLogMessage, which all use
      // MessageHandler.
      this.MessageHandler = messageHandler;

      // The first increment counts the inhibit step whether or not the device has a controller
      // state, so num is at least 1 and the division below never divides by zero.
      int num = 0;
      // set inhibit
      ++num;
      if (this.ResetOptionSelections.RemoveProtection)
      {
        ++num;
      }

      if (this.ResetOptionSelections.LoadSavedParameterSet)
      {
        ++num;
      }

      if (this.ResetOptionSelections.LoadFactorySetting)
      {
        ++num;
      }

      if (this.ResetOptionSelections.SaveParameterSetAfterLoading)
      {
        ++num;
      }

      if (this.ResetOptionSelections.DeleteLogbook)
      {
        ++num;
      }

      if (this.ResetOptionSelections.CanResetNode)
      {
        ++num;
      }

      // Integer division turns the step count into a per-step progress increment: with protection
      // removal, factory setting and CAN reset enabled, num is 4 and each step adds 25; with all
      // six options set, num is 7 and each adds 14, so the last step starts at 84 before the final
      // 100.
      num = 100 / num;
      // ready is the progress value reported at the start of each step, advanced by num right
      // after reporting.
      int ready = 0;
      // Marks failures that a later successful step must not hide; it is applied at the very end.
      bool stepFailed = false;
      // The inhibit step runs only for devices that have a controller state; otherwise ready stays
      // at 0 for the next step, so progress is shifted but still ends at 100.
      if (this.ControllerState.HasControllerState(this.Device))
      {
        messageHandler.NotifyMessage(this, Strings.SetInhibit);
        messageHandler.NotifyProgress(this, ready, 100, Strings.SetInhibit);
        ready += num;
        this.ControllerState.SetControllerState(this.Device, Lanrovel.Model.Device.ControllerState.Inhibited);

        // Blocks the calling thread for one second; Execute is synchronous, so every pause here
        // adds to its run time.
        Thread.Sleep(1000);
      }

      if (this.ResetOptionSelections.RemoveProtection)
      {
        // reset password
        messageHandler.NotifyMessage(this, Strings.ResetPassword);
        messageHandler.NotifyProgress(this, ready, 100, Strings.ResetPassword);
        ready += num;
        var passwordManager = SystemManager.GetService<IPasswordManager>();
        // The master PIN is set only when the password manager exists and reports both password
        // and master-PIN support; otherwise this step still advances progress but does nothing.
        if (passwordManager != null && passwordManager.HasPasswordFunctionality(this.Device)
                                    && passwordManager.HasMasterPinFunctionality(this.Device))
        {
          passwordManager.SetMasterPin(this.Device);
          // Ten-second wait after setting the master PIN.
          Thread.Sleep(10000);
        }
      }

      if (this.ResetOptionSelections.LoadFactorySetting)
      {
        // A missing strategy is reported and flagged, but the sequence goes on; the later steps
        // still run and stepFailed forces Failed at the end.
        var setLanrovelDefaultSetting = this.DeviceStrategyManager.GetStrategy<ISetLanrovelDefaultSetting>(this.Device);
        if (setLanrovelDefaultSetting == null)
        {
          this.MessageHandler.NotifyError(this, Strings.NoUploadStrategy);
          this.State = TransferState.Failed;
          stepFailed = true;
        }
        else
        {
          // A strategy that cannot set the default setting ends Execute at once with Failed; later
          // steps are skipped and no final 100% progress is sent.
          if (!setLanrovelDefaultSetting.CanSetLanrovelDefaultSetting)
          {
            this.MessageHandler.NotifyError(this, Strings.NotSupported);
            this.State = TransferState.Failed;
            return;
          }

          messageHandler.NotifyMessage(this, Strings.LoadLanrovelDefaultSetting);
          messageHandler.NotifyProgress(this, ready, 100, Strings.LoadLanrovelDefaultSetting);
          ready += num;
          // Passes this object so the strategy can report progress and errors through the
          // IFactorySettingsNotification members.
          var result = setLanrovelDefaultSetting.SetLanrovelDefaultSetting(this);
          // State holds the outcome of the last step that set it. A later success, such as a node
          // reset, overwrites an earlier Failed with Completed, except after a missing strategy or
          // a failed save, which still end Failed.
          if (result)
          {
            this.State = TransferState.Completed;
          }
          else
          {
            // A failed default setting returns immediately, skipping the remaining steps and the
            // final progress report.
            this.State = TransferState.Failed;
            return;
          }

          // Six-second pause, taken only after a successful default setting.
          Thread.Sleep(6000);
        }
      }

      if (this.ResetOptionSelections.LoadSavedParameterSet)
      {
        messageHandler.NotifyMessage(this, Strings.LoadUserSettings);
        messageHandler.NotifyProgress(this, ready, 100, Strings.LoadUserSettings);
        ready += num;
        // LoadUserSettings is virtual, so a subclass override is what runs here; the ten-second
        // pause below follows whether it succeeded or not.
        if (this.LoadUserSettings(this.Device, this))
        {
          this.State = TransferState.Completed;
        }
        else
        {
          this.State = TransferState.Failed;
        }

        Thread.Sleep(10000);
      }

      if (this.ResetOptionSelections.SaveParameterSetAfterLoading)
      {
        var saveParameterSet = this.DeviceStrategyManager.GetStrategy<ISaveParameterSet>(this.Device);
        // Without a strategy, or when it cannot save, this step is skipped silently: no message,
        // no progress advance, and State is unchanged.
        if (saveParameterSet != null && saveParameterSet.CanSaveParameterSet)
        {
          messageHandler.NotifyMessage(this, Strings.SaveUserSetting);
          messageHandler.NotifyProgress(this, ready, 100, Strings.SaveUserSetting);
          ready += num;
          if (saveParameterSet.SaveParameterSet(this))
          {
            // After a successful save, the parameter-set transfer service, a different
            // ISaveParameterSet from the strategy above, is told the save finished for this
            // device; the two-second pause is taken only when that service exists.
            var saveParameterSetFinisher = SystemManager
              .GetService<Lanrovel.Services.ParameterSetTransfer.ISaveParameterSet>();
            if (saveParameterSetFinisher != null)
            {
              saveParameterSetFinisher.OnSaveParameterSetFinished(this.Device, true);
              Thread.Sleep(2000);
            }
          }
          else
          {
            // The step text itself is sent as the error message.
            this.MessageHandler.NotifyError(this, Strings.SaveUserSetting);
            this.State = TransferState.Failed;
            stepFailed = true;
          }
        }
      }

      if (this.ResetOptionSelections.DeleteLogbook)
      {
        messageHandler.NotifyMessage(this, Strings.DeleteLogbook);
        messageHandler.NotifyProgress(this, ready, 100, Strings.DeleteLogbook);
        ready += num;
        // An absent logbook strategy or CanDeleteLogbook false skips the deletion, but progress
        // has already advanced for this step.
        var logbook = SystemManager.GetService<IDeviceStrategyManager>().GetStrategy<ILogbookStrategy>(this.Device);
        if (logbook != null && logbook.CanDeleteLogbook)
        {
          IResult<bool> result = logbook.DeleteLogbook();
          if (result.HasError)
          {
            // On error only a message is reported; State keeps whatever the earlier steps left.
            this.NotifyError(result.ErrorObject);
          }
          else
          {
            this.State = TransferState.Completed;
          }

          Thread.Sleep(2000);
        }
      }

      if (this.ResetOptionSelections.CanResetNode)
      {
        messageHandler.NotifyMessage(this, Strings.ResetCanNode);
        messageHandler.NotifyProgress(this, ready, 100, Strings.ResetCanNode);
        ready += num;
        // Success here sets Completed even if an earlier user-settings load failed; only
        // stepFailed below can still override it.
        if (this.ResetCanNode(this.Device, this))
        {
          this.State = TransferState.Completed;
        }
        else
        {
          this.State = TransferState.Failed;
        }
      }

      // Final override from the flagged failures.
      if (stepFailed)
      {
        this.State = TransferState.Failed;
      }

      // Every path that reaches here ends at 100, including runs with failed steps; the early
      // returns above skip this.
      messageHandler.NotifyProgress(this, 100, 100, string.Empty);
    }

    /// <summary>The abort.</summary>
    public void Abort()
    {
    }

    /// <summary>Gets the ending message.</summary>
    public string EndingMessage => null;

    /// <summary>Gets or sets the message handler.</summary>
    public ITransferMessageHandler MessageHandler { get; private set; }

    /// <summary>
    /// A null error object is still reported, as an empty message.
    /// </summary>
    public void NotifyError(object transferError)
    {
      var errorString = "";
      if (transferError != null)
      {
        errorString = transferError.ToString();
      }

      this.MessageHandler.NotifyError(this, errorString);
    }

    /// <summary>The notify error.</summary>
    /// <param name="parameterResult">The parameter result.</param>
    public void NotifyError(IParameterResult parameterResult)
    {
      // A result without an error sends nothing; otherwise the message is the parameter id and the
      // error joined by " - ", formatted with CultureSettings.RegionalSettings.
      var error = parameterResult.Error;
      if (error == null)
      {
        return;
      }

      this.MessageHandler.NotifyError(
        this,
        string.Format(CultureSettings.RegionalSettings, "{0} - {1}", parameterResult.Parameter.Id, error)
      );
    }

    /// <summary>The notify log message.</summary>
    /// <param name="message">The message.</param>
    public void NotifyLogMessage(string message)
    {
      this.MessageHandler.NotifyMessage(this, message);
    }
    #endregion

    #region Properties

    /// <summary>Gets or sets the controller state.</summary>
    [Dependency]
    public IControllerState ControllerState
    {
      get
      {
        // On the first read with no value, SystemManager.InjectServices is asked to fill this
        // object's dependencies; if nothing sets the field, null is returned.
        if (this.controllerState == null)
        {
          SystemManager.InjectServices(this);
        }

        return this.controllerState;
      }

      set
      {
        this.controllerState = value;
      }
    }

    /// <summary>Gets or sets the device strategy manager.</summary>
    [Dependency]
    public IDeviceStrategyManager DeviceStrategyManager
    {
      get
      {
        // Same lazy injection as ControllerState; a value assigned through the setter is used as
        // is and skips injection.
        if (this.deviceStrategyManager == null)
        {
          SystemManager.InjectServices(this);
        }

        return this.deviceStrategyManager;
      }

      set
      {
        this.deviceStrategyManager = value;
      }
    }

    #endregion

    #region Methods

    /// <summary>The reset can node.</summary>
    /// <param name="device">The device.</param>
    /// <param name="notification">The notification.</param>
    /// <returns>The <see cref="bool"/>.</returns>
    public bool ResetCanNode(IConnectableElement device, IParameterSetTransferNotification notification)
    {
      // Returns false without any message when the communication or connection manager service is
      // missing or the item definition cannot be created; only a failed write is reported.
      bool result = false;

      var connectionManager = SystemManager.GetService<IConnectionManager>();
      var service = SystemManager.GetService<ICommunication>();
      if (service != null && connectionManager != null)
      {
        var connection = connectionManager.GetConnection(device);
        // Defines a 16-bit integer item by the codes 2 and 26 on the device's connection;
        // LoadUserSettings uses the same pattern with 6.
        var externalValueDefinition = service.CreateItemDefinitionByCode(
          connection,
          2,
          26,
          ItemDataType.Integer16
        );

        if (externalValueDefinition.HasError)
        {
          return result;
        }

        // Writes the value 1 to that item over the connection's channel; true is returned only
        // after this write succeeds.
        var methodResult = service.Write(connection.Channel, externalValueDefinition.ResultObject, 1);
        if (methodResult.HasError)
        {
          notification.NotifyError(methodResult);
          return result;
        }

        result = true;
      }

      return result;
    }

    /// <summary>The load user settings.</summary>
    /// <param name="device">The device.</param>
    /// <param name="notification">The notification.</param>
    /// <returns>The <see cref="bool"/>.</returns>
    public virtual bool LoadUserSettings(IDevice device, IFactorySettingsNotification notification)
    {
      // Same write pattern as ResetCanNode, using codes 2 and 6 and writing 1 as a byte; returns
      // false silently when the services or the definition are missing.
      bool result = false;

      var connectionManager = SystemManager.GetService<IConnectionManager>();
      var service = SystemManager.GetService<ICommunication>();
      if (service != null && connectionManager != null)
      {
        var connection = connectionManager.GetConnection(device);
        var externalValueDefinition = service.CreateItemDefinitionByCode(
          connection,
          2,
          6,
          ItemDataType.Integer16
        );

        if (externalValueDefinition.HasError)
        {
          return result;
        }

        var methodResult = service.Write(
          connection.Channel,
          externalValueDefinition.ResultObject,
          (byte)1
        );
        // The notification is cast to IParameterSetTransferNotification to reach the result-based
        // NotifyError, so any notification passed in must also implement that interface; this
        // class does.
        if (methodResult.HasError)
        {
          ((IParameterSetTransferNotification)notification).NotifyError(methodResult);
          return result;
        }

        result = true;
      }

      return result;
    }

    #endregion

    /// <summary>Gets or sets the reset option selections.</summary>
    public ResetOptionSelection8400 ResetOptionSelections { get; set; }
  }
}
