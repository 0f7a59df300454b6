using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterMenu;
using Lanrovel.Services.ParameterMenu;

namespace Lanrovel.Gui.ParameterList
{
    /// <summary>
    /// A device's parameter menu (<see cref="IParameterMenu"/>) as a tree: selecting a menu raises
    /// <see cref="SelectedItemChanging"/> before and <see cref="SelectedItemChanged"/> after, and each menu remembers the
    /// parameter that was current in it.
    /// </summary>
    public class ParameterMenuTreeControl : UserControl
    {
        private readonly TreeView tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        private readonly Dictionary<IMenuDescription, ParameterId> currentParameters = new Dictionary<IMenuDescription, ParameterId>();

        public ParameterMenuTreeControl()
        {
            Controls.Add(tree);
            tree.BeforeSelect += (sender, e) => SelectedItemChanging?.Invoke(this, EventArgs.Empty);
            tree.AfterSelect += (sender, e) => SelectedItemChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler SelectedItemChanging;

        public event EventHandler SelectedItemChanged;

        /// <summary>
        /// The selected menu, or null.
        /// </summary>
        public IMenuDescription SelectedItem => tree.SelectedNode?.Tag as IMenuDescription;

        /// <summary>
        /// Shows the device's menus and selects the first.
        /// </summary>
        public void Initialize(IDevice device)
        {
            tree.Nodes.Clear();
            currentParameters.Clear();
            var root = SystemManager.GetService<IParameterMenu>().GetParameterMenu(device);
            if (root == null)
            {
                return;
            }

            foreach (var menu in root.SubMenus)
            {
                tree.Nodes.Add(CreateNode(menu));
            }

            tree.SelectedNode = tree.Nodes.Count > 0 ? tree.Nodes[0] : null;
        }

        public void SetCurrentParameter(IMenuDescription menu, ParameterId parameterId)
        {
            currentParameters[menu] = parameterId;
        }

        /// <summary>
        /// The parameter last current in the menu, or null.
        /// </summary>
        public ParameterId GetCurrentParameter(IMenuDescription menu)
        {
            return currentParameters.TryGetValue(menu, out var parameterId) ? parameterId : null;
        }

        /// <summary>
        /// The menu's path from the top menu, its texts joined by " / ", after the device's name where asked.
        /// </summary>
        public string GetHierarchyName(IDevice device, IMenuDescription menu, bool withDeviceName)
        {
            var names = new List<string>();
            for (var node = Find(tree.Nodes, menu); node != null; node = node.Parent)
            {
                names.Insert(0, node.Text);
            }

            if (names.Count == 0)
            {
                names.Add(menu.Text);
            }

            if (withDeviceName && device != null)
            {
                names.Insert(0, device.DisplayName);
            }

            return string.Join(" / ", names);
        }

        private static TreeNode CreateNode(IMenuDescription menu)
        {
            var node = new TreeNode(menu.Text) { Tag = menu };
            foreach (var subMenu in menu.SubMenus)
            {
                node.Nodes.Add(CreateNode(subMenu));
            }

            return node;
        }

        private static TreeNode Find(TreeNodeCollection nodes, IMenuDescription menu)
        {
            foreach (TreeNode node in nodes)
            {
                var found = node.Tag == menu ? node : Find(node.Nodes, menu);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
