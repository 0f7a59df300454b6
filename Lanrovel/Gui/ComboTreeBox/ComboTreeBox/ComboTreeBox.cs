namespace Lanrovel.Gui.ComboTreeBox.ComboTreeBox
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A drop-down box whose list is a tree: the box shows the selected node (or its path, with
    /// <see cref="ShowPath"/>); its button opens the tree, where a click on a node selects it.
    /// </summary>
    public class ComboTreeBox : UserControl
    {
        private readonly TextBox textBox = new TextBox { ReadOnly = true, Dock = DockStyle.Fill, BackColor = SystemColors.Window };
        private readonly Button dropDownButton = new Button { Text = "\u25BC", Dock = DockStyle.Right, Width = 20 };
        private readonly TreeView treeView = new TreeView { HideSelection = false, BorderStyle = BorderStyle.None };
        private readonly ToolStripDropDown dropDown = new ToolStripDropDown { Padding = Padding.Empty };
        private ComboTreeNode selectedNode;
        private bool expandAll;

        public ComboTreeBox()
        {
            Nodes = new ComboTreeNodeCollection(null);
            Controls.Add(textBox);
            Controls.Add(dropDownButton);
            dropDown.Items.Add(new ToolStripControlHost(treeView) { Padding = Padding.Empty, AutoSize = false });
            dropDownButton.Click += (sender, e) => ShowDropDown();
            treeView.NodeMouseClick += (sender, e) =>
            {
                SelectedNode = e.Node.Tag as ComboTreeNode;
                dropDown.Close();
            };
        }

        /// <summary>Raised when another node is selected.</summary>
        public event EventHandler SelectedNodeChanged;

        public ComboTreeNodeCollection Nodes { get; }

        /// <summary>Whether the box shows the selected node's path rather than its text alone.</summary>
        public bool ShowPath { get; set; }

        public string PathSeparator { get; set; } = "\\";

        public int DropDownHeight { get; set; } = 300;

        public ComboTreeNode SelectedNode
        {
            get => selectedNode;
            set
            {
                if (selectedNode == value)
                {
                    return;
                }

                selectedNode = value;
                textBox.Text = value == null ? string.Empty : ShowPath ? value.GetPath(PathSeparator) : value.Text;
                SelectedNodeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Shows every node of the tree expanded when it drops down.</summary>
        public void ExpandAll()
        {
            expandAll = true;
        }

        private void ShowDropDown()
        {
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            AddTreeNodes(treeView.Nodes, Nodes);
            if (expandAll)
            {
                treeView.ExpandAll();
            }

            treeView.EndUpdate();
            dropDown.Items[0].Size = new Size(Width, DropDownHeight);
            dropDown.Show(this, 0, Height);
        }

        private void AddTreeNodes(TreeNodeCollection treeNodes, ComboTreeNodeCollection nodes)
        {
            foreach (var node in nodes)
            {
                var treeNode = treeNodes.Add(node.Name, node.Text);
                treeNode.Tag = node;
                if (node == selectedNode)
                {
                    treeView.SelectedNode = treeNode;
                }

                AddTreeNodes(treeNode.Nodes, node.Nodes);
            }
        }
    }
}
