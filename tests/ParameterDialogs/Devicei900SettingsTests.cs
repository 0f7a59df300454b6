using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.ParameterDialogs.Devicei900;
using Lanrovel.ParameterDialogs.Devicei900.Basic.PowerSupply;
using Lanrovel.Services.Parameter;
using Lanrovel.Tests.GuiCommon;
using Xunit;

namespace Lanrovel.Tests.ParameterDialogs
{
    /// <summary>
    /// The i900 settings pages in the dialog container, on a drive that describes the i900's line
    /// voltage setup (0x2540: supply type, then the limits with their factory settings).
    /// </summary>
    [Collection("SystemManager")]
    public class Devicei900SettingsTests
    {
        private readonly IParameterManager manager = SystemManager.GetService<IParameterManager>();

        /// <summary>
        /// Defines builds the i900's tree from what the device describes: the Profinet page under the
        /// fieldbus for 0x2380, the motion node for 0x500A/30, no technology application.
        /// </summary>
        [Fact]
        public void SettingsTreeOfAnI900IsBuiltByDefines()
        {
            var device = FieldbusDrive.Create(Variable(0x2380, "Profinet state") + FieldbusDrive.Record(0x500A, "Motion", FieldbusDrive.Entry(30, "Mode", "UNSIGNED_16", 0)));
            using (var container = new ParameterDialogContainer())
            {
                container.Initialize(device, null, new Defines().SettingsOverview(device));
                var top = container.DialogNodes.Cast<TreeNode>().ToList();
                Assert.Equal(new[] { "PdIdBasicSetup", "PdIdCommunication", "PdIdMotion", "PdIdKinematics", "PdIdOptimizing" }, top.Select(node => node.Name));
                var powerSupply = top[0].Nodes[Defines.PdIdPowerSupply];
                Assert.Equal("Power supply", powerSupply.Text);
                Assert.Equal(typeof(PowerSupplyControl), ((IParameterDialogDescription)powerSupply.Tag).ParameterDialogType);
                var fieldbus = top[1].Nodes[Defines.PdIdFieldbus];
                Assert.Equal(new[] { Defines.PdIdProfinet }, fieldbus.Nodes.Cast<TreeNode>().Select(node => node.Name));
                Assert.Equal(Defines.PdIdSystemBus, top[1].Nodes[Defines.PdIdOnboardEtherCAT].Nodes.Cast<TreeNode>().Single().Name);
            }
        }

        /// <summary>
        /// The homing page under the motion node (0x500A/70 describes homing, no 0x500D/5): it shows
        /// the home position and writes an entered one.
        /// </summary>
        [Fact]
        public void HomingPageOpenedFromTheTreeWritesTheHomePosition()
        {
            var device = FieldbusDrive.Create(FieldbusDrive.Record(0x500A, "Motion", string.Concat(new[] { 30, 70, 80, 81, 82, 84 }.Select(
                sub => FieldbusDrive.Entry(sub, sub == 80 ? "Home position" : "Homing " + sub, "INTEGER_32", 0)))));
            OnPage(device, Defines.PdIdHoming, page =>
            {
                Assert.IsType<Lanrovel.ParameterDialogs.Devicei900.Motion.HomingControl>(page);
                this.EnterAndWaitForTheWrite(FieldbusDrive.Find<ParameterControl>(page, "parameterControl0x500A_080"), this.manager.GetParameter(device, new IndexId(0x500A, 80)), 1250);
            });
        }

