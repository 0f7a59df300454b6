/*
 * Hands out a new strategy instance for a requested interface type, bound to the given context.
 * Two stages run in order. Devices whose description's encoded type starts with one of two
 * prefixes get dedicated logbook and factory-settings implementations, returned at once.
 * Otherwise, when the injected predicate accepts the context, a chain of exact type comparisons
 * picks one of the general implementations. Anything not matched yields null. The description
 * manager is resolved once in the constructor and serves both prefix checks.
 */
using Lanrovel.AddIn.Device8400.FunctionExtensions.FactorySettings;
using Lanrovel.AddIn.Device8400.FunctionExtensions.Export;
using Lanrovel.AddIn.Device9400.FunctionExtensions;
using Lanrovel.Engineering;
using Lanrovel.FunctionExtensions.FactorySettings;
using Lanrovel.FunctionExtensions.LFilesTransfer;
using Lanrovel.FunctionExtensions.ServiceDataUpload;
using Lanrovel.Gui.DataTransfer;
using Lanrovel.Gui.FunctionExtensions;
using Lanrovel.Gui.Information;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using Lanrovel.Services.Encoder;
using Lanrovel.Services.Motor;
using System;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.FunctionStrategies.Device;

namespace Lanrovel.AddIn.Device8400.FunctionExtensions
{
    internal class FunctionStrategyFactory : IFunctionStrategyFactory
    {
        /// <summary>
        /// Supplied by the creator to decide whether a context belongs to this device family; it is
        /// also handed to the export extension, so both apply the same test.
        /// </summary>
        private readonly Func<object, bool> isMatchingDeviceType;

        public FunctionStrategyFactory(Func<object, bool> isMatchingDeviceType)
        {
            this.isMatchingDeviceType = isMatchingDeviceType;
            // Resolved once here; both prefix checks call it for every strategy request.
            DescriptionManager = SystemManager.GetService<IDescriptionManager>();
        }

        /// <summary>
        /// TStrategyType is compared with typeof equality, so only the exact interface types listed
        /// match; requesting a concrete or derived type falls through to null.
        /// </summary>
        public TStrategyType GetFunctionStrategy<TStrategyType>(object context) where TStrategyType : class, IFunctionStrategy
        {
            TStrategyType retFunctionStrategy = null;

            // 8400 baseline FE's
            if (Is8400Baseline(context) || Is8400Motec(context))
            {
                // base line devices
                if (typeof(TStrategyType) == typeof(ILogbookFunctionExtension))
                {
                    // The early return makes the baseline variant win even when the predicate
                    // below would also accept the device; other strategy types for these devices
                    // still go through the general chain.
                    return new LogbookFunctionExtension8400Baseline { Context = context } as TStrategyType;
                }
                else if (typeof(TStrategyType) == typeof(IFactorySettingsFunctionExtension))
                {
                    return new FactorySettingsFunctionExtension8400Baseline { Context = context } as TStrategyType;
                }
            }

            // When the predicate rejects the context, null is returned for every type, including a
            // baseline device asking for something other than logbook or factory settings.
            if (isMatchingDeviceType(context))
            {
                // extension activation for matching device type "8400"
                if (typeof(TStrategyType) == typeof(ILogbookFunctionExtension))
                {
                    retFunctionStrategy = new LogbookFunctionExtension8400 { Context = context } as TStrategyType;
                }
                else if (typeof(TStrategyType) == typeof(IFactorySettingsFunctionExtension))
                {
                    retFunctionStrategy = new FactorySettingsFunctionExtension8400 { Context = context } as TStrategyType;
                }
                else if (typeof(TStrategyType) == typeof(IDeviceDescriptionStatusExtension))
                {
                    // This strategy takes an IDevice, so the direct cast throws
                    // InvalidCastException for a non-null context that is not a device; the same
                    // holds for the other (IDevice) casts below.
                    retFunctionStrategy = new DeviceDescriptionStatusExtension { Device = (IDevice)context } as TStrategyType;
                }
                else if (typeof(TStrategyType) == typeof(IExportDataFunctionExtension))
                {
                    // The export extension receives the same predicate, so its own device checks
                    // agree with this factory.
                    retFunctionStrategy = new ExportDataFunctionExtension(isMatchingDeviceType) { Context = context } as TStrategyType;
                }
                else if (typeof(TStrategyType) == typeof(Gui.FunctionExtensions.IImportDataFunctionExtension))
                {
                    retFunctionStrategy = new ImportDataFunctionExtension { Context = context } as TStrategyType;
                }
                else if (typeof(TStrategyType) == typeof(IMotorCommissioningWithPresetValuesExtension))
                {
                    retFunctionStrategy = new MotorCommissioningWithPresetValuesExtension { Context = context } as TStrategyType;
                }
                else if (typeof(TStrategyType) == typeof(IMotorThermalSensorCommissioningExtension))
                {
                    retFunctionStrategy = new MotorThermalSensorCommissioningExtension { Context = context } as TStrategyType;
                }
                else if (typeof(TStrategyType) == typeof(IFeedbackCommissioningExtension))
                {
                    retFunctionStrategy = new FeedbackCommissioningExtension { Context = context } as TStrategyType;
                }
                else if (typeof(TStrategyType) == typeof(IApplicationFilesTransferExtension))
                {
                    retFunctionStrategy = new ApplicationFilesTransferExtension { Device = (IDevice)context } as TStrategyType;
                }
                else if (typeof(TStrategyType) == typeof(Gui.FunctionExtensions.IIdentificationObjectsFunctionExtension))
                {
                    retFunctionStrategy = new Engineering.FunctionExtensionLibrary.IdentificationObjects.IdentificationObjectsDeviceTypeKey { Context = (IDevice)context } as TStrategyType;
                }
                else if (typeof(TStrategyType) == typeof(IDeviceApplicationUpload))
                {
                    retFunctionStrategy = new DeviceApplicationUpload { Context = (IDevice)context } as TStrategyType;
                }
                else if (typeof(TStrategyType) == typeof(IResetErrorFunctionStrategy))
                {
                    retFunctionStrategy = new ResetErrorStrategy { Context = context } as TStrategyType;
                }
            }
            // Stays null when no branch matched the requested type.
            return retFunctionStrategy;
        }

        /// <summary>
        /// Holds the service resolved in the constructor; both prefix checks use it.
        /// </summary>
        private IDescriptionManager DescriptionManager { get; }

        /// <summary>
        /// Returns false for a non-device context, a missing description or an empty encoded type;
        /// otherwise it runs a case-insensitive prefix test, so an encoded type written in lower
        /// case matches as well.
        /// </summary>
        private bool Is8400Baseline(object context)
        {
            IDevice device = context as IDevice;
            if (device == null)
                return false;

            IDeviceDescription deviceDescription = DescriptionManager.GetDescription(device);
            if (deviceDescription == null)
                return false;

            string deviceCode = deviceDescription.Identity.EncodedType;
            if (string.IsNullOrEmpty(deviceCode))
                return false;

            return deviceCode.StartsWith("E84AFGB", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Same guard sequence as Is8400Baseline; only the prefix being tested differs.
        /// </summary>
        private bool Is8400Motec(object context)
        {
            IDevice device = context as IDevice;
            if (device == null)
                return false;

            IDeviceDescription deviceDescription = DescriptionManager.GetDescription(device);
            if (deviceDescription == null)
                return false;

            string deviceCode = deviceDescription.Identity.EncodedType;
            if (string.IsNullOrEmpty(deviceCode))
                return false;

            return deviceCode.StartsWith("E84DFGV", StringComparison.OrdinalIgnoreCase);
        }
    }
}
