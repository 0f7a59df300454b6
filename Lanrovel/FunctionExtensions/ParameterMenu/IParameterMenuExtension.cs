using Engineering.ComponentModel.FunctionStrategies;

namespace Lanrovel.FunctionExtensions.ParameterMenu
{
    /// <summary>
    /// The device-specific layout of a device's parameter menu.
    /// </summary>
    public interface IParameterMenuExtension : IFunctionStrategy
    {
        bool IsIpsDevice { get; }

        bool RootNodeRequired { get; }

        bool SubMenuJalousieOptimized { get; }
    }
}
