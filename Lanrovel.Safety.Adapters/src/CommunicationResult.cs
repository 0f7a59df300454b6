namespace Lanrovel.Safety.Adapters
{
    /// <summary>
    /// The outcome of a communication adapter call: success, the data read (if any) and the
    /// error message the host reported.
    /// </summary>
    public class CommunicationResult : Result<object>
    {
        public CommunicationResult(bool success, object data, string errorMessage)
            : base(success, data, errorMessage)
        {
        }

        public object Data => this.ResultObject;

        public string ErrorMessage => this.Message;
    }
}
