namespace Lanrovel.Engineering
{
    /// <summary>
    /// A result together with the object the operation ran on.
    /// </summary>
    public interface IResult<out TSource, out TResult> : IContextResult<TSource, TResult>
    {
    }

    /// <summary>
    /// A result with an optional error object.
    /// </summary>
    public class Result<TResult> : OperationResult<TResult>
    {
        public Result(TResult resultObject)
            : this(resultObject, null)
        {
        }

        public Result(TResult resultObject, object error)
            : base(resultObject, error)
        {
        }
    }

    /// <summary>
    /// A result of an operation on a source object, with an optional error object.
    /// </summary>
    public class Result<TSource, TResult> : ContextualOperationResult<TSource, TResult>, IResult<TSource, TResult>
    {
        public Result(TSource source)
            : this(source, default(TResult))
        {
        }

        public Result(TSource source, TResult resultObject)
            : this(source, resultObject, null)
        {
        }

        public Result(TSource source, TResult resultObject, object error)
            : base(source, resultObject, error)
        {
        }
    }
}
