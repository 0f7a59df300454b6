/*
 * Hosts the parameter set changeover dialog in a ParameterDialogContainer on a shown form and
 * works it the way a user would. Open builds the container and Loaded waits for the grid to be
 * ready. The tests call Loaded again after every change before reading cells. Texts reads the four
 * set values of a row, and Value reads objects on the device through the parameter manager, apart
 * from the grid. The tests cover choosing a parameter for an empty position, a save that fails,
 * copying between sets, and locking by write protection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.CommonDialogs;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterList;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.WriteAccessProtection;
using Lanrovel.Services.Parameter;
using Lanrovel.SystemFacade.WriteAccessProtection;
using Xunit;

namespace Lanrovel.Tests.GuiCommon
{
    /// <summary>
    /// The parameter set changeover dialog in its container: the 32 positions with the parameters
    /// they select and their four value sets, edited through the parameter selection dialog,
    /// copied from set to set and locked by the device's write protection.
    /// </summary>
    [Collection("SystemManager")]
    public class ParameterSetChangeoverTests
    {
        /// <summary>
        /// All tests share this manager to read and write the device's objects directly.
        /// </summary>
        private readonly IParameterManager manager = SystemManager.GetService<IParameterManager>();

        /// <summary>
        /// Builds the container with the changeover dialog as its only description, then shows that
        /// dialog, so CurrentDialog is the control the tests work on. The caller disposes the
        /// container.
        /// </summary>
        private static ParameterDialogContainer Open(IDevice device, Form form)
        {
            var container = new ParameterDialogContainer { Dock = DockStyle.Fill };
            form.Controls.Add(container);
            form.Show();
            container.Initialize(device, null, new List<ParameterDialogDescription>
            {
                new ParameterDialogDescription("PdIdParameterSetChangeover", "Parameter set changeover", typeof(ParameterSetChangeoverControl)),
            });
            container.OnShowAddInControl();
            return container;
        }

        private static DataGridView Loaded(ParameterDialogContainer container)
        {
            var grid = FieldbusDrive.Find<DataGridView>(container.CurrentDialog, "grid");
            // The grid counts as ready when it has 32 rows, one per position, and its
            // ParameterSetGridControl parent has stopped loading.
            FieldbusDrive.WaitFor(() => grid.Rows.Count == 32 && !((ParameterSetGridControl)grid.Parent).IsDataLoading);
            return grid;
        }

        private static IEnumerable<string> Texts(DataGridViewRow row)
        {
            // The set cells start at EditColumnStartIndex and hold IParameterValue objects. Their
            // ValueText gives the values as shown, for example 11 to 14 in row 0.
            return row.Cells.Cast<DataGridViewCell>().Skip(ParameterSetChangeoverController.EditColumnStartIndex).Select(cell => ((IParameterValue)cell.Value).ValueText);
        }

        private object Value(IDevice device, int index, int subIndex)
        {
            // Reads the current value of index:subindex on the device, bypassing the grid.
            return this.manager.Read(this.manager.GetParameter(device, new IndexId(index, subIndex))).ParameterValue.Value;
        }

        [Fact]
        public void ChangeoverShowsThePositionsAndTakesTheParametersChosenForThem()
        {
            var device = FieldbusDrive.Create();
            using (FieldbusDrive.OnTestThread())
            using (var form = new Form())
            using (var container = Open(device, form))
            {
                var grid = Loaded(container);
                // Column 1 holds the id of the selected parameter and column 3 its name.
                Assert.Equal(new object[] { "I6040:0", "Controlword" }, new[] { grid.Rows[0].Cells[1].Value, grid.Rows[0].Cells[3].Value });
                Assert.Equal(new[] { "11", "12", "13", "14" }, Texts(grid.Rows[0]));
                Assert.Equal("I60FF:0", grid.Rows[1].Cells[1].Value);
                // Row 2, position 3, selects no parameter yet, so it is read-only.
                Assert.True(grid.Rows[2].ReadOnly);

                // The first toolbar item of the dialog opens the parameter selection.
                var edit = container.CurrentDialog.ToolStripItems.First();
                FieldbusDrive.AnswerDialog<ParameterSelectionForm>(() => edit.PerformClick(), dialog =>
                {
                    var offered = FieldbusDrive.Find<ParameterSelectionControl>(dialog, "parameterSelection").Controls.OfType<DataGridView>().Single();
                    // Only the writable parameters outside the table itself and the communication objects are offered.
                    Assert.Equal(new[] { "I6040:0", "I6041:0", "I60FF:0" }, offered.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells[0].Value).OrderBy(id => id));
                    offered.ClearSelection();
                    offered.Rows.Cast<DataGridViewRow>().Single(row => (string)row.Cells[0].Value == "I6041:0").Selected = true;
                    var selected = FieldbusDrive.Find<DataGridView>(dialog, "grid");
                    // Mono's grid gives its first displayed cell only once it is set.
                    selected.FirstDisplayedCell = selected.Rows[0].Cells[0];
                    FieldbusDrive.Find<Button>(dialog, "buttonRight").PerformClick();
                    FieldbusDrive.Find<Button>(dialog, "buttonOK").PerformClick();
                });

                grid = Loaded(container);
                // The chosen parameter goes into the first free position, which is row 2.
                Assert.Equal("I6041:0", grid.Rows[2].Cells[1].Value);
                // The selector of position 3 at 0x4041:3 holds the index in its top 16 bits and
                // the subindex in the next byte, so 0x6041, sub 0, gives 0x60410000.
                Assert.Equal(0x60410000u, this.Value(device, 0x4041, 3));
                // Offline, the four sets of the new position take the parameter's value.
                Assert.Equal(new[] { "0", "0", "0", "0" }, Texts(grid.Rows[2]));
                // Reading 0x4045:3 on the device shows the value was written, not only displayed.
                Assert.Equal(0, this.Value(device, 0x4045, 3));
            }
        }

        [Fact]
        public void ChangeoverTellsTheUserWhenTheChosenParameterCannotBeSaved()
        {
            // Offline, the sets take the parameter's value, which does not fit their signed 32 bits.
            var device = FieldbusDrive.Create(FieldbusDrive.Record(0x2000, "Counter", FieldbusDrive.Entry(1, "Count", "UNSIGNED_32", uint.MaxValue)));
            using (FieldbusDrive.OnTestThread())
            using (var form = new Form())
            using (var container = Open(device, form))
            using (var timer = new Timer { Interval = 100 })
            {
                Loaded(container);
                string shown = null;
                timer.Tick += (sender, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.Visible && open.Text == "ERROR");
                    if (box != null)
                    {
                        timer.Stop();
                        shown = box.Text;
                        box.Close();
                    }
                };
                timer.Start();
                var edit = container.CurrentDialog.ToolStripItems.First();
                FieldbusDrive.AnswerDialog<ParameterSelectionForm>(() => edit.PerformClick(), dialog =>
                {
                    var offered = FieldbusDrive.Find<ParameterSelectionControl>(dialog, "parameterSelection").Controls.OfType<DataGridView>().Single();
                    offered.ClearSelection();
                    // I2000:1 is the counter entry. Its value of uint.MaxValue cannot be stored in
                    // the signed sets.
                    offered.Rows.Cast<DataGridViewRow>().Single(row => (string)row.Cells[0].Value == "I2000:1").Selected = true;
                    var selected = FieldbusDrive.Find<DataGridView>(dialog, "grid");
                    selected.FirstDisplayedCell = selected.Rows[0].Cells[0];
                    FieldbusDrive.Find<Button>(dialog, "buttonRight").PerformClick();
                    FieldbusDrive.Find<Button>(dialog, "buttonOK").PerformClick();
                });

                // The wait for the reload lets the failed save finish before the checks.
                Loaded(container);
                Assert.Equal("ERROR", shown);
                // The selector at 0x4041:3 stays 0, so the failed save left position 3 without a
                // parameter.
                Assert.Equal(0u, this.Value(device, 0x4041, 3));
            }
        }

        [Fact]
        public void CopyTakesTheValuesOfOneSetIntoAnother()
        {
            var device = FieldbusDrive.Create();
            // Position 4 selects the statusword, after the empty position 3.
            this.manager.Write(this.manager.CreateParameterValue(this.manager.GetParameter(device, new IndexId(0x4041, 4)), 0x60410000u));
            // 7 is the active value that the second copy must bring into set 2 for position 4.
            this.manager.Write(this.manager.CreateParameterValue(this.manager.GetParameter(device, new IndexId(0x6041, 0)), (ushort)7));
            using (FieldbusDrive.OnTestThread())
            using (var form = new Form())
            using (var container = Open(device, form))
            {
                Loaded(container);
                // The third toolbar item opens CopyValuesFrom.
                var copy = container.CurrentDialog.ToolStripItems.ElementAt(2);
                FieldbusDrive.AnswerDialog<CopyValuesFrom>(() => copy.PerformClick(), dialog =>
                {
                    // The combo indices come from the dialog's enums, so the test follows the
                    // order of their members.
                    FieldbusDrive.Find<ComboBox>(dialog, "comboBoxSource").SelectedIndex = (int)CopyValuesFrom.SourceValues.Value1;
                    FieldbusDrive.Find<ComboBox>(dialog, "comboBoxTarget").SelectedIndex = (int)CopyValuesFrom.TargetValues.Value3;
                    FieldbusDrive.Find<Button>(dialog, "buttonOK").PerformClick();
                });

                var grid = Loaded(container);
                // Set 3 of row 0 now holds 11, the value from set 1.
                Assert.Equal(new[] { "11", "12", "11", "14" }, Texts(grid.Rows[0]));
                // 0x4044:32 is read on the device after set 1 was copied into set 3, and it gives
                // 321.
                Assert.Equal(321, this.Value(device, 0x4044, 32));

                // The active values go to the positions that select a parameter; the empty one keeps its value.
                FieldbusDrive.AnswerDialog<CopyValuesFrom>(() => copy.PerformClick(), dialog =>
                {
                    FieldbusDrive.Find<ComboBox>(dialog, "comboBoxSource").SelectedIndex = (int)CopyValuesFrom.SourceValues.ActiveValue;
                    FieldbusDrive.Find<ComboBox>(dialog, "comboBoxTarget").SelectedIndex = (int)CopyValuesFrom.TargetValues.Value2;
                    FieldbusDrive.Find<Button>(dialog, "buttonOK").PerformClick();
                });

                Loaded(container);
                // 0x4043:3 keeps 32 because position 3 selects nothing. 0x4043:4 takes 7, the
                // statusword's value written before the dialog opened.
                Assert.Equal(new object[] { 32, 7 }, new[] { this.Value(device, 0x4043, 3), this.Value(device, 0x4043, 4) });
            }
        }

        [Fact]
        public void WriteProtectionLocksTheTable()
        {
            var device = FieldbusDrive.Create();
            var protection = SystemManager.GetService<IWriteAccessProtectionNotification>();
            using (FieldbusDrive.OnTestThread())
            using (var form = new Form())
            using (var container = Open(device, form))
            {
                var grid = Loaded(container);
                var edit = container.CurrentDialog.ToolStripItems.First();
                var cell = grid.Rows[0].Cells[ParameterSetChangeoverController.EditColumnStartIndex];
                Assert.True(edit.Enabled);
                // Without protection, the value cells use the offline value colour.
                Assert.Equal(Colors.OfflineValue, cell.Style.BackColor);

                // The notification takes effect at once: the checks that follow do not wait.
                protection.NotifyWriteProtectionStateChanged(device, WriteProtectionState.ChangeAndDownloadLocked);
                Assert.False(edit.Enabled);
                Assert.Equal(Colors.OfflineReadOnlyValue, cell.Style.BackColor);
                grid.CurrentCell = cell;
                // BeginEdit returns false because the cell is read-only while the device is
                // locked.
                Assert.False(grid.BeginEdit(false));

                // Lifting the protection restores both the button and the colour.
                protection.NotifyWriteProtectionStateChanged(device, WriteProtectionState.NotProtected);
                Assert.True(edit.Enabled);
                Assert.Equal(Colors.OfflineValue, cell.Style.BackColor);
            }
        }
    }
}
