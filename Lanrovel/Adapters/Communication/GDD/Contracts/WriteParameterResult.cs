namespace Lanrovel.Adapters.Communication.GDD.Contracts
{
    /// <summary>
    /// The outcome of a driver writing a parameter.
    /// </summary>
    public class WriteParameterResult
    {
        public WriteParameterResult(ParameterId parameter, object errorObject = null)
        {
            Parameter = parameter;
            ErrorObject = errorObject;
        }

        public ParameterId Parameter { get; }

        public object ErrorObject { get; }

        public bool HasError => ErrorObject != null;
    }
}
