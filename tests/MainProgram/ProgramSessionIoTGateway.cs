using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Implementations.IoTGateway;
using Lanrovel.Model.Device;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The IoT gateway tab (162) of an online device: a topic and its parameters.
    /// </summary>
    public partial class ProgramSession
    {
        /// <summary>
        /// Adds the simulation's device at the connection as Add online device does and, in its IoT gateway tab, adds a
        /// topic under "Topics" (Root Topic Add, its name given in the dialog), picks the parameters the tab's
        /// parameter list shows and adds them to the topic with the button between list and tree; the device is removed
        /// again afterwards.
        /// </summary>
        /// <returns>The topic's node text, the texts of its parameter nodes, then the client id the file keeps on the topic.</returns>
        public string[] AddOnlineDeviceAndAddTopicParameters(string connectionPath, string topic, params string[] parameterIds)
        {
            AddOnlineDevice(connectionPath);
            var device = (IDevice)SystemManager.GetService<INavigator>().SelectedElements.Single();
            try
            {
                var page = mainForm.AddInTabs.TabPages.Cast<TabPage>().Single(tab => tab.Text == "IoT gateway");
                mainForm.AddInTabs.SelectedTab = page;
                var tree = (TreeView)page.Controls.Find("treeViewConfiguration", true).Single();
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(node => node.Text == "Topics");
                Answer(((Button)page.Controls.Find("buttonRootTopicAdd", true).Single()).PerformClick, form =>
                {
                    form.Controls.OfType<TextBox>().Single().Text = topic;
                    return Click(form, form.AcceptButton);
                });
                var list = page.Controls.Find("parameterSelectionControl", true).Single().Controls.OfType<DataGridView>().Single();
                list.ClearSelection();
                // A user picks what the list shows.
                foreach (var row in list.Rows.Cast<DataGridViewRow>().Where(row => row.Displayed && parameterIds.Contains(row.Cells[0].Value)))
                {
                    row.Selected = true;
                }

                ((Button)page.Controls.Find("buttonRight", true).Single()).PerformClick();
                var topicNode = tree.SelectedNode;
                var clientId = IoTConfigurationData.GetInstance(device).IoTConfiguration.GetConfig(device.Id).Topics.Single().ClientId;
                return new[] { topicNode.Text }.Concat(topicNode.Nodes.Cast<TreeNode>().Select(node => node.Text)).Concat(new[] { clientId }).ToArray();
            }
            finally
            {
                SystemManager.GetService<IProjectManager>().Remove(device);
            }
        }
    }
}
