using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.Motor
{
    /// <summary>
    /// Commissions a motor with the preset values its description holds for the device's motor
    /// data partition.
    /// </summary>
    [Service]
    public interface IMotorCommissioningWithPresetValuesService
    {
        string GetMotorDataPartitionName(IDevice device);

        bool GetPresetValuesUsingMotorDataPartition(IDevice device, IMotorDescriptionIndexEntry motorDescriptionIndexEntry, out IDictionary<ParameterId, IResult<string, IParameterValue>> motorParameterValues, out IDictionary<ParameterId, IResult<string, IParameterValue>> plantParameterValues);
    }
}
