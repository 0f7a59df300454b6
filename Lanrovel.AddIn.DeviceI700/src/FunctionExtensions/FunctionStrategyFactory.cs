/*
 * Hands out i700-specific function strategies by requested interface type. GetFunctionStrategy
 * first rejects any context that I700EncodedTypeEquator does not recognise as an i700. It then
 * compares TStrategyType against each supported interface and creates the matching class with the
 * context attached. An unlisted interface yields null, as does a created class that does not
 * implement TStrategyType, through the as cast.
 */
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.AddIn.DeviceI700Base;
using Lanrovel.FunctionExtensions.FactorySettings;
using Lanrovel.FunctionExtensions.ParameterFileManager;
using Lanrovel.FunctionStrategies.Device;
using Lanrovel.Gui.FunctionExtensions;
using Lanrovel.Gui.Information;
using Lanrovel.Model.Device;
using Lanrovel.Services.ErrorTextsExportManager;

namespace Lanrovel.AddIn.DeviceI700.FunctionExtensions
{
    /// <summary>
    /// Factory for the function strategy of this addIn.
    /// </summary>
    class FunctionStrategyFactory : IFunctionStrategyFactory
    {
        /// <summary>
        /// One instance serves every call to GetFunctionStrategy.
        /// </summary>
        private readonly I700EncodedTypeEquator i700EncodedType = new I700EncodedTypeEquator();

        /// <summary>
        /// Creates the function strategy.
        /// </summary>
        /// <typeparam name="TStrategyType">Kind of IFunctionStrategy interface to be returned</typeparam>
        /// <param name="context">Parent object for which this function strategy meant for</param>
        /// <returns>Function strategy or null(if not supported)</returns>
        public TStrategyType GetFunctionStrategy<TStrategyType>(object context) where TStrategyType : class, IFunctionStrategy
        {
            // Stays null when no branch below matches, which is what an unsupported TStrategyType
            // returns.
            TStrategyType functionStrategy = default(TStrategyType);

            if (i700EncodedType.IsI700(context) == false)
                return null;

            if (typeof(TStrategyType) == typeof(IParameterFileExtension))
            {
                functionStrategy = new ParameterSetTransferExtension { Context = context } as TStrategyType;
            }
            
            else if (typeof(TStrategyType) == typeof(IFactorySettingsFunctionExtension))
            {
                functionStrategy = new FactorySettingsFunctionExtensioni700 { Context = context } as TStrategyType;
            }
            else if (typeof(TStrategyType) == typeof(IDeviceDescriptionStatusExtension))
            {
                // Unlike the other branches this uses a direct cast, so a context that passes
                // IsI700 but is not an IDevice throws InvalidCastException here; the as-casts
                // elsewhere pass null on instead.
                return new DeviceDescriptionStatusExtension { Device = (IDevice)context } as TStrategyType;
            }
            else if (typeof(TStrategyType) == typeof(IIdentificationObjectsFunctionExtension))
            {
                // Uses the CANopen identification-objects extension from the shared function
                // extension library rather than an i700 class.
                var identObj = new Engineering.FunctionExtensionLibrary.IdentificationObjects.IdentificationObjectsCanOpen {Context = context as IDevice};
                return identObj as TStrategyType;
            }
            else if (typeof(TStrategyType) == typeof(IExportErrorTextFunctionExtension))
            {
                return new ExportErrorTextDataExtension { Context = context as IDevice } as TStrategyType;
            }
            else if (typeof(TStrategyType) == typeof(IResetErrorFunctionStrategy))
            {
                return new ResetErrorStrategy {Context = context as IDevice} as TStrategyType;
            }
            else if (typeof(TStrategyType) == typeof(IDriveFaultStrategy))
            {
                return new DriveFaultFunctionStrategy {Context = context as IDevice} as TStrategyType;
            }

            // Reached only from the first two branches and for unmatched types; the remaining
            // branches return directly.
            return functionStrategy;
        }
    }
}
