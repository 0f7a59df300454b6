namespace Lanrovel.Engineering
{
    /// <summary>
    /// Definition of a implementation with generic result type.
    /// </summary>
    /// <typeparam name="TResultType">Type of the result object.</typeparam>
    public interface IResult<out TResultType>
    {
        /// <summary>
        /// Gets the result object.
        /// </summary>
        /// <value>
        /// The result object.
        /// </value>
        TResultType ResultObject { get; }

        /// <summary>
        /// Gets a value indicating whether the executed function has an error.
        /// </summary>
        /// <value>
        /// <c>true</c> if the executed function has an error; otherwise, <c>false</c>.
        /// </value>
        bool HasError { get; }

        /// <summary>
        /// Gets the error detail object.
        /// </summary>
        object ErrorObject { get; }
    }
}
