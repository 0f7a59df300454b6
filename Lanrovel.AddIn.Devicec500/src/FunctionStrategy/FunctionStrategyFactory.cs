/*
 * Hands out a new reset-error strategy bound to the context, but only when
 * C500EncodedTypeEquator.Isc550 accepts that context; any other context or requested strategy type
 * gets null.
 */
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Engineering.Device.ControllerPlatform.FunctionStrategy;
using Lanrovel.FunctionStrategies.Device;

namespace Lanrovel.AddIn.Devicec500.FunctionStrategy
{
    /// <summary>
    /// The function strategies of the c550 controller: the controller platform's reset error.
    /// </summary>
    internal class FunctionStrategyFactory : IFunctionStrategyFactory
    {
        public TStrategyType GetFunctionStrategy<TStrategyType>(object context) where TStrategyType : class, IFunctionStrategy
        {
            // The device check runs first, so a rejected context gets null even when the
            // reset-error type is requested.
            if (!C500EncodedTypeEquator.Isc550(context))
            {
                return null;
            }

            if (typeof(TStrategyType) == typeof(IResetErrorFunctionStrategy))
            {
                // The context is passed through uncast.
                return new ResetErrorStrategy { Context = context } as TStrategyType;
            }

            // Any other strategy type yields null.
            return null;
        }
    }
}
