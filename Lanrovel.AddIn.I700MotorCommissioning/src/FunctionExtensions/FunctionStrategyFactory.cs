using Engineering.ComponentModel.FunctionStrategies;
using System;

namespace Lanrovel.AddIn.I700MotorCommissioning.FunctionExtensions
{
    /// <summary>Provides the integration of a generic function strategy factory for the inverter devices.</summary>
    internal class FunctionStrategyFactory : IFunctionStrategyFactory
    {
        /// <summary>
        /// Decides whether a context belongs to a supported device. It is checked before any
        /// strategy type is considered.
        /// </summary>
        private readonly Func<object, bool> isMatchingDeviceType;

        /// <summary>Initializes a new instance of the <see cref="FunctionStrategyFactory"/> class.</summary>
        /// <param name="isMatchingDeviceType">The function delegate that should be used to check the matching of the device type.</param>
        public FunctionStrategyFactory(Func<object, bool> isMatchingDeviceType)
        {
            this.isMatchingDeviceType = isMatchingDeviceType;
        }

        /// <summary>Gets or creates an instance of a function strategy for a device.</summary>
        /// <typeparam name="TStrategyType">The type of the function strategy that should be created or accessed.</typeparam>
        /// <param name="context">The context for the received function strategy.</param>
        /// <returns>The function strategy instance if one exists for the context; otherwise <b>null</b>.</returns>
        public TStrategyType GetFunctionStrategy<TStrategyType>(object context) where TStrategyType : class, IFunctionStrategy
        {
            var functionStrategy = default(TStrategyType);

            // A context that is not the right device type yields null for every strategy type.
            if (isMatchingDeviceType.Invoke(context) == false)
            {
                return null;
            }

            // Only the thermal sensor extension is produced here. Any other requested strategy
            // type returns null, because functionStrategy keeps its default.
            if (typeof(TStrategyType) == typeof(Lanrovel.Services.Motor.IMotorThermalSensorCommissioningExtension))
            {
                functionStrategy = new MotorThermalSensorCommissioningExtension { Context = context } as TStrategyType;
            }

            return functionStrategy;
        }
    }
}
