using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Parameter;
using Lanrovel.ParameterDialogs.Devicei900;
using Lanrovel.ParameterDialogs.Devicei900.Basic.Motor;
using Lanrovel.Services.Parameter;
using Lanrovel.Tests.GuiCommon;
using Xunit;

namespace Lanrovel.Tests.ParameterDialogs
{
    /// <summary>
    /// The i900 motor page in the settings tree, on a drive that describes the motor data (0x2C01)
    /// and the method of setting them (0x2C08).
    /// </summary>
    [Collection("SystemManager")]
    public class Devicei900MotorTests
    {
        private readonly IParameterManager manager = SystemManager.GetService<IParameterManager>();

        /// <summary>
        /// The page follows the method of setting the drive holds and writes the one the user chooses.
        /// </summary>
        [Fact]
        public void MotorPageShowsTheMethodOfSettingAndWritesTheChosenOne()
        {
            var device = FieldbusDrive.Create(Devicei900SettingsTests.Variable(0x2C08, "Method of setting")
                + FieldbusDrive.Record(0x2C01, "Motor data", string.Concat(Enumerable.Range(1, 9).Select(sub => FieldbusDrive.Entry(sub, "Motor value " + sub, "UNSIGNED_16", sub * 10)))));
            var methodOfSetting = this.manager.GetParameter(device, new IndexId(0x2C08, 0));
            this.manager.Write(this.manager.Parse(methodOfSetting, "1", System.Globalization.CultureInfo.InvariantCulture).Value);
            Devicei900SettingsTests.OnPage(device, Defines.PdIdMotor, page =>
            {
                Assert.IsType<MotorControl>(page);
                FieldbusDrive.WaitFor(() => FieldbusDrive.Find<RadioButton>(page, "rbtn2C08Equals1").Checked);
                var ratedSpeed = FieldbusDrive.Find<ParameterControl>(page, "parCtrl_2C01_6_MotSel");
                FieldbusDrive.WaitFor(() => ratedSpeed.ValueText == "60");
                Assert.False(ratedSpeed.AllowEdit);

                FieldbusDrive.Find<RadioButton>(page, "rbtn2C08Equals2").Checked = true;
                FieldbusDrive.WaitFor(() => 2.Equals(System.Convert.ToInt32(this.manager.Read(methodOfSetting).ParameterValue.Value)));
                FieldbusDrive.WaitFor(() => ratedSpeed.AllowEdit);
            });
        }
    }
}
