using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Model.Device;

namespace Lanrovel.FunctionStrategies.Device
{
    /// <summary>
    /// A device add-in's function strategy that resets the error of a device axis.
    /// </summary>
    public interface IResetErrorFunctionStrategy : IFunctionStrategy
    {
        bool ResetError(IDevice device, int axis);

        int GetAxis(IDevice device);
    }
}
