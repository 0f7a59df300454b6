/*
 * Declares the service that turns a device's parameter ids into display texts: the display, full
 * and colon-side names, the unit, and the name of a value or of a single bit. It also checks
 * whether the device has the parameter, or that value of it. Every call takes the device together
 * with the id.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.Parameter
{
    /// <summary>
    /// Names, units and value texts of a device's parameters.
    /// </summary>
    [Service]
    public interface IParameterFormater
    {
        string GetParameterDisplayNameAfterColon(IDevice device, ParameterId parameterId);

        string GetParameterDisplayNameInFrontOfColon(IDevice device, ParameterId parameterId);

        string GetParameterBitValueName(IDevice device, ParameterId parameterId, int bitIndex);

        string GetParameterUnit(IDevice device, ParameterId parameterId);

        string GetParameterValueName(IDevice device, ParameterId parameterId, int value);

        bool ExistsParameterValue(IDevice device, ParameterId parameterId, int value);

        bool ExistsParameter(IDevice device, ParameterId parameterId);

        string GetParameterDisplayName(IDevice device, ParameterId parameterId);

        string GetParameterFullName(IDevice device, ParameterId parameterId);
    }
}
