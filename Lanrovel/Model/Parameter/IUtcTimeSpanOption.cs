namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// A linear value shown as a UTC time span.
    /// </summary>
    public interface IUtcTimeSpanOption : ILinearValue
    {
    }
}
