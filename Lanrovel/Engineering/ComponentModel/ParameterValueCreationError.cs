namespace Lanrovel.Engineering.ComponentModel
{
    /// <summary>
    /// The error of a parameter value that could not be made.
    /// </summary>
    public class ParameterValueCreationError
    {
        public ParameterValueCreationError(ParameterValueCreationFailedReason reason, string message)
        {
            this.Reason = reason;
            this.Message = message;
        }

        public ParameterValueCreationFailedReason Reason { get; }

        public string Message { get; }

        public override string ToString()
        {
            return this.Message;
        }
    }
}
