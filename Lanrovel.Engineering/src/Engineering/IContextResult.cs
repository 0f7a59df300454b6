namespace Lanrovel.Engineering
{
	/// <summary>
	/// Definition that a method has a context object as parameter.
	/// </summary>
	/// <typeparam name="TContextType">The type of the context type.</typeparam>
	/// <typeparam name="TResultType">The type of the result type.</typeparam>
    public interface IContextResult<out TContextType, out TResultType> : IResult<TResultType>
    {
		/// <summary>
		/// Gets the context object.
		/// </summary>
		/// <value>The context object.</value>
        TContextType ContextObject { get; }
    }
}