        /// <summary>
        /// The speed control's interface page, reached from the technology application's node
        /// (0x5030/200 and 201): the control word's bits on its LEDs, the global input switch and
        /// value 11's switch on (subindex 1 = 3) open value 11 for entry and leave value 12 shut;
        /// offline the switches stay locked.
        /// </summary>
        [Fact]
        public void TechnologyApplicationInterfacePageFollowsItsInputSwitches()
        {
            var subIndices = new[] { 1, 101, 200, 201 }.Concat(Enumerable.Range(10, 8)).Concat(Enumerable.Range(110, 8));
            var device = FieldbusDrive.Create(FieldbusDrive.Record(0x5030, "Speed control", string.Concat(subIndices.Select(
                sub => FieldbusDrive.Entry(sub, "Speed control " + sub, "UNSIGNED_32", sub == 1 ? 3 : sub == 10 ? 4 : 0)))));
            OnPage(device, Defines.PdIdSpeedInterface, page =>
            {
                Assert.IsType<Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.Speed.InterfaceControl>(page);
                FieldbusDrive.WaitFor(() => FieldbusDrive.Find<ParameterControl>(page, "parameterControl0x50xxSub11").AllowEdit);
                Assert.False(FieldbusDrive.Find<ParameterControl>(page, "parameterControl0x50xxSub12").AllowEdit);
                Assert.True(FieldbusDrive.Find<LedControl>(page, "ledControl0x50xxSub10Bit2").LedState);
                Assert.False(FieldbusDrive.Find<LedControl>(page, "ledControl0x50xxSub10Bit0").LedState);
                Assert.False(FieldbusDrive.Find<BitCheckboxControl>(page, "bitCheckboxControl0x50xxSub1Bit0").Enabled);
                Assert.False(FieldbusDrive.Find<BitCheckboxControl>(page, "bitCheckboxControl0x50xxSub1Bit1").Enabled);
            });
        }

        /// <summary>
        /// Waits until the control shows the parameter's value, then enters the value given and waits
        /// until the parameter holds it.
        /// </summary>
        private void EnterAndWaitForTheWrite(ParameterControl control, IParameter parameter, int value)
        {
            FieldbusDrive.WaitFor(() => control.ValueText == this.manager.Read(parameter).ParameterValue.ValueText);
            var box = (TextBox)control.Controls.Find("textBoxValue", false).Single();
            box.Text = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
            FieldbusDrive.WaitFor(() => value.Equals(System.Convert.ToInt32(this.manager.Read(parameter).ParameterValue.Value)));
        }

        internal static string Variable(int index, string name)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, @"
      <Object Index=""{0}""><Name><![CDATA[{1}]]></Name><DataType Value=""UNSIGNED_8"" /><ParameterType Value=""LinearValue"" /><Default Value=""0"" /><ObjectAttributes AccessRead=""true"" AccessWrite=""true"" /></Object>", index, name);
        }

        [Fact]
        public void PowerSupplyShowsTheFactoryLimitsAndWritesAnEnteredLimit()
        {
            var device = FieldbusDrive.Create(FieldbusDrive.Record(0x2540, "Line voltage setup", string.Concat(Enumerable.Range(1, 7).Select(
                sub => FieldbusDrive.Entry(sub, "Voltage " + sub, "UNSIGNED_16", sub == 2 ? 400 : sub == 5 ? 780 : 0)))));
            OnPage(device, Defines.PdIdPowerSupply, page =>
            {
                Assert.Equal("400 V", FieldbusDrive.Find<Control>(page, "parameterDialogLabel0x2540Sub2").Text);
                Assert.Equal("780 V", FieldbusDrive.Find<Control>(page, "parameterDialogLabel0x2540Sub5").Text);

                this.EnterAndWaitForTheWrite(FieldbusDrive.Find<ParameterControl>(page, "parameterControl0x2540Sub2"), this.manager.GetParameter(device, new IndexId(0x2540, 2)), 430);
            });
        }

        /// <summary>
        /// The quick stop page offline, with the speed setpoint chosen: stop time and distance follow the
        /// stored setpoint (0x2DD3:1 = 1500 at 1 unit a revolution gives 25 units/s; 0x6085 = 50 units/s²).
        /// </summary>
        [Fact]
        public void QuickStopPageCalculatesFromTheStoredSpeedSetpoint()
        {
            var device = FieldbusDrive.Create(FieldbusDrive.Record(0x2DD3, "Speed setpoint", FieldbusDrive.Entry(1, "Speed setpoint", "INTEGER_32", 1500))
                + FieldbusDrive.Record(0x608F, "Position encoder resolution", FieldbusDrive.Entry(1, "Encoder increments", "UNSIGNED_32", 1))
                + Variable(0x6085, "Quick stop deceleration"));
            var deceleration = this.manager.GetParameter(device, new IndexId(0x6085, 0));
            this.manager.Write(this.manager.Parse(deceleration, "50", System.Globalization.CultureInfo.InvariantCulture).Value);
            OnPage(device, Defines.PdIdQuickStop, page =>
            {
                var quickStop = FieldbusDrive.Find<Control>(page, "expandablePanelQuickStop");
                FieldbusDrive.Find<RadioButton>(quickStop, "radioButtonSpeedSetpoint").Checked = true;
                FieldbusDrive.WaitFor(() => FieldbusDrive.Find<TextBox>(quickStop, "textBoxQuickStopTime").Text == string.Format("{0:0.000}", 0.5));
                Assert.Equal(string.Format("{0:0.000}", 6.25), FieldbusDrive.Find<TextBox>(quickStop, "textBoxQuickStopDistance").Text);
            });
        }

