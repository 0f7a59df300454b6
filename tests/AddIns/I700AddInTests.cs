using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Motor;
using Lanrovel.Services.Parameter;
using Lanrovel.Tests.MainProgram;
using Lanrovel.Tests.Parameters;
using Xunit;

namespace Lanrovel.Tests.AddIns
{
    /// <summary>
    /// 039's thermal-sensor commissioning extension, registered by the i700 add-in (097) as the program loads it
    /// from its AddIns folder, for a simulated i700 whose description holds the sensor record 0x2D49.
    /// </summary>
    [Collection("SystemManager")]
    public class I700MotorCommissioningTests
    {
        [Fact]
        public void I700AddInGivesTheThermalSensorExtensionThatRevisesTheSensorParameters()
        {
            DeviceAddInTests.LoadAddIn("Lanrovel.AddIn.DeviceI700");
            var device = SimulatedDrive.CreateOfPackage("SimulatedI700");
            var extension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IMotorThermalSensorCommissioningExtension>(device);

            Assert.Equal("MotorThermalSensorCommissioningExtension", extension.GetType().Name);
            Assert.Null(SystemManager.FunctionStrategyManager.GetFunctionStrategy<IMotorThermalSensorCommissioningExtension>(SimulatedDrive.Create()));
            Assert.True(extension.DeviceSupportsThermalSensorParameterization(device));
            // PT1000 is the device's characteristic 0; KTY83 is no characteristic of the family.
            Assert.True(extension.DeviceSupportsThermalSensor(device, "PT1000"));
            Assert.False(extension.DeviceSupportsThermalSensor(device, "KTY83-110"));
            var scenario = extension.GetThermalSensorScenarioData(device, 0, new MotorThermalSensorDescriptionData());
            Assert.True(scenario.InverterProvidesSpecificCharacteristic);
            Assert.Equal("0x2D49/1", scenario.GetIndexIdTextForSensorCharacteristicParameter("Standard"));

            // The chosen PT1000 with its specific characteristic replaces the sensor values given; other values stay.
            var parameters = SystemManager.GetService<IIndexParameterManager>();
            Func<int, int, int, IResult<object, IParameterValue>> value = (index, subIndex, number) =>
                new Result<string, IParameterValue>(number.ToString(CultureInfo.InvariantCulture), parameters.Parse(parameters.GetIndexParameter(device, index, subIndex), number.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture).Value, null);
            var given = new Dictionary<ParameterId, IResult<object, IParameterValue>>
            {
                { new IndexId(0x6041, 0), value(0x6041, 0, 7) },
                { new IndexId(0x2D49, 1), value(0x2D49, 1, 2) },
                { new IndexId(0x2D49, 6), value(0x2D49, 6, 55) },
            };
            var settings = new ThermalSensorSettings(new List<string> { "Standard" }) { SpecificCharacteristic = extension.SpecificCharacteristicForPt1000 };
            settings.SetSensorCharacteristic("Standard", ThermalSensorSettings.ThermalSensorCharacteristic.Pt1000);

            var revised = extension.ReviseThermalSensorParameterization(device, 0, settings, given)
                .ToDictionary(entry => entry.Value.ResultObject.Parameter.Id.IdString, entry => Convert.ToInt32(entry.Value.ResultObject.Value, CultureInfo.InvariantCulture));

            Assert.Equal(6, revised.Count);
            Assert.Equal(7, revised[new IndexId(0x6041, 0).IdString]);
            Assert.Equal(new[] { 0, 0, 200, 1000, 1790 }, new[] { 1, 6, 7, 8, 9 }.Select(subIndex => revised[new IndexId(0x2D49, subIndex).IdString]));
        }
    }

    /// <summary>
    /// The i700 controller-settings add-in (206) as the program loads it from its AddIns folder.
    /// </summary>
    [Collection("MainProgram")]
    public class I700ControllerSettingsTests
    {
        [Fact]
        public void I700ControllerSettingsTabOffersTheAllowedModesAndShowsTheDevicesSignalFlow()
        {
            var shown = ProgramSession.Current.I700ControllerSettings("Controller settings");

            // Servo control with the four modes, V/f with velocity and cyclic velocity only; no mode 0.
            Assert.Equal(6 + 3, shown.Length);
            Assert.Equal("flow: CsVelocityModeSmAsm", shown[7]);
            Assert.Equal("named: Cyclic sync velocity mode (SM/ASM)", shown[8]);
            Assert.Equal("chosen: Servo control [2] - Cyclic sync velocity mode [9]", shown[6]);
        }
    }
}
