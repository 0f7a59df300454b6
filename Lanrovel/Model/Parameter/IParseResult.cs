namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// The result of parsing a value text of a parameter.
    /// </summary>
    public interface IParseResult
    {
        bool Successful { get; }

        string Message { get; }

        IParameterValue Value { get; }
    }
}
