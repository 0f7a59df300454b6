using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.AddIn.DeviceI900.FunctionExtensions.DeviceApplicationFile;
using Lanrovel.AddIn.Devicei900.FunctionExtensions.FactorySettings;
#if PENDING
using Lanrovel.AddIn.DeviceI900.Identification;
#endif
using Lanrovel.AddIn.DeviceI900Base;
using Lanrovel.Engineering;
using Lanrovel.Engineering.Device.ControllerPlatform.FunctionStrategy;
using Lanrovel.Engineering.FunctionExtensionLibrary;
using Lanrovel.Engineering.FunctionExtensionLibrary.IdentificationObjects;
using Lanrovel.FunctionExtensions.ApplicationLogic;
using Lanrovel.FunctionExtensions.FactorySettings;
using Lanrovel.FunctionExtensions.LFilesTransfer;
using Lanrovel.FunctionExtensions.ParameterFileManager;
using Lanrovel.FunctionExtensions.ParameterMenu;
#if PENDING
using Lanrovel.FunctionExtensions.ParameterSetTransfer;
#endif
using Lanrovel.FunctionExtensions.ServiceDataUpload;
using Lanrovel.FunctionStrategies.Device;
using Lanrovel.FunctionStrategies.DeviceApplication;
#if PENDING
using Lanrovel.FunctionStrategies.Parameter;
using Lanrovel.FunctionStrategies.ParameterMenu;
#endif
using Lanrovel.Gui.ApplicationDialogs;
using Lanrovel.Gui.DataTransfer;
using Lanrovel.Gui.DiagnosisControl;
using Lanrovel.Gui.FunctionExtensions;
#if PENDING
using Lanrovel.Gui.GciPathInformation;
#endif
using Lanrovel.Gui.Information;
using Lanrovel.Gui.ParameterList;
using Lanrovel.Gui.ParameterToolbox;
#if PENDING
using Lanrovel.Gui.ParameterToolbox.Dialogs;
using Lanrovel.Gui.PreconfiguredDevice;
#endif
using Lanrovel.Gui.ServiceDataUpload;
using Lanrovel.Model.Device;
using Lanrovel.Services.ErrorTextsExportManager;
using Lanrovel.Services.Motor;

using IDeviceApplicationTransfer = Lanrovel.FunctionStrategies.DeviceApplication.IDeviceApplicationTransfer;

namespace Lanrovel.AddIn.DeviceI900.FunctionExtensions
{
  /// <summary>
  /// Factory to return strategy implementation for strategy interface
  /// </summary>
  internal class FunctionStrategyFactory : IFunctionStrategyFactory
  {
    #region IFunctionStrategyFactory Members

    /// <summary>
    /// Gets the strategy implementation
    /// </summary>
    /// <param name="context">Context for the strategy - the device.</param>
    public TStrategyType GetFunctionStrategy<TStrategyType>(object context) where TStrategyType : class, global::Engineering.ComponentModel.FunctionStrategies.IFunctionStrategy
    {
      // Check if you are interested in the device address
      if (I900EncodedTypeEquator.IsI900(context))
      {
        // Only return supported strategie implementations here otherwise you will break the installation.
#if PENDING
        if (typeof(TStrategyType) == typeof(IParameterListExtension))
        {
          return new ParameterListExtension { Context = context } as TStrategyType;
        }
#endif
        if (typeof(TStrategyType) == typeof(IParameterMenuExtension))
        {
            return new ParameterMenuExtension() { Context = context } as TStrategyType;
        }
        if (typeof(TStrategyType) == typeof(IDeviceDescriptionStatusExtension))
        {
            return new DeviceDescriptionStatusExtension { Context = context } as TStrategyType;
        }
#if PENDING
        if (typeof(TStrategyType) == typeof(IParameterFileExtension))
        {
            return new ParameterFileExtension { Context = context } as TStrategyType;
        }
#endif
        if (typeof(TStrategyType) == typeof(IApplicationFilesTransferExtension))
        {
          return new ApplicationCreditExtension { Context = context } as TStrategyType;
        }
#if PENDING
          if (typeof(TStrategyType) == typeof(IMotorThermalSensorCommissioningExtension))
          {
              return new MotorThermalSensorCommissioningExtension { Context = context } as TStrategyType;
          }
#endif
          if (typeof(TStrategyType) == typeof(IParameterMapperExtension))
          {
              return new ParameterMapperExtension { Context = context } as TStrategyType;
          }
          if (typeof(TStrategyType) == typeof(IIdentificationObjectsFunctionExtension))
          {
            return new IdentificationObjectsCanOpen{ Context = context } as TStrategyType;
          }
          if (typeof(TStrategyType) == typeof(IApplicationIndexCalculationFunctionExtension))
          {
            return new ApplicationIndexCalculationFunctionExtension { Context = context } as TStrategyType;
          }
          if (typeof(TStrategyType) == typeof(IExportErrorTextFunctionExtension))
          {
              return new ExportErrorTextDataExtension { Context = context } as TStrategyType;
          }
          if (typeof(TStrategyType) == typeof(IFactorySettingsFunctionExtension))
          {
            return new FactorySettingsFunctionExtensioni900 { Context = context } as TStrategyType;
          }
          if (typeof(TStrategyType) == typeof(IDeviceApplicationUpload))
          {
              return new DeviceApplicationUpload { Context = context } as TStrategyType;
          }
          if (typeof(TStrategyType) == typeof(IDeviceCompatibilityFunctionExtension))
          {
            return new DeviceCompatibilityFunctionExtension {Context = context} as TStrategyType;
          }
          if (typeof(TStrategyType) == typeof(IResetErrorFunctionStrategy))
          {
              return new ResetErrorStrategy { Context = context } as TStrategyType;
          }
          if (typeof(TStrategyType) == typeof(IDriveFaultStrategy))
          {
              return new DriveFaultFunctionStrategy { Context = context as IDevice } as TStrategyType;
          }
#if PENDING
          if (typeof(TStrategyType) == typeof(IGetVersionForInfoPanelExtension))
          {
              return new GetVersionForInfoPanelExtension() { Context = context as IDevice } as TStrategyType;
          }
#endif
          if (typeof(TStrategyType) == typeof(IDeviceApplicationParameterValues))
          {
              return new DeviceApplicationParameterValues { Context = context as IDevice } as TStrategyType;
          }
          if (typeof(TStrategyType) == typeof(IServiceDataFunctionExtension))
          {
            return new ServiceDataFunctionExtension(context as IDevice) as TStrategyType;
          }
        }

        // Check if you are interested in the device address
        if (I900EncodedTypeEquator.IsI900ExtendedSafety(context))
      {
        if (typeof(TStrategyType) == typeof(IDeviceApplicationTransfer))
        {
          return new DeviceApplicationTransfer { Context = context } as TStrategyType;
        }
      }

      return null;
    }
    #endregion
  }
}
