using System.Linq;
using System.Windows.Forms;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The i700 controller-settings tab (206) as the program shows it for a selected simulated i700.
    /// </summary>
    public partial class ProgramSession
    {
        /// <summary>
        /// Selects the tab of the given text for a simulated i700 (LDP/SimulatedI700.ldp); gives the
        /// modes its combo box offers, the one chosen, and the signal flow shown.
        /// </summary>
        public string[] I700ControllerSettings(string tabText)
        {
            mainForm.ShowAddInTabs(Parameters.SimulatedDrive.CreateOfPackage("SimulatedI700"));
            mainForm.AddInTabs.SelectedTab = mainForm.AddInTabs.TabPages.Cast<TabPage>().Single(page => page.Text == tabText);
            var tab = mainForm.AddInTabs.SelectedTab;
            var modes = (ComboBox)tab.Controls.Find("cbOperationMode", true).Single();
            var flow = tab.Controls.Find("actionPanel", true).Single().Controls.Cast<Control>().Single();
            return modes.Items.Cast<object>().Select(item => item.ToString())
                .Concat(new[] { "chosen: " + modes.SelectedItem, "flow: " + flow.Name, "named: " + flow.GetType().GetProperty("ControlName").GetValue(flow) }).ToArray();
        }
    }
}
