/*
 * A WinForms user control that shows the parameters found under the /root element of an XML
 * document, either as a tree grouped by MenuDescription elements or as a flat list sorted by
 * ParameterKey. LoadVariablesFromXml walks the document through AddVariableNode, which either adds
 * tree nodes or collects ParameterKey-to-XmlNode pairs into a SortedList that PopulateListView
 * turns into list rows. Lists with more than 10000 entries are filled on a BackgroundWorker. The
 * filter text box, the read-only checkbox and the tree/list checkbox each update applicableFilters
 * and filterCriteria and then reload the stored document. Bit-meaning items get their SubMenuItem
 * children when the node is expanded in the tree, or straight away in the list, and expanded tree
 * nodes are re-expanded after a reload.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Lanrovel.Datalogger.Contracts.Services;
using System.Collections.Generic;
using Lanrovel.Datalogger.Contracts.Session;
using Lanrovel.Datalogger.Contracts.Adapters;

namespace Lanrovel.Datalogger.Core.Controls
{
    public class ParameterList : UserControl
    {
        /// <summary>
        /// Used to read and write the tree/list preference through IEngineerService and to get the
        /// filter box colour; the constructor dereferences it, so it must not be null.
        /// </summary>
        ISession currentSession;
        /// <summary>
        /// The last document passed to LoadVariablesFromXml. The option handlers reload from it and
        /// skip the reload while it is still null.
        /// </summary>
        private XmlDocument associatedXmlDocument;
        /// <summary>
        /// True while RestoreExpandNodes runs. Its Expand calls raise AfterExpand, which would
        /// otherwise clear expandNodes while RestoreExpandNodes is enumerating it, and ArrayList
        /// enumeration throws when the list changes.
        /// </summary>
        private bool ignoreNodeExpand;
        /// <summary>
        /// Mirrors cbMenugroups.Checked and is set only in its handler. LoadVariablesFromXml,
        /// AddVariableNode and AddSubMenuItems use it to choose between the tree path and the list
        /// path.
        /// </summary>
        private bool isMenuGroupSelected;
        /// <summary>
        /// Checked by every loading loop; when it is set, loading stops early, including a list
        /// fill that is running on the worker thread.
        /// </summary>
        private bool isParentFormClosing;
        /// <summary>
        /// True from the start of a load until it finishes, which for a background fill is
        /// OnPopulateListViewCompleted. The option handlers read it to leave the wait cursor in
        /// place while the worker runs.
        /// </summary>
        private bool isLoadingVariables;
        /// <summary>
        /// Holds the filters that are active. Each handler adds a filter only if it is absent, so
        /// every filter appears at most once.
        /// </summary>
        private List<Filter> applicableFilters = new List<Filter>();
        /// <summary>
        /// The trimmed, upper-cased filter text that the External filter searches for.
        /// </summary>
        private string filterCriteria = string.Empty;
        /// <summary>
        /// NodePosition entries (text and computed level) for every expanded tree node, rebuilt
        /// after each user expansion.
        /// </summary>
        private ArrayList expandNodes = new ArrayList();
        /// <summary>
        /// The cursor from before the wait cursor was shown. It is restored in the handlers'
        /// finally blocks or, after a background fill, in OnPopulateListViewCompleted.
        /// </summary>
        private Cursor previousCursor = Cursors.Default;

        private IContainer components;
        private ImageList imageList;
        private Panel pnlControlArea;
        private Label lblTooltip;
        private TreeView treeView;
        private ListViewExtended listView;
        private ColumnHeader columnHeader4;
        private ColumnHeader colAvailableDesc;
        private Panel pnlOptions;
        private CheckBox cbReadOnlyParameter;
        private CheckBox cbMenugroups;
        private Button btnFilter;
        private TextBox txtFilter;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;

        /// <summary>
        /// Setting ShowTreeView runs the checkbox handler, which writes the same preference back.
        /// At this point associatedXmlDocument is null, so nothing is loaded yet.
        /// </summary>
        public ParameterList(ISession session)
        {
            InitializeComponent();
            this.currentSession = session;
            this.ShowTreeView = this.currentSession.GetSystemService<IEngineerService>().ParameterListViewShowTreeView;
        }

        /// <summary>
        /// Reflects the checkbox. The setter calls the handler directly because setting Checked to
        /// its current value raises no CheckedChanged. When the value does change, the event also
        /// runs the handler, so it runs twice.
        /// </summary>
        public bool ShowTreeView
        {
            get
            {
                return cbMenugroups.Checked;
            }
            set
            {
                cbMenugroups.Checked = value;
                cbMenugroups_CheckedChanged(null, null);
            }
        }

        public ImageList ImageList
        {
            get { return imageList; }
            set
            {
                imageList = value;
                treeView.ImageList = imageList;
            }
        }

        /// <summary>
        /// Returns the XmlNode in the Tag of the selected tree node, or of the first selected list
        /// row. Returns null when nothing is selected or the Tag is not an XmlNode, as with the
        /// "Dummy" placeholder node.
        /// </summary>
        public XmlNode SelectedParameter
        {
            get
            {
                if (this.ShowTreeView)
                {
                    return treeView.SelectedNode != null ? treeView.SelectedNode.Tag as XmlNode : null;

                }
                else
                {
                    if (listView.SelectedItems.Count > 0)
                    {
                        return listView.SelectedItems[0].Tag as XmlNode;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Set by the host form. AddVariableNode, AddSubMenuItems and PopulateListView check it and
        /// return early, so a load can stop part way through.
        /// </summary>
        public bool IsParentFormClosing
        {
            get { return isParentFormClosing; }
            set { isParentFormClosing = value; }
        }

        public bool IsLoadingVariables
        {
            get { return isLoadingVariables; }
            set { isLoadingVariables = value; }
        }

        public event EventHandler SelectionChanged;

        public event EventHandler ItemDoubleClick;

        /// <summary>
        /// Raised only after a background list fill, with the list view as sender.
        /// </summary>
        public event EventHandler PopulateListViewCompletedInThread;

        /// <summary>
        /// Raised by the option handlers just before they reload; a direct call to
        /// LoadVariablesFromXml does not raise it.
        /// </summary>
        public event EventHandler PopulateListViewStarted;

        private void OnSelectionChanged()
        {
            if (SelectionChanged != null)
                this.SelectionChanged(this, new EventArgs());
        }

        private void OnItemDoubleClick()
        {
            if (ItemDoubleClick != null)
                ItemDoubleClick(this, new EventArgs());
        }

        /// <summary>
        /// Takes the current filter text into account (so typed but unapplied text also takes
        /// effect on a toggle), stores the view preference, reloads the stored document, and then
        /// shows the matching view docked to fill.
        /// </summary>
        private void cbMenugroups_CheckedChanged(object sender, EventArgs e)
        {
            this.previousCursor = this.Cursor;
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // For example, "  temp " becomes "TEMP". Empty text removes the External filter so
                // that every item passes that check.
                this.filterCriteria = this.txtFilter.Text.Trim().ToUpperInvariant();
                if (string.IsNullOrEmpty(this.filterCriteria))
                {
                    if (this.applicableFilters.Contains(Filter.External))
                    {
                        this.applicableFilters.Remove(Filter.External);
                    }
                }
                else
                {
                    if (!this.applicableFilters.Contains(Filter.External))
                    {
                        this.applicableFilters.Add(Filter.External);
                    }
                }

                if (cbMenugroups.Checked)
                {
                    this.isMenuGroupSelected = true;
                    this.currentSession.GetSystemService<IEngineerService>().ParameterListViewShowTreeView = true;
                }
                else
                {
                    this.isMenuGroupSelected = false;
                    this.currentSession.GetSystemService<IEngineerService>().ParameterListViewShowTreeView = false;
                }

                // The reload uses isMenuGroupSelected, so that flag must be set before this point.
                if (associatedXmlDocument != null)
                {
                    if (PopulateListViewStarted != null)
                    {
                        PopulateListViewStarted(this, new EventArgs());
                    }
                    LoadVariablesFromXml(associatedXmlDocument);
                }

                if (cbMenugroups.Checked)
                {
                    treeView.Visible = true;
                    listView.Visible = false;
                    treeView.Dock = DockStyle.Fill;
                }
                else
                {
                    listView.Visible = true;
                    treeView.Visible = false;
                    listView.Dock = DockStyle.Fill;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // When the load went to the background, isLoadingVariables is still true here, so
                // the wait cursor stays until OnPopulateListViewCompleted restores it.
                if (!this.isLoadingVariables)
                {
                    this.Cursor = this.previousCursor;
                }
            }
        }

        /// <summary>
        /// Applies the text box contents as the External filter and reloads without changing the
        /// view. Pressing Enter in the text box also runs this.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            this.previousCursor = this.Cursor;
            try
            {
                this.Cursor = Cursors.WaitCursor;

                this.filterCriteria = this.txtFilter.Text.Trim().ToUpperInvariant();
                if (string.IsNullOrEmpty(this.filterCriteria))
                {
                    if (this.applicableFilters.Contains(Filter.External))
                    {
                        this.applicableFilters.Remove(Filter.External);
                    }
                }
                else
                {
                    if (!this.applicableFilters.Contains(Filter.External))
                    {
                        this.applicableFilters.Add(Filter.External);
                    }
                }
                if (this.associatedXmlDocument != null)
                {
                    if (PopulateListViewStarted != null)
                    {
                        PopulateListViewStarted(this, new EventArgs());
                    }
                    this.LoadVariablesFromXml(this.associatedXmlDocument);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (!this.isLoadingVariables)
                {
                    this.Cursor = this.previousCursor;
                }
            }
        }

        /// <summary>
        /// Adds or removes the ReadOnly filter and reloads. filterCriteria is refreshed from the
        /// box, but External is not added or removed here. So if External is already active with
        /// "AB" and the box now reads "CD", the reload filters on "CD"; if External is absent, the
        /// new text is ignored.
        /// </summary>
        private void cbReadOnlyParameter_CheckedChanged(object sender, EventArgs e)
        {
            this.previousCursor = this.Cursor;
            try
            {
                this.Cursor = Cursors.WaitCursor;

                this.filterCriteria = this.txtFilter.Text.Trim().ToUpperInvariant();
                if (cbReadOnlyParameter.Checked)
                {
                    if (!this.applicableFilters.Contains(Filter.ReadOnly))
                    {
                        this.applicableFilters.Add(Filter.ReadOnly);
                    }
                }
                else
                {
                    if (this.applicableFilters.Contains(Filter.ReadOnly))
                    {
                        this.applicableFilters.Remove(Filter.ReadOnly);
                    }
                }
                if (this.associatedXmlDocument != null)
                {
                    if (PopulateListViewStarted != null)
                    {
                        PopulateListViewStarted(this, new EventArgs());
                    }
                    this.LoadVariablesFromXml(this.associatedXmlDocument);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (!this.isLoadingVariables)
                {
                    this.Cursor = this.previousCursor;
                }
            }
        }

        private void listView_DoubleClick(object sender, EventArgs e)
        {
            OnItemDoubleClick();
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnSelectionChanged();
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            OnSelectionChanged();
        }
        /// <summary>
        /// For a bit-meaning MenuItem, AddSubMenuItems clears the children (the "Dummy" placeholder
        /// on first expansion) and adds the SubMenuItem nodes, so they are rebuilt on every
        /// expansion. Group nodes may have no isbitmeaning attribute, hence the null check.
        /// </summary>
        private void treeView_AfterExpand(object sender, TreeViewEventArgs e)
        {
            XmlNode node = e.Node.Tag as XmlNode;
            if (node != null)
            {
                if (node.Attributes["isbitmeaning"] != null)
                {
                    bool isBitmeaning = false;
                    if (bool.TryParse(node.Attributes["isbitmeaning"].Value, out isBitmeaning) && (isBitmeaning))
                    {
                        if (node.ChildNodes.Count > 0)
                        {
                            this.treeView.SuspendLayout();
                            AddSubMenuItems(node, e.Node, null);
                            this.treeView.ResumeLayout();
                        }
                    }
                }
            }
            // Outside a restore, the whole tree is scanned again so that expandNodes matches the
            // current expanded state.
            if (!ignoreNodeExpand)
            {
                this.expandNodes.Clear();
                int hierarchicalLevel = 0;
                for (int i = 0; i < treeView.Nodes.Count; i++)
                {
                    StoreExpandNodes(treeView.Nodes[i], hierarchicalLevel);
                }
            }
        }

        /// <summary>
        /// Group nodes (MenuDescription) and the placeholder do not raise ItemDoubleClick; only
        /// parameter and bit nodes do.
        /// </summary>
        private void treeView_DoubleClick(object sender, EventArgs e)
        {
            if (treeView.SelectedNode == null)
            {
                return;
            }
            XmlNode node = this.treeView.SelectedNode.Tag as XmlNode;
            if (node != null && (node.Name == "MenuItem" || node.Name == "SubMenuItem"))
            {
                OnItemDoubleClick();
            }
        }

        private void txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Enter)
            {
                btnFilter_Click(this, new EventArgs());
            }
        }
        /// <summary>
        /// DoWork handler, which runs on the worker thread. PopulateListView detects this through
        /// InvokeRequired and adds each row through Invoke.
        /// </summary>
        private void OnPopulateListViewStarted(object sender, DoWorkEventArgs e)
        {
            PopulateListView(e.Argument as SortedList);
        }

        /// <summary>
        /// Finishes a background fill. BackgroundWorker raises this on the UI thread when it was
        /// started from it. ResumeLayout pairs with the SuspendLayout in LoadVariablesFromXml, and
        /// the cursor and options panel are only restored here for this path.
        /// </summary>
        private void OnPopulateListViewCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.listView.ResumeLayout();
            Cursor = previousCursor;
            pnlOptions.Enabled = true;
            isLoadingVariables = false;
            if (PopulateListViewCompletedInThread != null)
            {
                PopulateListViewCompletedInThread(this.listView, new EventArgs());
            }
        }

        /// <summary>
        /// Empties both views and disables the options. associatedXmlDocument is kept.
        /// </summary>
        public void Clear()
        {
            treeView.Nodes.Clear();
            listView.Items.Clear();
            this.pnlOptions.Enabled = false;
        }

        /// <summary>
        /// Requires a /root element; without one, node is null and reading ChildNodes throws. The
        /// tree path builds, prunes and re-expands the tree synchronously. The list path collects
        /// and sorts every match, then fills the list directly for up to 10000 entries and on a
        /// BackgroundWorker above that. For example, 10000 entries fill synchronously and 10001 go
        /// to the worker, leaving options disabled until completion.
        /// </summary>
        public void LoadVariablesFromXml(XmlDocument xmlDocument)
        {
            if (this.IsParentFormClosing)
            {
                return;
            }
            isLoadingVariables = true;
            pnlOptions.Enabled = false;
            // Stored before anything else so that later option changes reload this same document.
            this.associatedXmlDocument = xmlDocument;
            XmlNode node = xmlDocument.SelectSingleNode("/root");
            if (isMenuGroupSelected)
            {
                this.treeView.SuspendLayout();
                this.treeView.Nodes.Clear();

                foreach (XmlNode childNode in node.ChildNodes)
                {
                    AddVariableNode(childNode, treeView.Nodes, null);
                }

                // Pruning comes before restoring so that expansion is only applied to nodes that
                // survive.
                RemoveEmptyNodes();
                // Suppresses the rebuild of expandNodes in AfterExpand while the saved positions
                // are applied. AfterExpand still adds sub-items for bit-meaning nodes.
                this.ignoreNodeExpand = true;
                // On the first load the list is empty and nothing is re-expanded.
                if (expandNodes != null && expandNodes.Count > 0)
                {
                    int hierarchicalLevel = 0;
                    for (int i = 0; i < treeView.Nodes.Count; i++)
                    {
                        RestoreExpandNodes(treeView.Nodes[i], hierarchicalLevel);
                    }
                }
                this.ignoreNodeExpand = false;
                this.treeView.ResumeLayout();
                pnlOptions.Enabled = true;
                isLoadingVariables = false;
            }
            else
            {
                this.listView.SuspendLayout();
                this.listView.Items.Clear();
                SortedList sortedList = new SortedList();
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    AddVariableNode(childNode, null, sortedList);
                }
                if (sortedList.Count > 10000)
                {
                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += new DoWorkEventHandler(OnPopulateListViewStarted);
                    worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnPopulateListViewCompleted);
                    worker.RunWorkerAsync(sortedList);
                }
                else
                {
                    PopulateListView(sortedList);
                    pnlOptions.Enabled = true;
                    isLoadingVariables = false;
                }
            }
        }
    
        /// <summary>
        /// Repeats passes until one removes nothing, because removing an empty group can leave its
        /// parent empty. For example, group A holding only group B, which has no items left after
        /// filtering: pass 1 removes B, pass 2 removes A, and pass 3 removes nothing and stops.
        /// </summary>
        private void RemoveEmptyNodes()
        {
            int nodesRemoved = 0;
            do
            {
                nodesRemoved = DoRemoveEmptyMenuNodes();
            } while (nodesRemoved != 0);
        }

        /// <summary>
        /// One pass over a snapshot of all nodes. Only MenuDescription nodes without children are
        /// removed; a MenuItem node with no children stays. Returns how many were removed.
        /// </summary>
        private int DoRemoveEmptyMenuNodes()
        {
            ArrayList removeNodes = new ArrayList();
            foreach (TreeNode node in GetAllTreeNodes())
            {
                XmlNode xmlNode = node.Tag as XmlNode;
                if (xmlNode != null)
                {
                    if (xmlNode.Name == "MenuDescription")
                    {
                        if (node.Nodes.Count == 0)
                        {
                            removeNodes.Add(node);
                        }
                    }
                }
            }
            foreach (TreeNode node in removeNodes)
            {
                node.Remove();
            }
            return removeNodes.Count;
        }

        /// <summary>
        /// Returns every node in the tree in depth-first order, each parent before its children.
        /// </summary>
        private ICollection GetAllTreeNodes()
        {
            ArrayList allNodes = new ArrayList();
            CollectAllNodes(treeView.Nodes, allNodes);
            return allNodes;
        }

        private void CollectAllNodes(TreeNodeCollection treeNodeCollection, ArrayList list)
        {
            foreach (TreeNode node in treeNodeCollection)
            {
                list.Add(node);
                if (node.Nodes.Count > 0)
                {
                    CollectAllNodes(node.Nodes, list);
                }                
            }
        }

        /// <summary>
        /// Walks the keys in CompareTo order. Column 1 is the key text and column 2 is displayname,
        /// or "displayname - bittext" for a bit item; for example "Speed" and "Enable" give "Speed
        /// - Enable". Stops at the next key once the parent form is closing.
        /// </summary>
        private void PopulateListView(SortedList sortedList)
        {
            foreach (ParameterKey paramKey in sortedList.Keys)
            {
                if (this.IsParentFormClosing)
                {
                    return;
                }
                ListViewItem item = new ListViewItem(paramKey.ToString());

                XmlNode node = sortedList[paramKey] as XmlNode;
                string subText = string.Empty;
                if (node.Name == "MenuItem")
                {
                    subText = node.Attributes["displayname"].Value;
                }
                else if (node.Name == "SubMenuItem")
                {
                    subText = node.Attributes["displayname"].Value + " - " +
                        node.Attributes["bittext"].Value;
                }
                item.SubItems.Add(subText);
                item.Tag = node;
                if (listView.InvokeRequired)
                {
                    // On the worker thread each row is added through a synchronous Invoke, because
                    // the list control may only be changed on the UI thread.
                    listView.Invoke(new DelegateAddListViewItem(AddListViewItem), item);
                }
                else
                {
                    listView.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Matches the Invoke call, which passes the item as its single argument.
        /// </summary>
        private delegate void DelegateAddListViewItem(object item);
        private void AddListViewItem(object listViewItem)
        {
            ListViewItem item = (ListViewItem)listViewItem;
            listView.Items.Add(item);
        }

        /// <summary>
        /// Recursive. Non-element nodes such as comments and element names other than
        /// MenuDescription and MenuItem are skipped. A MenuDescription becomes a tree group in tree
        /// mode, and in list mode its children are flattened into the same SortedList. treeNodes is
        /// used only in tree mode and sortedList only in list mode.
        /// </summary>
        private void AddVariableNode(XmlNode xmlNode, TreeNodeCollection treeNodes, SortedList sortedList)
        {
            if (this.IsParentFormClosing)
            {
                return;
            }
            if (xmlNode.NodeType == XmlNodeType.Element)
            {
                if (xmlNode.Name == "MenuDescription")
                {
                    if (isMenuGroupSelected)
                    {
                        TreeNode newNode = treeNodes.Add(xmlNode.Attributes["displayname"].Value);
                        newNode.Tag = xmlNode;

                        if (xmlNode.HasChildNodes)
                        {
                            // add all child nodes
                            foreach (XmlNode childNode in xmlNode.ChildNodes)
                            {
                                AddVariableNode(childNode, newNode.Nodes, null);
                            }
                        }
                    }
                    else
                    {
                        if (xmlNode.HasChildNodes)
                        {
                            foreach (XmlNode childNode in xmlNode.ChildNodes)
                            {
                                AddVariableNode(childNode, null, sortedList);
                            }
                        }
                    }
                }
                else if (xmlNode.Name == "MenuItem")
                {                    
                    // A MenuItem must carry every attribute read below; a missing one makes the
                    // indexer return null and .Value throw. Unparseable numbers become -1 and
                    // unparseable booleans false; for example, code="12" gives 12 and code="x"
                    // gives -1.
                    int code = -1;
                    int subcode = -1;
                    int imageindex = -1;
                    bool isReadAccess = false;
                    bool isWriteAccess = false;
                    string displayCode = string.Empty;
                    string description = xmlNode.Attributes["displayname"].Value;

                    code = int.TryParse(xmlNode.Attributes["code"].Value, out code) ? code : -1;
                    subcode = int.TryParse(xmlNode.Attributes["subcode"].Value, out subcode) ? subcode : -1;
                    imageindex = int.TryParse(xmlNode.Attributes["imageindex"].Value, out imageindex) ? imageindex : -1;
                    isReadAccess = bool.TryParse(xmlNode.Attributes["accessread"].Value, out isReadAccess) ? isReadAccess : false;
                    isWriteAccess = bool.TryParse(xmlNode.Attributes["accesswrite"].Value, out isWriteAccess) ? isWriteAccess : false;
                    displayCode = xmlNode.Attributes["displaycode"].Value;
                    // The five-argument constructor leaves IsBitMeaning false, so this key sorts
                    // before the item's own bit keys.
                    ParameterKey paramKey = new ParameterKey(code, subcode, IsReadOnly(isReadAccess, isWriteAccess), description, displayCode);

                    bool isBitmeaning;
                    isBitmeaning = bool.TryParse(xmlNode.Attributes["isbitmeaning"].Value, out isBitmeaning) ? isBitmeaning : false;

                    // Bit sub-items are considered only when their parent MenuItem passes the
                    // filters, and each is then filtered again on its own key.
                    if (CheckForFilters(paramKey))
                    {
                        if (this.isMenuGroupSelected)
                        {
                            // group by menu item
                            TreeNode newMenuTreeNode = treeNodes.Add(paramKey.ToString() + ", " + description);
                            newMenuTreeNode.Tag = xmlNode;
                            newMenuTreeNode.ImageIndex = imageindex;
                            newMenuTreeNode.SelectedImageIndex = imageindex;

                            if (isBitmeaning && xmlNode.HasChildNodes)
                            {
                                // The placeholder gives the node an expand box without building
                                // its bit nodes; AfterExpand replaces it. It has no Tag.
                                newMenuTreeNode.Nodes.Add("Dummy");
                            }
                        }
                        else
                        {
                            // SortedList.Add throws on a duplicate key. Keys compare equal when
                            // code and subcode match and neither is a bit key, so a later MenuItem
                            // with the same pair is dropped.
                            if (!sortedList.ContainsKey(paramKey))
                            {
                                sortedList.Add(paramKey, xmlNode);
                            }
                            if (isBitmeaning)
                            {
                                if (xmlNode.HasChildNodes)
                                {
                                    AddSubMenuItems(xmlNode, null, sortedList);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Read-only means readable and not writable. For example, read=true and write=false give
        /// true, while true and true give false.
        /// </summary>
        private static bool IsReadOnly(bool readAccess, bool writeAccess)
        {
            return readAccess & !writeAccess;
        }

        /// <summary>
        /// Every active filter must pass, and an empty filter list passes everything. ReadOnly
        /// passes only read-only keys. External passes when filterCriteria occurs in the
        /// upper-cased description or key text; for example, "TEMP" matches the description "Oil
        /// temp".
        /// </summary>
        private bool CheckForFilters(ParameterKey paramKey)
        {
            bool include = true;
            
            foreach (Filter filter in applicableFilters)
            {
                if (filter == Filter.ReadOnly)
                {
                    if (!paramKey.IsReadOnly)
                    {
                        include = false;
                        break;
                    }
                }
                else if (filter == Filter.External)
                {
                    if (paramKey.Description.ToUpperInvariant().IndexOf(this.filterCriteria, StringComparison.Ordinal) == -1)
                    {
                        if (paramKey.ToString().ToUpperInvariant().IndexOf(this.filterCriteria, StringComparison.Ordinal) == -1)
                        {
                            include = false;
                            break;
                        }
                    }
                }

            }
            return include;
        }

        /// <summary>
        /// Builds one key per SubMenuItem child of a bit-meaning MenuItem. Each key takes the
        /// parent's code, subcode and access, the child's bitnumber (-1 if unparseable), and
        /// "displayname - bittext" as its description. Tree mode needs a non-null treeNode and list
        /// mode a non-null sortedList. Children with other names are skipped.
        /// </summary>
        private void AddSubMenuItems(XmlNode node, TreeNode treeNode, SortedList sortedList)
        {
            if (this.IsParentFormClosing)
            {
                return;
            }
            
            // at least one subitem is available
            int code = -1;
            int subcode = -1;
            int imageindex = -1;
            bool isReadAccess = false;
            bool isWriteAccess = false;
            string displayCode = string.Empty;
            string description = node.Attributes["displayname"].Value;

            code = int.TryParse(node.Attributes["code"].Value, out code) ? code : -1;
            subcode = int.TryParse(node.Attributes["subcode"].Value, out subcode) ? subcode : -1;
            imageindex = int.TryParse(node.Attributes["imageindex"].Value, out imageindex) ? imageindex : -1;
            isReadAccess = bool.TryParse(node.Attributes["accessread"].Value, out isReadAccess) ? isReadAccess : false;
            isWriteAccess = bool.TryParse(node.Attributes["accesswrite"].Value, out isWriteAccess) ? isWriteAccess : false;
            displayCode = node.Attributes["displaycode"].Value;

            int bitnumber;
            if (isMenuGroupSelected)
            {
                // remove dummy node
                treeNode.Nodes.Clear();
            }
            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (this.IsParentFormClosing)
                {
                    return;
                }

                if (childNode.Name == "SubMenuItem")
                {
                    bitnumber = int.TryParse(childNode.Attributes["bitnumber"].Value, out bitnumber) ? bitnumber : -1;
                    ParameterKey paramKey = new ParameterKey(code, subcode, IsReadOnly(isReadAccess, isWriteAccess), description +
                        " - " + childNode.Attributes["bittext"].Value, bitnumber, displayCode);

                    if (CheckForFilters(paramKey))
                    {
                        if (isMenuGroupSelected)
                        {
                            // For example, display code "P", subcode 5, bit 3, "Speed" and
                            // "Enable" give "P:005-3, Speed - Enable". The icon comes from the
                            // parent's imageindex.
                            TreeNode newTreeNode = new TreeNode(paramKey.ToString() + ", " + description + " - " +
                                childNode.Attributes["bittext"].Value);
                            newTreeNode.Tag = childNode;

                            imageindex = int.TryParse(node.Attributes["imageindex"].Value, out imageindex) ? imageindex : -1;
                            newTreeNode.ImageIndex = imageindex;
                            newTreeNode.SelectedImageIndex = imageindex;

                            treeNode.Nodes.Add(newTreeNode);
                        }
                        else
                        {
                            // Bit keys compare equal when code, subcode and bit number all match,
                            // so a repeated bit number under the same parameter is dropped.
                            if (!sortedList.ContainsKey(paramKey))
                            {
                                sortedList.Add(paramKey, childNode);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores children before their parent. The level goes up only when a node has children, so
        /// an expanded top-level node is stored at level 1 and an expanded child with children at
        /// level 2. Nodes are identified only by text and this level, so expanded nodes with equal
        /// text at equal levels cannot be told apart.
        /// </summary>
        private void StoreExpandNodes(TreeNode node, int hierarchicalLevel)
        {
            if (node != null)
            {
                if (node.Nodes.Count > 0)
                {
                    hierarchicalLevel++;
                    for (int i = 0; i < node.Nodes.Count; i++)
                    {
                        StoreExpandNodes(node.Nodes[i], hierarchicalLevel);
                    }
                }

                if (node.IsExpanded)
                {
                    NodePosition nodePosition = new NodePosition(node.Text, hierarchicalLevel);
                    this.expandNodes.Add(nodePosition);
                }
            }
        }

        /// <summary>
        /// Computes the level the same way as StoreExpandNodes, restores the descendants first,
        /// then expands this node if any stored entry matches its text and level. Because the
        /// lookup uses text and level rather than identity, every node matching a stored pair is
        /// expanded.
        /// </summary>
        private void RestoreExpandNodes(TreeNode node, int hierarchicalLevel)
        {
            if (node != null)
            {
                if (node.Nodes.Count > 0)
                {
                    hierarchicalLevel++;
                    for (int i = 0; i < node.Nodes.Count; i++)
                    {
                        RestoreExpandNodes(node.Nodes[i], hierarchicalLevel);
                    }
                }
                foreach (NodePosition nodePosition in expandNodes)
                {
                    if (nodePosition.HierarchicalLevel == hierarchicalLevel && nodePosition.Text == node.Text)
                    {
                        node.Expand();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// ReadOnly comes from the checkbox and External from the filter text.
        /// </summary>
        private enum Filter
        {
            ReadOnly,
            External
        }

        /// <summary>
        /// Key of the list-mode SortedList, which orders and looks up keys through CompareTo, and
        /// the source of the code text shown in both views. Keys order by code, then subcode, then
        /// the plain key before its bit keys, then bit number.
        /// </summary>
        private class ParameterKey : IComparable
        {
            public int Code;
            public int SubCode;
            public int BitNumber;
            /// <summary>
            /// Set only by the six-argument constructor; it selects the bit suffix in ToString and
            /// the bit comparison in CompareTo.
            /// </summary>
            public bool IsBitMeaning;
            public bool IsReadOnly;
            public string Description = string.Empty;
            /// <summary>
            /// Text shown before the colon in ToString.
            /// </summary>
            public readonly string displayCode = string.Empty;

            public ParameterKey(int code, int subCode, bool isReadOnly, string description, string displayCode)
            {
                Code = code;
                SubCode = subCode;
                IsReadOnly = isReadOnly;
                Description = description;
                this.displayCode = displayCode;
            }

            public ParameterKey(int code, int subCode, bool isReadOnly, string description, int bitNumber, string displayCode)
            {
                Code = code;
                SubCode = subCode;
                IsReadOnly = isReadOnly;
                Description = description;
                IsBitMeaning = true;
                BitNumber = bitNumber;
                this.displayCode = displayCode;
            }

            /// <summary>
            /// Code shifted left by 10 bits plus SubCode, plus BitNumber for bit keys. For example,
            /// code 2, subcode 5 and bit 3 give 2048 + 5 + 3 = 2056.
            /// </summary>
            public override int GetHashCode()
            {
                int i = Code << 10;
                i += SubCode;
                if (IsBitMeaning)
                {
                    i += BitNumber;
                }
                return i;
            }

            /// <summary>
            /// Compares only Code and SubCode. Unlike CompareTo, it ignores IsBitMeaning and
            /// BitNumber.
            /// </summary>
            public override bool Equals(object obj)
            {
                ParameterKey pk = obj as ParameterKey;
                if (pk == null)
                {
                    return false;
                }
                else
                {
                    return this.Code == pk.Code && this.SubCode == pk.SubCode;
                }
            }

            /// <summary>
            /// Subcode is padded to three digits. For example, display code "P" with subcode 7
            /// gives "P:007", and the same key with bit 12 gives "P:007-12".
            /// </summary>
            public override string ToString()
            {
                if (IsBitMeaning)
                {
                    return displayCode.ToString(Lanrovel.Engineering.CultureSettings.RegionalSettings) +
                   ":" + SubCode.ToString("000", Lanrovel.Engineering.CultureSettings.RegionalSettings) +
                   "-" + BitNumber.ToString(Lanrovel.Engineering.CultureSettings.RegionalSettings);
                }
                else
                {
                    return displayCode.ToString(Lanrovel.Engineering.CultureSettings.RegionalSettings) +
                   ":" + SubCode.ToString("000", Lanrovel.Engineering.CultureSettings.RegionalSettings);
                }
            }

            #region IComparable Members
            /// <summary>
            /// Throws ArgumentException for null or another type. For example, (1,5) sorts before
            /// (1,5 bit 0), which sorts before (1,5 bit 3), which sorts before (1,6).
            /// </summary>
            public int CompareTo(object obj)
            {
                ParameterKey paramKey = obj as ParameterKey;
                if (paramKey == null)
                {
                    throw new ArgumentException("wrong type", "obj");
                }

                if (this.Code < paramKey.Code)
                    return -1;
                if (this.Code > paramKey.Code)
                    return 1;

                if (this.SubCode < paramKey.SubCode)
                    return -1;
                if (this.SubCode > paramKey.SubCode)
                    return 1;

                if (this.IsBitMeaning && !paramKey.IsBitMeaning)
                    return 1;
                if (!this.IsBitMeaning && paramKey.IsBitMeaning)
                    return -1;

                if (this.IsBitMeaning && paramKey.IsBitMeaning)
                {
                    if (this.BitNumber < paramKey.BitNumber)
                        return -1;
                    if (this.BitNumber > paramKey.BitNumber)
                        return 1;
                }

                return 0;
            }
            #endregion
        }

        /// <summary>
        /// Immutable pair of node text and computed level, used to match nodes across a rebuild of
        /// the tree.
        /// </summary>
        private class NodePosition
        {
            private string _text;
            private int _hierarchicalLevel;

            public NodePosition(string text, int hierarchicalLevel)
            {
                _text = text;
                _hierarchicalLevel = hierarchicalLevel;
            }

            public string Text
            {
                get { return _text; }
            }

            public int HierarchicalLevel
            {
                get { return _hierarchicalLevel; }
            }
        }
        /// <summary>
        /// Only changes the colour; filtering happens through the button or Enter. Blank text
        /// restores the window colour; otherwise the adapter's ARGB value is used, and without an
        /// adapter the colour is left as it is.
        /// </summary>
        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtFilter.Text.Trim()))
            {
                this.txtFilter.BackColor = SystemColors.Window;
            }
            else
            {
                var adapter = currentSession?.GetAdapter<IHostToolAdapter>();
                if (adapter != null)
                {
                    this.txtFilter.BackColor = Color.FromArgb(adapter.ActiveFilterBackgroundColor);
                }
            }
        }

        /// <summary>
        /// components owns imageList, so disposing it also releases the images.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls and applies their layout and text from the resources. It wires
        /// every event handler used above; the tree starts with one node from the resources, which
        /// stays until the first tree load clears it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ParameterList));
            this.imageList = new ImageList(this.components);
            this.pnlControlArea = new Panel();
            this.lblTooltip = new Label();
            this.treeView = new TreeView();
            this.listView = new ListViewExtended();
            this.columnHeader4 = new ColumnHeader();
            this.colAvailableDesc = new ColumnHeader();
            this.pnlOptions = new Panel();
            this.cbReadOnlyParameter = new CheckBox();
            this.cbMenugroups = new CheckBox();
            this.btnFilter = new Button();
            this.txtFilter = new TextBox();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.pnlControlArea.SuspendLayout();
            this.pnlOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ColorDepth = ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList, "imageList");
            this.imageList.TransparentColor = Color.Transparent;
            // 
            // pnlControlArea
            // 
            resources.ApplyResources(this.pnlControlArea, "pnlControlArea");
            this.pnlControlArea.Controls.Add(this.lblTooltip);
            this.pnlControlArea.Controls.Add(this.treeView);
            this.pnlControlArea.Controls.Add(this.listView);
            this.pnlControlArea.Name = "pnlControlArea";
            // 
            // lblTooltip
            // 
            resources.ApplyResources(this.lblTooltip, "lblTooltip");
            this.lblTooltip.Name = "lblTooltip";
            // 
            // treeView
            // 
            this.treeView.HideSelection = false;
            resources.ApplyResources(this.treeView, "treeView");
            this.treeView.ImageList = this.imageList;
            this.treeView.ItemHeight = 16;
            this.treeView.Name = "treeView";
            this.treeView.Nodes.AddRange(new TreeNode[] {
                ((TreeNode)(resources.GetObject("treeView.Nodes")))});
            this.treeView.AfterExpand += new TreeViewEventHandler(this.treeView_AfterExpand);
            this.treeView.AfterSelect += new TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView.DoubleClick += new EventHandler(this.treeView_DoubleClick);
            // 
            // listView
            // 
            this.listView.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader4,
                this.colAvailableDesc});
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.HideSelection = false;
            resources.ApplyResources(this.listView, "listView");
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = View.Details;
            this.listView.SelectedIndexChanged += new EventHandler(this.listView_SelectedIndexChanged);
            this.listView.DoubleClick += new EventHandler(this.listView_DoubleClick);
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // colAvailableDesc
            // 
            resources.ApplyResources(this.colAvailableDesc, "colAvailableDesc");
            // 
            // pnlOptions
            // 
            resources.ApplyResources(this.pnlOptions, "pnlOptions");
            this.pnlOptions.Controls.Add(this.cbReadOnlyParameter);
            this.pnlOptions.Controls.Add(this.cbMenugroups);
            this.pnlOptions.Controls.Add(this.btnFilter);
            this.pnlOptions.Controls.Add(this.txtFilter);
            this.pnlOptions.Controls.Add(this.label5);
            this.pnlOptions.Controls.Add(this.label4);
            this.pnlOptions.Controls.Add(this.label3);
            this.pnlOptions.Controls.Add(this.label2);
            this.pnlOptions.Name = "pnlOptions";
            // 
            // cbReadOnlyParameter
            // 
            resources.ApplyResources(this.cbReadOnlyParameter, "cbReadOnlyParameter");
            this.cbReadOnlyParameter.Name = "cbReadOnlyParameter";
            this.cbReadOnlyParameter.CheckedChanged += new EventHandler(this.cbReadOnlyParameter_CheckedChanged);
            // 
            // cbMenugroups
            // 
            resources.ApplyResources(this.cbMenugroups, "cbMenugroups");
            this.cbMenugroups.Name = "cbMenugroups";
            this.cbMenugroups.CheckedChanged += new EventHandler(this.cbMenugroups_CheckedChanged);
            // 
            // btnFilter
            // 
            resources.ApplyResources(this.btnFilter, "btnFilter");
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Click += new EventHandler(this.btnFilter_Click);
            // 
            // txtFilter
            // 
            resources.ApplyResources(this.txtFilter, "txtFilter");
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.TextChanged += new EventHandler(this.txtFilter_TextChanged);
            this.txtFilter.KeyDown += new KeyEventHandler(this.txtFilter_KeyDown);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            this.label4.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            this.label2.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ParameterList
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.pnlOptions);
            this.Controls.Add(this.pnlControlArea);
            this.Name = "ParameterList";
            resources.ApplyResources(this, "$this");
            this.pnlControlArea.ResumeLayout(false);
            this.pnlOptions.ResumeLayout(false);
            this.pnlOptions.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
