using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;

namespace Lanrovel.FunctionExtensions.UserMenu
{
    /// <summary>
    /// The user menu of an offline device, as its add-in knows it.
    /// </summary>
    public interface IUserMenuFunctionExtension : IFunctionStrategy
    {
        ReadOnlyCollection<ParameterId> ReadUserMenu();
    }
}
