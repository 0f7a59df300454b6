namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// A parameter of a device.
    /// </summary>
    public interface IParameter
    {
        ParameterId Id { get; }
    }
}
