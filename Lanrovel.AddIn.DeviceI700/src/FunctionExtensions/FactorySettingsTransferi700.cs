#region UsingDirectives
using Lanrovel.Strategies.FactorySettings;
using Lanrovel.Strategies.ServiceDataUpload;
using Lanrovel.Services.Configuration;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Model.Device;
using Lanrovel.Engineering;
using Lanrovel.Model.FactorySettings;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.SystemFacade.FactorySettings;
using Lanrovel.AddIn.DeviceI700.Properties;
using Unity;
using System.Collections.Generic;
using System.Threading;
using Lanrovel.SystemFacade.ParameterSetTransfer;
#endregion

namespace Lanrovel.AddIn.DeviceI700.FunctionExtensions
{
  /// <summary>
  /// Transfer Class for Factory setting
  /// </summary>
  public class FactorySettingsTransferi700 : IFactorySettingsTransfer, ITransfer, IFactorySettingsNotification, IParameterSetTransferNotification
  {
    #region Members

    private readonly ITracing tracing;

    private IControllerState controllerState;

    private IDeviceStrategyManager deviceStrategyManager;

    #endregion Members

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="FactorySettingsTransferi700" /> class
    /// </summary>
    public FactorySettingsTransferi700()
    {
      tracing = SystemManager.GetTracing(this);
    }
    #endregion Constructor

    #region Properties

    /// <summary>
    /// Gets the State of the transfer
    /// </summary>
    public TransferState State { get; private set; }

    /// <summary>
    /// Gets a value indicating whether the transfer is sequential or parallel
    /// </summary>
    public bool IsSequential { get { return false; } }

    /// <summary>
    /// Gets or sets the device.
    /// </summary>
    public IDevice Device { get; set; }

    /// <summary>
    /// Gets or sets the reset options.
    /// </summary>
    public ResetOptionSelectioni700 ResetOptionSelections { get; set; }

    /// <summary>
    /// Gets or sets message handler
    /// </summary>
    public ITransferMessageHandler MessageHandler { get; private set; }

    /// <summary>
    /// Gets or sets the ControllerState
    /// </summary>
    [Dependency]
    public IControllerState ControllerState
    {
      // Unity fills both [Dependency] properties in one InjectServices call, triggered on first
      // access to either one.
      get
      {
        if (controllerState == null)
          SystemManager.InjectServices(this);
        return controllerState;
      }
      set { controllerState = value; }
    }

    /// <summary>
    /// Gets or sets the DeviceStrategyManager
    /// </summary>
    [Dependency]
    public IDeviceStrategyManager DeviceStrategyManager
    {
      get
      {
        if (deviceStrategyManager == null)
          SystemManager.InjectServices(this);
        return deviceStrategyManager;
      }
      set { deviceStrategyManager = value; }
    }
    #endregion Properties

    #region ITransfer interface

    /// <summary>
    /// Executes the Factory Setting
    /// </summary>
    /// <param name="messageHandler">Transfer message handler</param>
    public void Execute(ITransferMessageHandler messageHandler)
    {
      State = TransferState.Running;
      MessageHandler = messageHandler;

      int factoryFunctionCount = 0;

      // factoryFunctionCount first counts the selected steps and is then turned into the progress
      // share of each step.
      if (ResetOptionSelections.LoadFactorySetting)
      {
        factoryFunctionCount++;
      }
      if (ResetOptionSelections.DeleteLogbook)
      {
        factoryFunctionCount++;
      }

      // One selected step gets 100 percent, and two get 50 each.
      factoryFunctionCount = 100 / factoryFunctionCount;

      int percentage = 0;

      // When the applied state is not Online, parameter defaults are written one by one. When it
      // is Online, the device is reset through the ISetLanrovelDefaultSetting strategy.
      if (ResetOptionSelections.LoadFactorySetting && ResetOptionSelections.AppliedOnlineState != OnlineState.Online)
      {
        // A failed default write ends the transfer here, so the logbook step and the final
        // progress report are not reached.
        if (!SetAllParameterToDefaultSettings())
        {
          State = TransferState.Failed;
          return;
        }

        State = TransferState.Successful;
      }
      else if (ResetOptionSelections.LoadFactorySetting && ResetOptionSelections.AppliedOnlineState == OnlineState.Online)
      {
        var strategy = DeviceStrategyManager.GetStrategy<ISetLanrovelDefaultSetting>(this.Device);
        if (strategy == null)
        {
          MessageHandler.NotifyError(this, Strings.NotSupported);
          State = TransferState.Failed;
          return;
        }
        else
        {
          if (!strategy.CanSetLanrovelDefaultSetting)
          {
            MessageHandler.NotifyError(this, Strings.NotSupported);
            State = TransferState.Failed;
            return;
          }

          MessageHandler.NotifyMessage(this, Strings.LoadLanrovelDefaultSetting);
          messageHandler.NotifyProgress(this, percentage, 100, Strings.LoadLanrovelDefaultSetting);
          // Progress is reported before each step starts and advanced afterwards. With both steps
          // selected, the sequence is 0, 50, 100.
          percentage = percentage + factoryFunctionCount;

          if (strategy.SetLanrovelDefaultSetting(this))
          {
            State = TransferState.Successful;
          }
          else
          {
            State = TransferState.Failed;
            return;
          }

          //Implicit break for parameter reset.
          Thread.Sleep(6000);
        }
      }

      if (ResetOptionSelections.DeleteLogbook)
      {
        messageHandler.NotifyMessage(this, Strings.DeleteLogbook);
        messageHandler.NotifyProgress(this, percentage, 100, Strings.DeleteLogbook);
        percentage = percentage + factoryFunctionCount;

        // This looks the strategy manager up through SystemManager instead of the
        // DeviceStrategyManager property.
        var serviceDataStrategy = SystemManager.GetService<IDeviceStrategyManager>().GetStrategy<ILogbookStrategy>(Device);

        // Without a logbook strategy, or when it cannot delete, the step is skipped and State is
        // not changed.
        if (serviceDataStrategy != null && serviceDataStrategy.CanDeleteLogbook)
        {
          var result = serviceDataStrategy.DeleteLogbook();
          if (result.HasError)
          {
            NotifyError(result.ErrorObject);
            State = TransferState.Failed;
          }
          else
          {
            State = TransferState.Successful;
          }

          // Waits 2 seconds after the delete, whether it failed or succeeded.
          Thread.Sleep(2000);
        }
      }

      // The final 100 percent is reported on every path that reaches this line, including a
      // logbook error.
      messageHandler.NotifyProgress(this, 100, 100, string.Empty);
    }

