/*
 * Builds simulated fieldbus drives from object descriptions and opens the i500 add-in's settings
 * container, or a bare Modbus mapping table, on them inside a `FieldbusDrive.OnTestThread` scope.
 * The controls are driven as a user would drive them: values are typed into text boxes and
 * committed with Enter, and the result is then read back through the parameter manager. Most steps
 * poll with `FieldbusDrive.WaitFor`, because a control fills in after it is shown. The Modbus test
 * watches with a timer for the error box the save raises and closes it.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.EtherCat;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.Modbus;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Lanrovel.Tests.AddIns;
using Lanrovel.Tests.GuiCommon;
using Xunit;

namespace Lanrovel.Tests.ParameterDialogs
{
    /// <summary>
    /// The fieldbus page of an i500's settings tab (the i500 add-in with 019's tree), on an i500
    /// whose encoded type tells EtherCAT (T at its eighth place): its receive mapping 0x24E0 and
    /// an EtherCAT setting (0x2361 sub 4).
    /// </summary>
    [Collection("SystemManager")]
    public class Devicei500FieldbusTests
    {
        private readonly IParameterManager manager = SystemManager.GetService<IParameterManager>();

        [Fact]
        public void EtherCatPageShowsTheMappingAndWritesASetting()
        {
            // Subs 1 and 2 of the receive mapping hold the two entries the grid's first two rows
            // are checked against, and the other fourteen are zero. Sub 4 of 0x2361 starts at 5,
            // which the page must show before the test types a new value.
            var device = FieldbusDrive.Create(
                FieldbusDrive.Record(0x24E0, "RPDO1 mapping", string.Concat(Enumerable.Range(1, 16).Select(sub => FieldbusDrive.Entry(sub, "Mapping entry " + sub, "UNSIGNED_32", sub == 1 ? 0x60400010u : sub == 2 ? 0x60FF0020u : 0u))))
                + FieldbusDrive.Record(0x2361, "EtherCAT settings", FieldbusDrive.Entry(4, "Setting 4", "UNSIGNED_16", 5)),
                "i500_00T1");
            var addIn = DeviceAddInTests.LoadAddIn("Lanrovel.AddIn.Devicei500");
            // `Single` fails the test if the add-in offers no settings description of that name,
            // or more than one.
            var settings = addIn.GetControlDescriptions(device).Single(description => description.SystemName == "Lanrovel.i500.Settings");
            using (FieldbusDrive.OnTestThread())
            using (var form = new Form())
            using (var container = (ParameterDialogContainer)addIn.GetControl(settings, device))
            {
                // The container is docked into a form and shown before navigating, so the page is
                // created inside a live window.
                container.Dock = DockStyle.Fill;
                form.Controls.Add(container);
                form.Show();
                // `NavigateTo` returns false when the id is not in the container's tree.
                Assert.True(container.NavigateTo(Defines.PdIdFieldbusSetup));
                var page = Assert.IsType<EtherCatControl>(container.CurrentDialog);
                container.OnShowAddInControl();

                var grid = FieldbusDrive.Find<DataGridView>(page, "grid");
                // The wait also checks row 1's text, because 16 empty rows can exist before the
                // mapping entries are read.
                FieldbusDrive.WaitFor(() => grid.Rows.Count == 16 && "I60FF:0 Target velocity".Equals(grid.Rows[1].Cells[0].Value));
                Assert.Equal("I6040:0 Controlword", grid.Rows[0].Cells[0].Value);

                var setting = FieldbusDrive.Find<ParameterControl>(page, "parCtrl2361Sub4");
                var parameter = this.manager.GetParameter(device, new IndexId(0x2361, 4));
                // Waiting for the stored 5 ensures the entry is made after the control has loaded
                // its value.
                FieldbusDrive.WaitFor(() => setting.ValueText == "5");
                var box = (TextBox)setting.Controls.Find("textBoxValue", false).Single();
                box.Text = "7";
                // `OnKeyDown` is protected, so reflection raises it with Enter on the box,
                // standing in for a keystroke that commits the typed text.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
                // `Convert.ToInt32` allows for a stored value of another integer type, such as the
                // UNSIGNED_16 setting.
                FieldbusDrive.WaitFor(() => 7.Equals(System.Convert.ToInt32(this.manager.Read(parameter).ParameterValue.Value)));
                // Pairs with the earlier `OnShowAddInControl` call before the usings dispose the
                // container.
                container.OnHideAddInControl();
            }
        }

        /// <summary>
        /// The Modbus mapping table on a drive whose mapping object 0x232B describes 23 of its 24
        /// entries: saving a mapping cannot read the last entry, which the user is told.
        /// </summary>
        [Fact]
        public void ModbusMappingTableTellsAMappingItCannotWrite()
        {
            // The 24 registers against only 23 mapping entries are what make the save fail on the
            // last entry.
            var device = FieldbusDrive.Create(
                FieldbusDrive.Record(0x232C, "Modbus registers", string.Concat(Enumerable.Range(1, 24).Select(sub => FieldbusDrive.Entry(sub, "Register " + sub, "UNSIGNED_16", sub))))
                + FieldbusDrive.Record(0x232B, "Modbus mapping", string.Concat(Enumerable.Range(1, 23).Select(sub => FieldbusDrive.Entry(sub, "Mapping " + sub, "UNSIGNED_32", 0u)))));
            var shown = false;
            using (FieldbusDrive.OnTestThread())
            using (var table = new ModbusMappingTableControl())
            using (var timer = new Timer { Interval = 100 })
            {
                // `MappedParameters` is read only after `Initialize` has given the table its
                // device.
                table.Initialize(device);
                var mapping = table.MappedParameters;
                mapping[1] = this.manager.GetParameter(device, new IndexId(0x6041, 0));
                // The timer runs on this thread every 100 ms, so it can find the error box while
                // the assignment is showing it. It stops itself, records the sighting and closes
                // the box.
                timer.Tick += (sender, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Visible && form.Text == "Parameter error");
                    if (box != null)
                    {
                        timer.Stop();
                        shown = true;
                        box.Close();
                    }
                };
                // Started before the assignment, because the assignment is where the box appears.
                timer.Start();
                table.MappedParameters = mapping;
            }

            // Checked after disposal. It is false if the assignment returned without ever showing
            // a "Parameter error" form.
            Assert.True(shown);
        }
    }
}
