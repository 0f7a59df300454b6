/*
 * Same read and write logic for a device name, but bound to the parameter CodeId(199, 1) of the
 * strategy's Device. ParameterManager, supplied by Unity property injection, and Device must be
 * set before any member runs, because every call begins with the parameter lookup. A missing
 * parameter is reported inside the result and is not thrown.
 */
using Lanrovel.Model.Parameter;
using Unity;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Device;
using Lanrovel.Model.Device;

namespace Lanrovel.Engineering.StrategyLibrary.DeviceName
{
    [StrategyComponent]
    public class DeviceNameC199Sub1 : IDeviceName, IDeviceStrategy
    {
        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        public IDevice Device { get; set; }


        public bool HasDeviceName
        {
            get { return (GetDeviceNameParameter() != null); }
        }

        /// <summary>
        /// Returns a null name with a message when the parameter, the result or the value is
        /// missing, or when the result reports an error. A non-string value also yields a null
        /// name.
        /// </summary>
        public IResult<IDevice, string> ReadDeviceName(ParameterValueDataSource? dataSource)
        {
            IParameter parameter = GetDeviceNameParameter();
            if (parameter == null)
            {
                return new Result<IDevice, string>(Device, null, "Parameter not found");
            }
            IParameterResult parameterResult = ParameterManager.Read(parameter, dataSource);
            if (parameterResult == null)
            {
                return new Result<IDevice, string>(Device, null, "Reading parameter failed");
            }
            if (parameterResult.HasError)
            {
                return new Result<IDevice, string>(Device, null, parameterResult.Error);
            }
            if (parameterResult.ParameterValue == null)
            {
                return new Result<IDevice, string>(Device, null, "No value");
            }
            return new Result<IDevice, string>(Device, parameterResult.ParameterValue.Value as string, parameterResult.Error);
        }

        /// <summary>
        /// True only when the manager returned a result without an error. A null result is reported
        /// as "Writing parameter failed".
        /// </summary>
        public IResult<IDevice, bool> WriteDeviceName(string deviceName)
        {
            IParameter parameter = GetDeviceNameParameter();
            if (parameter == null)
            {
                return new Result<IDevice, bool>(Device, false, "Parameter not found");
            }

            IParameterValue parameterValue = ParameterManager.CreateParameterValue(parameter, deviceName, null);
            IParameterResult parameterResult = ParameterManager.Write(parameterValue);
            if (parameterResult == null)
            {
                return new Result<IDevice, bool>(Device, false, "Writing parameter failed");
            }
            if (parameterResult.HasError)
            {
                return new Result<IDevice, bool>(Device, false, parameterResult.Error);
            }
            return new Result<IDevice, bool>(Device, true, null);
        }


        /// <summary>
        /// HasDeviceName relies on this lookup returning null when the device lacks the parameter.
        /// </summary>
        public IParameter GetDeviceNameParameter()
        {
            var parameterId = new CodeId(199, 1);
            return ParameterManager.GetParameter(Device, parameterId);
        }
    }
}
