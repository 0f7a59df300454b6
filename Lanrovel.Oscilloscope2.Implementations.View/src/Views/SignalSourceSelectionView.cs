/*
 * Shows the signal source collections of the device facade as tabs, each holding a read-only grid
 * and, when the collection has a menu, a tree of menu nodes beside it. The SignalSources setter
 * rebuilds every tab. Tree selection, tab changes, search typing and the used-function-block check
 * box all lead to Reload or ReloadDataGridView, which refill the selected tab's grid with the same
 * four columns and the same filters. A background worker started in the constructor fetches used
 * function block ids, then enables that check box and reloads. The selection is reported to an
 * optional parent popup dialog, and CreateMemento/SetMemento save and reapply filter, selection,
 * sort and tree state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Model.Device;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
    /// <summary>
    /// Provides an MDI child view for signal source selection.
    /// </summary>
    public sealed class SignalSourceSelectionView : UserControl, ISignalSourceSelectionView
    {
        #region definitions

        /// <summary>
        /// Defines a class for transferring the current state of this view.
        /// </summary>
        private sealed class SignalSourceSelectionViewMemento
        {
            #region fields

            /// <summary>
            /// Search text captured only while search mode was active; an empty value tells
            /// SetMemento to leave search mode instead of filtering.
            /// </summary>
            internal string Filter = string.Empty;
            /// <summary>
            /// Name of the grid column that was sorted at capture time; it stays empty for an
            /// unsorted grid, and SetMemento then skips sorting.
            /// </summary>
            internal string SortedColumnName = string.Empty;
            /// <summary>
            /// A clone of the selection at capture time, or null when no row was selected; it is
            /// matched again by name or math operator.
            /// </summary>
            internal ISignalSource SelectedSignalSource;
            /// <summary>
            /// Only read by SetMemento when SortedColumnName is set; an unsorted grid leaves the
            /// default value.
            /// </summary>
            internal ListSortDirection SortDirection;

            #endregion
        }

        #endregion

        #region fields

        /// <summary>
        /// Collections currently shown as tabs; replaced by the SignalSources setter and by
        /// Reload(bool), which swaps in a freshly fetched collection with the same Name.
        /// </summary>
        private IEnumerable<ISignalSourceCollection> _signalSources;
        /// <summary>
        /// Addresses of the last selected non-root tree node, or null to show the whole collection;
        /// reset whenever tabs are rebuilt and only used while the first tab is selected.
        /// </summary>
        private ICollection<IAddress> selectedTreeNodeAddresses;
        /// <summary>
        /// Number of steps of the Ctrl key sequence in SignalSourceSelectionView_KeyDown that have
        /// been pressed in order so far; 0 means none.
        /// </summary>
        private int _debugViewReleaseCounter;
        /// <summary>
        /// True only while RefreshView runs, so a nested RefreshView returns at once instead of
        /// rebuilding the tabs again.
        /// </summary>
        private bool _isRefreshing;
        /// <summary>
        /// True while SetMemento runs; tab switches caused by restoring the selection then skip the
        /// reload in SignalSourceCollectionsTabControl_SelectedIndexChanged.
        /// </summary>
        private bool _isRestoring;
        /// <summary>
        /// Set while the grid selection and double-click handlers run; any Reload(bool) reached in
        /// that time returns without touching the grid.
        /// </summary>
        private bool _suppressReload;
        /// <summary>
        /// The designer font of the search box, used while it shows the hint text; disposed in
        /// Dispose.
        /// </summary>
        private readonly Font _searchHintTextFont;
        /// <summary>
        /// A regular-style copy of the designer font, created in the constructor for typed search
        /// text and disposed in Dispose.
        /// </summary>
        private readonly Font _searchInputTextFont;
        /// <summary>
        /// True between ActivateSearchMode and DeactivateSearchMode; CreateMemento stores the
        /// filter text only while it is true.
        /// </summary>
        private bool _isSearchModeActive;
        /// <summary>
        /// Used function block instance numbers delivered by the background worker; while null, the
        /// used-function-block filter lets every row through.
        /// </summary>
        private ReadOnlyCollection<int> _usedFunctionsBlockList;
        private IViewContainerPopupDialog _parentDialog;
        private IContainer components;
        /// <summary>
        /// The designer grid, tree and split container below live in tabPage1, which the
        /// SignalSources setter removes when a non-null value is set; the tabs built there carry
        /// their own controls.
        /// </summary>
        internal Panel SearchPanel;
        internal TextBox SearchInputTextBox;
        private DataGridView SignalSourcesDataGridView;
        private TabControl SignalSourceCollectionsTabControl;
        private TabPage tabPage1;
        private CheckBox UsedFunctionBlocksFilterCheckBox;
        private PictureBox SearchStatePictureBox;
        private Button ExternalSignalSourcesLoadButton;
        private DataGridViewTextBoxColumn NameColumn;
        private DataGridViewTextBoxColumn FunctionBlockNameColumn;
        private DataGridViewTextBoxColumn Unit;
        private DataGridViewTextBoxColumn TypeColumn;
        private TreeView MenuTreeView;
        private SplitContainer SplitContainerView;
        private ImageList ImageList;
        /// <summary>
        /// The designer's initial search box text; while the box shows exactly this text, or only
        /// blanks, no search filter is applied.
        /// </summary>
        private readonly string _searchHintText = string.Empty;
        /// <summary>
        /// Started only when the device facade supports function block access; it runs once, as its
        /// handlers are removed on completion or in Close.
        /// </summary>
        private readonly BackgroundWorker _backgroundWorker = new BackgroundWorker();

        #endregion

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalSourceSelectionView"/> class.
        /// </summary>
        /// <param name="toolBase">
        /// Provides an environment for thisView.
        /// </param>
        public SignalSourceSelectionView(IToolBase toolBase)
        {
            // Every step below reads ToolBase, so it is assigned first.
            ToolBase = toolBase;

            this.InitializeComponent();
            // ConvertMenu gives tree nodes ImageIndex 0 and SelectedImageIndex 1, so the
            // closed-folder image must be added before the open-folder image in both branches.
            var resourceProvider = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ResourceProvider;
            if (resourceProvider != null)
            {
                ImageList.Images.Add(resourceProvider.FolderClosed16X16);
                ImageList.Images.Add(resourceProvider.FolderOpen16X16);
            }
            else
            {
                // Without a resource provider, fallback images from ViewResources are added in the
                // same closed/open order.
                ImageList.Images.Add(ViewResources.folderDisabledClosed16x16); 
                ImageList.Images.Add(ViewResources.open_16x16);
            }

            // Captured before any search mode change alters text or font, because these values
            // define the hint state that the search code compares against.
            this._searchHintText = SearchInputTextBox.Text;
            this._searchHintTextFont = SearchInputTextBox.Font;
            this._searchInputTextFont = new Font(SearchInputTextBox.Font, FontStyle.Regular);

            // The check box is shown only when the facade implements IFunctionBlockAccess and
            // stays disabled until backgroundWorker_RunWorkerCompleted has run.
            this.UsedFunctionBlocksFilterCheckBox.Visible = ToolBase.DeviceFacade is IFunctionBlockAccess;
            this.UsedFunctionBlocksFilterCheckBox.Enabled = false;

            // The load button is shown only when the facade reports support for loading external
            // signal source files.
            this.ExternalSignalSourcesLoadButton.Visible = ToolBase.DeviceFacade.IsExternalSignalSourceFileLoadSupported;

            // Without function block access there is nothing to fetch, so the worker is never
            // wired or started and the check box stays hidden.
            if (!this.UsedFunctionBlocksFilterCheckBox.Visible)
            {
                return;
            }

            // Both handlers are detached again in backgroundWorker_RunWorkerCompleted or in Close,
            // which makes the worker a one-shot fetch.
            this._backgroundWorker.DoWork += this.backgroundWorker_DoWork;
            this._backgroundWorker.RunWorkerCompleted += this.backgroundWorker_RunWorkerCompleted;
            this._backgroundWorker.WorkerSupportsCancellation = true;
            // The facade is handed over as the worker argument and read back from
            // DoWorkEventArgs.Argument on the worker thread.
            this._backgroundWorker.RunWorkerAsync(ToolBase.DeviceFacade);
        }

        #endregion

        /// <summary>
        /// Runs on a worker thread and only reads UsedFunctionBlockIds; if the argument is not
        /// IFunctionBlockAccess, Result stays null and the filter list stays unset.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var functionBlockAccess = e.Argument as IFunctionBlockAccess;
            if (functionBlockAccess != null)
            {
                e.Result = functionBlockAccess.UsedFunctionBlockIds;
            }
        }

        /// <summary>
        /// Runs after DoWork ends, whether it succeeded, failed or was cancelled, and enables the
        /// filter in every case.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this._backgroundWorker.DoWork -= this.backgroundWorker_DoWork;
            this._backgroundWorker.RunWorkerCompleted -= this.backgroundWorker_RunWorkerCompleted;

            // Error and Cancelled are checked first because reading Result after a failure raises
            // an exception; a result that is not a ReadOnlyCollection<int> also leaves the list
            // unset.
            var result = (e.Error == null && !e.Cancelled) ? e.Result as ReadOnlyCollection<int> : null;
            if (result != null)
            {
                this._usedFunctionsBlockList = result;
            }

            // Enabled even when no ids arrived; the filter then has no effect, because every
            // filter check first requires a non-null list.
            this.UsedFunctionBlocksFilterCheckBox.Enabled = true;
            // Refills the selected tab so the newly available ids are applied if the check box is
            // already checked.
            this.ReloadDataGridView();
        }

        #region events

        /// <summary>
        /// Sets the available signal sources.
        /// </summary>
        public IEnumerable<ISignalSourceCollection> SignalSources
        {
            get { return this._signalSources; }
            set
            {
                // Clears only the rows of the designer grid; the grids of the tabs are replaced as
                // a whole further down.
                this.SignalSourcesDataGridView.Rows.Clear();

                this._signalSources = value;
                var isExternalSymbolFileLoadActive =
                    ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsExternalSymbolFileLoadOptionActive;
                // A null value stores null and returns, leaving the existing tabs and their grids
                // in place.
                if (value == null)
                {
                    return;
                }

                // unregister old event handlers
                foreach (TabPage tabPage in this.SignalSourceCollectionsTabControl.TabPages)
                {
                    // Each tab's Tag holds its grid; its handlers are detached so grids that are
                    // about to be discarded stop calling into this view.
                    var dataGridView = tabPage.Tag as DataGridView;
                    if (dataGridView != null)
                    {
                        UnregisterDataGridView(dataGridView);
                    }
                }

                // create new tabs
                this.selectedTreeNodeAddresses = null;
                // Removes every tab, including the designer's tabPage1, before one tab per
                // collection is created.
                this.SignalSourceCollectionsTabControl.TabPages.Clear();
                foreach (var signalSourceCollection in this._signalSources)
                {
                    var tabPageText = signalSourceCollection.DisplayName;
                    var externalSignalSourceCollection = signalSourceCollection as IExternalSignalSourceCollection;
                    if (externalSignalSourceCollection != null)
                    {
                        // External collections get no tab at all unless the frame's
                        // external-symbol-file option is active.
                        if (!isExternalSymbolFileLoadActive)
                        {
                            continue;
                        }

                        // The header is the trimmed file name without extension, cut to 16
                        // characters plus an ellipsis; for example
                        // "C:\x\AVeryLongSymbolFileName.sym" becomes "AVeryLongSymbolF…". Null
                        // from a null file name becomes empty.
                        var tabHeader = Path.GetFileNameWithoutExtension(externalSignalSourceCollection.FileName) ?? string.Empty;
                        tabHeader = tabHeader.Trim();
                        if (tabHeader.Length > 16)
                        {
                            // The 16-character prefix is trimmed again so the ellipsis never
                            // follows a trailing blank.
                            tabHeader = tabHeader.Substring(0, 16).Trim() + "…";
                        }
                        
                        tabPageText = tabHeader;
                    }

                    var newTabPage = new TabPage(tabPageText);
                    // Stays null for collections without a menu; the splitter distance is only set
                    // when it was created.
                    SplitContainer splitContainer = null;
                    // If building the tab fails before it is added to the tab control, the catch
                    // below disposes it and rethrows.
                    try
                    {
                        var newDataGridView = CreateNewDataGridView();
                        // Collections with a menu get a split container with the tree on the left
                        // and the grid on the right; others get the grid alone.
                        if (signalSourceCollection.Menu != null)
                        {
                            var newTreeView = CreateNewTreeView();

                            // Add only first level sub nodes to avoid an root node with a empty name.
                            var transformedMenu = this.ConvertMenu(signalSourceCollection.Menu);
                            // ConvertMenu returns a node for the menu itself; when it has more
                            // than one child, those children become the tree's top-level nodes, so
                            // the outer menu node is not shown.
                            if ((transformedMenu != null) && (transformedMenu.Nodes.Count > 1))
                            {
                                foreach (TreeNode node in transformedMenu.Nodes)
                                {
                                   newTreeView.Nodes.Add(node);
                                }
                            }
                            else if ((transformedMenu != null) && (transformedMenu.Nodes.Count > 0))
                            {
                                // With exactly one child, that child becomes the single top-level
                                // node.
                                newTreeView.Nodes.Add(transformedMenu.Nodes[0]);
                            }

                            // A single top-level node is expanded so its entries are visible
                            // without an extra click.
                            if (newTreeView.Nodes.Count == 1)
                            {
                                newTreeView.Nodes[0].Expand();
                            }

                            // Result_AfterSelect follows this Tag from the tree to the grid it has
                            // to refill.
                            newTreeView.Tag = newDataGridView;

                            // The Tag lets SetMemento walk from the grid through its panel and
                            // split container to the tree; FixedPanel.Panel1 keeps the tree width
                            // when the control is resized.
                            splitContainer = new SplitContainer
                                             {
                                                 Dock = DockStyle.Fill,
                                                 FixedPanel = FixedPanel.Panel1,
                                                 Tag = newTreeView
                                             };
                            splitContainer.Panel1.Controls.Add(newTreeView);
                            splitContainer.Panel2.Controls.Add(newDataGridView);

                            newTabPage.Controls.Add(splitContainer);
                        }
                        else
                        {
                            newTabPage.Controls.Add(newDataGridView);
                        }

                        newDataGridView.Dock = DockStyle.Fill;
                        // Every other member finds the active grid through SelectedTab.Tag, so
                        // each tab must carry its grid here.
                        newTabPage.Tag = newDataGridView;
                        if (externalSignalSourceCollection != null)
                        {
                            newTabPage.ToolTipText = externalSignalSourceCollection.FileName ?? string.Empty;
                        }

                        this.SignalSourceCollectionsTabControl.TabPages.Add(newTabPage);

                        if (null != splitContainer)
                        {
                            // The 250-pixel tree width is set after the page is in the tab
                            // control, once the split container belongs to the page.
                            splitContainer.SplitterDistance = 250;
                        }

                        // From here on the tab control owns the page; clearing the local keeps the
                        // catch block from disposing a page that is still shown.
                        newTabPage = null;

                        // fill new data gridview.
                        newDataGridView.Tag = signalSourceCollection;
                        foreach (var signalSource in signalSourceCollection)
                        {
                            var signalSourceName = signalSource.Name;
                            var signalSourceFunctionBlockName = string.Empty;
                            // Only IScaled sources carry a unit; all others show an empty unit
                            // cell.
                            var signalSourceUnit = (signalSource as IScaled)?.Unit ?? string.Empty;
                            var functionBlockValue = signalSource as IScaledFunctionBlockVariableSignalSource;
                            // Function block variables show their variable name in the name column
                            // and their instance name in the function block column, which is
                            // hidden until the first such row appears.
                            if (functionBlockValue != null)
                            {
                                signalSourceName = functionBlockValue.FunctionBlockVariableName;
                                signalSourceFunctionBlockName = functionBlockValue.FunctionBlockInstanceName;
                                var functionBlockColumn = newDataGridView.Columns["FunctionBlockNameColumn"];
                                if (functionBlockColumn != null)
                                {
                                    if (!functionBlockColumn.Visible)
                                    {
                                        functionBlockColumn.Visible = true;
                                    }
                                }
                            }

                            // With the check box checked and ids known, function block rows whose
                            // instance number is not in the list are left out; for example with
                            // ids {3, 7}, instance 5 is skipped and instance 7 is shown. Other
                            // sources always pass.
                            if ((this._usedFunctionsBlockList != null) &&
                                (functionBlockValue != null) &&
                                this.UsedFunctionBlocksFilterCheckBox.Checked &&
                                !this._usedFunctionsBlockList.Contains(functionBlockValue.FunctionBlockInstanceNumber))
                            {
                                continue;
                            }

                            // Values follow the column order name, function block, unit, type,
                            // with NumberSet as text in the type column; the row Tag keeps the
                            // source for selection lookups.
                            int index = newDataGridView.Rows.Add(signalSourceName, signalSourceFunctionBlockName, signalSourceUnit, signalSource.NumberSet.ToString());
                            newDataGridView.Rows[index].Tag = signalSource;
                        }

                        // No row is preselected, so the dialog cannot commit until the user picks
                        // a source.
                        newDataGridView.ClearSelection();
                    }
                    catch (Exception)
                    {
                        // The page is only non-null here if it never reached the tab control; the
                        // exception is rethrown after disposing it.
                        newTabPage?.Dispose();
                        throw;
                    }
                }

                if (this.SignalSourceCollectionsTabControl.TabPages.Count > 0)
                {
                    this.SignalSourceCollectionsTabControl.TabPages[0].Focus();
                }

                // After a rebuild nothing is selected, so committing is disabled; the reload flag
                // follows the collection of the selected tab.
                if (this.ParentDialog != null)
                {
                    var dataGridView = this.SignalSourceCollectionsTabControl?.SelectedTab?.Tag as DataGridView;
                    this.ParentDialog.IsCommitAllowed = false;

                    if (dataGridView?.Tag is ISignalSourceCollection signalSourceCollection)
                    {
                        this.ParentDialog.IsReloadable = signalSourceCollection.IsReloadable;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors a menu and its submenus recursively into tree nodes whose Tag is the menu; image
        /// 0 shows a node normally and image 1 when selected. A null menu gives null.
        /// </summary>
        private TreeNode ConvertMenu(ISignalSourceMenu menu)
        {
            if (menu == null)
            {
                // nothing to do
                return null;
            }

            var node = new TreeNode(menu.Text)
            {
                Tag = menu,
                ImageIndex = 0,
                SelectedImageIndex = 1
            };

            foreach (var subMenu in menu.SubMenus)
            {
                node.Nodes.Add(ConvertMenu(subMenu));
            }

            return node;
        }

        /// <summary>
        /// Writes each node's expanded state and whether it is the tree's selected node back into
        /// its menu, children before parent; the node must belong to a tree.
        /// </summary>
        private void StoreMenuState(TreeNode node)
        {
            if (node == null)
            {
                return;
            }

            foreach (TreeNode subNode in node.Nodes)
            {
                this.StoreMenuState(subNode);
            }

            var menu = node.Tag as ISignalSourceMenu;
            if (menu == null)
            {
                return;
            }

            menu.IsExpanded = node.IsExpanded;
            menu.IsSelected = (node.TreeView.SelectedNode == node);
        }

        /// <summary>
        /// Reapplies the menus' expanded and selected flags to the nodes, children before parent.
        /// Selecting a node raises AfterSelect, which refills the grid for that node.
        /// </summary>
        private void RestoreMenuState(TreeNode node)
        {
            if (node == null)
            {
                return;
            }

            foreach (var subNodeObject in node.Nodes)
            {
                this.RestoreMenuState(subNodeObject as TreeNode);
            }

            var menu = node.Tag as ISignalSourceMenu;
            if (menu == null)
            {
                return;
            }

            if (menu.IsExpanded)
            {
                node.Expand();
            }
            else
            {
                node.Collapse();
            }

            if (menu.IsSelected)
            {
                node.TreeView.SelectedNode = node;
            }
        }

        /// <summary>
        /// Builds a grid with the same column names as the designer grid; the fill loops look up
        /// "FunctionBlockNameColumn" by name, and SetMemento finds sorted columns by name. If any
        /// step throws, every part created so far is disposed and the exception rethrown.
        /// </summary>
        private DataGridView CreateNewDataGridView()
        {
            DataGridViewTextBoxColumn nameColumn = null;
            DataGridViewTextBoxColumn functionBlockColumn = null;
            DataGridViewTextBoxColumn unitColumn = null;
            DataGridViewTextBoxColumn typeColumn = null;
            DataGridView newDataGridView = null;

            try
            {

                nameColumn = new DataGridViewTextBoxColumn
                             {
                                 AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                                 HeaderText = ViewResources.Name,
                                 Name = nameof(this.NameColumn),
                                 ReadOnly = true
                             };

                functionBlockColumn = new DataGridViewTextBoxColumn
                                      {
                                         AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                                         HeaderText = ViewResources.FunctionBlock,
                                         Name = nameof(this.FunctionBlockNameColumn),
                                         ReadOnly = true,
                                         Visible = false
                                      };

                unitColumn = new DataGridViewTextBoxColumn
                             {
                                 AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                                 HeaderText = ViewResources.Unit,
                                 Name = "UnitColumn",
                                 ReadOnly = true,
                                 Width = 30
                             };

                typeColumn = new DataGridViewTextBoxColumn
                             {
                                 AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                                 HeaderText = ViewResources.Type,
                                 Name = "TypeColumn",
                                 ReadOnly = true,
                                 Width = 56
                             };

                newDataGridView = new DataGridView
                                  {
                                      AllowUserToAddRows = false,
                                      AllowUserToDeleteRows = false,
                                      AllowUserToResizeRows = false,
                                      AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                                      BorderStyle = BorderStyle.None,
                                      ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize,
                                      Dock = DockStyle.Fill,
                                      Location = new Point(3, 3),
                                      MultiSelect = false,
                                      Name = "SignalSourcesDataGridView",
                                      ReadOnly = true,
                                      RowHeadersVisible = false,
                                      SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                                      ShowCellToolTips = false,
                                      ShowEditingIcon = false,
                                      ShowRowErrors = false,
                                      Size = new Size(487, 384),
                                      TabIndex = 4
                                  };

                newDataGridView.Columns.AddRange(new DataGridViewColumn[]
                                                 {
                                                     nameColumn,
                                                     functionBlockColumn,
                                                     unitColumn,
                                                     typeColumn
                                                 });
                // These three handlers are detached by UnregisterDataGridView when the tabs are
                // rebuilt.
                newDataGridView.CellDoubleClick += this.SignalSourcesDataGridView_CellDoubleClick;
                newDataGridView.SelectionChanged += this.SignalSourcesDataGridView_SelectionChanged;
                newDataGridView.KeyDown += this.SignalSourceSelectionView_KeyDown;

                return newDataGridView;
            }
            catch (Exception)
            {
                nameColumn?.Dispose();
                functionBlockColumn?.Dispose();
                unitColumn?.Dispose();
                typeColumn?.Dispose();
                newDataGridView?.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Uses the control's ImageList, so the closed/open folder images at index 0 and 1 apply;
        /// HideSelection is off so the chosen node stays highlighted while the grid has focus.
        /// </summary>
        private TreeView CreateNewTreeView()
        {
            var newTreeView = new TreeView
                              {
                                  ForeColor = SystemColors.HighlightText,
                                  BackColor = SystemColors.AppWorkspace,
                                  BorderStyle = BorderStyle.None,
                                  Dock = DockStyle.Fill,
                                  ImageList = this.ImageList,
                                  HideSelection = false
                              };

            newTreeView.AfterSelect += this.Result_AfterSelect;
            newTreeView.AfterExpand += this.Result_AfterExpand;
            newTreeView.AfterCollapse += this.Result_AfterCollapse;

            return newTreeView;
        }

        /// <summary>
        /// Keeps the menu's expanded flag in step with the tree so RestoreMenuState can reapply it
        /// later.
        /// </summary>
        private void Result_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            var menu = e.Node.Tag as ISignalSourceMenu;
            if (menu != null)
            {
                menu.IsExpanded = false;
            }
        }

        private void Result_AfterExpand(object sender, TreeViewEventArgs e)
        {
            var menu = e.Node.Tag as ISignalSourceMenu;
            if (menu != null)
            {
                menu.IsExpanded = true;
            }
        }

        /// <summary>
        /// Shows the signal sources of the chosen menu node in the grid linked through the tree's
        /// Tag.
        /// </summary>
        private void Result_AfterSelect(object sender, TreeViewEventArgs e)
        {
            var treeView = sender as TreeView;
            if (treeView == null)
            {
                return;
            }

            var dataGridView = treeView.Tag as DataGridView;
            if (!(dataGridView?.Tag is ISignalSourceCollection))
            {
                return;
            }

            // The grid is cleared before the addresses are checked, so a node whose menu has no
            // address list leaves the grid empty.
            dataGridView.Rows.Clear();

            var menu =  e?.Node?.Tag as ISignalSourceMenu;

            var addresses = menu?.SignalSourceAddresses;
            if (addresses == null)
            {
                return;
            }

            // A top-level node resets the filter to the whole collection; a nested node restricts
            // later reloads to its addresses. Reload(false) then refills from the cache.
            selectedTreeNodeAddresses = e.Node.Parent == null ? null : addresses;

            this.Reload(false);
        }

        /// <summary>
        /// Refills a grid with the sources found at the given addresses; the caller has already
        /// cleared the rows. Addresses the collection has no source for are skipped, and the same
        /// function block and search filters apply as in ReloadDataGridView.
        /// </summary>
        private void Reload(DataGridView dataGridView, IEnumerable<IAddress> addresses)
        {
            var collection = dataGridView?.Tag as ISignalSourceCollection;
            foreach (var address in addresses)
            {
                var signalSource = collection[address];
                if (signalSource != null)
                {
                    // Transform data into strings.
                    string signalSourceName;
                    string signalSourceFunctionBlockName = string.Empty;
                    var unit = (signalSource as IScaled)?.Unit ?? string.Empty;

                    signalSourceName = signalSource.Name;
                    var functionBlockValue = signalSource as IScaledFunctionBlockVariableSignalSource;
                    if (functionBlockValue != null)
                    {
                        signalSourceName = functionBlockValue.FunctionBlockVariableName;
                        signalSourceFunctionBlockName = functionBlockValue.FunctionBlockInstanceName;
                        var functionBlockColumn = dataGridView.Columns["FunctionBlockNameColumn"];
                        if (functionBlockColumn != null)
                        {
                            if (!functionBlockColumn.Visible)
                            {
                                functionBlockColumn.Visible = true;
                            }
                        }
                    }

                    if ((this._usedFunctionsBlockList != null) &&
                        (functionBlockValue != null) &&
                        this.UsedFunctionBlocksFilterCheckBox.Checked &&
                        !this._usedFunctionsBlockList.Contains(functionBlockValue.FunctionBlockInstanceNumber))
                    {
                        continue;
                    }

                    // If filter is activated and active, filter name
                    if (this.SearchInputTextBox.Text != this._searchHintText && !string.IsNullOrWhiteSpace(this.SearchInputTextBox.Text))
                    {
                        // Used for case-insensitive compare
                        string subString = this.SearchInputTextBox.Text.ToUpper(CultureInfo.InvariantCulture);
                        
                        // First, we search for unit
                        bool unitMatches = !string.IsNullOrEmpty(unit) && unit.ToUpper(CultureInfo.InvariantCulture).Contains(subString);

                        // If no matches for unit are found, we can search else where
                        bool matchesAnySearchStringPart =
                            signalSourceName.ToUpper(CultureInfo.InvariantCulture).Contains(subString) ||
                            signalSourceFunctionBlockName.ToUpper(CultureInfo.InvariantCulture).Contains(subString) ||
                            signalSource.NumberSet.ToString().ToUpper(CultureInfo.InvariantCulture).Contains(subString)
                            ;

                        // Name, function block name, unit or type text may match; a row is kept if
                        // any of them contains the search text.
                        var matches = matchesAnySearchStringPart | unitMatches;
                        
                        if (!matches)
                        {
                            continue;
                        }
                    }

                    int index = dataGridView.Rows.Add(signalSourceName, signalSourceFunctionBlockName, unit, signalSource.NumberSet.ToString());
                    dataGridView.Rows[index].Tag = signalSource;

                    // show bitfield signal source member
                    var bitField = signalSource as IBitFieldSignalSource;
                    // Bit field members are listed as extra rows right below their parent with
                    // only name and type; they are not checked against the search text and their
                    // Tag is the member itself.
                    if (bitField != null)
                    {
                        foreach (var member in bitField.BitFieldMembers)
                        {
                            index = dataGridView.Rows.Add(member.Name, string.Empty, string.Empty, member.NumberSet.ToString());
                            dataGridView.Rows[index].Tag = member;
                        }
                    }
                }
            }

            // Leaves no row selected after the refill.
            dataGridView.ClearSelection();
        }

        /// <summary>
        /// Detaches exactly the handlers attached in CreateNewDataGridView.
        /// </summary>
        private void UnregisterDataGridView(DataGridView dataGridView)
        {
            dataGridView.CellDoubleClick -= this.SignalSourcesDataGridView_CellDoubleClick;
            dataGridView.SelectionChanged -= this.SignalSourcesDataGridView_SelectionChanged;
            dataGridView.KeyDown -= this.SignalSourceSelectionView_KeyDown;
        }

        #endregion events

        #region properties

        /// <summary>
        /// Gets the selected signal source.
        /// </summary>
        /// <value>
        /// The currently selected signal source.
        /// </value>
        public ISignalSource SelectedSignalSource
        {
            // Reads the first selected row of the active tab's grid; as a side effect it also
            // updates the parent dialog's commit permission, so even a plain read changes dialog
            // state.
            get
            {
                var dataGridView = this.SignalSourceCollectionsTabControl.SelectedTab?.Tag as DataGridView;
                if (dataGridView == null)
                {
                    return null;
                }

                if (dataGridView.SelectedRows.Count <= 0)
                {
                    return null;
                }

                var selectedSignalSource = dataGridView.SelectedRows[0].Tag as ISignalSource;
                if (this.ParentDialog != null)
                {
                    this.ParentDialog.IsCommitAllowed = (selectedSignalSource != null);
                }

                return selectedSignalSource;
            }
            // Clears the selection in every tab and then selects the first matching row of each
            // tab; as every match also selects its tab, the last tab with a match ends up shown. A
            // null value only clears all selections.
            set
            {
                // Select source...
                // ...in all signal source collection on each data grid view.
                foreach (TabPage tabPage in this.SignalSourceCollectionsTabControl.TabPages)
                {
                    var dataGridView = tabPage.Tag as DataGridView;
                    if (dataGridView == null)
                    {
                        continue;
                    }

                    // clear any current selections
                    dataGridView.ClearSelection();

                    // if any signal source is available...
                    if (value != null)
                    {
                        // ...go through all rows...
                        foreach (DataGridViewRow row in dataGridView.Rows)
                        {
                            // ...a row is available and can be converted into a signal source...
                            var signalSource = row.Tag as ISignalSource;
                            if (signalSource == null)
                            {
                                continue;
                            }

                            // Special case: math signal sources only match if their operators are the same.
                            var mathSignalSource = signalSource as IMathSignalSource;
                            var valueMathSignalSource = value as IMathSignalSource;
                            // Two math sources match by operator alone; in all other cases,
                            // including when only one side is a math source, the names are
                            // compared.
                            if (mathSignalSource != null && valueMathSignalSource != null)
                            {
                               if ( mathSignalSource.Operator != valueMathSignalSource.Operator)
                               {
                                   // If math functions are wanted to compare, but are different the signal source is not matching the wanted value. Check next row to be equal.
                                   continue;
                               }
                            }
                            else
                            {
                                // ...if the signal source name matches with the specified value...
                                if (signalSource.Name != value.Name)
                                {
                                    continue;
                                }
                            }

                            // Scroll so that the selected row is not the first displayed row if possible.
                            var rowIndex = row.Index;
                            // Scrolls so that up to two rows above the match stay visible; for
                            // example row 5 makes row 3 the first shown, while rows 0 and 1 scroll
                            // to themselves.
                            if (rowIndex >= 2)
                            {
                                rowIndex -= 2;
                            }

                            dataGridView.FirstDisplayedScrollingRowIndex = rowIndex;

                            // ...select the row with this signal source.
                            row.Selected = true;

                            // force show of the tab header
                            this.SignalSourceCollectionsTabControl.SelectedTab = tabPage;
                            if (this.ParentDialog != null)
                            {
                                this.ParentDialog.IsCommitAllowed = true;
                            }

                            // break search because we've found the line
                            break;
                        }
                    }
                }
            }
        }

        /// <inheritdoc/>
        public IToolBase ToolBase { get; private set; }

        /// <summary>
        /// Gets or sets the presenter.
        /// </summary>
        /// <value>
        /// Presents the current observed model.
        /// </value>
        public IPresenter Presenter { get; set;}

        /// <summary>
        /// Gets or sets a value indicating whether the control is read only.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        public bool IsReadOnly
        {
            // Read-only simply means the whole control is disabled, and the reverse.
            get { return !this.Enabled; }
            set { this.Enabled = !value; }
        }

        /// <summary>
        /// Refreshes the view.
        /// </summary>
        public void RefreshView()
        {
            // Rebuilds all tabs from the current collections through the setter; the flag blocks a
            // nested call and is reset in finally even if the rebuild throws.
            if (_isRefreshing)
            {
                return;
            }

            _isRefreshing = true;
            try
            {
                this.SignalSources = _signalSources;
            }
            finally
            {
                _isRefreshing = false;
            }
        }

        #endregion properties

        #region IDialog

        /// <summary>
        /// Gets or sets a reference to the parent popup dialog.
        /// </summary>
        /// <value>
        /// The parent dialog.
        /// </value>
        public IViewContainerPopupDialog ParentDialog
        {
            get { return this._parentDialog; }
            set
            {
                // Without a selection the new dialog starts with commit disabled; with one,
                // reading SelectedSignalSource has already enabled it.
                _parentDialog = value;
                if ((this._parentDialog != null) && (this.SelectedSignalSource == null))
                {
                    this._parentDialog.IsCommitAllowed = false;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the selected signal source collection is reloadable.
        /// </summary>
        /// <value>
        ///   <c>true</c> if reloadable; otherwise, <c>false</c>.
        /// </value>
        public bool IsReloadable
        {
            get
            {
                // Without a parent dialog this always reports false; otherwise it follows the
                // selected tab's collection.
                if (this._parentDialog == null)
                {
                    return false;
                }

                var dataGridView = this.SignalSourceCollectionsTabControl?.SelectedTab?.Tag as DataGridView;
                var signalSourceCollection = dataGridView?.Tag as ISignalSourceCollection;

                return signalSourceCollection?.IsReloadable == true;
            }
        }

        /// <summary>
        /// Reloads the view data.
        /// </summary>
        public void Reload()
        {
            // The public reload drops the collection from the facade cache so it is fetched anew.
            this.Reload(true);
        }

        /// <summary>
        /// Refills the selected tab's grid, either from the whole collection or from the chosen
        /// tree node's addresses. Nothing happens while a grid handler runs or when the tab has no
        /// collection; failures show an error and the cursor is reset in every case.
        /// </summary>
        private void Reload(bool renewCache)
        {
            if (this._suppressReload)
            {
                return;
            }

            // Read before the rows are cleared so the same source can be selected again after the
            // refill.
            var selectedSignalSource = this.SelectedSignalSource;   
            var dataGridView = this.SignalSourceCollectionsTabControl.SelectedTab?.Tag as DataGridView;
            var signalSourceCollection = dataGridView?.Tag as ISignalSourceCollection;
            if (signalSourceCollection == null)
            {
                return;
            }

            try
            {
                // Set the wait cursor
                ToolBase.OscilloscopeControl.MouseCursorShape = MouseCursorShape.Wait;

                dataGridView.Rows.Clear();

                // The address list applies only while the first tab is selected; any other tab, or
                // no chosen tree node, loads the whole collection.
                if ( (this.selectedTreeNodeAddresses == null) || 
                     (this.SignalSourceCollectionsTabControl.SelectedIndex != 0)
                   )
                {
                    var collectionName = signalSourceCollection.Name;
                    // With renewCache the facade first drops its cached copy, so
                    // GetSignalSourceCollection fetches the collection again; otherwise the cached
                    // one is reused.
                    if (renewCache)
                    {
                        ToolBase.DeviceFacade.RemoveSignalSourceFromCache(signalSourceCollection.Name);
                    }

                    signalSourceCollection = ToolBase.DeviceFacade.GetSignalSourceCollection(collectionName);
                    this.ReloadDataGridView(dataGridView, signalSourceCollection);

                    // The first entry with the same Name is replaced by the fetched collection, so
                    // a later rebuild of the tabs uses the fresh data.
                    var cache = this._signalSources.ToArray();
                    for (var index = 0; index < cache.Length; index++)
                    {
                        if (cache[index].Name != collectionName)
                        {
                            continue;
                        }

                        cache[index] = signalSourceCollection;
                        break;
                    }
                    this._signalSources = new ReadOnlyCollection<ISignalSourceCollection>(cache);

                    // Restore selected signal source after refreshing data grid.
                    this.SelectedSignalSource = selectedSignalSource;
                }
                else
                {
                    // No re-selection happens on this path; the grid ends with no row selected.
                    this.Reload(dataGridView, selectedTreeNodeAddresses);
                }
            }
            catch (Exception)
            {
                ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(ViewResources.ErrorWhileLoadingSignalSourceDefinitions);
            }
            finally
            {
                // Set back the Arrow cursor
                ToolBase.OscilloscopeControl.MouseCursorShape = MouseCursorShape.Arrow;
            }
        }

        /// <summary>
        /// Refills the selected tab from the whole collection fetched again by name, ignoring any
        /// chosen tree node; used after the worker finishes and when the check box changes.
        /// </summary>
        private void ReloadDataGridView()
        {
            var currentTabPage = this.SignalSourceCollectionsTabControl.SelectedTab;
            if (currentTabPage == null)
            {
                return;
            }

            var dataGridView = currentTabPage.Tag as DataGridView;
            var signalSourceCollection = dataGridView?.Tag as ISignalSourceCollection;
            if (signalSourceCollection == null)
            {
                return;
            }

            try
            {
                // Layout is suspended during the refill and resumed in finally, also when loading
                // fails and an error is shown.
                this.SuspendLayout();

                dataGridView.Rows.Clear();
                var newSignalSourceCollection = ToolBase.DeviceFacade.GetSignalSourceCollection(signalSourceCollection.Name);
                this.ReloadDataGridView(dataGridView, newSignalSourceCollection);
            }
            catch (Exception)
            {
                ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(ViewResources.ErrorWhileLoadingSignalSourceDefinitions);
            }
            finally
            {
                this.ResumeLayout(true);
            }
        }

        /// <summary>
        /// Replaces the grid's Tag with the given sources and appends one row per source that
        /// passes the used-function-block and search filters; bit field members are not listed
        /// here. Null for either argument does nothing.
        /// </summary>
        private void ReloadDataGridView(DataGridView dataGridView, IEnumerable<ISignalSource> signalSources)
        {
            if (dataGridView == null)
            {
                return;
            }

            if (signalSources == null)
            {
                return;
            }

            dataGridView.Tag = signalSources;
            foreach (var signalSource in signalSources)
            {
                var signalSourceName = string.Empty;
                var signalSourceFunctionBlockName = string.Empty;
                var signalSourceUnit = (signalSource as IScaled)?.Unit ?? string.Empty;

                signalSourceName = signalSource.Name;
                var functionBlockValue = signalSource as IScaledFunctionBlockVariableSignalSource;
                if (functionBlockValue != null)
                {
                    signalSourceName = functionBlockValue.FunctionBlockVariableName;
                    signalSourceFunctionBlockName = functionBlockValue.FunctionBlockInstanceName;
                    var functionBlockColumn = dataGridView.Columns["FunctionBlockNameColumn"];
                    if (functionBlockColumn != null)
                    {
                        if (!functionBlockColumn.Visible)
                        {
                            functionBlockColumn.Visible = true;
                        }
                    }
                }

                if ((this._usedFunctionsBlockList != null) &&
                    (functionBlockValue != null) &&
                    this.UsedFunctionBlocksFilterCheckBox.Checked &&
                    !this._usedFunctionsBlockList.Contains(functionBlockValue.FunctionBlockInstanceNumber))
                {
                    continue;
                }

                // If filter is activated and active, filter name
                if (this.SearchInputTextBox.Text != this._searchHintText && !string.IsNullOrWhiteSpace(this.SearchInputTextBox.Text))
                {
                    // Used for case-insensitive compare
                    string subString = this.SearchInputTextBox.Text.ToUpper(CultureInfo.InvariantCulture);
                        
                    // First, we search for unit
                    bool unitMatches = !string.IsNullOrEmpty(signalSourceUnit) && signalSourceUnit.ToUpper(CultureInfo.InvariantCulture).Contains(subString);

                    // If no matches for unit are found, we can search else where
                    bool matchesAnySearchStringPart =
                        signalSourceName.ToUpper(CultureInfo.InvariantCulture).Contains(subString) ||
                        signalSourceFunctionBlockName.ToUpper(CultureInfo.InvariantCulture).Contains(subString) ||
                        signalSource.NumberSet.ToString().ToUpper(CultureInfo.InvariantCulture).Contains(subString)
                        ;

                    var matches = matchesAnySearchStringPart | unitMatches;

                    
                    if (!matches)
                    {
                        continue;
                    }
                }

                int index = dataGridView.Rows.Add(signalSourceName, signalSourceFunctionBlockName, signalSourceUnit, signalSource.NumberSet.ToString());
                dataGridView.Rows[index].Tag = signalSource;
            }

            // Rows were just added, so this only matters if the grid selected a row on its own;
            // commit follows whether that row holds a source.
            if (dataGridView.SelectedRows.Count > 0)
            {
                var selectedSignalSource = dataGridView.SelectedRows[0].Tag as ISignalSource;
                if (this.ParentDialog != null)
                {
                    this.ParentDialog.IsCommitAllowed = (selectedSignalSource != null);
                }
            }
        }

        /// <summary>
        /// Sets the default focus to the "SearchInputTextBox" control.
        /// </summary>
        public void SetDefaultFocus()
        {
            this.SearchInputTextBox.Focus();
        }

        /// <summary>
        /// Closes this instance.
        /// </summary>
        public void Close()
        {
            // Only acts while the worker is still running: detaching the handlers first keeps its
            // result from ever reaching the view, then cancellation is requested.
            if (!this._backgroundWorker.IsBusy)
            {
                return;
            }

            this._backgroundWorker.DoWork -= this.backgroundWorker_DoWork;
            this._backgroundWorker.RunWorkerCompleted -= this.backgroundWorker_RunWorkerCompleted;
            this._backgroundWorker.CancelAsync();
        }

        #endregion IDialog

        #region search

        /// <summary>
        /// Switches the search box from hint to input look: clears the hint text, uses the regular
        /// font and normal text color, the frame's filter background color given as an ARGB value,
        /// and the cancel icon.
        /// </summary>
        private void ActivateSearchMode()
        {
            this._isSearchModeActive = true;
            this.SearchInputTextBox.Text = string.Empty;
            this.SearchInputTextBox.Font = this._searchInputTextFont;
            this.SearchInputTextBox.ForeColor = SystemColors.ControlText;
            this.SearchInputTextBox.BackColor =
                Color.FromArgb(ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ActiveFilterBackgroundColor);
            this.SearchStatePictureBox.Image = ViewResources.SearchCancel_16x16;
        }

        /// <summary>
        /// Restores the hint look but not the hint text; callers put the hint text back themselves.
        /// </summary>
        private void DeactivateSearchMode()
        {
            this.SearchInputTextBox.Font = this._searchHintTextFont;
            this.SearchInputTextBox.ForeColor = SystemColors.GrayText;
            this.SearchInputTextBox.BackColor = SystemColors.Window;
            this.SearchStatePictureBox.Image = ViewResources.Search_16x16;
            this._isSearchModeActive = false;
        }

        #endregion search

        #region IMemento

        /// <summary>
        /// Gets the state of this view.
        /// </summary>
        /// <returns>
        /// The current state.
        /// </returns>
        public object CreateMemento()
        {
            SignalSourceSelectionViewMemento memento = null;

            try
            {
                memento = new SignalSourceSelectionViewMemento
                          {
                              Filter = this._isSearchModeActive ? this.SearchInputTextBox.Text : string.Empty,
                              SelectedSignalSource = this.SelectedSignalSource?.Clone()
                          };

                var currentTabPage = this.SignalSourceCollectionsTabControl.SelectedTab;
                if (currentTabPage == null)
                {
                    return memento;
                }

                var dataGridView = currentTabPage.Tag as DataGridView;
                if (dataGridView == null)
                {
                    return memento;
                }

                var column = dataGridView.SortedColumn;
                if (column == null)
                {
                    return memento;
                }

                // Every order other than descending is stored as ascending.
                memento.SortDirection = dataGridView.SortOrder == SortOrder.Descending
                                        ? ListSortDirection.Descending
                                        : ListSortDirection.Ascending;
                memento.SortedColumnName = column.Name;
            }
            catch (Exception)
            {
                memento = null;
            }

            return memento;
        }

        /// <summary>
        /// Sets the state of this view.
        /// </summary>
        /// <param name="memento">
        /// The state to be applied.
        /// </param>
        public void SetMemento(object memento)
        {
            try
            {
                // Set first and reset in finally, so tab switches caused by selecting the source
                // never trigger a reload, also on early returns.
                this._isRestoring = true;

                var obj = memento as SignalSourceSelectionViewMemento;
                if (obj == null)
                {
                    return;
                }

                this.SelectedSignalSource = obj.SelectedSignalSource;
                if (!string.IsNullOrEmpty(obj.Filter))
                {
                    // ActivateSearchMode clears the box, so the stored filter is written after it
                    // and then applied by Reload(false).
                    this.ActivateSearchMode();
                    this.SearchInputTextBox.Text = obj.Filter;
                    this.Reload(false);
                }
                else
                {
                    this.DeactivateSearchMode();
                }

                this.SelectedSignalSource = obj.SelectedSignalSource;
                var dataGridView = this.SignalSourceCollectionsTabControl.SelectedTab?.Tag as DataGridView;
                if (dataGridView == null)
                {
                    return;
                }

                // When the grid sits inside a split container, the tree found through its Tag gets
                // its menu state back; a restored selected node refills the grid through
                // AfterSelect.
                var panel = dataGridView.Parent as SplitterPanel;
                if (panel != null)
                {
                    var splitContainter = panel.Parent as SplitContainer;
                    var treeView = splitContainter?.Tag as TreeView;
                    if (treeView != null)
                    {
                        foreach (TreeNode node in treeView.Nodes)
                        {
                            this.RestoreMenuState(node);
                        }
                    }

                    this.SelectedSignalSource = obj.SelectedSignalSource;
                }

                // No stored sort column ends the restore here; a column name the new grid lacks
                // ends it too.
                if (string.IsNullOrEmpty(obj.SortedColumnName))
                {
                    return;
                }

                var column = dataGridView.Columns[obj.SortedColumnName];
                if (column == null)
                {
                    return;
                }

                // Sorts by the stored column and direction, then selects the source again in its
                // new position.
                dataGridView.Sort(column, obj.SortDirection);
                this.SelectedSignalSource = obj.SelectedSignalSource;
            }
            finally
            {
                this._isRestoring = false;
            }
        }

        #endregion IMemento

        #region EventHandlers

        /// <summary>
        /// Updates the dialog's commit permission from the first selected row; while it runs,
        /// _suppressReload makes any Reload(bool) return at once.
        /// </summary>
        private void SignalSourcesDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Suppress reloading data because of user interaction
                this._suppressReload = true;

                // ...check whether the control is valid...
                var selectableDataGridView = sender as DataGridView;
                if (selectableDataGridView == null)
                {
                    return;
                }

                // ...at least one row is selected...
                if (selectableDataGridView.SelectedRows.Count <= 0)
                {
                    return;
                }

                // ...a valid signal source is row is selected...
                var selectedSignalSource = selectableDataGridView.SelectedRows[0].Tag as ISignalSource;
                if (this.ParentDialog != null)
                {
                    this.ParentDialog.IsCommitAllowed = (selectedSignalSource != null);
                }
            }
            finally
            {
                // Unsuppress reloading data because of user interaction
                this._suppressReload = false;
            }
        }

        private void SignalSourcesDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Suppress reloading data because of user interaction
                this._suppressReload = true;

                // A double-click on a column header has row index -1 and does not commit.
                if (e.RowIndex < 0)
                {
                    return;
                }

                if (this.ParentDialog != null)
                {
                    this.ParentDialog.Commit();
                }
            }
            finally
            {
                // Unsuppress reloading data because of user interaction
                this._suppressReload = false;
            }
        }

        private void SignalSourceCollectionsTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while SetMemento switches tabs, so restoring does not reload the grid
            // midway.
            if (this._isRestoring)
            {
                return;
            }

            if ((this.SelectedSignalSource == null) && (this.ParentDialog != null))
            {
                this.ParentDialog.IsCommitAllowed = false;
            }

            // update state of reload button
            var dataGridView = this.SignalSourceCollectionsTabControl.SelectedTab?.Tag as DataGridView;
            if (this.ParentDialog != null)
            {
                var signalSourceCollection = dataGridView?.Tag as ISignalSourceCollection;
                if (signalSourceCollection != null)
                {
                    this.ParentDialog.IsReloadable = signalSourceCollection.IsReloadable;
                }
            }

            // Refills the newly selected tab from the cache, applying the current search text and
            // check box.
            this.Reload(false);
        }

        /// <summary>
        /// Attached to every grid and to the search box. Only while the frame's
        /// external-symbol-file option is active, Ctrl with D, E, B, U and G in that order switches
        /// on manufacturer view mode and rebuilds the tabs from all collections; each step only
        /// advances when the counter matches.
        /// </summary>
        private void SignalSourceSelectionView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                var isExternalSymbolFileLoadActive = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsExternalSymbolFileLoadOptionActive;
                if (!isExternalSymbolFileLoadActive)
                {
                    return;
                }

                if (e.KeyCode == Keys.D
                    && this._debugViewReleaseCounter == 0)
                {
                    this._debugViewReleaseCounter++;
                    e.Handled = true;
                    return;
                }

                if (e.KeyCode == Keys.E
                    && this._debugViewReleaseCounter == 1)
                {
                    this._debugViewReleaseCounter++;
                    e.Handled = true;
                    return;
                }

                if (e.KeyCode == Keys.B
                    && this._debugViewReleaseCounter == 2)
                {
                    this._debugViewReleaseCounter++;
                    e.Handled = true;
                    return;
                }

                if (e.KeyCode == Keys.U
                    && this._debugViewReleaseCounter == 3)
                {
                    this._debugViewReleaseCounter++;
                    e.Handled = true;
                    return;
                }

                if (e.KeyCode == Keys.G
                    && this._debugViewReleaseCounter == 4)
                {
                    // If loading all collections fails, the mode is switched off again and an
                    // error is shown.
                    ToolBase.IsManufacturerViewModeActive = true;
                    try
                    {
                        this.SignalSources = ToolBase.DeviceFacade.GetAllSignalSourceCollections();
                    }
                    catch (Exception)
                    {
                        ToolBase.IsManufacturerViewModeActive = false;
                        ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(ViewResources.ErrorWhileLoadingSignalSourceDefinitions);
                    }

                    e.Handled = true;
                    return;
                }
            }

            // Any key without Ctrl or out of order resets the sequence; the Ctrl key's own KeyDown
            // also gets here, so the letters must be typed while Ctrl stays held.
            this._debugViewReleaseCounter = 0;
        }

        /// <summary>
        /// Refills the selected tab so the used-function-block filter is applied or lifted at once.
        /// </summary>
        private void UsedFunctionBlocksFilterCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.ReloadDataGridView();
        }

        private void SearchInputTextBox_Enter(object sender, EventArgs e)
        {
            // Search mode is entered only when the box shows the hint, so returning to a box with
            // typed text keeps that text.
            if (this.SearchInputTextBox.Text != this._searchHintText)
            {
                return;
            }

            this.ActivateSearchMode();
        }

        private void SearchInputTextBox_Leave(object sender, EventArgs e)
        {
            // Blank text puts the hint back and leaves search mode; typed text stays and keeps
            // filtering.
            if (!string.IsNullOrWhiteSpace(this.SearchInputTextBox.Text))
            {
                return;
            }

            this.SearchInputTextBox.Text = this._searchHintText;
            this.DeactivateSearchMode();
        }

        private void SearchInputTextBox_TextChanged(object sender, EventArgs e)
        {
        }

        private void SearchInputTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Every key release filters the selected tab again from the cache.
            this.Reload(false);
        }

        private void SearchStatePictureBox_Click(object sender, EventArgs e)
        {
            // If the box has focus the text is cleared and search mode stays on; otherwise the
            // hint is restored and search mode ends. In both cases the reload shows the unfiltered
            // list.
            this.SearchInputTextBox.Text = SearchInputTextBox.Focused ? string.Empty : this._searchHintText;
            this.Reload(false);
            if (SearchInputTextBox.Focused)
            {
                return;
            }

            this.DeactivateSearchMode();
        }

        private void ExternalSignalSourcesLoadButton_Click(object sender, EventArgs e)
        {
            // Only facades implementing IExternalSignalSourceSupport can open a collection; a null
            // result leaves the view unchanged.
            var externalSignalSourceSupport = ToolBase.DeviceFacade as IExternalSignalSourceSupport;
            if (externalSignalSourceSupport == null)
            {
                return;
            }

            // this creates a external signal source with name "ExternalSignalSources"
            var externalSignalSourceCollection = externalSignalSourceSupport.OpenExternalSignalSourceCollection("ExternalSignalSources");
            if (externalSignalSourceCollection == null)
            {
                return;
            }

            // The opened collection is appended after the current ones and the setter rebuilds
            // every tab, so it gets its own tab when the frame option allows it.
            var signalSourceCollection = new List<ISignalSourceCollection>(this._signalSources);
            signalSourceCollection.Add(externalSignalSourceCollection);

            this.SignalSources = signalSourceCollection.AsReadOnly();
        }

        private void SignalSourceCollectionsTabControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Reacts only to Ctrl+F4, and only when the selected tab holds an external collection.
            if (!e.Control || e.KeyCode != Keys.F4)
            {
                return;
            }

            // Supported for CTRL+F4 only

            // get selected collection in UI, collection may not contain the new child...
            var selectedDataGridView = this.SignalSourceCollectionsTabControl.SelectedTab?.Tag as DataGridView;
            var externalSignalSourceCollection = selectedDataGridView?.Tag as IExternalSignalSourceCollection;
            if (externalSignalSourceCollection == null)
            {
                return;
            }

            // The external collection is dropped from the facade cache by name and all collections
            // are fetched again, which rebuilds every tab.
            ToolBase.DeviceFacade.RemoveSignalSourceFromCache(externalSignalSourceCollection.Name); // to load the original signal source collection from device
            this.SignalSources = ToolBase.DeviceFacade.GetAllSignalSourceCollections(true); // working with restoring of memento
        }

        #endregion EventHandlers

        #region IView

        /// <summary>
        /// Cleans up resources used by this view.
        /// </summary>
        public void CleanUp()
        {
        }

        #endregion IView

        #region IDisposable

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing &&
                (this.components != null))
            {
                this.components.Dispose();
            }

            if (disposing &&
                (this._searchInputTextFont != null))
            {
                this._searchInputTextFont.Dispose();
            }

            if (disposing &&
                (this._searchHintTextFont != null))
            {
                this._searchHintTextFont.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The popup dialog interface reads the control's size through these explicit members.
        /// </summary>
        int IPopupDialogView.Width { get { return this.Width; } }

        int IPopupDialogView.Height { get { return this.Height; } }

        #endregion IDisposable

        #region Component Designer generated code

        /// <summary>
        /// Builds the designer layout: a search panel with load button, search icon, filter check
        /// box and search box, and a tab control with one placeholder tab holding a tree and a grid
        /// that the SignalSources setter replaces. Sizes and texts come from the resource file
        /// through ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignalSourceSelectionView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.SearchPanel = new System.Windows.Forms.Panel();
            this.ExternalSignalSourcesLoadButton = new System.Windows.Forms.Button();
            this.SearchStatePictureBox = new System.Windows.Forms.PictureBox();
            this.UsedFunctionBlocksFilterCheckBox = new System.Windows.Forms.CheckBox();
            this.SearchInputTextBox = new System.Windows.Forms.TextBox();
            this.SignalSourcesDataGridView = new System.Windows.Forms.DataGridView();
            this.NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FunctionBlockNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SignalSourceCollectionsTabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.SplitContainerView = new System.Windows.Forms.SplitContainer();
            this.MenuTreeView = new System.Windows.Forms.TreeView();
            this.ImageList = new System.Windows.Forms.ImageList(this.components);
            this.SearchPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SearchStatePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SignalSourcesDataGridView)).BeginInit();
            this.SignalSourceCollectionsTabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainerView)).BeginInit();
            this.SplitContainerView.Panel1.SuspendLayout();
            this.SplitContainerView.Panel2.SuspendLayout();
            this.SplitContainerView.SuspendLayout();
            this.SuspendLayout();
            // 
            // SearchPanel
            // 
            this.SearchPanel.BackColor = System.Drawing.Color.Gainsboro;
            this.SearchPanel.Controls.Add(this.ExternalSignalSourcesLoadButton);
            this.SearchPanel.Controls.Add(this.SearchStatePictureBox);
            this.SearchPanel.Controls.Add(this.UsedFunctionBlocksFilterCheckBox);
            this.SearchPanel.Controls.Add(this.SearchInputTextBox);
            resources.ApplyResources(this.SearchPanel, "SearchPanel");
            this.SearchPanel.Name = "SearchPanel";
            // 
            // ExternalSignalSourcesLoadButton
            // 
            resources.ApplyResources(this.ExternalSignalSourcesLoadButton, "ExternalSignalSourcesLoadButton");
            this.ExternalSignalSourcesLoadButton.Name = "ExternalSignalSourcesLoadButton";
            this.ExternalSignalSourcesLoadButton.UseVisualStyleBackColor = true;
            this.ExternalSignalSourcesLoadButton.Click += new System.EventHandler(this.ExternalSignalSourcesLoadButton_Click);
            // 
            // SearchStatePictureBox
            // 
            resources.ApplyResources(this.SearchStatePictureBox, "SearchStatePictureBox");
            this.SearchStatePictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SearchStatePictureBox.Image = ViewResources.Search_16x16;
            this.SearchStatePictureBox.Name = "SearchStatePictureBox";
            this.SearchStatePictureBox.TabStop = false;
            this.SearchStatePictureBox.Click += new System.EventHandler(this.SearchStatePictureBox_Click);
            // 
            // UsedFunctionBlocksFilterCheckBox
            // 
            resources.ApplyResources(this.UsedFunctionBlocksFilterCheckBox, "UsedFunctionBlocksFilterCheckBox");
            this.UsedFunctionBlocksFilterCheckBox.Name = "UsedFunctionBlocksFilterCheckBox";
            this.UsedFunctionBlocksFilterCheckBox.UseVisualStyleBackColor = true;
            this.UsedFunctionBlocksFilterCheckBox.CheckedChanged += new System.EventHandler(this.UsedFunctionBlocksFilterCheckBox_CheckedChanged);
            // 
            // SearchInputTextBox
            // 
            resources.ApplyResources(this.SearchInputTextBox, "SearchInputTextBox");
            this.SearchInputTextBox.ForeColor = System.Drawing.SystemColors.GrayText;
            this.SearchInputTextBox.Name = "SearchInputTextBox";
            this.SearchInputTextBox.TextChanged += new System.EventHandler(this.SearchInputTextBox_TextChanged);
            this.SearchInputTextBox.Enter += new System.EventHandler(this.SearchInputTextBox_Enter);
            this.SearchInputTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SignalSourceSelectionView_KeyDown);
            this.SearchInputTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SearchInputTextBox_KeyUp);
            this.SearchInputTextBox.Leave += new System.EventHandler(this.SearchInputTextBox_Leave);
            // 
            // SignalSourcesDataGridView
            // 
            this.SignalSourcesDataGridView.AllowUserToAddRows = false;
            this.SignalSourcesDataGridView.AllowUserToDeleteRows = false;
            this.SignalSourcesDataGridView.AllowUserToResizeRows = false;
            this.SignalSourcesDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.SignalSourcesDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.SignalSourcesDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.SignalSourcesDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SignalSourcesDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NameColumn,
            this.FunctionBlockNameColumn,
            this.Unit,
            this.TypeColumn});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.SignalSourcesDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.SignalSourcesDataGridView, "SignalSourcesDataGridView");
            this.SignalSourcesDataGridView.MultiSelect = false;
            this.SignalSourcesDataGridView.Name = "SignalSourcesDataGridView";
            this.SignalSourcesDataGridView.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.SignalSourcesDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.SignalSourcesDataGridView.RowHeadersVisible = false;
            this.SignalSourcesDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.SignalSourcesDataGridView.ShowCellToolTips = false;
            this.SignalSourcesDataGridView.ShowEditingIcon = false;
            this.SignalSourcesDataGridView.ShowRowErrors = false;
            this.SignalSourcesDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.SignalSourcesDataGridView_CellDoubleClick);
            this.SignalSourcesDataGridView.SelectionChanged += new System.EventHandler(this.SignalSourcesDataGridView_SelectionChanged);
            // 
            // NameColumn
            // 
            this.NameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NameColumn.FillWeight = 86.52483F;
            resources.ApplyResources(this.NameColumn, "NameColumn");
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.ReadOnly = true;
            // 
            // FunctionBlockNameColumn
            // 
            resources.ApplyResources(this.FunctionBlockNameColumn, "FunctionBlockNameColumn");
            this.FunctionBlockNameColumn.Name = "FunctionBlockNameColumn";
            this.FunctionBlockNameColumn.ReadOnly = true;
            // 
            // Unit
            // 
            this.Unit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.Unit.FillWeight = 113.4752F;
            resources.ApplyResources(this.Unit, "Unit");
            this.Unit.Name = "Unit";
            this.Unit.ReadOnly = true;
            // 
            // TypeColumn
            // 
            this.TypeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.TypeColumn, "TypeColumn");
            this.TypeColumn.Name = "TypeColumn";
            this.TypeColumn.ReadOnly = true;
            // 
            // SignalSourceCollectionsTabControl
            // 
            this.SignalSourceCollectionsTabControl.Controls.Add(this.tabPage1);
            resources.ApplyResources(this.SignalSourceCollectionsTabControl, "SignalSourceCollectionsTabControl");
            this.SignalSourceCollectionsTabControl.Name = "SignalSourceCollectionsTabControl";
            this.SignalSourceCollectionsTabControl.SelectedIndex = 0;
            this.SignalSourceCollectionsTabControl.SelectedIndexChanged += new System.EventHandler(this.SignalSourceCollectionsTabControl_SelectedIndexChanged);
            this.SignalSourceCollectionsTabControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SignalSourceCollectionsTabControl_KeyDown);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.SplitContainerView);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // SplitContainerView
            // 
            resources.ApplyResources(this.SplitContainerView, "SplitContainerView");
            this.SplitContainerView.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.SplitContainerView.Name = "SplitContainerView";
            // 
            // SplitContainerView.Panel1
            // 
            this.SplitContainerView.Panel1.Controls.Add(this.MenuTreeView);
            // 
            // SplitContainerView.Panel2
            // 
            this.SplitContainerView.Panel2.Controls.Add(this.SignalSourcesDataGridView);
            // 
            // MenuTreeView
            // 
            this.MenuTreeView.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.MenuTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.MenuTreeView, "MenuTreeView");
            this.MenuTreeView.ImageList = this.ImageList;
            this.MenuTreeView.Name = "MenuTreeView";
            // 
            // ImageList
            // 
            this.ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.ImageList, "ImageList");
            this.ImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // SignalSourceSelectionView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SignalSourceCollectionsTabControl);
            this.Controls.Add(this.SearchPanel);
            this.Name = "SignalSourceSelectionView";
            this.SearchPanel.ResumeLayout(false);
            this.SearchPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SearchStatePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SignalSourcesDataGridView)).EndInit();
            this.SignalSourceCollectionsTabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.SplitContainerView.Panel1.ResumeLayout(false);
            this.SplitContainerView.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainerView)).EndInit();
            this.SplitContainerView.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