        /// <summary>
        /// The basic motion page's halt with the encoder's drive revolutions 0x500A/33 still 0: the rated
        /// velocity (rated speed 0x2C01:4 = 3000) is 0, not a division by zero.
        /// </summary>
        [Fact]
        public void BasicMotionHaltShowsARatedVelocityOf0ForAZeroRevolutionValue()
        {
            var device = FieldbusDrive.Create(FieldbusDrive.Record(0x2C01, "Motor", FieldbusDrive.Entry(4, "Rated speed", "UNSIGNED_32", 3000))
                + FieldbusDrive.Record(0x500A, "Motion", string.Concat(new[] { 15, 25, 26, 30, 32, 33, 34 }.Select(
                    sub => FieldbusDrive.Entry(sub, "Motion " + sub, "UNSIGNED_32", sub == 26 ? 10 : sub == 30 || sub == 33 ? 0 : 1)))));
            OnPage(device, Defines.PdIdBasicMotion, page =>
            {
                var halt = FieldbusDrive.Find<Control>(page, "haltControl1");
                FieldbusDrive.WaitFor(() => FieldbusDrive.Find<TextBox>(halt, "textBoxRatedVelocity").Text == string.Format("{0:0.000}", 0.0));
            });
        }

        /// <summary>
        /// The kinematics page (0x500A/30 describes it) shows the gearbox ratio 0x500A/33 : 34 and
        /// still shows it after the travel mode 0x500A/29 has been changed.
        /// </summary>
        [Fact]
        public void KinematicsPageKeepsTheRatioWhenTheTravelModeChanges()
        {
            var device = FieldbusDrive.Create(FieldbusDrive.Record(0x500A, "Motion", string.Concat(new[] { 25, 26, 29, 30, 33, 34 }.Select(
                sub => FieldbusDrive.Entry(sub, "Motion " + sub, "UNSIGNED_32", sub == 33 ? 3 : sub == 29 || sub == 30 ? 0 : 1)))));
            OnPage(device, Defines.PdIdKinematics, page =>
            {
                var ratio = FieldbusDrive.Find<TextBox>(page, "textBoxTransmission");
                FieldbusDrive.WaitFor(() => ratio.Text == "3");
                var travelMode = FieldbusDrive.Find<ParameterControl>(page, "parameterControl0x500ASub29");
                this.EnterAndWaitForTheWrite(travelMode, this.manager.GetParameter(device, new IndexId(0x500A, 29)), 1);
                FieldbusDrive.WaitFor(() => travelMode.ValueText == this.manager.Read(this.manager.GetParameter(device, new IndexId(0x500A, 29))).ParameterValue.ValueText);
                Assert.Equal("3", ratio.Text);
            });
        }

        /// <summary>
        /// Opens the device's settings tree in a shown form on the page given and runs the test on it.
        /// </summary>
        internal static void OnPage(IDevice device, string pageId, System.Action<Control> test)
        {
            using (FieldbusDrive.OnTestThread())
            using (var form = new Form())
            using (var container = new ParameterDialogContainer { Dock = DockStyle.Fill })
            {
                form.Controls.Add(container);
                form.Show();
                container.Initialize(device, null, new Defines().SettingsOverview(device));
                Assert.True(container.NavigateTo(pageId));
                container.OnShowAddInControl();
                test(container.CurrentDialog);
            }
        }
    }
}
