/*
 * Result variant that passes success, and a message where given, to the base class, and keeps a
 * typed payload set only by its constructors.
 */
namespace Lanrovel.Safety.Adapters
{
    public class Result<TResultObject> : Result
    {
        public Result(bool success, TResultObject resultObject) : base(success)
        {
            this.ResultObject = resultObject;
        }

        public Result(bool success, TResultObject resultObject, string message) : base(success, message)
        {
            this.ResultObject = resultObject;
        }

        public TResultObject ResultObject { get; private set; }
    }
}
