/*
 * A device-family strategy derived from IFunctionStrategy, whose members mirror those of
 * IMotorThermalSensorCommissioningService. It reports whether a device supports thermal sensor
 * parameterization in general and a named sensor in particular. It builds scenario data from
 * MotorThermalSensorDescriptionData, and revises a parameter dictionary according to the chosen
 * ThermalSensorSettings.
 */
using System.Collections.Generic;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.Motor
{
    /// <summary>
    /// The function extension of a device family for the thermal sensors of its motors.
    /// </summary>
    public interface IMotorThermalSensorCommissioningExtension : IFunctionStrategy
    {
        ThermalSensorSettings.ApproximatedLinearCharacteristic SpecificCharacteristicForPt1000 { get; }

        ThermalSensorSettings.ApproximatedLinearCharacteristic SpecificCharacteristicForPt1000And2Ptc { get; }

        bool DeviceSupportsThermalSensorParameterization(IDevice device);

        bool DeviceSupportsThermalSensor(IDevice device, string thermalSensor);

        ThermalSensorScenarioData GetThermalSensorScenarioData(IDevice device, int parameterOffset, MotorThermalSensorDescriptionData motorThermalSensorDescriptionData);

        /// <summary>
        /// Takes and returns the same dictionary type, keyed by ParameterId with object-typed
        /// results.
        /// </summary>
        IDictionary<ParameterId, IResult<object, IParameterValue>> ReviseThermalSensorParameterization(IDevice device, int parameterOffset, ThermalSensorSettings thermalSensorSettings, IDictionary<ParameterId, IResult<object, IParameterValue>> inputParameterValues);
    }
}
