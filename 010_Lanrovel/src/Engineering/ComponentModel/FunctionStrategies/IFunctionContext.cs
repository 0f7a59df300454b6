namespace Engineering.ComponentModel.FunctionStrategies
{
    /// <summary>
    /// Definition of a base function strategy.
    /// </summary>
    internal interface IFunctionContext
    {
        /// <summary>
        /// Gets or sets the context object.
        /// </summary>
        /// <value>The context object.</value>
        object Context { get; set; }
    }
}
