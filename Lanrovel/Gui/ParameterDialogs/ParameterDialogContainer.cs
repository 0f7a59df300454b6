/*
 * Hosts one device's parameter dialogs: a tree on the left lists their descriptions, and the panel
 * beside it shows the dialog of the selected node. Initialize must run first; it sets the device,
 * subscribes to write-protection changes and builds the tree, selecting the first node. A dialog
 * is created from its description's type on first selection, initialized with the device and this
 * container, and cached until disposal. The host's show and hide calls are tracked, so the current
 * dialog receives OnShow or OnHide only while the container is shown, including when the selection
 * moves.
 */
namespace Lanrovel.Gui.ParameterDialogs
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Lanrovel.Model.AddInManagement;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.WriteAccessProtection;
    using Lanrovel.Services.WriteAccessProtection;

    /// <summary>
    /// Shows a tree of parameter dialogs for one device and, beside it, the selected dialog.
    /// </summary>
    public class ParameterDialogContainer : UserControl, IParameterDialogContainer, IAddInControl
    {
        private readonly TreeView treeView;
        private readonly Panel dialogPanel;
        /// <summary>
        /// Keyed by description instance: each dialog is created once, kept when another is
        /// selected, and disposed with the container.
        /// </summary>
        private readonly Dictionary<IParameterDialogDescription, ParameterDialogBase> dialogs = new Dictionary<IParameterDialogDescription, ParameterDialogBase>();
        /// <summary>
        /// True between OnShowAddInControl and OnHideAddInControl; it decides whether switching
        /// dialogs sends OnHide and OnShow.
        /// </summary>
        private bool shown;

        public ParameterDialogContainer()
        {
            this.dialogPanel = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            // With HideSelection off, the selected node stays highlighted while the tree has no
            // focus.
            this.treeView = new TreeView { Dock = DockStyle.Left, Width = 220, HideSelection = false };
            // Selecting a node shows its dialog; a node without a description tag shows nothing.
            this.treeView.AfterSelect += (sender, e) => this.ShowDialog(e.Node?.Tag as IParameterDialogDescription);
            this.Controls.Add(this.dialogPanel);
            // The tree is added after the fill panel, so it docks first on the left and the panel
            // takes the rest.
            this.Controls.Add(this.treeView);
        }

        public IDevice Device { get; private set; }

        public IAddInControlDescription AddInControlDescription { get; private set; }

        public Control AddInControl => this;

        /// <summary>
        /// Read from the service on every call, so it reflects the device's current state.
        /// </summary>
        public WriteProtectionState WriteProtectionState => SystemManager.GetService<IWriteAccessProtectionManager>().GetWriteAccessProtectionState(this.Device);

        /// <summary>
        /// Gets the dialog shown now.
        /// </summary>
        public ParameterDialogBase CurrentDialog { get; private set; }

        /// <summary>
        /// Gets the tree of dialogs the container lists.
        /// </summary>
        public TreeNodeCollection DialogNodes => this.treeView.Nodes;

        public void Initialize(IDevice device, IAddInControlDescription description, IEnumerable<ParameterDialogDescription> parameterDialogs)
        {
            this.Device = device;
            this.AddInControlDescription = description;
            SystemManager.GetService<IWriteAccessProtectionManager>().WriteAccessProtectionStateChanged += this.OnWriteAccessProtectionStateChanged;
            // The tree is rebuilt from scratch, while dialogs already created stay in the cache.
            this.treeView.Nodes.Clear();
            // A null list is treated as empty, leaving the tree empty and no dialog shown.
            this.AddNodes(this.treeView.Nodes, parameterDialogs ?? Enumerable.Empty<ParameterDialogDescription>());
            this.treeView.ExpandAll();
            if (this.treeView.Nodes.Count > 0)
            {
                // The first root node becomes current, so a dialog appears at once when there is
                // one.
                this.Select(this.treeView.Nodes[0]);
            }
        }

        /// <summary>
        /// Searches the whole tree by ID. It returns false and leaves the selection as it is when
        /// no node matches, which also holds for invisible descriptions because they are never
        /// added.
        /// </summary>
        public bool NavigateTo(string parameterDialogId)
        {
            var node = Find(this.treeView.Nodes, parameterDialogId);
            if (node == null)
            {
                return false;
            }

            this.Select(node);
            return true;
        }

        /// <summary>
        /// Selects the node and shows its dialog; the tree raises no selection event before its
        /// handle exists.
        /// </summary>
        private void Select(TreeNode node)
        {
            // Once the tree's handle exists, this also raises AfterSelect. The second ShowDialog
            // call then returns early, because the dialog is already current.
            this.treeView.SelectedNode = node;
            this.ShowDialog((IParameterDialogDescription)node.Tag);
        }

        public void OnShowAddInControl()
        {
            this.shown = true;
            // Nothing happens before a dialog has been shown; the flag still makes a later
            // selection call OnShow.
            this.CurrentDialog?.OnShow();
        }

        public void OnHideAddInControl()
        {
            this.shown = false;
            this.CurrentDialog?.OnHide();
        }

        /// <summary>
        /// The dialogs follow a change of their device's write protection.
        /// </summary>
        private void OnWriteAccessProtectionStateChanged(object sender, DeviceEventArgs e)
        {
            // Only changes for this container's device reach its dialogs, and every created dialog
            // is updated, whether shown or not.
            if (e.Device == this.Device)
            {
                foreach (var dialog in this.dialogs.Values)
                {
                    dialog.OnUpdateWriteProtectionState();
                }
            }
        }

        private void AddNodes(TreeNodeCollection nodes, IEnumerable<IParameterDialogDescription> descriptions)
        {
            foreach (var description in descriptions)
            {
                // An invisible ParameterDialogDescription is skipped together with all its
                // sub-elements. Other kinds of description are always listed.
                if (description is ParameterDialogDescription listed && !listed.Visible)
                {
                    continue;
                }

                // Name holds the ID and Tag the description, which Find and ShowDialog read back.
                var node = new TreeNode(description.DisplayName) { Name = description.Id, Tag = description };
                nodes.Add(node);
                this.AddNodes(node.Nodes, description.SubElements);
            }
        }

        private static TreeNode Find(TreeNodeCollection nodes, string id)
        {
            foreach (TreeNode node in nodes)
            {
                // IDs are compared ordinally and case-sensitively, and a parent is checked before
                // its children. With duplicate IDs the first match in tree order wins.
                if (string.Equals(((IParameterDialogDescription)node.Tag).Id, id, StringComparison.Ordinal))
                {
                    return node;
                }

                var found = Find(node.Nodes, id);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        private void ShowDialog(IParameterDialogDescription description)
        {
            // A description without a dialog type only groups its children, so selecting it keeps
            // the current dialog.
            if (description?.ParameterDialogType == null)
            {
                return;
            }

            if (!this.dialogs.TryGetValue(description, out var dialog))
            {
                // The type must derive from ParameterDialogBase and have a public parameterless
                // constructor, or this call or the cast throws.
                dialog = (ParameterDialogBase)Activator.CreateInstance(description.ParameterDialogType);
                // The dialog fills the page and scrolls where its content is larger.
                dialog.Dock = DockStyle.Fill;
                dialog.AutoScroll = true;
                dialog.Initialize(this.Device, description, this);
                this.dialogs.Add(description, dialog);
            }

            // Reselecting the current dialog does nothing, so it does not receive OnHide and
            // OnShow again.
            if (this.CurrentDialog == dialog)
            {
                return;
            }

            if (this.CurrentDialog != null)
            {
                // OnHide is sent only if OnShow was sent, keeping the two calls paired.
                if (this.shown)
                {
                    this.CurrentDialog.OnHide();
                }

                // The dialog leaves the panel but is not disposed; it stays in the cache for the
                // next selection.
                this.dialogPanel.Controls.Remove(this.CurrentDialog);
            }

            this.CurrentDialog = dialog;
            this.dialogPanel.Controls.Add(dialog);
            if (this.shown)
            {
                dialog.OnShow();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only an initialized container has subscribed, so the handler is removed only in
                // that case.
                if (this.Device != null)
                {
                    SystemManager.GetService<IWriteAccessProtectionManager>().WriteAccessProtectionStateChanged -= this.OnWriteAccessProtectionStateChanged;
                }

                // Disposes every cached dialog, including those no longer in the panel, which the
                // base disposal would not reach.
                foreach (var dialog in this.dialogs.Values)
                {
                    dialog.Dispose();
                }

                this.dialogs.Clear();
            }

            base.Dispose(disposing);
        }
    }
}
