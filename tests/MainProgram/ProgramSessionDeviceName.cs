using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The device's name in the project tree and its rename from the tree's context menu.
    /// </summary>
    public partial class ProgramSession
    {
        /// <summary>
        /// Adds the simulation's device at the connection as Add online device does, renames it through the project
        /// tree's context menu (its rename dialog answered with the new name) and reads the name back from the device;
        /// the device is given its name again and removed afterwards.
        /// </summary>
        /// <returns>The device's text in the tree once added and once renamed, and the name the device gives back.</returns>
        public string[] AddOnlineDeviceAndRename(string connectionPath, string newName)
        {
            AddOnlineDevice(connectionPath);
            var device = (IDevice)SystemManager.GetService<INavigator>().SelectedElements.Single();
            var tree = mainForm.ProjectTree;
            var shown = tree.SelectedNode.Text;
            var deviceManager = SystemManager.GetService<IDeviceManager>();
            var name = deviceManager.GetDeviceName(device);
            try
            {
                Answer(() =>
                {
                    tree.ContextMenuStrip.Show(tree, tree.SelectedNode.Bounds.Location);
                    tree.ContextMenuStrip.Items["rename"].PerformClick();
                }, form =>
                {
                    form.Controls["name"].Text = newName;
                    return Click(form, form.AcceptButton);
                });
                var parameter = deviceManager.GetDeviceNameParameter(device);
                var readBack = SystemManager.GetService<IParameterManager>().Read(parameter, ParameterValueDataSource.Device);
                return new[] { shown, tree.SelectedNode.Text, readBack.ParameterValue?.Value as string };
            }
            finally
            {
                // The simulated device keeps its name for the other tests.
                deviceManager.SetDeviceName(device, name);
                SystemManager.GetService<IProjectManager>().Remove(device);
            }
        }
    }
}
