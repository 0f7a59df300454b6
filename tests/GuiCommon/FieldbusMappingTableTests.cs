/*
 * Drives the fieldbus mapping table on a shown form against a FieldbusDrive device, and reads the
 * written mapping entries back through IParameterManager. Each test calls Initialize and waits for
 * the Edit button to become enabled before reading the grid. It then clicks Edit and answers the
 * ParameterSelectionForm through FieldbusDrive.AnswerDialog. The first test checks the rows shown
 * and the entries written to 0x1600. The second makes the write fail and catches the error box
 * with a timer.
 */
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.CommonDialogs;
using Lanrovel.Gui.ParameterList;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Xunit;

namespace Lanrovel.Tests.GuiCommon
{
    /// <summary>
    /// The fieldbus mapping table shows a device's PDO mapping object and edits it through the
    /// parameter selection dialog.
    /// </summary>
    [Collection("SystemManager")]
    public class FieldbusMappingTableTests
    {
        [Fact]
        public void MappingTableShowsTheMappedParametersAndWritesTheEditedMapping()
        {
            // With no arguments, Create gives a device whose mapping at 0x1600 holds the
            // controlword and the target velocity, as the first assertions show.
            var device = FieldbusDrive.Create();
            var manager = SystemManager.GetService<IParameterManager>();
            // The using blocks dispose in reverse order, so the table and the form are gone before
            // the OnTestThread scope ends.
            using (FieldbusDrive.OnTestThread())
            using (var form = new Form())
            using (var table = new FieldbusMappingTableControl { Dock = DockStyle.Fill, Title = "RPDO1" })
            {
                form.Controls.Add(table);
                form.Show();
                // The mapping object is addressed at subindex 0. Four positions give the four rows
                // asserted below, and the last two of them are empty.
                table.Initialize(device, new IndexId(0x1600, 0), 4, 64, PdoType.Receive);
                var grid = FieldbusDrive.Find<DataGridView>(table, "grid");
                var edit = FieldbusDrive.Find<Button>(table, "buttonEdit");
                // The grid is read only after Edit is enabled, and the same wait follows the
                // dialog further down.
                FieldbusDrive.WaitFor(() => edit.Enabled);
                Assert.Equal(new object[] { "I6040:0 Controlword", "I60FF:0 Target velocity", string.Empty, string.Empty }, grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value));
                // Column 3 holds each mapped entry's bit length: 16 for the controlword and 32 for
                // the target velocity. The two empty rows are not checked.
                Assert.Equal(new object[] { 16, 32 }, grid.Rows.Cast<DataGridViewRow>().Take(2).Select(row => row.Cells[3].Value));

                // The controlword is taken out of the mapping and the statusword put in; the target
                // velocity moves up to the first entry.
                FieldbusDrive.AnswerDialog<ParameterSelectionForm>(() => edit.PerformClick(), dialog =>
                {
                    var selected = FieldbusDrive.Find<DataGridView>(dialog, "grid");
                    // The dialog's own grid lists the current mapping by id in column 1, with the
                    // two unused positions empty.
                    Assert.Equal(new object[] { "I6040:0", "I60FF:0", string.Empty, string.Empty }, selected.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[1].Value));
                    selected.ClearSelection();
                    selected.Rows[0].Selected = true;
                    // Left takes the selected controlword out of the mapping, so the target
                    // velocity becomes the first entry.
                    FieldbusDrive.Find<Button>(dialog, "buttonLeft").PerformClick();
                    var offered = FieldbusDrive.Find<ParameterSelectionControl>(dialog, "parameterSelection").Controls.OfType<DataGridView>().Single();
                    // The offered ids are sorted before the comparison, so the test does not
                    // depend on the order the control lists them in.
                    Assert.Equal(new[] { "I6040:0", "I6041:0", "I60FF:0" }, offered.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells[0].Value).OrderBy(id => id));
                    offered.ClearSelection();
                    offered.Rows.Cast<DataGridViewRow>().Single(row => (string)row.Cells[0].Value == "I6041:0").Selected = true;
                    // Mono's grid gives its first displayed cell only once it is set, as the
                    // desktop grid gives it from the start.
                    selected.FirstDisplayedCell = selected.Rows[0].Cells[0];
                    FieldbusDrive.Find<Button>(dialog, "buttonRight").PerformClick();
                    FieldbusDrive.Find<Button>(dialog, "buttonOK").PerformClick();
                });

                FieldbusDrive.WaitFor(() => edit.Enabled);
                Assert.Equal(new object[] { "I60FF:0 Target velocity", "I6041:0 Statusword", string.Empty, string.Empty }, grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value));
                // Each entry is written as index << 16 | subindex << 8 | bit length. 0x60FF0020 is
                // 0x60FF, sub 0, 32 bits, now in subindex 1. 0x60410010 below is 0x6041, sub 0, 16
                // bits, in subindex 2.
                Assert.Equal(0x60FF0020u, manager.Read(manager.GetParameter(device, new IndexId(0x1600, 1))).ParameterValue.Value);
                Assert.Equal(0x60410010u, manager.Read(manager.GetParameter(device, new IndexId(0x1600, 2))).ParameterValue.Value);
            }
        }

        [Fact]
        public void MappingTableTellsTheUserWhenTheEditedMappingCannotBeWritten()
        {
            // A mapping object whose entries read back as signed numbers, not as the unsigned ones written.
            var device = FieldbusDrive.Create(FieldbusDrive.Record(0x1601, "RPDO2 mapping", string.Concat(Enumerable.Range(1, 4).Select(sub => FieldbusDrive.Entry(sub, "Mapping entry " + sub, "INTEGER_32", 0)))));
            using (FieldbusDrive.OnTestThread())
            using (var form = new Form())
            using (var table = new FieldbusMappingTableControl { Dock = DockStyle.Fill, Title = "RPDO2" })
            using (var timer = new Timer { Interval = 100 })
            {
                form.Controls.Add(table);
                form.Show();
                table.Initialize(device, new IndexId(0x1601, 0), 4, 64, PdoType.Receive);
                var edit = FieldbusDrive.Find<Button>(table, "buttonEdit");
                FieldbusDrive.WaitFor(() => edit.Enabled);
                string shown = null;
                timer.Tick += (sender, e) =>
                {
                    // The box is found among the open forms by being visible and by its caption.
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.Visible && open.Text == "Error");
                    if (box != null)
                    {
                        // The timer is stopped first so a later tick cannot act on the box again
                        // while it closes.
                        timer.Stop();
                        shown = box.Text;
                        box.Close();
                    }
                };
                timer.Start();
                FieldbusDrive.AnswerDialog<ParameterSelectionForm>(() => edit.PerformClick(), dialog =>
                {
                    var offered = FieldbusDrive.Find<ParameterSelectionControl>(dialog, "parameterSelection").Controls.OfType<DataGridView>().Single();
                    offered.ClearSelection();
                    // Moving the target velocity into the mapping changes it, so OK starts the
                    // write that fails.
                    offered.Rows.Cast<DataGridViewRow>().Single(row => (string)row.Cells[0].Value == "I60FF:0").Selected = true;
                    FieldbusDrive.Find<Button>(dialog, "buttonRight").PerformClick();
                    FieldbusDrive.Find<Button>(dialog, "buttonOK").PerformClick();
                });

                // shown stays null unless the timer found the box, so this also fails when no
                // error was shown.
                Assert.Equal("Error", shown);
            }
        }
    }
}
