namespace Lanrovel.Model.DeviceApplication
{
    /// <summary>
    /// A device application (LDA package) opened for its contents.
    /// </summary>
    public interface IDeviceApplication
    {
        IParameterset Parameterset { get; }
    }
}
