using System.Linq;
using System.Xml.Linq;
using Lanrovel.Model.Parameter;
using Lanrovel.Tests.MainProgram;
using Xunit;

namespace Lanrovel.Tests.Motor
{
    /// <summary>
    /// The i500 motor commissioning strategy (160's, named by the simulated i500's description) as the advanced
    /// motor setup runs it in the program, on its calculation library's stand-in, which calculates nothing.
    /// </summary>
    [Collection("MainProgram")]
    public class MotorCommissioningTests
    {
        /// <summary>The value of a member of the calculation structure as the strategy's debug export writes it.</summary>
        private static string Member(string structure, string name) =>
            (string)XDocument.Parse(structure).Root.Elements("Item").Single(item => (string)item.Attribute("Name") == name).Attribute("Value");

        [Fact]
        public void InitializeSpeedControllerHandsTheMotorDataToTheLibraryAndWritesWhatItHandsBack()
        {
            var result = ProgramSession.Current.InitializeSpeedControllerOfSimulatedI500(false);

            Assert.Equal("Success", result[0]);
            // The device's motor data go to the call; the library hands the structure back as it got it.
            Assert.Equal("250", Member(result[4], "u32InertiaMotor"));
            Assert.Equal("250", Member(result[5], "u32InertiaMotor"));
            Assert.Equal("100", Member(result[5], "u32Staenderwiderstand"));
            // The speed controller's members come back as the library left them and are written to the drive.
            Assert.Equal("0", Member(result[5], "u32VpDrehzahlregler"));
            Assert.Equal(new[] { "0", "0" }, result.Skip(2).Take(2));
        }

        [Fact]
        public void SelectMotorListsTheShippedMotorAndChoosingItWritesItsValuesToTheDrive()
        {
            var result = ProgramSession.Current.SelectShippedMotorForSimulatedI500();

            Assert.Contains("Simulated motor 0.75 kW", result);
            Assert.Equal("Success", result[result.Length - 7]);
            // Its name, the control mode of its type (ASM: 6), 0.75 kW, 1435 rpm, 1.9 A and 18, in the device's units.
            Assert.Equal(new[] { "Simulated motor 0.75 kW", "6", "75", "1435", "1900", "18" }, result.Skip(result.Length - 6));
        }

        [Fact]
        public void AMotorParameterTheDeviceLacksIsReportedAndNothingIsCalculated()
        {
            var result = ProgramSession.Current.InitializeSpeedControllerOfSimulatedI500(true);

            Assert.Equal("Aborted", result[0]);
            Assert.Contains(new IndexId(0x2910, 1).IdString, result[1]);
            Assert.Equal(new[] { "100", "100", null, null }, result.Skip(2));
        }
    }
}
