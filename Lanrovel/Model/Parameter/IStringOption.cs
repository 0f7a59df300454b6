namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// A text value of a limited length.
    /// </summary>
    public interface IStringOption : IParameterOption
    {
        int Length { get; }
    }
}
