using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Model.Device;

namespace Lanrovel.FunctionStrategies.Device
{
    /// <summary>
    /// A device add-in's function strategy that reads the drive fault state of the device in its context.
    /// </summary>
    public interface IDriveFaultStrategy : IFunctionStrategy
    {
        bool HasDriveFaultState { get; }

        IDriveFaultResult ReadDriveFaultState();
    }
}
