namespace Lanrovel.AddIn.Devicei500.FunctionExtensions
{
    using System;
    using System.Collections.Concurrent;
    using System.Security.Cryptography;
    using System.Windows.Forms;
    using global::Engineering.ComponentModel.FunctionStrategies;
    using AddIn.DeviceI500Base;
    using Lanrovel.FunctionExtensions.FactorySettings;
    using Lanrovel.FunctionExtensions.ServiceDataUpload;
    using FunctionStrategies.Device;
    using Gui.CommonDialogs;
    using Gui.CompareParameterSet;
    using Gui.Deviceixxx.DiagnosisDialogs;
    using Gui.Deviceixxx.ParameterDialogs;
    using Gui.FunctionExtensions;
    using Gui.Information;
    using Gui.ParameterList;
    using Gui.ParameterToolbox;
    using Model.Device;
    using Model.ParameterFileManager;
    using Services.ErrorTextsExportManager;
    using Services.Parameter;

    /// <summary>
    /// Function Strategy Factory of i500 device for registering and getting the function extensions
    /// </summary>
    internal class FunctionStrategyFactory : IFunctionStrategyFactory
    {
        /// <summary>
        /// Gets Strategy of the factory.
        /// </summary>
        /// <typeparam name="TStrategyType">Type of FunctionStrategy</typeparam>
        /// <param name="context">Context of strategy.</param>
        /// <returns>FunctionStrategy</returns>
        public TStrategyType GetFunctionStrategy<TStrategyType>(object context) where TStrategyType : class, IFunctionStrategy
        {
            // Only contexts recognised as i500 devices get any strategy from this factory; every
            // other context yields null so another factory can answer.
            if (!I500EncodedTypeEquator.Isi500(context))
            {
                return default;
            }

            // Each check compares the requested interface type exactly, so asking for a base or
            // derived interface falls through to the final null.
            if (typeof(TStrategyType) == typeof(Lanrovel.FunctionExtensions.ParameterFileManager.IParameterFileExtension))
            {
                return new ParameterSetTransferExtension { Context = context } as TStrategyType;
            }

            if (typeof(TStrategyType) == typeof(IServiceDataFunctionExtension))
            {
                return new ServiceDataFunctionExtension { Context = context } as TStrategyType;
            }

            if (typeof(TStrategyType) == typeof(IParameterListExtension))
            {
                return new ParameterListExtension { Context = context } as TStrategyType;
            }

            if (typeof(TStrategyType) == typeof(IParameterCompareListController))
            {
                // The instance is cast with "as", so if the class does not implement the requested
                // interface the caller receives null rather than an exception.
                ParCompareListController parCompareListController = new ParCompareListController { Context = context };
                return parCompareListController as TStrategyType;
            }

            if (typeof(TStrategyType) == typeof(Lanrovel.FunctionExtensions.ParameterMenu.IParameterMenuExtension))
            {
                return new ParameterMenuExtension { Context = context } as TStrategyType;
            }

            if (typeof(TStrategyType) == typeof(IFactorySettingsFunctionExtension))
            {
                return new FactorySettings.FactorySettingsFunctionExtensioni500 { Context = context } as TStrategyType;
            }

            if (typeof(TStrategyType) == typeof(IParameterMapperExtension))
            {
                return new ParameterMapperExtension { Context = context } as TStrategyType;
            }

            if (typeof(TStrategyType) == typeof(IDeviceDescriptionStatusExtension))
            {
                // Device is set from the same context; it is null when the context is not an
                // IDevice.
                return new DeviceDescriptionStatusExtension { Context = context, Device = context as IDevice } as TStrategyType;
            }

            if (typeof(TStrategyType) == typeof(ICompareParameterSetExtension))
            {
                return new CompareParameterSetExtension { Context = context } as TStrategyType;
            }

            if (typeof(TStrategyType) == typeof(IIdentificationObjectsFunctionExtension))
            {
                var obj = new Lanrovel.Engineering.FunctionExtensionLibrary.IdentificationObjects.IdentificationObjectsIndex2000 { Context = context };
                return obj as TStrategyType;
            }

            if (typeof(TStrategyType) == typeof(IExportErrorTextFunctionExtension))
            {
                return new ExportErrorTextDataExtension { Context = context } as TStrategyType;
            }

            if (typeof(TStrategyType) == typeof(IResetErrorFunctionStrategy))
            {
                // These strategies take the context as IDevice, so a non-device context leaves
                // Context null instead of failing here.
                return new ResetErrorStrategy { Context = context as IDevice } as TStrategyType;
            }

            if (typeof(TStrategyType) == typeof(IDriveFaultStrategy))
            {
                return new DriveFaultFunctionStrategy { Context = context as IDevice } as TStrategyType;
            }

#if DATA_TRANSFER
            if (typeof(TStrategyType) == typeof(Gui.DataTransfer.IDeviceApplicationUpload))
            {
                return new DeviceApplicationUpload.DeviceApplicationUpload { Context = context as IDevice } as TStrategyType;
            }
#endif

            // Unsupported strategy types return null, not an exception.
            return default;
        }
    }
}
