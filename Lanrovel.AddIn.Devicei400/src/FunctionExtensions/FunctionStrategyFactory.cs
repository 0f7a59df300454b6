using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.FunctionExtensions.FactorySettings;
using Lanrovel.AddIn.Devicei500.FunctionExtensions;
using Lanrovel.Engineering.FunctionExtensionLibrary.IdentificationObjects;
using Lanrovel.FunctionExtensions.ParameterFileManager;
using Lanrovel.FunctionExtensions.ParameterMenu;
using Lanrovel.FunctionExtensions.ServiceDataUpload;
using Lanrovel.FunctionStrategies.Device;
using Lanrovel.Gui.CompareParameterSet;
#if DATA_TRANSFER
using Lanrovel.Gui.DataTransfer;
#endif
using Lanrovel.Gui.FunctionExtensions;
using Lanrovel.Gui.Information;
using Lanrovel.Gui.ParameterList;
using Lanrovel.Model.Device;
using Lanrovel.Services.ErrorTextsExportManager;

namespace Lanrovel.AddIn.Devicei400.FunctionExtensions
{
    /// <summary>
    /// Factory to create function strategies for the dynamically registered function extensions.
    /// </summary>
    internal class FunctionStrategyFactory : IFunctionStrategyFactory
    {
        /// <summary>
        /// Gets a function strategy by its type and a context object. If the defined type and the context object are not known,
        /// null will be returned.
        /// </summary>
        /// <typeparam name="TStrategyType">Type of the strategy.</typeparam>
        ///<param name="context">The context in which the function strategy should be gets.</param>
        /// <returns>A valid function strategy with its context. If the combination of the type and the context object is not known, null will be returned.</returns>
        public TStrategyType GetFunctionStrategy<TStrategyType>(object context) where TStrategyType : class, IFunctionStrategy
        {
           
            // Every strategy below is handed out only for i400 devices; all other contexts fall
            // through to null.
            if (I400EncodedTypeEquator.Isi400(context))
            {
                if (typeof(TStrategyType) == typeof(IParameterFileExtension))
                {
                    // Each request returns a new instance bound to the context, so strategies
                    // carry no state between callers.
                    return new ParameterSetTransferExtension { Context = context } as TStrategyType;
                }

                if (typeof(TStrategyType) == typeof(IServiceDataFunctionExtension))
                {
                    // Several strategies reuse the i500 add-in implementations for this device
                    // family.
                    return new Devicei500.FunctionExtensions.ServiceDataFunctionExtension { Context = context } as TStrategyType;
                }

                if (typeof(TStrategyType) == typeof(IParameterListExtension))
                {
                    return new Lanrovel.AddIn.Devicei500.FunctionExtensions.ParameterListExtension { Context = context } as TStrategyType;
                }

                if (typeof(TStrategyType) == typeof(IParameterCompareListController))
                {
                    var parCompareListController = new ParCompareListController { Context = context };
                    return parCompareListController as TStrategyType;
                }

                if (typeof(TStrategyType) == typeof(IParameterMenuExtension))
                {
                    return new Devicei500.FunctionExtensions.ParameterMenuExtension {Context = context} as TStrategyType;
                }

                if (typeof(TStrategyType) == typeof (IFactorySettingsFunctionExtension))
                {
                    return new FactorySettings.FactorySettingsFunctionExtensioni400 {Context = context} as TStrategyType;
                }

                if (typeof(TStrategyType) == typeof(IParameterMapperExtension))
                {
                    return new Devicei500.FunctionExtensions.ParameterMapperExtension { Context = context } as TStrategyType;
                }

                if (typeof(TStrategyType) == typeof(IDeviceDescriptionStatusExtension))
                {
                    // This strategy needs Device set explicitly in addition to Context.
                    var deviceDescriptionStatusExtension = new Devicei500.FunctionExtensions.DeviceDescriptionStatusExtension
                    {
                        Context = context,
                        Device = context as IDevice
                    };

                    return deviceDescriptionStatusExtension as TStrategyType;
                }

                if (typeof(TStrategyType) == typeof(ICompareParameterSetExtension))
                {
                    return new Devicei500.FunctionExtensions.CompareParameterSetExtension { Context = context } as TStrategyType;
                }

                if (typeof(TStrategyType) == typeof(IIdentificationObjectsFunctionExtension))
                {
                    var identificationObjects = new IdentificationObjectsIndex2000 { Context = context };
                    return identificationObjects as TStrategyType;
                }

                if (typeof(TStrategyType) == typeof(IExportErrorTextFunctionExtension))
                {
                    return new ExportErrorTextDataExtension() { Context = context } as TStrategyType;
                }

                if (typeof(TStrategyType) == typeof(IResetErrorFunctionStrategy))
                {
                    // The reset error, drive fault and application upload strategies receive the
                    // context already cast to IDevice, so a non-device context would leave Context
                    // null; the i400 check above rules that out.
                    return new Gui.Deviceixxx.DiagnosisDialogs.ResetErrorStrategy { Context = context as IDevice } as TStrategyType;
                }

                if (typeof(TStrategyType) == typeof(IDriveFaultStrategy))
                {
                    return new DriveFaultFunctionStrategy { Context = context as IDevice } as TStrategyType;
                }
#if DATA_TRANSFER
                if (typeof(TStrategyType) == typeof(IDeviceApplicationUpload))
                {                 
                    return new DeviceApplicationUpload.DeviceApplicationUpload { Context = context as IDevice } as TStrategyType;
                }
#endif
            }          
            // Reached for any unknown strategy type or non-i400 context; default of a class type
            // is null.
            return default(TStrategyType);
        }
    }
}
