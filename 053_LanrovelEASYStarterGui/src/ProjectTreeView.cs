using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Navigator;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.EASYStarter.Gui
{
    /// <summary>
    /// The main window's project tree: the project's folders and devices, online and offline. It is the
    /// navigator's navigation control, so its selection is the program's selection.
    /// </summary>
    public class ProjectTreeView : TreeView, INavigationControl
    {
        private readonly IProjectManager projectManager;

        public ProjectTreeView(IProjectManager projectManager)
        {
            this.projectManager = projectManager;
            HideSelection = false;
            AfterSelect += (sender, e) => SelectionChanged?.Invoke(this, EventArgs.Empty);
            projectManager.ProjectElementAdded += (sender, e) => ReloadOnOwnThread();
            projectManager.ProjectElementsRemoved += (sender, e) => ReloadOnOwnThread();
        }

        public event EventHandler<EventArgs> SelectionChanged;

        public event EventHandler DisplayTextsChanged;

        public Lanrovel.Engineering.ReadOnlyCollection<IProjectElement> SelectedElements =>
            new Lanrovel.Engineering.ReadOnlyCollection<IProjectElement>(SelectedNode?.Tag is IProjectElement element ? new[] { element } : new IProjectElement[0]);

        /// <summary>
        /// A device shows as the device tree shows it (its name and type, as the display mode gives them); another element by its name.
        /// </summary>
        public string GetDisplayText(IProjectElement element) =>
            element is IDevice device ? SystemManager.GetService<IDeviceDisplayInfoProvider>().GetDeviceDisplayInfo(device).DisplayText : element.DisplayName;

        public IList<IProjectElement> GetSortedElements(IProjectElement parent) => projectManager.GetElements(parent).ToList();

        public void SelectElements(IEnumerable<IProjectElement> elements)
        {
            var element = elements.FirstOrDefault();
            SelectedNode = element == null ? null : FindNode(Nodes, element);
        }

        /// <summary>
        /// Shows the current project's elements again, keeping the selection.
        /// </summary>
        public void Reload()
        {
            var selected = SelectedElements.FirstOrDefault();
            BeginUpdate();
            Nodes.Clear();
            if (projectManager.CurrentProject != null)
            {
                AddNodes(Nodes, projectManager.CurrentProject);
            }

            ExpandAll();
            EndUpdate();
            if (selected != null)
            {
                SelectedNode = FindNode(Nodes, selected);
            }

            DisplayTextsChanged?.Invoke(this, EventArgs.Empty);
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
