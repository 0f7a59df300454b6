/*
 * Shows a device's motion diagnosis menu as a WinForms add-in page. Initialize loads the menu
 * through MotionParameterConfiguration and copies it into a ComboTreeBox in the toolbar, storing
 * each node's menu description in its Tag. Selecting a node stops communication of the page in
 * motionPanel and disposes it. It then builds the node's page, either from the node's own
 * diagnosis control info or, for a node that only has submenus, a generic navigation page. A
 * history of visited descriptions drives the back and home buttons, which reselect nodes by NodeId
 * through SetSelectedNode. Initialize must run before anything reads the selection, because the
 * tree box is created there.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Lanrovel.GUI.HelpManager;
using Lanrovel.Gui.ComboTreeBox.ComboTreeBox;
using Lanrovel.Gui.MotionControlBase;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Model.HelpManager;
using Lanrovel.Services.HelpManager;
using Lanrovel.Services.Parameter;
using Unity;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterList;
using Lanrovel.GuiToolbox;

namespace Lanrovel.AddIn.DeviceIPC
{
    /// <summary>
    /// Add-in control that shows the motion diagnosis tree of a device and
    /// displays the diagnosis control of the selected node.
    /// </summary>
    [HelpContextType(HelpTargetContext.Local, "LanrovelMotionFB")]
    [HelpDialogReferenceName("HI_00000010")]
    public partial class MotionDiagnosisControl : BasicDialogHelpControl, IAddInControl, IMotionControlHandler
    {
        private IDevice baseDevice;
        private ComboTreeBox comboTreeBox;
        /// <summary>
        /// Root of the loaded diagnosis menu; the root itself gets no tree node, only its SubMenus
        /// become top-level nodes.
        /// </summary>
        private IMotionMenuDescription motionMenuDescription;
        /// <summary>
        /// Created in Initialize and kept so Dispose can unregister its help parameter provider;
        /// stays null if Initialize never ran.
        /// </summary>
        private MotionParameterConfiguration parameterConfig;
        private ICodeParameterManager codeParameterManager;
        private IIndexParameterManager indexParameterManager;
        /// <summary>
        /// Visited descriptions in order; the first entry is the home target, and the same NodeId
        /// is never stored twice in a row.
        /// </summary>
        private readonly List<IMotionMenuDescription> history = new List<IMotionMenuDescription>();        // recall list for the back button

        /// <summary>
        /// Constructor
        /// </summary>
        public MotionDiagnosisControl()
        {
            this.InitializeComponent();
        }

        #region Implement IAddInControl

        /// <summary>
        /// add device specific combo-tree box in toolbar
        /// </summary>
        /// <param name="controlDescription"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool Initialize(IAddInControlDescription controlDescription, IDevice device)
        {
            baseDevice = device;
            this.AddInControlDescription = controlDescription;

            // The tree box sits in the toolbar next to home and back, outside motionPanel, so
            // clearing the panel on each selection leaves it in place.
            comboTreeBox = new ComboTreeBox { Size = new System.Drawing.Size(400, 20), ShowPath = true };
            var host = new ToolStripControlHost(comboTreeBox) { ControlAlign = System.Drawing.ContentAlignment.MiddleLeft, Height = 20, Dock = DockStyle.None, AutoSize = false };
            this.toolStrip1.Items.Add(host);
            // Attached before the tree is filled, so the selection made at the end of Initialize
            // also reaches this handler.
            comboTreeBox.SelectedNodeChanged += ComboTreeBoxSelectedNodeChanged;

            comboTreeBox.Nodes.Clear();
            // load motion description and initialize the tree
            this.parameterConfig = new MotionParameterConfiguration(device);
            this.parameterConfig.Initialize();
            this.motionMenuDescription = this.parameterConfig.LoadMotionDiagnosisTree();
            // if there is no entry point for the current project, show a hint
            if (this.motionMenuDescription == null)
            {
                this.labelNoDescription.Visible = true;
                this.labelNoDescription.Text = StringResources.NoApplicationDataFound;
                // Returns true even here, so the add-in still counts as initialized, with an empty
                // tree box.
                return true;
            }

            this.labelNoDescription.Visible = false;

            ComboTreeNode firstNode = null;
            // Each top-level submenu becomes a root node whose Tag holds its description;
            // SelectedItem and SetSelectedNode read that Tag back.
            foreach (var subMenu in this.motionMenuDescription.SubMenus)
            {
                var node = comboTreeBox.Nodes.Add(subMenu.NodeName);
                node.Tag = subMenu;
                if (firstNode == null)
                {
                    firstNode = node;
                }
                AddSubMenu(subMenu.SubMenus, node);
            }

            // Only a first root that has children is selected automatically; otherwise the panel
            // stays empty until the user picks a node.
            if (firstNode != null && firstNode.Nodes.Count > 0)
            {
                comboTreeBox.SelectedNode = firstNode;
            }
            this.toolStripButtonBack.Enabled = false;
            return true;
        }

        /// <summary>
        /// Depth-first copy of a menu subtree under parentNode; a null SubMenus list ends the
        /// branch.
        /// </summary>
        private void AddSubMenu(IEnumerable<IMotionMenuDescription> subMenus, ComboTreeNode parentNode)
        {
            if (subMenus == null)
            {
                return;
            }
            foreach (var subMenu in subMenus)
            {
                var treeNode = parentNode.Nodes.Add(subMenu.NodeName, subMenu.NodeName);
                treeNode.Tag = subMenu;
                AddSubMenu(subMenu.SubMenus, treeNode);
            }
        }

        /// <summary>
        /// Gets the selected node.
        /// </summary>
        /// <value>
        /// The selected node.
        /// </value>
        public IMotionMenuDescription SelectedItem
        {
            get
            {
                // A node whose Tag is not a menu description also yields null.
                if (comboTreeBox.SelectedNode == null)
                {
                    return null;
                }
                return comboTreeBox.SelectedNode.Tag as IMotionMenuDescription;
            }
        }

        /// <summary>
        /// every time the node inside combo-tree box is selected, this method will be called
        /// Displays the appropriate control for the selected node
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        void ComboTreeBoxSelectedNodeChanged(object sender, System.EventArgs e)
        {
            var selectionItem = this.SelectedItem;
            if (selectionItem == null)
            {
                return;
            }
            // Communication of the outgoing page stops before its controls are disposed below.
            this.SuspendCommunication();

            var lastIndex = this.history.Count;
            // Pushes only when the NodeId differs from the last entry: with history [A, B],
            // reselecting B leaves it unchanged, while picking A gives [A, B, A].
            if (lastIndex == 0 || this.history[lastIndex - 1].NodeId != selectionItem.NodeId)
            {
                this.history.Add(selectionItem);
            }
            // Count is at least 1 here, so back is disabled only while a single page has been
            // visited.
            this.toolStripButtonBack.Enabled = this.history.Count != 1;

            // Every panel child except ExpandablePanelHeader instances is disposed before the new
            // page is added.
            foreach (var control in this.motionPanel.Controls)
            {
                if (control is ExpandablePanelHeader)
                {
                    continue;
                }
                (control as Control).Dispose();
            }
            
            // DisplayItem returns null for a leaf node with no diagnosis control, leaving the
            // panel without a page.
            var item = this.DisplayItem(selectionItem);
            if (item != null)
            {
                this.motionPanel.Controls.Add(item);
            }
            this.motionPanel.Focus();
        }

        /// <summary>
        /// dropped on panel
        /// </summary>
        public Panel Panel
        {
            get { return motionPanel; }
        }

        public IDevice Device
        {
            get { return baseDevice; }
            set { baseDevice = value; }
        }

        [Dependency]
        public Services.Parameter.ICodeParameterManager CodeParameterManager
        {
            get
            {
                // While the field is null, each read calls SystemManager.InjectServices on this
                // instance and returns whatever the field then holds, which can still be null.
                if (this.codeParameterManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return this.codeParameterManager;
            }
            set { this.codeParameterManager = value; }
        }

        [Dependency]
        public Services.Parameter.IIndexParameterManager IndexParameterManager
        {
            get
            {
                // Same lazy injection as CodeParameterManager.
                if (this.indexParameterManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return this.indexParameterManager;
            }
            set { this.indexParameterManager = value; }
        }

        /// <summary>
        /// Public so pages can navigate: MotionGenericBaseControl calls it with a null treeNode
        /// when a link is clicked. Searches depth-first in preorder, selects and returns the first
        /// node whose description has menuNode's NodeId, or returns null without changing the
        /// selection.
        /// </summary>
        public ComboTreeNode SetSelectedNode(ComboTreeNode treeNode, IMotionMenuDescription menuNode)
        {
            var nodes = treeNode != null ? treeNode.Nodes : this.comboTreeBox.Nodes;
            foreach (ComboTreeNode subNode in nodes)
            {
                var node = subNode.Tag as IMotionMenuDescription;
                if (node != null && node.NodeId == menuNode.NodeId)
                {
                    this.comboTreeBox.SelectedNode = subNode;
                    return subNode;
                }
                else
                {
                    // A matching node's subtree is not searched; a non-matching node is searched
                    // fully before its next sibling.
                    var result = SetSelectedNode(subNode, menuNode);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }
            return null;
        }

        private void SuspendCommunication()
        {
            // IMotionControl pages are stopped and ParameterListControl children suspended; other
            // controls are left alone.
            foreach (var control in this.motionPanel.Controls)
            {
                var motionControl = control as IMotionControl;
                if (motionControl != null)
                {
                    motionControl.StopCommunication();
                    // Keeps a control that is both kinds to the StopCommunication call only.
                    continue;
                }
                var paralist = control as ParameterListControl;
                if (paralist != null)
                {
                    paralist.SuspendCommunication();
                }
            }
        }

        #endregion // Implement IAddInControl

        private UserControl DisplayItem(IMotionMenuDescription motionmdDescription)
        {
            UserControl curControl = null;
            // Without a diagnosis control the node gets a generic navigation page, but only if it
            // has submenus.
            if (motionmdDescription.ControlInfoDiagnose == null)
            {
                if (motionmdDescription.SubMenus == null || motionmdDescription.SubMenuCount <= 0)
                {
                    return null;
                }

                // using the generic control
                motionmdDescription.ControlInfoDiagnose = new MotionGenericBaseControlInfo();
                // The generic info is stored on the description. The next time this node is shown,
                // the else branch runs and DisplayControl builds a new generic page with the
                // node's own Index and calls StartCommunication. This first-time path does neither
                // and fixes the index list at {0}.
                var motionControl = motionmdDescription.ControlInfoDiagnose.GetControl();
                Collection<int> indexList = new Collection<int> { 0 };
                motionControl.Initialize(this, indexList, motionmdDescription);
                curControl = motionControl as UserControl;
            }
            else
            {
                Collection<int> indexList = new Collection<int>();

                // converting the index list to an integer collection
                if (motionmdDescription.Index != null && motionmdDescription.Index.Count > 0)
                {
                    foreach (var index in motionmdDescription.Index)
                    {
                        // Each entry goes through Convert.ToInt32, which throws for an entry it
                        // cannot convert; a null or empty Index leaves the list empty.
                        indexList.Add(Convert.ToInt32(index));
                    }
                }

                curControl = this.DisplayControl(motionmdDescription.ControlInfoDiagnose, indexList);
            }

            return curControl;
        }

        #region DisplayControl

        private UserControl DisplayControl(IMotionControlInfo controlInfo, Collection<int> indexList)
        {
            if (controlInfo == null)
            {
                return null;
            }

            var motionControl = controlInfo.GetControl();
            if (motionControl != null)
            {
                // The page is initialized with the selected node's description rather than a
                // parameter, so a node must be selected; from the selection handler that is the
                // node being displayed.
                var parentMenuDescritpion = this.comboTreeBox.SelectedNode.Tag as IMotionMenuDescription;
                motionControl.Initialize(this, indexList, parentMenuDescritpion);
                // Communication starts only after Initialize has given the page its handler,
                // indexes and description.
                motionControl.StartCommunication();
                return motionControl as UserControl;
            }
            return null;
        }
        #endregion // DisplayControl

        public Control AddInControl
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// start the communication with the current control
        /// </summary>
        public void OnShowAddInControl()
        {
            if (this.SelectedItem == null)
            {
                return;
            }

            // Only IMotionControl children are started here.
            foreach (var control in this.motionPanel.Controls)
            {
                var motionControl = control as IMotionControl;
                if (motionControl != null) motionControl.StartCommunication();
            }
        }

        /// <summary>
        /// stop the communication with the current control
        /// </summary>
        public void OnHideAddInControl()
        {
            this.SuspendCommunication();
        }

        public IAddInControlDescription AddInControlDescription
        {
            get;
            private set;
        }

        private void toolStripBtnBack_Click(object sender, System.EventArgs e)
        {
            // Example: from history [A, B, C], C is dropped and B reselected; since B is then
            // last, the selection handler does not push it again, and back stays enabled with two
            // entries.
            if (this.SelectedItem != null)
            {
                var lastIndex = this.history.Count;
                if (lastIndex > 1)
                {
                    var lastNode = this.history[lastIndex - 2];
                    this.history.RemoveAt(lastIndex - 1);
                    this.SetSelectedNode(null, lastNode);
                }
                this.toolStripButtonBack.Enabled = this.history.Count != 1;
            }
        }

        private void tsbHome_Click(object sender, System.EventArgs e)
        {
            // Reselects the first visited page without clearing history, so from [A, B, C] the
            // handler appends A, giving [A, B, C, A], and back then returns to C.
            if (this.history.Count > 0)
            {
                this.SetSelectedNode(null, this.history[0]);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The help parameter provider is unregistered only on an explicit dispose, not from a
            // finalizer.
            if (disposing && this.parameterConfig != null)
            {
                this.parameterConfig.UnregisterHelpApplicationParameterProvider();
            }
            base.Dispose(disposing);
        }
    }
}
