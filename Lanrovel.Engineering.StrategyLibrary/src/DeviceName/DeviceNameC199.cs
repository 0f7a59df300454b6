/*
 * Reads and writes a device's name through the parameter manager, using the parameter CodeId(199,
 * 0) of the strategy's Device. Every member first looks that parameter up, so ParameterManager
 * (injected by Unity through the Dependency attribute) and Device must both be set before use. A
 * device without the parameter gives a failed result rather than an exception.
 */
using Lanrovel.Model.Parameter;
using Unity;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Device;
using Lanrovel.Model.Device;

namespace Lanrovel.Engineering.StrategyLibrary.DeviceName
{
    [StrategyComponent]
    public class DeviceNameC199 : IDeviceName, IDeviceStrategy
    {
        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        public IDevice Device { get; set; }


        public bool HasDeviceName
        {
            get { return (GetDeviceNameParameter() != null); }
        }

        /// <summary>
        /// Failures are checked in this order: missing parameter, no result, result with an error,
        /// no value. A value that is not a string comes back as a null name carrying the result's
        /// Error.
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
        /// The name is wrapped into a parameter value and written. On success the result carries
        /// true and no error; each failure carries false with a message from the lookup or from the
        /// manager.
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
        /// Looked up again on every call; the result is not cached, so a changed Device is picked
        /// up immediately.
        /// </summary>
        public IParameter GetDeviceNameParameter()
        {
            var parameterId = new CodeId(199, 0);
            return ParameterManager.GetParameter(Device, parameterId);
        }
    }
}
