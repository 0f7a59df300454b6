namespace Engineering.ComponentModel.FunctionStrategies
{
    /// <summary>
    /// Definition of a base function strategy.
    /// </summary>
    public interface IFunctionStrategy
    {
        /// <summary>
        /// Gets or sets the context object.
        /// </summary>
        /// <value>The context object.</value>
        object Context { get; set; }
    }
}
