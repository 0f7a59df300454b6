/*
 * Carries an operation's success flag, its result object and an optional error message, all fixed
 * at construction. The open methods report failure with a null object and a resource string as the
 * message.
 */
namespace ElviLia
{
    public class LDAResult<TResultType>
    {
        public LDAResult(bool success, TResultType resultObject, string errorMessage = null)
        {
            ResultObject = resultObject;
            Success = success;
            ErrorMessage = errorMessage;
        }

        public bool Success { get; private set; }

        public TResultType ResultObject { get; private set; }

        public string ErrorMessage { get; private set; }
    }
}
