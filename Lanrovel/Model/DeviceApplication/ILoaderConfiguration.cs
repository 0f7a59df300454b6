namespace Lanrovel.Model.DeviceApplication
{
    /// <summary>
    /// The loader configuration (project export list) of a device application.
    /// </summary>
    public interface ILoaderConfiguration
    {
    }
}
