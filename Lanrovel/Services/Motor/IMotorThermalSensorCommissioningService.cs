/*
 * Drives thermal sensor commissioning from the motor selection. CreateSelectableMotor turns a
 * motor index entry into the ISelectableMotor that ShowThermalSensorPage and
 * GetThermalSensorScenarioData take. UserHasToSelectThermalSensor and ThermalSensorOptions each
 * answer either from an index entry or from MotorThermalSensorDescriptionData.
 */
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.Motor
{
    /// <summary>
    /// Commissions the thermal sensor of a motor.
    /// </summary>
    [Service]
    public interface IMotorThermalSensorCommissioningService
    {
        bool ShowThermalSensorPage(IDevice device, ISelectableMotor selectableMotor);

        ThermalSensorScenarioData GetThermalSensorScenarioData(IDevice device, int parameterOffset, ISelectableMotor selectableMotor);

        /// <summary>
        /// There are two overloads. This one works on a SortedDictionary with string-typed results.
        /// The next works on any IDictionary with object-typed results and matches the signature of
        /// IMotorThermalSensorCommissioningExtension's method.
        /// </summary>
        SortedDictionary<ParameterId, IResult<string, IParameterValue>> ReviseThermalSensorParameterization(IDevice device, int parameterOffset, ThermalSensorSettings thermalSensorSettings, SortedDictionary<ParameterId, IResult<string, IParameterValue>> inputParameterValues);

        IDictionary<ParameterId, IResult<object, IParameterValue>> ReviseThermalSensorParameterization(IDevice device, int parameterOffset, ThermalSensorSettings thermalSensorSettings, IDictionary<ParameterId, IResult<object, IParameterValue>> inputParameterValues);

        /// <summary>
        /// The index entry overload can be used before a selectable motor exists, and the other
        /// overload answers from description data.
        /// </summary>
        bool UserHasToSelectThermalSensor(IMotorDescriptionIndexEntry motorDescriptionIndexEntry);

        bool UserHasToSelectThermalSensor(MotorThermalSensorDescriptionData motorThermalSensorDescriptionData);

        IList<string> ThermalSensorOptions(IMotorDescriptionIndexEntry motorDescriptionIndexEntry);

        IList<string> ThermalSensorOptions(MotorThermalSensorDescriptionData motorThermalSensorDescriptionData);

        ISelectableMotor CreateSelectableMotor(IMotorDescriptionIndexEntry motorDescriptionIndexEntry);
    }
}
