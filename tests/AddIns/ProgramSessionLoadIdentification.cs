using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.Navigator;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>The load identification add-in (188) in the main program, for the simulated drive described as a 9400 HighLine.</summary>
    public partial class ProgramSession
    {
        /// <summary>
        /// Whether the device gets the add-in's tab (it needs the add-on installed), then, behind that check, the page the
        /// add-in gives for its own description, shown as a tab shows it: its type and the identification device its manager drives.
        /// </summary>
        public string[] ShowLoadIdentificationPage(string encodedType, string firmware)
        {
            var tabs = SelectDeviceAndListTabs(encodedType, firmware);
            var device = SystemManager.GetService<INavigator>().SelectedDevices.Single();
            var addInManager = SystemManager.GetService<IAddInManager>();
            var addIn = addInManager.AddIns.Single(a => a.GetType().FullName == "LoadIdentificationAddIn.AddIn.AddIn");
            var page = addIn.GetControl(addInManager.CreateAddInControlDescription(addIn, "LoadIdentification_AddIn", "Load identification", 10000), device);
            using (var form = new Form())
            {
                form.Controls.Add(page.AddInControl);
                form.Show();
                page.OnShowAddInControl();
                var manager = page.GetType().GetField("IdentManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
                var identificationDevice = manager.GetType().GetProperty("Device").GetValue(manager);
                page.OnHideAddInControl();
                return new[] { tabs.Any(tab => tab.StartsWith("Load identification")).ToString(), page.GetType().Name, identificationDevice.GetType().Name };
            }
        }
    }
}
