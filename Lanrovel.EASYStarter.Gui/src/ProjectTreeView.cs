using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.DeviceToolbox.DeviceViewModel;
using Lanrovel.Gui.DeviceTree.Properties;
using Lanrovel.Gui.DeviceTree.Rename;
using Lanrovel.Model.Device;
using Lanrovel.Model.Navigator;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.Device;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.EASYStarter.Gui
{
    /// <summary>
    /// The main window's project tree: the project's folders and devices, online and offline. It is the
    /// navigator's navigation control, so its selection is the program's selection. Its context menu offers the
    /// device tree's rename (072) for the selected device.
    /// </summary>
    public class ProjectTreeView : TreeView, INavigationControl
    {
        private readonly IProjectManager projectManager;
        private bool reloading;

        public ProjectTreeView(IProjectManager projectManager)
        {
            this.projectManager = projectManager;
            HideSelection = false;
            AfterSelect += (sender, e) => { if (!reloading) SelectionChanged?.Invoke(this, EventArgs.Empty); };
            projectManager.ProjectElementAdded += (sender, e) => ReloadOnOwnThread();
            projectManager.ProjectElementsRemoved += (sender, e) => ReloadOnOwnThread();
            SystemManager.GetService<IDeviceManager>().DeviceDisplayNameChanged += (sender, e) => ShowDisplayText(e.Device);
            // A right click selects the device it is on before the menu opens, so that the menu acts on it.
            MouseDown += (sender, e) => SelectedNode = e.Button == MouseButtons.Right ? GetNodeAt(e.Location) ?? SelectedNode : SelectedNode;
            var rename = new RenameCommand();
            var renameItem = new ToolStripMenuItem(Resources.Rename, null, (sender, e) => rename.Execute(null)) { Name = "rename" };
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Items.Add(renameItem);
            ContextMenuStrip.Opening += (sender, e) => renameItem.Enabled = rename.CanExecute(null);
        }

        public event EventHandler<EventArgs> SelectionChanged;

        public event EventHandler DisplayTextsChanged;

        public Lanrovel.Engineering.ReadOnlyCollection<IProjectElement> SelectedElements =>
            new Lanrovel.Engineering.ReadOnlyCollection<IProjectElement>(SelectedNode?.Tag is IProjectElement element ? new[] { element } : new IProjectElement[0]);

        /// <summary>
        /// A device shows as the device tree shows it (its name and type, as the display mode gives them), an unidentified
        /// device by its address, as 072's view model shows it; another element by its name.
        /// </summary>
        public string GetDisplayText(IProjectElement element) =>
            element is IDevice device ? SystemManager.GetService<IDeviceDisplayInfoProvider>().GetDeviceDisplayInfo(device).DisplayText
            : element is IUnidentifiedDevice unidentifiedDevice ? new UnidentifiedDevice(unidentifiedDevice).Text
            : element.DisplayName;

        public IList<IProjectElement> GetSortedElements(IProjectElement parent) => projectManager.GetElements(parent).ToList();

        public void SelectElements(IEnumerable<IProjectElement> elements)
        {
            var element = elements.FirstOrDefault();
            SelectedNode = element == null ? null : FindNode(Nodes, element);
        }

        /// <summary>
        /// Shows the current project's elements again, keeping the selection. The nodes the tree selects while its old
        /// nodes are cleared, which may stand for removed elements, are not handed on as the selection.
        /// </summary>
        public void Reload()
        {
            var selected = SelectedElements.FirstOrDefault();
            reloading = true;
            try
            {
                BeginUpdate();
                Nodes.Clear();
                if (projectManager.CurrentProject != null)
                {
                    AddNodes(Nodes, projectManager.CurrentProject);
                }

                ExpandAll();
                EndUpdate();
                SelectedNode = selected == null ? null : FindNode(Nodes, selected);
            }
            finally
            {
                reloading = false;
            }

            SelectionChanged?.Invoke(this, EventArgs.Empty);
            DisplayTextsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shows the device's new display text (its name read or written); the device manager may tell of it on
        /// the identification's thread.
        /// </summary>
        private void ShowDisplayText(IDevice device)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<IDevice>(ShowDisplayText), device);
                return;
            }

            var node = FindNode(Nodes, device);
            if (node != null)
            {
                node.Text = GetDisplayText(device);
                DisplayTextsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Reloads on the thread of the tree: the identification adds a device's modules to the project on its own thread.
        /// </summary>
        private void ReloadOnOwnThread()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)Reload);
            }
            else
            {
                Reload();
            }
        }

        private void AddNodes(TreeNodeCollection nodes, IProjectElement parent)
        {
            foreach (var element in GetSortedElements(parent))
            {
                var node = nodes.Add(GetDisplayText(element));
                node.Tag = element;
                AddNodes(node.Nodes, element);
            }
        }

        private static TreeNode FindNode(TreeNodeCollection nodes, IProjectElement element)
        {
            foreach (TreeNode node in nodes)
            {
                var found = node.Tag == element ? node : FindNode(node.Nodes, element);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
