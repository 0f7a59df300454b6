/*
 * Selects the parameter values of a device application, either against a list of parameters or as
 * a download preview for a device. ClassifyParameterValues has two forms. The out form reports
 * whether communication or motor parameter values are present. The other form returns the values
 * that remain after excluding whichever of those groups the caller flags.
 */
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.DeviceApplication
{
    /// <summary>
    /// The parameter values of device applications, as they fit a device.
    /// </summary>
    [Service]
    public interface IDeviceApplicationData
    {
        IEnumerable<IParameterValue> GetFilteredParameterValues(IDeviceApplication deviceApplication, IEnumerable<IParameter> parameters);

        IEnumerable<IParameterValue> GetParameterValuesAsDownloadPreview(IDeviceApplication deviceApplication, IDevice device);

        void ClassifyParameterValues(IDevice device, IEnumerable<IParameterValue> parameterValues, out bool valuesForCommunicationParametersContained, out bool valuesForMotorParametersContained);

        IEnumerable<IParameterValue> ClassifyParameterValues(IDevice device, IEnumerable<IParameterValue> parameterValues, bool excludeCommunicationParameters, bool excludeMotorParameters);
    }
}
