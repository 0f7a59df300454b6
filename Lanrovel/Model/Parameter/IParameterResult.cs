namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// The result of a parameter access.
    /// </summary>
    public interface IParameterResult
    {
        IParameterValue ParameterValue { get; }

        IParameter Parameter { get; }

        bool HasError { get; }
    }
}
