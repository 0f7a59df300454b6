using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Gui.ComboTreeBox.ComboTreeBox;
using Lanrovel.Gui.MotionControlBase;
using Lanrovel.Gui.ParameterList;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Model.HelpManager;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Unity;


namespace Lanrovel.AddIn.DeviceIPC.MotionSettings
{
    /// <summary>
    /// Represents the Motion Settings control, which is an IPC add-in.
    /// </summary>
    [HelpDialogReferenceName("HI_00000011")]
    [HelpContextType(default(Lanrovel.Services.HelpManager.HelpTargetContext), "LanrovelMotionFB")]
    public class MotionSettingsAddInControl : GUI.HelpManager.BasicDialogHelpControl, IAddInControl,
                                              IMotionControlHandler
    {
        /// <summary>
        /// Gets the reference to the device.
        /// </summary>
        private IDevice baseDevice;

        /// <summary>
        /// Gets the combotree navigation control. This control allows the user to select the parameters to be moditifed.
        /// </summary>
        private ComboTreeBox comboTreeBox;
        /// <summary>
        /// Root of the menu tree; its direct sub-menus become the top-level combo tree nodes. Stays
        /// null when loading fails, which makes InitializeControl return false.
        /// </summary>
        private IMotionMenuDescription motionMenuDescription;
        /// <summary>
        /// Only set when no index list is given; Dispose unregisters its help provider, so a
        /// control built from an index list has nothing to unregister.
        /// </summary>
        private MotionParameterConfiguration parameterConfig;
        private bool showDialogTab;
       

        /// <summary>
        /// Gets or sets the code parameter manager, if there
        /// </summary>
        private ICodeParameterManager codeParameterManager;

        /// <summary>
        /// Gets or sets the index parameter manager, if there
        /// </summary>
        private IIndexParameterManager indexParameterManager;


        public MotionSettingsAddInControl()
        {
            // The history must exist before InitializeComponent and before Initialize, because
            // selecting the first node in InitializeControl already appends to it.
            history = new List<IMotionMenuDescription>();
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the control and loads the combo tree.
        /// </summary>
        /// <param name="controlDescription">An add-in control description.</param>
        /// <param name="device">A reference to the device.</param>
        /// <returns>True, if the initialization succeeds.</returns>
        public bool Initialize(IAddInControlDescription controlDescription, IDevice device)
        {
            return InitializeControl(controlDescription, device, null, null, true);
        }

        /// <summary>
        /// Initializes the control and loads the combo tree.
        /// </summary>
        /// <param name="controlDescription">An add-in control description.</param>
        /// <param name="device">A reference to the device.</param>
        /// <param name="indexList">A list of indices.</param>
        /// <param name="motionControlInfo">Additonal motion control information to build the tree.</param>
        /// <returns>True, if the initialization succeeds.</returns>
        public bool Initialize(IAddInControlDescription controlDescription, IDevice device, List<int> indexList, IMotionControlInfo[] motionControlInfo, bool showDlgTab)
        {
            return InitializeControl(controlDescription, device, indexList, motionControlInfo, showDlgTab);
        }

        /// <summary>
        /// Initializes the control and loads the combo tree.
        /// </summary>
        /// <param name="controlDescription">An add-in control description.</param>
        /// <param name="device">A reference to the device.</param>
        /// <param name="indexList">A list of indices.</param>
        /// <param name="motionControlInfo">Additonal motion control information to build the tree.</param>
        /// <returns>True, if the initialization succeeds.</returns>
        private bool InitializeControl(IAddInControlDescription controlDescription, IDevice device,
                                       List<int> indexList, IMotionControlInfo[] motionControlInfo, bool showDlgTab)
        {
            baseDevice = device;
            AddInControlDescription = controlDescription;
            showDialogTab = showDlgTab;
            comboTreeBox = new ComboTreeBox {Size = new Size(400, 20), ShowPath = true};
            var toolStripControlHost = new ToolStripControlHost(comboTreeBox)
                                           {
                                               ControlAlign = ContentAlignment.MiddleLeft,
                                               Height = 20,
                                               Dock = DockStyle.None,
                                               AutoSize = false
                                           };
            toolStrip1.Items.Add(toolStripControlHost);

            // The handler is attached before nodes are added and before the first node is
            // selected, so setting SelectedNode below already builds the first page and seeds the
            // history.
            comboTreeBox.SelectedNodeChanged += ComboTreeBoxSelectedNodeChanged;
            comboTreeBox.Nodes.Clear();
            // With an index list the tree comes from the given indices and control infos;
            // otherwise it is read from the device's configuration, and parameterConfig is kept
            // for Dispose.
            if (indexList != null)
            {
                motionMenuDescription = MotionParameterConfiguration.GetTreeDescription(indexList, motionControlInfo);
            }
            else
            {
                parameterConfig = new MotionParameterConfiguration(device);
                parameterConfig.Initialize();
                motionMenuDescription = parameterConfig.LoadMotionAxisTree();
            }

            if (motionMenuDescription == null)
            {
                return false;
            }

            ComboTreeNode firstTreeNode = null;
            foreach (IMotionMenuDescription menuDescription in motionMenuDescription.SubMenus)
            {
                ComboTreeNode treeNode = comboTreeBox.Nodes.Add(menuDescription.NodeName);
                treeNode.Tag = menuDescription;
                if (firstTreeNode == null)
                {
                    firstTreeNode = treeNode;
                }
                AddSubMenu(menuDescription.SubMenus, treeNode);
            }

            // Only a first node that has children is selected; a leaf or empty tree leaves nothing
            // selected, so the history stays empty until the user picks a node.
            if (firstTreeNode != null && firstTreeNode.Nodes.Count > 0)
            {
                comboTreeBox.SelectedNode = firstTreeNode;
            }

            // Check, if there are application parameters
            // If there are none, hide the combotree box
            if (!HasApplicationParameters())
            {
                tabControl.Visible = false;
                toolStrip1.Visible = false;
                return true;
            }

            // Now that the combobox has the focus we set the height for 
            // the drop-down list so that the user can view all entries.
            comboTreeBox.DropDownHeight = SystemInformation.VirtualScreen.Height - 250;
            comboTreeBox.ExpandAll();
            toolStripBtnBack.Enabled = false;


            // Re-adding the label to panel1 keeps it among the panel's controls, which the non-tab
            // branches of the selection handler later clear or add to.
            panel1.Controls.Add(labelNoParameters);
            labelNoParameters.Visible = false;
       
            return true;
        }

        /// <summary>
        /// Checks if the device has any motion specific application parameters.
        /// </summary>
        /// <returns>True, if the device has any motion specific application parameters.</returns>
        public bool HasApplicationParameters()
        {
            if (motionMenuDescription == null)
            {
                return false;
            }
            // Any top-level sub-menu that has sub-menus counts. An empty list returns false.
            foreach (IMotionMenuDescription menuDescription in motionMenuDescription.SubMenus)
            {
                if (menuDescription.SubMenus != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks if the device has a menu hierarchy description.
        /// </summary>
        /// <param name="device">The reference to the device.</param>
        /// <returns>True, if the device has a menu hierarchy.</returns>
        public bool HasMenuDescription(IDevice device)
        {
            // A fresh configuration is built for each call, so the answer does not depend on
            // whether this control was initialized.
            var pc = new MotionParameterConfiguration(device);

            return pc.HasConfigurationFiles();
        }

        /// <summary>
        /// Iterates over the child nodes.
        /// </summary>
        /// <param name="subMenus">List of child nodes</param>
        /// <param name="parentNode">The parent tree node</param>
        private void AddSubMenu(IEnumerable<IMotionMenuDescription> subMenus, ComboTreeNode parentNode)
        {
            // Leaf descriptions may carry a null SubMenus list, so the recursion stops here.
            if (subMenus == null)
            {
                return;
            }
            foreach (IMotionMenuDescription menuDescription in subMenus)
            {
                ComboTreeNode treeNode = parentNode.Nodes.Add(menuDescription.NodeName, menuDescription.NodeName);
                treeNode.Tag = menuDescription;
                // Sub-menus are added before the control list, so a node's child menus always come
                // before its control entries.
                AddSubMenu(menuDescription.SubMenus, treeNode);
                if (menuDescription.ControlList != null && menuDescription.ControlListCount > 0)
                {
                    foreach (IMotionMenuDescription controlMenu in menuDescription.ControlList)
                    {
                        // ParentNode lets SelectControl later borrow the owning menu's diagnosis
                        // control when a control entry has none of its own.
                        controlMenu.ParentNode = treeNode;
                        treeNode.Nodes.Add(controlMenu.NodeName, controlMenu.NodeName).Tag = controlMenu;
                    }
                }
            }
        }

        public IMotionMenuDescription SelectedItem
        {
            get
            {
                if (comboTreeBox.SelectedNode == null)
                {
                    return null;
                };
                return comboTreeBox.SelectedNode.Tag as IMotionMenuDescription;
            }
        }

        /// <summary>
        /// Handles the tree view selection change event and initializes the control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">The event argument which is the tree view node that was selected.</param>
        private void ComboTreeBoxSelectedNodeChanged(object sender, EventArgs e)
        {
            // With no application parameters only the "no parameters" label is shown, and neither
            // the history nor the panel content is changed.
            if (!HasApplicationParameters())
            {
                labelNoParameters.Visible = true;
                return;
            }
            var selectedNode = SelectedItem;
            if (selectedNode == null)
            {
                return;
            }

            // Running controls are stopped before the new page is built, so the old page stops
            // talking to the device before it is replaced or disposed.
            SuspendCommunication();
            pageControls.Clear();

            int count = history.Count;
            // Only a different NodeId is recorded, so selecting the same node again, or returning
            // to it via Back or Home, does not add a duplicate entry.
            if (count == 0 || history[count - 1].NodeId != selectedNode.NodeId)
            {
                history.Add(selectedNode);
            }

            // Back is only useful when there is an earlier entry; one entry means the start page.
            toolStripBtnBack.Enabled = history.Count != 1;
            UserControl diagnosisControl;
            UserControl settingsControl;
            ControlMode diagnosisControlToTab = SelectControl(selectedNode, out diagnosisControl, out settingsControl);
            if (settingsControl != null)
            {
                if (showDialogTab == true)
                {
                    // A diagnosis control puts both tabs into use. OnlySettings shows just the
                    // settings tab. Otherwise the settings control goes straight into panel1 next
                    // to the hidden tab control.
                    if (diagnosisControl != null)
                    {
                        tabControl.Visible = true;
                        // Clear settings tab page
                        RemoveControls(tabPageSettings);
                        // Add settings control to settings tab page
                        tabPageSettings.Controls.Add(settingsControl);

                        // Clear diagnosis tab page
                        RemoveControls(tabPageDiagnosis);
                        // Add control to diagnosis tab page
                        tabPageDiagnosis.Controls.Add(diagnosisControl);
                        pageControls.Add(settingsControl as IMotionControl);
                        pageControls.Add(diagnosisControl as IMotionControl);
                    }
                    else if (diagnosisControlToTab == ControlMode.OnlySettings)
                    {
                        tabControl.Visible = true;
                        pageControls.Add(settingsControl as IMotionControl);
                        // Clear settings tab page
                        RemoveControls(tabPageSettings);
                        // Add settings control to settings tab page
                        tabPageSettings.Controls.Add(settingsControl);
                    }
                    else
                    {
                        tabControl.Visible = false;
                        // Earlier pages in panel1 are removed first; the tab control and the label
                        // stay.
                        RemovePanelPages();
                        panel1.Controls.Add(settingsControl);
                        pageControls.Add(settingsControl as IMotionControl);
                    }
                }
                else
                {
                    tabControl.Visible = false;
                    // Clear control
                    RemoveControls(panel1);
                    // Add settings control to controls
                    panel1.Controls.Add(settingsControl);
                    pageControls.Add(settingsControl as IMotionControl);
                }
            }
            else if (diagnosisControl != null)
            {
                var unusedControl = diagnosisControl as IMotionControl;
                if (unusedControl != null)
                {
                    unusedControl.StopCommunication();
                }
                diagnosisControl.Dispose();
            }
            // Focus moves to the panel so keyboard input goes to the new page rather than staying
            // in the combo box.
            panel1.Focus();
        }

        private void RemoveControls(Control tabPage)
        {
            // Index 0 is removed each time because removal shifts the collection; each removed
            // control is disposed, so a control must not be reused after its page is cleared.
            while (tabPage.Controls.Count > 0)
            {
                Control userControl = tabPage.Controls[0];
                tabPage.Controls.Remove(userControl);
                userControl.Dispose();
            }
        }

        private void RemovePanelPages()
        {
            foreach (Control control in panel1.Controls.Cast<Control>().ToList())
            {
                if (control != tabControl && control != labelNoParameters)
                {
                    panel1.Controls.Remove(control);
                    control.Dispose();
                }
            }
        }

        /// <summary>
        /// Gets the reference to the panel.
        /// </summary>
        public Panel Panel
        {
            get { return panel1; }
        }

        /// <summary>
        /// Gets or sets the reference to the device.
        /// </summary>
        public IDevice Device
        {
            get { return baseDevice; }
            set { baseDevice = value; }
        }

        /// <summary>
        /// Gets the code parameter manager.
        /// </summary>
        [Dependency]
        public ICodeParameterManager CodeParameterManager

        {
            get
            {
                // When Unity has not yet injected this property, the first read injects it on
                // demand.
                if (codeParameterManager == null)
                {
                    // The dependency manager was not yet called
                    SystemManager.InjectServices(this);
                }
                return codeParameterManager;
            }
            set { codeParameterManager = value; }
        }

        /// <summary>
        /// Gets the index parameter manager.
        /// </summary>
        [Dependency]
        public IIndexParameterManager IndexParameterManager

        {
            get
            {
                if (indexParameterManager == null)
                {
                    // The dependency manager was not yet called
                    SystemManager.InjectServices(this);
                }
                return indexParameterManager;
            }
            set { indexParameterManager = value; }
        }

        /// <summary>
        /// Returns a list of parameters, that match the requested index.
        /// </summary>
        /// <param name="device">The device from which the parameters should be read.</param>
        /// <param name="index">The requested index.</param>
        /// <returns>A list of parameters that match the requested index.</returns>
        private IEnumerable<IParameter> GetParameters(IDevice device, int index)
        {
            var list = new List<IParameter>();
            // Sub-indices 0 to 255 are probed for the given index; missing ones return null and
            // repeats are skipped, so each parameter appears once.
            for (int i = 0; i < 256; i++)
            {
                IIndexParameter parameter = IndexParameterManager.GetIndexParameter(device, index, i);
                if (parameter != null)
                {
                    if (!list.Contains(parameter))
                    {
                        list.Add(parameter);
                    }
                }
            }

            return list;
        }

        public ComboTreeNode SetSelectedNode(ComboTreeNode treeNode, IMotionMenuDescription menuNode)
        {
            // Depth-first search from the roots when treeNode is null. The first match by NodeId
            // is selected, which fires the selection handler; returns null when no node matches.
            foreach (ComboTreeNode node in treeNode == null ? comboTreeBox.Nodes : treeNode.Nodes)
            {
                var menuNodeTag = node.Tag as IMotionMenuDescription;
                if (menuNodeTag != null && menuNodeTag.NodeId == menuNode.NodeId)
                {
                    comboTreeBox.SelectedNode = node;
                    return node;
                }
                ComboTreeNode subNode = SetSelectedNode(node, menuNode);
                if (subNode != null)
                {
                    return subNode;
                }
            }
            return null;
        }

        /// <summary>
        /// Suspends the communication.
        /// </summary>
        private void SuspendCommunication()
        {
            // The panel's direct children and the controls inside the tab pages are visited.
            foreach (object control in panel1.Controls.Cast<Control>().Concat(tabPageDiagnosis.Controls.Cast<Control>()).Concat(tabPageSettings.Controls.Cast<Control>()))
            {
                var motionControl = control as IMotionControl;
                if (motionControl != null)
                {
                    motionControl.StopCommunication();
                }
                else if (control is UserControl)
                {
                    SuspendListCommunication(control);
                }
            }
        }

        /// <summary>
        /// Suspends the communication of a parameter list. Apart, as the list holds a WPF view: a runtime without WPF
        /// (Mono) cannot load its type, and only a user control of the panel asks for it.
        /// </summary>
        private static void SuspendListCommunication(object control)
        {
            var listControl = control as ParameterListControl;
            if (listControl != null)
            {
                listControl.SuspendCommunication();
            }
        }

        /// <summary>
        /// Evaluates the unterlying menu description and initializes the control which will be shown.
        /// There are two modes:
        ///   1) Both, settings and diagnosis control are available => the user will see two tabs
        ///   2) Only settings control is available => the diagnosis control will be shown on the left side
        /// </summary>
        /// <param name="menu">The selected menu.</param>
        /// <param name="diagnosisControl">The diagnosis control</param>
        /// <param name="settingsControl">The settings control</param>
        /// <returns></returns>
        private ControlMode SelectControl(IMotionMenuDescription menu, out UserControl diagnosisControl, out UserControl settingsControl)
        {
            ControlMode diagnosisControlToTab = ControlMode.Undefined;
            diagnosisControl = null;
            settingsControl = null;

            // This block runs when the menu has a diagnosis dialog, or when it has neither dialog
            // flag but has settings control info. In the second case the settings control is built
            // from that info.
            if (menu.HasDiagnoseDialog || (!menu.HasDiagnoseDialog && menu.HasSettingsDialog == false && menu.ControlInfoSettings != null))
            {
                var indexList = new Collection<int>();
                if (menu.Index != null && menu.Index.Count > 0)
                {
                    foreach (string index in menu.Index)
                    {
                        // Each index string must parse as an Int32; a non-numeric value throws a
                        // FormatException and the page is not built.
                        indexList.Add(Convert.ToInt32(index));
                    }
                }

                // If the menu has a diagnosis control => prepare the diagnosis tab
                if (menu.HasDiagnoseDialog)
                {
                    diagnosisControl = GetControl(menu.ControlInfoDiagnose, indexList);
                }
                else
                {
                    // If there is no diagnosis control, the settings control will be shown
                    // on the left side (where the diagnosis control would be shown)
                    if (menu.ControlInfoDiagnose != null)
                    {
                        diagnosisControlToTab = ControlMode.OnlySettings;
                    }
                    settingsControl = GetControl(menu.ControlInfoSettings, indexList);
                    if (menu.ParentNode != null)
                    {
                        var parentMenuDescription = menu.ParentNode.Tag as IMotionMenuDescription;
                        if (parentMenuDescription != null)
                        {
                            // The parent menu's diagnosis control is reused, with this entry's
                            // indices, so a control entry under a menu still gets a diagnosis
                            // view.
                            diagnosisControl = GetControl(parentMenuDescription.ControlInfoDiagnose, indexList);
                        }
                    }
                }
            }

            // If the menu has a settings control => prepare the settings tab
            if (menu.HasSettingsDialog || (!menu.HasDiagnoseDialog && menu.HasSettingsDialog == false && menu.ControlInfoSettings == null))
            {
                if ((menu.SubMenus != null && menu.SubMenuCount > 0) || (menu.ControlList != null && menu.ControlListCount > 0))
                {
                    settingsControl = GetNavigationControl(menu);
                }
            }

            // If there is no control available => do nothing

            return diagnosisControlToTab;
        }

        /// <summary>
        /// Gets the navigation control for this menu description.
        /// </summary>
        /// <param name="motionMenuDescription">The motion menü description.</param>
        /// <returns>The navigation controls.</returns>
        private UserControl GetNavigationControl(IMotionMenuDescription motionMenuDescription)
        {
            // The menu's settings control info is overwritten with the generic navigation control,
            // so later reads of ControlInfoSettings, as in OnShowAddInControl, get this control.
            motionMenuDescription.ControlInfoSettings = new MotionGenericBaseControlInfo();
            IMotionControl control = motionMenuDescription.ControlInfoSettings.GetControl();
            // The navigation page uses a single index of 0 rather than the menu's own indices.
            var indexList = new Collection<int> {0};
            control.Initialize(this, indexList, motionMenuDescription);
            return control as UserControl;
        }

        /// <summary>
        /// Gets the motion control for the specified control info.
        /// </summary>
        /// <param name="controlInfo">The control info.</param>
        /// <param name="indexList">The list of addtional indices.</param>
        /// <returns>IMotionControl or NULL.</returns>
        private UserControl GetControl(IMotionControlInfo controlInfo, Collection<int> indexList)
        {
            if (controlInfo == null)
            {
                return null;
            }
            IMotionControl control = controlInfo.GetControl();
            if (control != null)
            {
                // Controls are initialized with the menu of the currently selected node, which for
                // a control entry can differ from the menu whose control info is used.
                var mMDescription = comboTreeBox.SelectedNode.Tag as IMotionMenuDescription;
                control.Initialize(this, indexList, mMDescription);
                // Communication starts as soon as the control is created; SuspendCommunication
                // stops it before the next page is built.
                control.StartCommunication();
                return control as UserControl;
            }
            return null;
        }

        public Control AddInControl
        {
            get { return this; }
        }

        public IAddInControlDescription AddInControlDescription { get; private set; }

        public void OnShowAddInControl()
        {
            // The controls of the current page are started again.
            foreach (IMotionControl pageControl in pageControls)
            {
                if (pageControl != null)
                {
                    pageControl.StartCommunication();
                }
            }
        }

        public void OnHideAddInControl()
        {
            SuspendCommunication();
        }

        private ToolStripButton toolStripBtnBack;
        private readonly List<IMotionMenuDescription> history;
        private readonly List<IMotionControl> pageControls = new List<IMotionControl>();

        /// <summary>
        /// Handles the Back Button Click and refreshes the current control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void ToolStripBtnBackClick(object sender, EventArgs e)
        {
            if (SelectedItem != null)
            {
                // Get the last entry of the history
                int count = history.Count;
                if (count > 1)
                {
                    // The entry before the last is the target; the last entry is the page being
                    // left. Selecting it matches the new last entry by NodeId, so no entry is
                    // added.
                    IMotionMenuDescription prev = history[count - 2];
                    history.RemoveAt(count - 1);
                    SetSelectedNode(null, prev);
                }

                toolStripBtnBack.Enabled = history.Count != 1;
            }
        }

        private void TsbHomeClick(object sender, EventArgs e)
        {
            // Index 0 exists only after a node has been selected; with an empty history there is
            // no start page to return to.
            if (history.Count == 0)
            {
                return;
            }
            SetSelectedNode(null, history[0]);
            // The first entry is kept across the clear, so the history again holds only the start
            // page and Back is disabled.
            IMotionMenuDescription firstMenuDescription = history[0];
            history.Clear();
            history.Add(firstMenuDescription);
            toolStripBtnBack.Enabled = false;
        }

        /// <summary>
        /// Releases the used resources.
        /// </summary>
        /// <param name="disposing">True, if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // parameterConfig is null when the control was built from an index list, and then
            // there is nothing to unregister.
            if (disposing && parameterConfig != null)
            {
                parameterConfig.UnregisterHelpApplicationParameterProvider();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private ToolStrip toolStrip1;
        private Panel panel1;
        private ToolStripButton tsbHome;
        private TabControl tabControl;
        private TabPage tabPageDiagnosis;
        private TabPage tabPageSettings;
        private Label labelNoParameters;

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(MotionSettingsAddInControl));
            this.toolStrip1 = new ToolStrip();
            this.tsbHome = new ToolStripButton();
            this.toolStripBtnBack = new ToolStripButton();
            this.panel1 = new Panel();
            this.tabControl = new TabControl();
            this.tabPageDiagnosis = new TabPage();
            this.tabPageSettings = new TabPage();
            this.labelNoParameters = new Label();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.tsbHome, this.toolStripBtnBack });
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = ToolStripRenderMode.System;
            // 
            // tsbHome
            // 
            this.tsbHome.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbHome.Image = StringResources.home_32x32;
            resources.ApplyResources(this.tsbHome, "tsbHome");
            this.tsbHome.Name = "tsbHome";
            this.tsbHome.Click += TsbHomeClick;
            // 
            // toolStripBtnBack
            // 
            this.toolStripBtnBack.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripBtnBack, "toolStripBtnBack");
            this.toolStripBtnBack.Name = "toolStripBtnBack";
            this.toolStripBtnBack.Click += ToolStripBtnBackClick;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.tabControl);
            this.panel1.Controls.Add(this.labelNoParameters);
            this.panel1.Name = "panel1";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageDiagnosis);
            this.tabControl.Controls.Add(this.tabPageSettings);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabPageDiagnosis
            // 
            resources.ApplyResources(this.tabPageDiagnosis, "tabPageDiagnosis");
            this.tabPageDiagnosis.BackColor = SystemColors.Control;
            this.tabPageDiagnosis.Name = "tabPageDiagnosis";
            // 
            // tabPageSettings
            // 
            resources.ApplyResources(this.tabPageSettings, "tabPageSettings");
            this.tabPageSettings.BackColor = SystemColors.Control;
            this.tabPageSettings.Name = "tabPageSettings";
            // 
            // labelNoParameters
            // 
            resources.ApplyResources(this.labelNoParameters, "labelNoParameters");
            this.labelNoParameters.Name = "labelNoParameters";
            // 
            // MotionSettingsAddInControl
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "MotionSettingsAddInControl";
            resources.ApplyResources(this, "$this");
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Describes how the selected controls are arranged.
        /// </summary>
        private enum ControlMode
        {
            /// <summary>
            /// OnlySettings marks a menu without a diagnosis dialog but with diagnosis control
            /// info, which puts its settings control on the settings tab alone.
            /// </summary>
            Undefined = 0,
            OnlySettings = 1
        }
    }
}
