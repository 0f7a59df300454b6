namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// The value a text gives for a parameter.
    /// </summary>
    public interface IParseResult
    {
        bool Successful { get; }

        IParameterValue Value { get; }
    }
}
