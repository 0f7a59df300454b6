using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using Lanrovel.Strategies.Device;

namespace Lanrovel.Strategies.UserMenu
{
    /// <summary>
    /// How a kind of device keeps its user menu; the strategy manager hands it its device.
    /// </summary>
    [Strategy]
    public interface IUserMenu : IDeviceStrategy
    {
        bool RefreshUserMenuOnShow { get; }

        ReadOnlyCollection<ParameterId> ReadUserMenu();
    }
}
