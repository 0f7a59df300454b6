namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// The range of a numeric parameter.
    /// </summary>
    public interface ILinearValue
    {
        IParameterValue LowLimit { get; }

        IParameterValue HighLimit { get; }

        int AfterCommaDigits { get; }
    }
}
