using Lanrovel.Engineering;
using Lanrovel.Strategies.Device;

namespace Lanrovel.Strategies.Web
{
    /// <summary>
    /// The device strategy that gives the address of its device's web server.
    /// </summary>
    [Strategy]
    public interface IWebAccess : IDeviceStrategy
    {
        string GetHttpServerUrl();
    }
}
