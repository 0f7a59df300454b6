using System.Collections.Generic;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Model.Parameter;

namespace Lanrovel.FunctionStrategies.DeviceApplication
{
    /// <summary>
    /// A device add-in's function strategy that reads the parameter values of a device application
    /// from its binary parameter set file, and tells whether a download touches the communication
    /// or motor settings of a device that defines no such parameter group.
    /// </summary>
    public interface IDeviceApplicationParameterValues : IFunctionStrategy
    {
        bool BinaryParameterSetFileExists(IDeviceApplication deviceApplication);

        IEnumerable<IParameterValue> GetParameterValuesFromBinaryParameterSetFile(IDeviceApplication deviceApplication);

        bool DownloadDataAffectsCommunicationEvenIfParameterGroupIsUndefined { get; }

        bool DownloadDataAffectsMotorEvenIfParameterGroupIsUndefined { get; }
    }
}
