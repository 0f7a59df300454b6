namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// The outcome of reading or writing a parameter.
    /// </summary>
    public interface IParameterResult
    {
        IParameter Parameter { get; }

        IParameterValue ParameterValue { get; }

        bool HasError { get; }

        ParameterValueDataSource DataSource { get; }
    }
}
