using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.UserMenu
{
    /// <summary>
    /// The user menu of a device: the parameters the user picked for quick access.
    /// </summary>
    [Service]
    public interface IUserMenu
    {
        bool SupportsUserMenu(IDevice device);

        ReadOnlyCollection<IParameter> GetParameters(IDevice device);

        bool RefreshUserMenuOnShow(IDevice device);
    }
}
