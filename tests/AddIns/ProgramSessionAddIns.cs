using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lanrovel.Implementations.IoTGateway;
using Lanrovel.Model.AddInManagement;
using Lanrovel.IoTGateway.Contracts.ConfigurationModel;
using Lanrovel.Model.Device;
using Lanrovel.Tests.Parameters;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The add-ins' tabs of the shipped simulated drive in the main program: the drive is shown as the
    /// program shows a selected element, and a tab is opened as the user opens it.
    /// </summary>
    public partial class ProgramSession
    {
        private IDevice simulatedDrive;

        private IDevice SimulatedDrive => simulatedDrive ?? (simulatedDrive = Parameters.SimulatedDrive.Create());

        public string[] ShowSimulatedDriveTabs()
        {
            mainForm.ShowAddInTabs(SimulatedDrive);
            return mainForm.AddInTabs.TabPages.Cast<TabPage>().Select(page => page.Text).ToArray();
        }

        /// <summary>
        /// Opens the tab and gives the texts of its tree's nodes, depth first.
        /// </summary>
        public string[] OpenTabTree(string tab)
        {
            ShowSimulatedDriveTabs();
            mainForm.AddInTabs.SelectedTab = mainForm.AddInTabs.TabPages.Cast<TabPage>().Single(page => page.Text == tab);
            var tree = Find<TreeView>(mainForm.AddInTabs.SelectedTab);
            return tree.Nodes.Cast<TreeNode>().SelectMany(Flatten).Select(node => node.Text).ToArray();
        }

        /// <summary>
        /// On the IoT-gateway page: adds a topic with the drive's parameter C11 and sets the client id, saves the configuration
        /// to the file, clears it and loads the file back; gives whether the edit counted as a change.
        /// </summary>
        public bool EditSaveAndLoadIoTConfiguration(string file)
        {
            OpenTabTree("IoT gateway");
            var configuration = IoTConfigurationData.GetInstance(SimulatedDrive).IoTConfiguration;
            var topic = new GatewayTopicNode { Name = "Drive" };
            topic.Parameters.Add(new TopicParameterNode { ParameterId = "C11:0", Name = "Speed" });
            configuration.GetConfig(SimulatedDrive.Id).AddTopic(topic);
            configuration.GetConfig(SimulatedDrive.Id).ClientId = "Drive1";
            var modified = configuration.IsModified();
            configuration.Save(file);
            configuration.Clear();
            configuration.Load(file);
            return modified && !configuration.IsModified();
        }

        /// <summary>
        /// On the IoT-gateway page, opens a file of one topic each for devices of another type, as Open does, and answers
        /// the question for each in turn; gives the texts of the page's tree.
        /// </summary>
        public string[] OpenIoTConfigurationOfOtherDevices(string file, params string[] answers)
        {
            OpenTabTree("IoT gateway");
            var other = new IoTConfiguration();
            for (var i = 0; i < answers.Length; i++)
            {
                var device = other.GetConfig("Other" + i);
                device.Device.Description.Device.LanrovelSoftwareIdentification.EncodedType = "Other";
                device.AddTopic(new GatewayTopicNode { Name = "Topic" + i });
            }

            other.Save(file);
            var page = mainForm.AddInTabs.SelectedTab.Controls.Find("treeViewConfiguration", true).Single().Parent;
            while (!(page is IAddInControl))
            {
                page = page.Parent;
            }

            IoTConfigurationData.GetInstance(SimulatedDrive).IoTConfiguration.Load(file);
            Answer(() => page.GetType().GetMethod("LoadConfig", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { SimulatedDrive }),
                answers.Select(answer => (Func<Form, bool>)(form => AnswerQuestion(form, answer, title => { }))).ToArray());
            var tree = Find<TreeView>(mainForm.AddInTabs.SelectedTab);
            var texts = tree.Nodes.Cast<TreeNode>().SelectMany(Flatten).Select(node => node.Text).ToArray();
            IoTConfigurationData.GetInstance(SimulatedDrive).IoTConfiguration.Clear();
            return texts;
        }

        /// <summary>
        /// On the IoT-gateway page, whose configuration keeps the client id: selects the device node, enters its client id
        /// box, types another id, presses Escape and leaves the box; gives the box's text and the id the configuration keeps.
        /// </summary>
        public string[] EscapeIoTClientIdEdit(string clientId)
        {
            OpenTabTree("IoT gateway");
            var configuration = IoTConfigurationData.GetInstance(SimulatedDrive).IoTConfiguration.GetConfig(SimulatedDrive.Id);
            configuration.ClientId = clientId;
            var tree = Find<TreeView>(mainForm.AddInTabs.SelectedTab);
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            tree.SelectedNode = tree.Nodes[0];
            var box = (TextBox)mainForm.AddInTabs.SelectedTab.Controls.Find("textBoxDeviceClientId", true).Single();
            typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
            box.Text = "Other";
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyEventArgs(Keys.Escape) });
            typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
            return new[] { box.Text, configuration.ClientId };
        }

        /// <summary>
        /// Opens the tab and gives the value its first parameter control shows, once shown; nothing where the tab cuts
        /// the value box off.
        /// </summary>
        public string OpenTabParameterValue(string tab)
        {
            ShowSimulatedDriveTabs();
            mainForm.AddInTabs.SelectedTab = mainForm.AddInTabs.TabPages.Cast<TabPage>().Single(page => page.Text == tab);
            var value = Find<TextBox>(Find<Lanrovel.Gui.ParameterToolbox.ParameterControl>(mainForm.AddInTabs.SelectedTab));
            for (var i = 0; i < 50 && string.IsNullOrEmpty(value.Text); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }

            for (Control shown = value; shown != mainForm.AddInTabs.SelectedTab; shown = shown.Parent)
            {
                if (!shown.Parent.ClientRectangle.Contains(shown.Bounds))
                {
                    return string.Empty;
                }
            }

            return value.Text;
        }

        private static System.Collections.Generic.IEnumerable<TreeNode> Flatten(TreeNode node) =>
            new[] { node }.Concat(node.Nodes.Cast<TreeNode>().SelectMany(Flatten));

        private static T Find<T>(Control control) where T : Control =>
            control as T ?? control.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(found => found != null);
    }
}
