namespace Lanrovel.Adapters.Communication.GDD.Contracts
{
    /// <summary>
    /// The value a driver read for a parameter, or the error it got.
    /// </summary>
    public class ReadParameterResult
    {
        public ReadParameterResult(ParameterId parameter, object value, object errorObject = null)
        {
            Parameter = parameter;
            Value = value;
            ErrorObject = errorObject;
        }

        public ParameterId Parameter { get; }

        public object Value { get; }

        public object ErrorObject { get; }

        public bool HasError => ErrorObject != null;
    }
}
