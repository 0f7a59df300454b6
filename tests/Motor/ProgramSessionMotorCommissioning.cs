using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.AdvMotSetup;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The advanced motor setup of the simulated i500 (the simulation's "Device 2") in its settings tab: its use
    /// cases run through the motor commissioning strategy the i500's description names (160's).
    /// </summary>
    public partial class ProgramSession
    {
        private static readonly IndexId SpeedControllerGain = new IndexId(0x2900, 1);

        private static readonly IndexId SpeedControllerResetTime = new IndexId(0x2900, 2);

        private static readonly IndexId MotorInertia = new IndexId(0x2910, 1);

        /// <summary>
        /// With the i500 online and selected (without its motor's moment of inertia where asked): sets its speed
        /// controller and motor inertia, opens the advanced motor setup in its settings tab and clicks "Initialize
        /// speed controller" with the program's debug tracing on, under which the strategy writes its calculation
        /// structure before and after the library's call; the report is closed once the use case has ended.
        /// </summary>
        /// <returns>The use case's result, its report, the drive's speed controller gain and reset time afterwards,
        /// and the structure before and after the call (XML).</returns>
        public string[] InitializeSpeedControllerOfSimulatedI500(bool withoutMotorInertia)
        {
            GiveDomainAnEntryAssembly();
            var device = SimulatedI500(lxd =>
            {
                if (withoutMotorInertia)
                {
                    lxd.Device.ObjectList.GetObject(MotorInertia.Index).GetRecordSubObject(MotorInertia.SubIndex).SubIndex = 9;
                }
            });
            return WithOnlineDrive(online =>
            {
                var drive = Simulation.GetDevice("Device 2");
                drive.SetParameterValue(SpeedControllerGain, 100u);
                drive.SetParameterValue(SpeedControllerResetTime, (ushort)100);
                drive.SetParameterValue(MotorInertia, 250u);
                var structures = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lanrovel");
                var before = Path.Combine(structures, "InitializeControllerSettingsInput.xml");
                var after = Path.Combine(structures, "InitializeControllerSettingsOutput.xml");
                File.Delete(before);
                File.Delete(after);

                string[] report = null;
                var tracing = (Lanrovel.Engineering.Adapter.TracingBase)SystemManager.CurrentTraceAdapter;
                tracing.IsDebugEnabled = true;
                try
                {
                    ClickInAdvancedMotorSetup(
                        "btnInitializeSpeedSCASM",
                        form => Ended(form, progress => report = new[] { progress.WorkerReport?.UseCaseResult.ToString(), progress.WorkerReport?.RtfStringBuilderText ?? Find<Control>(form, "labelStep", label => true).Text }));
                }
                finally
                {
                    tracing.IsDebugEnabled = false;
                }

                return report.Concat(new[] { drive.GetParameterValue(SpeedControllerGain), drive.GetParameterValue(SpeedControllerResetTime) }.Select(Convert.ToString))
                    .Concat(new[] { before, after }.Select(file => File.Exists(file) ? File.ReadAllText(file) : null)).ToArray();
            }, device, "Device 2");
        }

        /// <summary>
        /// With the i500 online and selected (its motor control mode another than the motor's): opens the advanced
        /// motor setup in its settings tab, clicks "Select Motor", chooses the simulated motor the program ships in
        /// the catalogue and closes the report once the assignment has ended.
        /// </summary>
        /// <returns>The motors the catalogue lists, then the use case's result, then the drive's motor name, motor
        /// control mode, rated power, rated speed, rated current and motor moment of inertia afterwards.</returns>
        public string[] SelectShippedMotorForSimulatedI500()
        {
            GiveDomainAnEntryAssembly();
            return WithOnlineDrive(online =>
            {
                var drive = Simulation.GetDevice("Device 2");
                drive.SetParameterValue(new IndexId(0x2C00, 0), (byte)2);
                string[] motors = null;
                string result = null;
                ClickInAdvancedMotorSetup(
                    "btnSelectMotor",
                    form =>
                    {
                        var list = form is SelectMotorFromIndexForm ? Find<ListBox>(form, "listBoxMotors", box => true) : null;
                        if (list == null)
                        {
                            return false;
                        }

                        motors = list.Items.Cast<object>().Select(item => item.ToString()).ToArray();
                        list.SelectedIndex = Array.IndexOf(motors, "Simulated motor 0.75 kW");
                        return Click(form, form.AcceptButton);
                    },
                    form => Ended(form, progress => result = progress.WorkerReport?.UseCaseResult.ToString()));
                return motors.Concat(new[] { result }).Concat(new[] { new IndexId(0x2C01, 10), new IndexId(0x2C00, 0), new IndexId(0x2C01, 6), new IndexId(0x2C01, 4), new IndexId(0x6075, 0), MotorInertia }
                    .Select(id => Convert.ToString(drive.GetParameterValue(id), System.Globalization.CultureInfo.InvariantCulture))).ToArray();
            }, SimulatedI500(), "Device 2");
        }

        /// <summary>
        /// Opens the advanced motor setup in the selected device's settings tab and clicks one of its buttons, each
        /// dialog it opens answered in turn.
        /// </summary>
        private void ClickInAdvancedMotorSetup(string buttonName, params Func<Form, bool>[] answers)
        {
            var settings = mainForm.AddInTabs.TabPages.Cast<TabPage>().Single(page => page.Text == "Settings");
            mainForm.AddInTabs.SelectedTab = settings;
            var container = settings.Controls.OfType<ParameterDialogContainer>().Single();
            container.NavigateTo(Defines.PdIdAdvancedMotorSetup);
            var button = Find<Button>(container.CurrentDialog, buttonName, candidate => candidate.Enabled);
            Answer(() => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty }), answers);
        }

        /// <summary>
        /// Once the report's use case has ended (its Close button enabled): hands the report on and closes it.
        /// </summary>
        private static bool Ended(Form form, Action<ReportWithProgressForm> report)
        {
            if (!(form is ReportWithProgressForm progress) || Find<Button>(form, "buttonClose", close => close.Enabled) == null)
            {
                return false;
            }

            report(progress);
            form.BeginInvoke((Action)form.Close);
            return true;
        }

        /// <summary>
        /// A program's process has its exe as its entry assembly, next to which the motor commissioning finds its
        /// calculation libraries; this domain, made by the test runner, has none until it executes one. A program
        /// that does nothing is written into the program's folder and executed once.
        /// </summary>
        private static void GiveDomainAnEntryAssembly()
        {
            if (Assembly.GetEntryAssembly() != null)
            {
                return;
            }

            var folder = AppDomain.CurrentDomain.BaseDirectory;
            var builder = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("ProgramEntry"), AssemblyBuilderAccess.Save, folder);
            var type = builder.DefineDynamicModule("ProgramEntry", "ProgramEntry.exe").DefineType("ProgramEntry", TypeAttributes.Public | TypeAttributes.Abstract | TypeAttributes.Sealed);
            var main = type.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
            main.GetILGenerator().Emit(OpCodes.Ret);
            type.CreateType();
            builder.SetEntryPoint(main);
            builder.Save("ProgramEntry.exe");
            AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(folder, "ProgramEntry.exe"));
        }
    }
}
