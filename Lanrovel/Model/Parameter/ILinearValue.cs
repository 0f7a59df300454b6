namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// A value scaled by a display factor, kept within limits.
    /// </summary>
    public interface ILinearValue : IParameterOption
    {
        IParameterValue LowLimit { get; }

        IParameterValue HighLimit { get; }

        int AfterCommaDigits { get; }

        int Numerator { get; }

        int Denominator { get; }
    }
}
