/*
 * Asks the registered factories in registration order for a strategy of the requested type and
 * returns the first non-null one, or null when none supplies one.
 */
using System.Collections.Generic;

namespace Engineering.ComponentModel.FunctionStrategies
{
    /// <summary>
    /// Reicht die Aufrufe an eine beliebige Anzahl von
    /// <see cref="IFunctionStrategyFactory"/> weiter.
    /// </summary>
    internal class FunctionStrategyProvider
    {
        private readonly List<IFunctionStrategyFactory> factories = new List<IFunctionStrategyFactory>();

        public void RegisterFunctionStrategyFactory(IFunctionStrategyFactory factory)
        {
            // Duplicates are not filtered; a factory added twice is asked twice.
            factories.Add(factory);
        }

        public TFunctionStrategyType GetFunctionStrategy<TFunctionStrategyType>(object context)
            where TFunctionStrategyType : class, IFunctionStrategy
        {
            foreach (var functionStrategyFactory in factories)
            {
                var functionStrategy = functionStrategyFactory.GetFunctionStrategy<TFunctionStrategyType>(context);
                if (functionStrategy != null)
                    return functionStrategy;
            }
            // TFunctionStrategyType is constrained to a class, so this is null, also when no
            // factory is registered.
            return default(TFunctionStrategyType);
        }
    }
}
