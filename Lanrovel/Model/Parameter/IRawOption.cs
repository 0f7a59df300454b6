namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// A value shown as it is read from the device.
    /// </summary>
    public interface IRawOption : IParameterOption
    {
        int StringLength { get; }
    }
}
