/*
 * Builds a motor package from the inline catalogue description, installs it in the module
 * repository and drives the preset-values wizard on a simulated drive, from choosing that motor to
 * writing its parameter values. The wizard's workers post back to a context that the test thread
 * drains itself, so each step can be awaited without a message loop of its own. The wizard runs
 * twice, the second time with an offline-value handler that throws, and then the drive's two codes
 * are read back. The package is removed whether the test passes or not.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.MotorAndEncoder;
using Lanrovel.Model.Packages;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Motor;
using Lanrovel.Services.Packages;
using Lanrovel.Services.Parameter;
using Lanrovel.Tests.Parameters;
using LanrovelDocumentPackage;
using Xunit;

namespace Lanrovel.Tests.Motor
{
    /// <summary>
    /// xUnit runs tests of one collection one after another, so these tests never use the shared
    /// SystemManager services at the same time.
    /// </summary>
    [Collection("SystemManager")]
    public class PresetValuesWizardTests
    {
        /// <summary>
        /// A catalogue motor whose values for the simulated drive's motor data partition set the
        /// acceleration time and the operating mode.
        /// </summary>
        private const string MotorLxd = @"<?xml version=""1.0"" encoding=""utf-8""?>
<LXD SchemaVersion=""1.0"" Lang=""en-US"">
  <Motor>
    <MotorIdentity LanrovelMotorIdC86=""4711"" UserMotor=""false""><VendorName><![CDATA[Lanrovel]]></VendorName><ProductName><![CDATA[Test motor 0.75 kW]]></ProductName></MotorIdentity>
    <MotorDataSet>
      <Partition Name=""Allgemeine Daten"">
        <Item Name=""Schaltung"" Value=""Stern"" Unit="""" /><Item Name=""cos phi"" Value=""0.8"" Unit="""" /><Item Name=""IN"" Value=""1.9"" Unit=""A"" />
        <Item Name=""fN"" Value=""50"" Unit=""Hz"" /><Item Name=""PN"" Value=""0.75"" Unit=""kW"" /><Item Name=""nN"" Value=""1400"" Unit=""rpm"" /><Item Name=""UN"" Value=""400"" Unit=""V"" />
      </Partition>
      <Partition Name=""Zusätzliche Motordaten""><Item Name=""Iso.Cl."" Value=""F"" Unit="""" /><Item Name=""Motor Type"" Value=""ASM"" Unit="""" /></Partition>
    </MotorDataSet>
    <ParameterValueSet>
      <Partition Name=""SimulatedDrive"">
        <Category Name=""MotorData""><CodeSetting Number=""11"" SubCode=""0"" Value=""2.5"" /><CodeSetting Number=""12"" SubCode=""0"" Value=""1"" /></Category>
      </Partition>
    </ParameterValueSet>
  </Motor>
</LXD>";

        private static T Find<T>(Control form, string name) where T : Control
        {
            // The search goes through all nested controls, and Single fails the test if the name
            // is missing or appears more than once.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Stands for the wizard's UI thread: what its workers post back runs here, in order.
        /// </summary>
        private sealed class UiThreadContext : SynchronizationContext
        {
            /// <summary>
            /// The queue is concurrent because worker threads call Post while WaitFor empties it on
            /// the test thread.
            /// </summary>
            private readonly ConcurrentQueue<Tuple<SendOrPostCallback, object>> posted = new ConcurrentQueue<Tuple<SendOrPostCallback, object>>();

            /// <summary>
            /// Post only queues the callback, so it runs later on the thread that calls WaitFor, in
            /// posting order. Send is not overridden, so the base class runs those callbacks at
            /// once on the calling thread.
            /// </summary>
            public override void Post(SendOrPostCallback callback, object state)
            {
                this.posted.Enqueue(Tuple.Create(callback, state));
            }

            public void WaitFor(Func<bool> condition)
            {
                // The loop allows at most 600 rounds of 50 ms, about 30 s of sleeping, and the
                // condition is checked before every round.
                for (var i = 0; i < 600 && !condition(); i++)
                {
                    Tuple<SendOrPostCallback, object> item;
                    // Draining runs every queued callback, including any that a callback posts
                    // while the queue is being drained.
                    while (this.posted.TryDequeue(out item))
                    {
                        item.Item1(item.Item2);
                    }

                    // DoEvents handles pending window messages, so the form can act on what the
                    // callbacks changed before the condition is checked again.
                    Application.DoEvents();
                    Thread.Sleep(50);
                }

                // On a timeout this assertion fails the test, so the test never goes on against a
                // wizard that is in the wrong step.
                Assert.True(condition());
            }
        }

        [Fact]
        public void WizardWritesThePresetValuesOfTheMotorChosenFromTheCatalogue()
        {
            // A GUID in "N" format gives each run a folder of its own under the temp path.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "PresetValuesWizardTests", Guid.NewGuid().ToString("N"))).FullName;
            var lxdPath = Path.Combine(folder, "TestMotor.lxd");
            File.WriteAllText(lxdPath, MotorLxd);
            var ldpPath = Path.Combine(folder, "TestMotor.ldp");
            var ldp = new LDP();
            ldp.Create(ldpPath, "LDP/Motor");
            ldp.AddMainDocumentFile(lxdPath);
            // Close comes before Import, which reads the package from the file.
            ldp.Close();

            var packageManager = SystemManager.GetService<IPackageManager>();
            var repository = SystemManager.GetService<IModuleRepository>();
            var package = packageManager.CreatePackage();
            Assert.Equal(ImportResult.ImportComplete, packageManager.Import(package, new FileInfo(ldpPath)).Result);
            package.Manifest.InstallStrategyName = "StandardStrategy";
            // A null result from InstallPackage is taken as success. The strategy name has to be
            // set before this call.
            Assert.Null(repository.InstallPackage(package, "PresetValuesWizardTests"));
            try
            {
                // The description index is loaded after the install, so the new motor is in the
                // index the wizard lists.
                SystemManager.GetService<IMotorDescriptionManager>().LoadDescriptionIndex();
                var device = SimulatedDrive.Create();
                var parameterManager = SystemManager.GetService<IParameterManager>();

                var events = SystemManager.GetService<IParameterManagerEvents>();
                // The handler throws on every offline value change. It is attached only for the
                // second pass.
                EventHandler<ParameterResultEventArgs> failing = (sender, args) => { throw new IOException("The device does not answer."); };
                // Mono's own UI context posts to the thread that first made one, which a test thread
                // need not be; the wizard's workers report to this one instead.
                var testContext = SynchronizationContext.Current;
                var ui = new UiThreadContext();
                SynchronizationContext.SetSynchronizationContext(ui);
                // With AutoInstall off, creating the wizard's controls does not replace the
                // context set just above with a Windows Forms one.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                try
                {
                    // A write that throws on the worker, as one to a device that stops answering does,
                    // ends the writes: the wizard then tells of errors, not of success.
                    foreach (var fails in new[] { false, true })
                    {
                        if (fails)
                        {
                            events.ParameterOfflineValueChanged += failing;
                        }

                        using (var wizard = new WizardWithPresetValuesForm())
                        {
                            wizard.Initialize(device);
                            wizard.Show();
                            var motors = Find<DataGridView>(wizard, "dgvMotors");
                            ui.WaitFor(() => Find<Panel>(wizard, "panelStepSelectMotor").Visible);
                            // Column 1 holds the product name and column 0 holds 4711, the
                            // LanrovelMotorIdC86 attribute of the inline description.
                            var row = motors.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == "Test motor 0.75 kW");
                            Assert.Equal(4711, row.Cells[0].Value);
                            motors.ClearSelection();
                            // The selection is cleared first, so Next sees only this row as
                            // chosen.
                            row.Selected = true;

                            Find<Button>(wizard, "btnSelectMotorNext").PerformClick();
                            var values = Find<DataGridView>(wizard, "dgvMotorParameters").Rows.Cast<DataGridViewRow>().ToList();
                            // The preset grid lists codes 11 and 12 in the order of the
                            // description's MotorData category.
                            Assert.Equal(new object[] { 11, 12 }, values.Select(r => r.Cells[0].Value));

                            Find<Button>(wizard, "btnPresetValuesNext").PerformClick();
                            // The writes run on a worker, so the test waits for the completion
                            // panel through the posted callbacks.
                            ui.WaitFor(() => Find<Panel>(wizard, "panelCompleted").Visible);
                            // The protocol names this parameter in both passes, including the pass
                            // whose writes fail.
                            Assert.Contains("Acceleration time", Find<RichTextBox>(wizard, "rtbxProtocol").Text);
                            Assert.Equal(fails ? "The operation has finished with errors." : "The operation has been completed successfully.", Find<Label>(wizard, "lblCompleted").Text);
                        }
                    }
                }
                finally
                {
                    // Removing a handler that was never attached does nothing, so this line is
                    // harmless if the loop stops early.
                    events.ParameterOfflineValueChanged -= failing;
                    WindowsFormsSynchronizationContext.AutoInstall = true;
                    // The test runner's own context is put back even if a wizard pass fails.
                    SynchronizationContext.SetSynchronizationContext(testContext);
                }

                // The values are read after both passes. Code 11 holds 2.5, and code 12 goes
                // through Convert.ToInt32 so the test does not depend on the numeric type the
                // value is stored in.
                Assert.Equal(2.5, parameterManager.Read(parameterManager.GetParameter(device, new CodeId(11, 0))).ParameterValue.Value);
                Assert.Equal(1, Convert.ToInt32(parameterManager.Read(parameterManager.GetParameter(device, new CodeId(12, 0))).ParameterValue.Value));
            }
            finally
            {
                // The package is removed even when an assertion above fails, so other tests do not
                // see the test motor in the repository.
                repository.RemovePackage(package.Manifest);
            }
        }
    }
}
