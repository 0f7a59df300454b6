namespace Lanrovel.Safety.Adapters
{
    /// <summary>
    /// The outcome of an adapter call: whether it succeeded and an optional message.
    /// </summary>
    public class Result
    {
        public Result(bool success)
        {
            this.Success = success;
        }

        public Result(bool success, string message)
        {
            this.Success = success;
            this.Message = message;
        }

        public bool Success { get; private set; }

        public string Message { get; private set; }
    }
}
