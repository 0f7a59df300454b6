namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// A value shown as a date.
    /// </summary>
    public interface IDateOption : IParameterOption
    {
        int Length { get; }
    }
}
