/*
 * Opens the ParameterSelectionForm directly on the simulated drive, without a host window, and
 * steers it by finding its child controls by name. The first test uses the open-ended mode. It
 * checks the offered list, when OK is enabled, that repeated moves add nothing, and the order of
 * the result. The second test uses four fixed positions and checks that parameters moved one by
 * one fill them in order.
 */
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.CommonDialogs;
using Lanrovel.Gui.ParameterList;
using Lanrovel.Services.Parameter;
using Lanrovel.Tests.Parameters;
using Xunit;

namespace Lanrovel.Tests.GuiCommon
{
    /// <summary>
    /// The parameter selection dialog lists a device's parameters from the parameter layer and
    /// returns the ones the user moves into its selection.
    /// </summary>
    [Collection("SystemManager")]
    public class ParameterSelectionFormTests
    {
        /// <summary>
        /// Searches all descendants by name. Single throws if there is no such control or more than
        /// one, so a renamed or duplicated control fails the test at once.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        [Fact]
        public void UserDefinedSelectionListsTheDeviceParametersAndReturnsTheChosenOnesInCodeOrder()
        {
            var device = SimulatedDrive.Create();
            var parameters = SystemManager.GetService<IParameterManager>().GetParameters(device).ToList();
            using (var form = new ParameterSelectionForm())
            {
                // As the upload of chosen parameters opens it: no list given, any number of parameters.
                form.Initialize(device, 0, null, "Upload", false, false, true);
                form.Show();
                var offered = Find<ParameterSelectionControl>(form, "parameterSelection").Controls.OfType<DataGridView>().Single();
                // Column 1 of the offered grid shows display names, and every parameter of the
                // device must appear in the parameter manager's order.
                Assert.Equal(parameters.Select(p => p.DisplayName), offered.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[1].Value));
                // OK stays disabled while the selection is empty.
                Assert.False(Find<Button>(form, "buttonOK").Enabled);

                foreach (DataGridViewRow row in offered.Rows)
                {
                    // C12 comes before C11 in this test, but the result below must be in code
                    // order, not in this order.
                    row.Selected = (string)row.Cells[0].Value == "C12:0" || (string)row.Cells[0].Value == "C11:0";
                }

                Find<Button>(form, "buttonRight").PerformClick();
                // Moving them again adds nothing: a parameter stands once in the selection.
                offered.Rows.Cast<DataGridViewRow>().First(row => (string)row.Cells[0].Value == "C11:0").Selected = true;
                Find<Button>(form, "buttonRight").PerformClick();

                // After the moves, the selection control reports no selected parameters.
                Assert.Empty(Find<ParameterSelectionControl>(form, "parameterSelection").SelectedParameters);
                Assert.True(Find<Button>(form, "buttonOK").Enabled);
                var chosen = form.ParameterConfiguration;
                // The keys are one-based positions: C11 takes 1 and C12 takes 2. The second move
                // added no third entry.
                Assert.Equal(new[] { 1, 2 }, chosen.Keys);
                Assert.Equal(new[] { "C11:0", "C12:0" }, chosen.Values.Select(p => p.Id.IdString));
            }
        }

        [Fact]
        public void FixedSelectionTakesTheParametersOfADeviceDescribedByCodes()
        {
            var device = SimulatedDrive.Create();
            using (var form = new ParameterSelectionForm())
            {
                // Four fixed positions, as a mapping opens it.
                form.Initialize(device, 4, null, "Mapping");
                form.Show();
                var offered = Find<ParameterSelectionControl>(form, "parameterSelection").Controls.OfType<DataGridView>().Single();
                foreach (var code in new[] { "C11:0", "C12:0" })
                {
                    offered.ClearSelection();
                    // Each code is selected alone and moved on its own, so the fixed positions
                    // fill one at a time.
                    offered.Rows.Cast<DataGridViewRow>().First(row => (string)row.Cells[0].Value == code).Selected = true;
                    Find<Button>(form, "buttonRight").PerformClick();
                }

                // Only the two filled positions appear among the values, although four positions
                // were given.
                Assert.Equal(new[] { "C11:0", "C12:0" }, form.ParameterConfiguration.Values.Select(p => p.Id.IdString));
            }
        }
    }
}
