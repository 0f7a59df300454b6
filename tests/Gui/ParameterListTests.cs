/*
 * Drives a FavoritesParListController against a plain DataGridView in the steps its list control
 * takes: create the columns, add one row per parameter tagged with that parameter, then initialize
 * each row. Read results, write results and write protection are then pushed in through the
 * controller's notify and refresh calls. Their effect is read back from cell colours and stored
 * values.
 */
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.ParameterList;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Lanrovel.Tests.Parameters;
using Xunit;

namespace Lanrovel.Tests.Gui
{
    /// <summary>
    /// A parameter-list controller fills a grid with the simulated drive's parameters the way the
    /// list control does, and shows their read and write results and the device's write protection.
    /// </summary>
    [Collection("SystemManager")]
    public class ParameterListTests
    {
        [Fact]
        public void ControllerShowsTheDeviceParametersAndTheirResults()
        {
            var manager = SystemManager.GetService<IParameterManager>();
            // Ordering by IdString fixes the row order that the name assertion expects; row 0 is
            // the acceleration time.
            var parameters = manager.GetParameters(SimulatedDrive.Create()).OrderBy(p => p.Id.IdString).ToList();
            var controller = new FavoritesParListController(false);
            using (var grid = new DataGridView { AllowUserToAddRows = false })
            {
                controller.CreateColumns(grid);
                grid.Rows.AddRange(parameters.Select(p => new DataGridViewRow { Tag = p }).ToArray());
                foreach (DataGridViewRow row in grid.Rows)
                {
                    controller.InitializeRow(row, (IParameter)row.Tag);
                }

                // Column 3 holds the display name; in this order the eight user menu rows come
                // between the software version and the status of the device command.
                Assert.Equal(new[] { "Acceleration time", "Operating mode", "Device name", "Control word", "Device command", "Application state", "Device type", "Software version" }.Concat(Enumerable.Repeat("User menu", 8)).Concat(new[] { "Status of the device command" }),
                    grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[3].Value));
                var acceleration = grid.Rows[0];
                var cell = acceleration.Cells[controller.EditColumnIndex];
                // Only the edit column accepts edits; the name column does not.
                Assert.True(controller.IsEditAllowed(cell));
                Assert.False(controller.IsEditAllowed(acceleration.Cells[3]));

                var read = manager.Read(parameters[0]);
                // The read result is stored on the row, and its value is stored on the edit cell.
                controller.NotifyParameterResult(acceleration, read);
                Assert.Same(read.ParameterValue, controller.GetParameterValue(cell));
                Assert.Same(read, controller.GetParameterResult(acceleration));
                Assert.Equal(Colors.OfflineValue, cell.Style.BackColor);
                // The search texts include the parameter's id in the form C11:0.
                Assert.Contains("C11:0", controller.GetSearchTexts(parameters[0]));

                // A write-protected device's values are not edited.
                controller.RefreshGrid(grid, true);
                Assert.False(controller.IsEditAllowed(cell));
                Assert.Equal(Colors.OfflineReadOnlyValue, cell.Style.BackColor);
                // Passing false lifts the protection again, so the cell is editable once more.
                controller.RefreshGrid(grid, false);
                Assert.True(controller.IsEditAllowed(cell));

                // 1000 is above the acceleration time's limits, so the drive refuses it. The cell
                // takes the write-error colour and the value stays at its initial 5.0.
                var refused = manager.CreateParameterValue(parameters[0], 1000.0);
                // The start of the write is announced before its result, the order the controller
                // receives them in.
                controller.NotifyStartWrite(cell, refused);
                controller.NotifyWriteResult(cell, manager.Write(refused));
                Assert.Equal(Colors.WriteError, cell.Style.BackColor);
                Assert.Equal(5.0, manager.Read(parameters[0]).ParameterValue.Value);
            }
        }
    }
}
