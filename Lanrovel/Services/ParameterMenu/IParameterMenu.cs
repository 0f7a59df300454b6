using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterMenu;

namespace Lanrovel.Services.ParameterMenu
{
    /// <summary>
    /// Builds the parameter menu of a device and lists the parameters of its nodes.
    /// </summary>
    [Service]
    public interface IParameterMenu
    {
        IMenuDescription GetParameterMenu(IDevice device);

        ReadOnlyCollection<IParameter> GetParameters(IDevice device, IMenuDescription menuDescription);
    }
}
