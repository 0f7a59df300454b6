using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using LanrovelDocumentPackage;
using Xunit;

namespace Lanrovel.Tests.GuiCommon
{
    /// <summary>
    /// A drive described by index objects: controlword, target velocity and statusword for process
    /// data, its first receive PDO mapping (0x1600: controlword and target velocity mapped) and the
    /// parameter set changeover table (0x4041 positions 1..32, 0x4042..0x4045 its four value sets;
    /// position 1 selects the controlword, position 2 the target velocity).
    /// </summary>
    internal static class FieldbusDrive
    {
        /// <summary>
        /// Creates the drive; the objects given (see <see cref="Record"/>) are described beside its own,
        /// under the encoded type given.
        /// </summary>
        public static IDevice Create(string objects = "", string encodedType = "FIELDBUSDRIVE")
        {
            // The program sets its language at start; the shared fixture leaves cultures alone.
            if (CultureManager.Language == null)
            {
                CultureManager.Language = CultureInfo.GetCultureInfo("en-US");
            }

            var lxd = new StringBuilder();
            lxd.Append(@"<?xml version=""1.0"" encoding=""utf-8""?>
<LXD SchemaVersion=""1.0"" Lang=""en-US"">
  <DescriptionInfo DocumentVersion=""1.0.0.0"" Creation=""2026-12-13T00:00:00"" PDBID=""FIELDBUSDRIVE"" />
  <Device CatalogContentType=""Inverter"">
    <Identity>
      <VendorName><![CDATA[Lanrovel]]></VendorName><DeviceFamily><![CDATA[Inverter]]></DeviceFamily><ProductFamily><![CDATA[i900]]></ProductFamily>
      <ProductName><![CDATA[Fieldbus drive]]></ProductName><ProductRevision><![CDATA[1.0]]></ProductRevision>
      <LanrovelSoftwareIdentification EncodedType=""" + encodedType + @""" Version=""01.00.00.00"" />
    </Identity>
    <ObjectList>");
            lxd.Append(Record(0x1600, "RPDO1 mapping", string.Concat(Enumerable.Range(1, 4).Select(sub => Entry(sub, "Mapping entry " + sub, "UNSIGNED_32", sub == 1 ? 0x60400010u : sub == 2 ? 0x60FF0020u : 0u)))));
            lxd.Append(Record(0x4041, "Parameter set changeover", string.Concat(Enumerable.Range(1, 32).Select(sub => Entry(sub, "Position " + sub, "UNSIGNED_32", sub == 1 ? 0x60400000u : sub == 2 ? 0x60FF0000u : 0u)))));
            for (int set = 1; set <= 4; set++)
            {
                lxd.Append(Record(0x4041 + set, "Value set " + set, string.Concat(Enumerable.Range(1, 32).Select(sub => Entry(sub, "Value " + sub, "INTEGER_32", sub * 10 + set)))));
            }

            lxd.Append(Mappable(0x6040, "Controlword", "UNSIGNED_16", string.Empty));
            lxd.Append(Mappable(0x6041, "Statusword", "UNSIGNED_16", @" MappingRestrictions=""TransmitOnly"""));
            lxd.Append(Mappable(0x60FF, "Target velocity", "INTEGER_32", string.Empty));
            lxd.Append(objects);
            lxd.Append(@"
    </ObjectList>
  </Device>
</LXD>");

            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "FieldbusDrive", Guid.NewGuid().ToString("N"))).FullName;
            var lxdPath = Path.Combine(folder, "FieldbusDrive.lxd");
            File.WriteAllText(lxdPath, lxd.ToString());
            var ldpPath = Path.Combine(folder, "FieldbusDrive.ldp");
            var ldp = new LDP();
            ldp.Create(ldpPath, "LDP/Device");
            ldp.AddMainDocumentFile(lxdPath);
            ldp.Close();
            ldp = new LDP();
            ldp.Open(ldpPath, FileAccess.Read);
            var description = SystemManager.GetService<ILxdDescriptionManager>().CreateDeviceDescription(ldp);
            ldp.Close();
            return SystemManager.GetService<IDeviceManager>().CreateDevice(description);
        }

        /// <summary>
        /// Runs the modal dialog of type T that the action opens through the answer given.
        /// </summary>
        public static void AnswerDialog<T>(Action action, Action<T> answer) where T : Form
        {
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    var dialog = Application.OpenForms.OfType<T>().FirstOrDefault(form => form.Visible);
                    if (dialog != null)
                    {
                        timer.Stop();
                        answer(dialog);
                    }
                };
                timer.Start();
                action();
            }
        }

        /// <summary>
        /// Runs the test on a UI context of its own: what the controls' background reads post back
        /// runs in <see cref="WaitFor"/>. Mono's own context posts to the thread that first made
        /// one, which the test's thread need not be.
        /// </summary>
        public static IDisposable OnTestThread()
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(Posted);
            WindowsFormsSynchronizationContext.AutoInstall = false;
            return new Restore(() =>
            {
                WindowsFormsSynchronizationContext.AutoInstall = true;
                SynchronizationContext.SetSynchronizationContext(previous);
            });
        }

        /// <summary>
        /// Lets the controls' background reads report back until the condition holds.
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            for (var i = 0; i < 200 && !condition(); i++)
            {
                Action call;
                while (Posted.Calls.TryDequeue(out call))
                {
                    call();
                }

                Application.DoEvents();
                Thread.Sleep(50);
            }

            Assert.True(condition());
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static readonly PostedCalls Posted = new PostedCalls();

        private sealed class PostedCalls : SynchronizationContext
        {
            public readonly ConcurrentQueue<Action> Calls = new ConcurrentQueue<Action>();

            public override void Post(SendOrPostCallback callback, object state)
            {
                this.Calls.Enqueue(() => callback(state));
            }
        }

        private sealed class Restore : IDisposable
        {
            private readonly Action restore;

            public Restore(Action restore)
            {
                this.restore = restore;
            }

            public void Dispose()
            {
                this.restore();
            }
        }

        internal static string Record(int index, string name, string entries)
        {
            return string.Format(CultureInfo.InvariantCulture, @"
      <Object Index=""{0}""><Name><![CDATA[{1}]]></Name><Default Value=""0"" /><SubObjectRecord>{2}</SubObjectRecord></Object>", index, name, entries);
        }

        internal static string Entry(int subIndex, string name, string dataType, object defaultValue)
        {
            return string.Format(CultureInfo.InvariantCulture, @"
        <SubObject SubIndex=""{0}""><Name><![CDATA[{1}]]></Name><DataType Value=""{2}"" /><ParameterType Value=""LinearValue"" /><Default Value=""{3}"" /><ObjectAttributes AccessRead=""true"" AccessWrite=""true"" /></SubObject>", subIndex, name, dataType, defaultValue);
        }

        private static string Mappable(int index, string name, string dataType, string restriction)
        {
            return string.Format(CultureInfo.InvariantCulture, @"
      <Object Index=""{0}""><Name><![CDATA[{1}]]></Name><DataType Value=""{2}"" /><ParameterType Value=""LinearValue"" /><Default Value=""0"" /><ObjectAttributes AccessRead=""true"" AccessWrite=""true"" PDOMapping=""true""{3} /></Object>", index, name, dataType, restriction);
        }
    }
}
