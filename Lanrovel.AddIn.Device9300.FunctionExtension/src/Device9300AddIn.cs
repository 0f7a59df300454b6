/*
 * Registers itself as a function strategy factory at start-up. For devices whose description's
 * encoded type begins with "93", it answers requests with a reset-error strategy bound to that
 * device. It contributes no controls.
 */
using System;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Engineering;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;

namespace Lanrovel.AddIn.Device9300.FunctionExtension
{
    /// <summary>
    /// The 9300 add-in: it has no tabs and gives 9300 devices (encoded types of generation "93") their
    /// function strategies.
    /// </summary>
    public class Device9300AddIn : IAddIn, IFunctionStrategyFactory
    {
        public void StartUpAddIn()
        {
            // Without this registration GetFunctionStrategy is never asked, and 9300 devices get
            // no reset-error strategy from here.
            SystemManager.FunctionStrategyManager.RegisterFunctionStrategyFactory(this);
        }

        public void ShutDownAddIn()
        {
        }

        public ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(object context)
        {
            return null;
        }

        public IAddInControl GetControl(IAddInControlDescription controlDescription, object context)
        {
            return null;
        }

        public void ReleaseAddInControl(IAddInControl addInControl)
        {
        }

        public TStrategyType GetFunctionStrategy<TStrategyType>(object context) where TStrategyType : class, IFunctionStrategy
        {
            // A context that is not an IDevice, or a device of another generation, yields null.
            // Null is also the answer for every strategy type except the reset-error one.
            if (!(context is IDevice device) || !Is9300(device))
            {
                return null;
            }

            if (typeof(TStrategyType) == typeof(FunctionStrategies.Device.IResetErrorFunctionStrategy))
            {
                return new ResetErrorStrategy { Context = device } as TStrategyType;
            }

            return null;
        }

        private static bool Is9300(IDevice device)
        {
            var encodedType = SystemManager.GetService<IDescriptionManager>().GetDescription(device)?.Identity?.EncodedType;
            // A null description, identity or encoded type gives false. For example, "9325"
            // matches and "E94A" does not.
            return encodedType != null && encodedType.StartsWith("93", StringComparison.OrdinalIgnoreCase);
        }
    }
}
