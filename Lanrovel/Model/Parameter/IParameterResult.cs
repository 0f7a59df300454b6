namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// The outcome of reading a parameter.
    /// </summary>
    public interface IParameterResult
    {
        IParameter Parameter { get; }
        IParameterValue ParameterValue { get; }
        bool HasError { get; }
    }
}
