namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// The value of a device parameter.
    /// </summary>
    public interface IParameterValue
    {
    }
}