    /// <summary>
    /// Set all Parameter to default settings.
    /// For the device which does not support Execute Factory Setting Online by command object.
    /// </summary>
    /// <returns></returns>
    private bool SetAllParameterToDefaultSettings()
    {
      // Returns false when the index parameter manager is unavailable or any write fails.
      bool result = false;
      var indexParameterManager = SystemManager.GetService<IIndexParameterManager>();

      if (indexParameterManager != null)
      {
        var getParameters = indexParameterManager.GetParameters(Device);
        var parameterList = new List<IParameterValue>();

        foreach (IParameter parameter in getParameters)
        {
          // Parameters whose default value is not verified are left unchanged on the device.
          if (!parameter.DefaultValue.IsVerified)
          {
            continue;
          }

          var parameterValue = indexParameterManager.CreateParameterValue(parameter, null, parameter.DefaultValue.DeviceValue);
          parameterList.Add(parameterValue);
        }

        // All default values are written in one batch call.
        result = true;
        foreach (var writeResult in indexParameterManager.Write(parameterList))
        {
          if (writeResult.Error != null)
          {
            NotifyError(writeResult);
            result = false;
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Issues abort command if is abortable.
    /// </summary>
    public void Abort()
    {
    }

    /// <summary>
    /// Gets the ending message (when transfer is finished)
    /// </summary>
    public string EndingMessage { get { return null; } }
    #endregion ITransfer interface

    #region IFactorySettingsNotification interface

    /// <summary>
    /// Notifies the progress.
    /// </summary>
    /// <param name="current">The current.</param>
    /// <param name="max">The maximum.</param>
    /// <param name="message">The message.</param>
    public void NotifyProgress(int current, int max, string message)
    {
      MessageHandler.NotifyProgress(this, current, max, message);
    }

    /// <summary>
    /// Notifies the error.
    /// </summary>
    /// <param name="transferError">The transfer error.</param>
    public void NotifyError(object transferError)
    {
      // A null error is still reported, with an empty message.
      var errorMessage = "";
      if (transferError != null)
        errorMessage = transferError.ToString();
      MessageHandler.NotifyError(this, errorMessage);
    }

    /// <summary>
    /// Notifies the error.
    /// </summary>
    /// <param name="parameterResult">The parameter result.</param>
    public void NotifyError(IParameterResult parameterResult)
    {
      object error = parameterResult.Error;
      // Results that carry no error are not reported.
      if (error == null)
      {
        return;
      }

      MessageHandler.NotifyError(this, string.Format(CultureSettings.RegionalSettings, "{0} - {1}", parameterResult.Parameter.Id, error.ToString()));
    }

    /// <summary>
    /// Notify the log message
    /// </summary>
    /// <param name="message">The log message</param>
    public void NotifyLogMessage(string message)
    {
      MessageHandler.NotifyMessage(this, message);
    }
    #endregion

  }
}
