using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.Navigator;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The Information tab of a device found online but not identified.
    /// </summary>
    public partial class ProgramSession
    {
        /// <summary>
        /// Adds the simulation's connection at the address as Add online device does, and opens the Information tab of
        /// the unidentified device it selects; the device is removed again afterwards.
        /// </summary>
        /// <returns>The device's text in the tree, then the texts its Information tab shows.</returns>
        public string[] AddUnidentifiedDeviceAndReadInformation(string connectionPath)
        {
            AddOnlineDevice(connectionPath);
            var unidentifiedDevice = (IUnidentifiedDevice)SystemManager.GetService<INavigator>().SelectedElements.Single();
            try
            {
                var page = mainForm.AddInTabs.TabPages.Cast<TabPage>().Single(tab => tab.Text == "Information");
                mainForm.AddInTabs.SelectedTab = page;
                var texts = page.Controls.Find("panelSectionContainer", true).Single().Controls.Cast<Control>().Select(control => control.Text);
                return new[] { mainForm.ProjectTree.SelectedNode.Text }.Concat(texts).ToArray();
            }
            finally
            {
                SystemManager.GetService<IApplicationLogic>().RemoveUnidentifiedDevice(unidentifiedDevice);
            }
        }
    }
}
