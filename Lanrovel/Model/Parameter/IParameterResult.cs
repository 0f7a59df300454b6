namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// The result of reading or writing a parameter.
    /// </summary>
    public interface IParameterResult
    {
        IParameter Parameter { get; }

        IParameterValue ParameterValue { get; }

        ParameterValueDataSource DataSource { get; }

        object Error { get; }

        bool HasError { get; }
    }
}
