namespace Lanrovel.Safety.Model
{
    /// <summary>A value of a safety parameter.</summary>
    public interface IParameterValue
    {
        ISafetyParameter Parameter { get; }

        object Value { get; }
    }
}
