using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Strategies.UserMenu
{
    /// <summary>
    /// How a kind of device keeps its user menu.
    /// </summary>
    [Strategy]
    public interface IUserMenu
    {
        bool RefreshUserMenuOnShow { get; }

        ReadOnlyCollection<ParameterId> ReadUserMenu();
    }
}
