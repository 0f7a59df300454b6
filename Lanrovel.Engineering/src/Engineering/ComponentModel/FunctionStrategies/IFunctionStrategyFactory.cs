namespace Engineering.ComponentModel.FunctionStrategies
{
    /// <summary>
    /// Definition of a function strategy provider.
    /// </summary>
    public interface IFunctionStrategyFactory
    {
        /// <summary>
        /// Returns the function strategy for the given context.
        /// </summary>
        /// <typeparam name="TStrategyType">The type of the strategy type.</typeparam>
        /// <param name="context">The context object.</param>
        /// <returns>Instance of the found strategy.</returns>
        TStrategyType GetFunctionStrategy<TStrategyType>(object context) where TStrategyType : class, IFunctionStrategy;
    }
}
