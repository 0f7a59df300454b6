namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// A value made of several elements of the same type.
    /// </summary>
    public interface IArrayOption : IParameterOption
    {
        int Length { get; }
    }
}
