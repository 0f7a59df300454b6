using System;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.Navigator;
using Lanrovel.Tests.Parameters;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The parameter list (114) and user menu (120) tabs of the selected device in the main program.
    /// </summary>
    public partial class ProgramSession
    {
        /// <summary>
        /// Selects the simulated drive, gives it a device add-in with a user menu (codes 13 and 11) and shows its tabs
        /// again, each selected in turn.
        /// </summary>
        /// <returns>Each tab as "tab text: type of its control".</returns>
        public string[] SelectDeviceWithUserMenuAndListTabs()
        {
            SelectDeviceAndListTabs("SIMDRV");
            var device = SystemManager.GetService<INavigator>().SelectedElements.OfType<IDevice>().Single();
            SystemManager.FunctionStrategyManager.RegisterFunctionStrategyFactory(new UserMenuDeviceAddIn(device));
            mainForm.ShowAddInTabs(device);
            return mainForm.AddInTabs.TabPages.Cast<TabPage>().ToArray().Select(page =>
            {
                mainForm.AddInTabs.SelectedTab = page;
                return page.Text + ": " + page.Controls.Cast<Control>().FirstOrDefault()?.GetType().Name;
            }).ToArray();
        }

        /// <summary>
        /// Asks the add-in of the selected device's tab for its control, as the main window does when the tab is opened.
        /// </summary>
        /// <returns>The type of the control, or of the exception that stopped its creation.</returns>
        public string GetSelectedDeviceTabControl(string tab)
        {
            var device = SystemManager.GetService<INavigator>().SelectedElements.OfType<IDevice>().Single();
            var description = SystemManager.GetService<IAddInManager>().GetAddInControlDescriptions(device).Single(d => d.Text == tab);
            try
            {
                return description.AddIn.GetControl(description, device).GetType().Name;
            }
            catch (Exception e)
            {
                return e.GetType().Name + ": " + e.Message;
            }
        }
    }
}
