using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.Navigator;
using LoadIdentificationAddIn.Devices;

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

        /// <summary>
        /// Inhibits the simulation's 9400 ("Device 9400", which takes a command but never echoes it in its check
        /// parameter) through the add-in's identification device.
        /// </summary>
        /// <returns>The type of the exception the inhibit ends with, or "hangs" when it has not ended after 30 s.</returns>
        public string InhibitSimulated9400ThroughLoadIdentification()
        {
            AddOnlineDeviceAndListTabs("Device 9400");
            return WithSelectedDevice(device =>
            {
                var inhibit = Task.Run(() => new IdentificationDevice9400(device).SetControllerInhibit(true));
                try
                {
                    return inhibit.Wait(30000) ? "confirmed" : "hangs";
                }
                catch (AggregateException e)
                {
                    return e.InnerException.GetType().Name;
                }
            });
        }
    }
}
