/*
 * A WinForms tree that shows package manifests under one root folder, grouped by the nodes of an
 * IPackageDictionaryView, with checkbox images drawn through StateImageList. SetPackages clears
 * and rebuilds the whole tree. Update instead reconciles the existing tree with a new dictionary:
 * it removes nodes whose package is gone and inserts missing packages along their view path.
 * Toggling a node by clicking its state image or pressing space copies its checked value to every
 * descendant, recomputes the ancestors' state images and raises SelectedPackagesChanged. The
 * repository view and restriction services are fetched from SystemManager on first use and cached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.Packages;
using Lanrovel.PackageManager.Utilities.Properties;
using Lanrovel.Services.Packages;

namespace Lanrovel.PackageManager.Utilities.Gui
{
    [Localizable(true)]
    public class TreeViewPackageDictionary : TreeView
    {
        #region Inner Types

        /// <summary>
        /// Orders nodes in a fixed sequence. Objects that are not PackageTreeNode go last, and
        /// folder nodes come before package nodes. Two folders with IViewNode tags are compared
        /// through IComparable, and everything else by ordinal text.
        /// </summary>
        protected class TreeNodeComparer : IComparer
        {
            public virtual int Compare(object x, object y)
            {
                var node1 = x as PackageTreeNode;
                var node2 = y as PackageTreeNode;
                if (node1 == null && node2 == null)
                {
                    return 0;
                }

                if (node1 == null)
                {
                    return 1;
                }

                if (node2 == null)
                {
                    return -1;
                }

                // A folder node has no manifest, so comparing a package node with a folder returns
                // 1 and the package sorts after it.
                if (node1.HasPackageManifest != node2.HasPackageManifest)
                {
                    if (node1.HasPackageManifest)
                    {
                        return 1;
                    }

                    return -1;
                }

                // Both nodes are View nodes
                var viewNode1 = node1.Tag as IViewNode;
                var viewNode2 = node2.Tag as IViewNode;
                if (viewNode1 != null && viewNode2 != null)
                {
                    return ((IComparable)viewNode1).CompareTo(viewNode2);
                }

                // Ordinal comparison is case-sensitive by code point, so "Zeta" sorts before
                // "alpha".
                return string.Compare(node1.Text, node2.Text, StringComparison.Ordinal);
            }
        }

        [Serializable]
        protected class PackageTreeNode : TreeNode
        {
            public PackageTreeNode()
            {
            }

            public PackageTreeNode(string text)
                : base(text)
            {
            }

            /// <summary>
            /// Deserialization constructor that passes the saved TreeNode state to the base class.
            /// </summary>
            protected PackageTreeNode(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
            }

            public IPackageManifest PackageManifest { get; set; }

            public bool HasPackageManifest => PackageManifest != null;

            /// <summary>
            /// New nodes start enabled.
            /// </summary>
            private bool enabled = true;
            public bool Enabled
            {
                get => enabled;
                // Both branches notify the owning tree. For a disabled node the tree only sets
                // state image 3; for an enabled node it pushes the checked value down to
                // descendants. The cast assumes the node is attached to a
                // TreeViewPackageDictionary.
                set
                {
                    enabled = value;
                    if (enabled)
                    {
                        ((TreeViewPackageDictionary)TreeView).OnNodeStateChanged(this);
                    }
                    else
                    {
                        ((TreeViewPackageDictionary)TreeView).OnNodeStateChanged(this);
                    }
                }
            }

            /// <summary>
            /// Hides TreeNode.Checked so that writes are ignored while the node is disabled. Only
            /// code holding a PackageTreeNode-typed reference goes through this setter; a TreeNode
            /// reference reaches the base property directly.
            /// </summary>
            public new bool Checked
            {
                get => base.Checked;

                set
                {
                    if (Enabled)
                    {
                        base.Checked = value;
                    }
                }
            }

            /// <summary>
            /// Sets the selected image to the same key, so the icon does not change when the node
            /// is selected.
            /// </summary>
            public void Update(string imageKey, string tooltip)
            {
                ImageKey = imageKey;
                SelectedImageKey = imageKey;
                ToolTipText = tooltip;
            }

            /// <summary>
            /// Leaves any existing tooltip unchanged.
            /// </summary>
            public void Update(string imageKey)
            {
                ImageKey = imageKey;
                SelectedImageKey = imageKey;
            }

        }

        #endregion

        #region Constructors and Deinitialization

        /// <summary>
        /// Keys into the control's ImageList, registered by InitializeIcons.
        /// </summary>
        protected const string FolderClosedIconKey = "FolderClosed";
        protected const string FolderOpenedIconKey = "FolderOpened";
        protected const string PackageIconKey = "Package";

        protected const string FolderClosedUnusableIconKey = "FolderClosedUnusable";
        protected const string FolderOpenedUnusableIconKey = "FolderOpenedUnusable";
        protected const string PackageUnusableIconKey = "PackageUnusable";

        /// <summary>
        /// Substring shared by every unusable icon key; the expand and collapse handlers test for
        /// it to keep the unusable variant.
        /// </summary>
        private const string UnusableIcons = "Unusable";

        /// <summary>
        /// The state image list must be assigned before nodes get StateImageIndex values.
        /// InitializeIcons throws if it runs twice on the same ImageList.
        /// </summary>
        public TreeViewPackageDictionary()
        {
            InitializeComponent();

            ShowNodeToolTips = true;
            StateImageList = imageListCheckIcons;

            TreeViewNodeSorter = new TreeNodeComparer();
            InitializeIcons();
        }

        /// <summary>
        /// Same setup as the default constructor, but sorts with the supplied comparer.
        /// </summary>
        public TreeViewPackageDictionary(IComparer treeNodeComparer)
        {
            InitializeComponent();

            ShowNodeToolTips = true;
            StateImageList = imageListCheckIcons;

            TreeViewNodeSorter = treeNodeComparer;
            InitializeIcons();
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Set to true only while the base expand and collapse handlers run; OnNodeMouseClick
        /// clears it and skips the click if it finds it set.
        /// </summary>
        private bool treeAction;
        /// <summary>
        /// Assigned by ImportView, or created by SetPackages when still null. Update and
        /// GetContentTypeNode use it without creating it.
        /// </summary>
        private IPackageDictionaryView packageDictionaryView;
        /// <summary>
        /// Resolved on first access and cached in the field below.
        /// </summary>
        private IRepositoryView RepositoryView => repositoryView
            ?? (repositoryView = SystemManager.GetService<IRepositoryView>());
        private IRepositoryView repositoryView;
        private IPackagesRestrictions PackagesRestrictions => packagesRestrictions
            ?? (packagesRestrictions = SystemManager.GetService<IPackagesRestrictions>());
        private IPackagesRestrictions packagesRestrictions;

        #endregion

        #region Public Methods

        public IPackageDictionaryView PackageDictionaryView => packageDictionaryView;

        [Localizable(false)]
        public void ImportView(FileInfo viewFile)
        {
            if (viewFile == null)
            {
                throw new ArgumentNullException(nameof(viewFile));
            }

            if (!viewFile.Exists)
            {
                throw new ArgumentException(@"viewFile does not exists.");
            }

            packageDictionaryView = RepositoryView.LoadView(viewFile);
        }

        /// <summary>
        /// Rebuilds the tree: the root folder first, then one subtree per non-empty content view
        /// node, then icons and sorting.
        /// </summary>
        public void SetPackages(Lanrovel.Engineering.IReadOnlyCollection<IPackageManifest> packages)
        {
            // In the designer, no services are resolved and no nodes are created.
            if (DesignMode)
            {
                return;
            }

            if (packageDictionaryView == null)
            {
                packageDictionaryView = RepositoryView.CreateView();
            }

            // The root node is added even when packages is null, so RootNode is non-null after any
            // call outside design mode.
            Nodes.Clear();
            var packageRootNode = new PackageTreeNode
                                      {
                                          Text = packageDictionaryView.PackagesNodeText,
                                          StateImageIndex = 0,
                                          ImageKey = FolderClosedIconKey
                                      };

            Nodes.Add(packageRootNode);
            // With null packages the tree holds only the root, and the view is not refreshed.
            if (packages == null)
            {
                return;
            }

            RepositoryView.SetPackageDictionary(packageDictionaryView, packages);

            foreach (IViewNode viewNode in packageDictionaryView.ContentNodes)
            {
                // Content nodes with neither child nodes nor manifests are skipped, so no empty
                // folders appear.
                if (viewNode.Nodes.Count != 0 || viewNode.PackageManifests.Count != 0)
                {
                    var contentNode = new PackageTreeNode(viewNode.GetText(CultureSettings.Language))
                                          {
                                              Tag = viewNode,
                                              ImageKey = FolderClosedIconKey,
                                              StateImageIndex = 0
                                          };
                    packageRootNode.Nodes.Add(contentNode);
                    AddTreeNodes(contentNode, viewNode);
                }
            }

            // Nodes are inserted in view order; Sort then reorders all of them with
            // TreeViewNodeSorter.
            UpdateTreeNodeIcons();
            Sort();

            packageRootNode.Expand();
            packageRootNode.EnsureVisible();
        }

        /// <summary>
        /// A null dictionary leads to a tree holding only the root folder.
        /// </summary>
        public void SetDictionary(IPackageDictionary packageDictionary)
        {
            SetPackages(packageDictionary?.PackageManifests);
        }

        /// <summary>
        /// Recursively mirrors a view node: its packages become leaf nodes, and each child view
        /// node becomes a folder that is filled the same way.
        /// </summary>
        private void AddTreeNodes(PackageTreeNode treeNode, IViewNode viewNode)
        {
            foreach (var package in viewNode.PackageManifests)
            {
                CreatePackageNode(treeNode, package);
            }

            foreach (var childViewNode in viewNode.Nodes)
            {
                var childTreeNode = new PackageTreeNode(childViewNode.GetText(CultureSettings.Language))
                                        {
                                            Tag = childViewNode,
                                            ImageKey = FolderClosedIconKey,
                                            StateImageIndex = 0
                                        };
                treeNode.Nodes.Add(childTreeNode);
                AddTreeNodes(childTreeNode, childViewNode);
            }
        }

        [Browsable(false)]
        public ReadOnlyCollection<IPackageManifest> Packages
        {
            get
            {
                if (Nodes.Count == 0)
                {
                    return new ReadOnlyCollection<IPackageManifest>(Array.Empty<IPackageManifest>());
                }

                var packages = new List<IPackageManifest>();
                foreach (var packageTreeNode in GetAllNodes(RootNode, false))
                {
                    if (packageTreeNode.HasPackageManifest)
                    {
                        packages.Add(packageTreeNode.PackageManifest);
                    }
                }

                return new ReadOnlyCollection<IPackageManifest>(packages);
            }
        }

        [Browsable(false)]
        public ReadOnlyCollection<IPackageManifest> SelectedPackages
        {
            get
            {
                var packages = new List<IPackageManifest>();
                foreach (PackageTreeNode rootNode in Nodes)
                {
                    foreach (var packageNode in GetAllNodes(rootNode, false))
                    {
                        var nodeSelected = IsPackageNodeSelected(packageNode);
                        if (nodeSelected.HasValue && nodeSelected.Value)
                        {
                            packages.Add(packageNode.PackageManifest);
                        }
                    }
                }

                return new ReadOnlyCollection<IPackageManifest>(packages);
            }
        }

        public static bool IsPackageNode(TreeNode node)
        {
            return node is PackageTreeNode packageNode && packageNode.HasPackageManifest;
        }

        public static IPackageManifest GetPackageManifest(TreeNode node)
        {
            return node is PackageTreeNode packageNode ? packageNode.PackageManifest : null;
        }

        /// <summary>
        /// Relies on packageDictionaryView already being set by SetPackages or ImportView.
        /// packageDictionary must not be null.
        /// </summary>
        public void Update(IPackageDictionary packageDictionary)
        {
            RepositoryView.SetPackageDictionary(packageDictionaryView, packageDictionary.PackageManifests);

            if (Nodes.Count == 0)
            {
                return;
            }

            // Collects packages that are still present, so the second pass adds only new ones.
            var nodeList = new List<IPackageManifest>();
            // GetAllNodes returns a finished list, so removing nodes inside this loop does not
            // disturb the enumeration.
            foreach (var node in GetAllNodes(RootNode, false))
            {
                var nodePackage = GetPackageManifest(node);
                if (nodePackage == null)
                {
                    continue;
                }

                if (!packageDictionary.ContainsPackage(nodePackage))
                {
                    // The node is unticked and removed before parent states are recomputed, so its
                    // removal cannot leave an ancestor showing checked or intermediate.
                    node.Checked = false;
                    // remaining climbs past ancestors that have exactly one child, because
                    // RemoveParents will delete exactly those. For example, with root > A > B >
                    // pkg and single children throughout, remaining ends at root.
                    var parent = node.Parent;
                    var remaining = parent;
                    while (remaining.Nodes.Count == 1 && remaining.Parent != null)
                    {
                        remaining = remaining.Parent;
                    }

                    node.Remove();
                    // Deletes folders left empty by the removal, stopping below the top-level
                    // node.
                    RemoveParents(parent);
                    if (remaining.Nodes.Count > 0)
                    {
                        // Any child works here, because SetParentState looks at all package
                        // descendants of the parent and then walks upward.
                        SetParentState((PackageTreeNode)remaining.Nodes[0]);
                    }
                }
                else
                {
                    nodeList.Add(nodePackage);
                }
            }

            // Second pass: adds packages that are not yet in the tree at their view path.
            foreach (var package in packageDictionary.PackageManifests)
            {
                if (nodeList.Contains(package))
                {
                    continue;
                }

                var viewNodes = packageDictionaryView.GetViewNodesPath(package);
                // Packages with no view path, or whose first view node holds no packages, are not
                // shown.
                if (viewNodes == null || viewNodes.Count == 0 || !viewNodes[0].ContainsPackages)
                {
                    continue;
                }

                // Finds the content-type folder under the root, creating it if needed.
                var parentNode = GetContentTypeNode(RootNode, viewNodes[0].ContentType);
                // A path that contains only the content node places no package node.
                if (viewNodes.Count <= 1)
                {
                    continue;
                }

                var parentTreeNode = parentNode;
                // Follows the rest of the path and creates any missing folders. Folders are
                // matched by their display text.
                for (var i = 1; i < viewNodes.Count; i++)
                {
                    parentTreeNode = GetNode(parentTreeNode, viewNodes[i]);
                }

                var packageTreeNode = CreatePackageNode(parentTreeNode, package);
                // The new node is unchecked, so the ancestor images are recomputed to account for
                // it.
                SetParentState(packageTreeNode);
            }

            // Icons, sorting and expansion are refreshed once after all additions and removals.
            UpdateTreeNodeIcons();
            Sort();
            RootNode.Expand();
        }

        /// <summary>
        /// Goes through PackageTreeNode.Checked, so the call has no effect if the root is disabled.
        /// Requires a non-null RootNode.
        /// </summary>
        public void CheckAll(bool value)
        {
            RootNode.Checked = value;
            OnNodeStateChanged(RootNode);
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised once per toggle, after descendant and ancestor states are updated.
        /// </summary>
        public event EventHandler<EventArgs> SelectedPackagesChanged;

        #endregion

        #region Protected Methods

        /// <summary>
        /// The root is handled separately because GetAllNodes never returns its starting node.
        /// Folders are reset to the plain icons, dropping any unusable variant.
        /// </summary>
        protected virtual void UpdateTreeNodeIcons()
        {
            if (RootNode != null)
            {
                if (RootNode.IsExpanded)
                {
                    RootNode.ImageKey = RootNode.SelectedImageKey = FolderOpenedIconKey;
                }
                else
                {
                    RootNode.ImageKey = RootNode.SelectedImageKey = FolderClosedIconKey;
                }
            }

            foreach (var node in GetAllNodes(RootNode, true))
            {
                if (IsPackageNode(node))
                {
                    FormatPackageNode(node);
                }
                else
                {
                    node.Update(node.IsExpanded ? FolderOpenedIconKey : FolderClosedIconKey);
                }
            }
        }

        /// <summary>
        /// Unusable packages get the unusable icon and tooltip. Every other package gets the
        /// default icon, and its tooltip is left untouched.
        /// </summary>
        protected virtual void FormatPackageNode(PackageTreeNode node)
        {
            var packageManifest = GetPackageManifest(node);
            if (packageManifest == null)
            {
                return;
            }

            var restriction = PackagesRestrictions.GetPackageRestriction(packageManifest);

            // Check Unusable icon
            if (restriction == PackageRestriction.Unusable)
            {
                node.Update(PackageUnusableIconKey, Resources.Unusable);
                return;
            }

            // Default Package icon
            node.Update(PackageIconKey);
        }

        [Localizable(false)]
        protected void AddTreeNodeIcon(string key, Image image)
        {
            if (ImageList == null)
            {
                ImageList = new ImageList();
            }

            if (ImageList.Images.ContainsKey(key))
            {
                throw new ArgumentException(@"ImageList already contains key.");
            }

            ImageList.Images.Add(key, image);
        }

        protected void OnSelectedPackagesChanged()
        {
            // The handler is copied to a local first, so the null check and the call use the same
            // delegate.
            var eventHandler = SelectedPackagesChanged;
            eventHandler?.Invoke(this, new EventArgs());
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Removes a node left with no children, then repeats on its parent. A top-level node is
        /// never removed, because its Parent is null.
        /// </summary>
        private static void RemoveParents(TreeNode node)
        {
            if (node.Nodes.Count == 0 && node.Parent != null)
            {
                var parent = node.Parent;
                node.Remove();
                RemoveParents(parent);
            }
        }

        /// <summary>
        /// Adds an unchecked package leaf using the package icon. The caller is responsible for
        /// sorting.
        /// </summary>
        protected PackageTreeNode CreatePackageNode(TreeNode parent, IPackageManifest packageManifest)
        {
            var package = new PackageTreeNode(GetPackageNodeText(packageManifest))
                              {
                                  PackageManifest = packageManifest,
                                  ImageKey = PackageIconKey,
                                  SelectedImageKey = PackageIconKey,
                                  StateImageIndex = 0
                              };

            parent.Nodes.Add(package);
            return package;
        }

        /// <summary>
        /// Resolves the module repository on every call rather than caching it.
        /// </summary>
        protected virtual string GetPackageNodeText(IPackageManifest packageManifest)
        {
            var moduleRepository = SystemManager.GetService<IModuleRepository>();

            return moduleRepository.GetDisplayName(packageManifest);
        }

        /// <summary>
        /// Matches children by their localized text, not by Tag; the first match wins. A missing
        /// folder is created unchecked.
        /// </summary>
        private static PackageTreeNode GetNode(PackageTreeNode parent, IViewNode viewNode)
        {
            foreach (PackageTreeNode node in parent.Nodes)
            {
                if (node.Text == viewNode.GetText(CultureSettings.Language))
                {
                    return node;
                }
            }

            var childNode = new PackageTreeNode(viewNode.GetText(CultureSettings.Language))
                                {
                                    Tag = viewNode,
                                    ImageKey = FolderClosedIconKey,
                                    StateImageIndex = 0
                                };
            parent.Nodes.Add(childNode);

            return childNode;
        }

        /// <summary>
        /// Matches direct children of the root by the ContentType of their IViewNode tag. If none
        /// matches, a folder is created from the view's content node.
        /// </summary>
        private PackageTreeNode GetContentTypeNode(PackageTreeNode rootNode, string contentType)
        {
            foreach (PackageTreeNode node in rootNode.Nodes)
            {
                if (node.Tag != null && node.Tag is IViewNode && ((IViewNode)node.Tag).ContentType == contentType)
                {
                    return node;
                }
            }

            var contentTypeViewNode = packageDictionaryView.GetContentViewNode(contentType);
            var contentTypeNode = new PackageTreeNode(contentTypeViewNode.GetText(CultureSettings.Language))
                                      {
                                          Tag = contentTypeViewNode,
                                          ImageKey = FolderClosedIconKey,
                                          StateImageIndex = 0
                                      };
            rootNode.Nodes.Add(contentTypeNode);

            return contentTypeNode;
        }

        /// <summary>
        /// Keeps the state image in step with the check: 0 unchecked, 2 checked, 3 disabled or not
        /// a PackageTreeNode. The intermediate image 1 is set only by SetParentState.
        /// </summary>
        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            var node = e.Node as PackageTreeNode;
            if (node == null || !node.Enabled)
            {
                e.Node.StateImageIndex = 3;
                return;
            }

            e.Node.StateImageIndex = e.Node.Checked ? 2 : 0;
        }

        /// <summary>
        /// A right click on a label selects the node. A click on the state image toggles it. All
        /// other clicks are ignored.
        /// </summary>
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);

            if (treeAction)
            {
                treeAction = false;
                return;
            }

            var hit = HitTest(e.X, e.Y);

            // Right-click selection is needed because WinForms does not move SelectedNode on a
            // right click.
            if (hit.Location == TreeViewHitTestLocations.Label && e.Button == MouseButtons.Right)
            {
                SelectedNode = e.Node;
                return;
            }

            if (hit.Location != TreeViewHitTestLocations.StateImage)
            {
                return;
            }

            CheckNode(e.Node);
        }

        /// <summary>
        /// Raises treeAction around the base handler only.
        /// </summary>
        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            treeAction = true;
            base.OnBeforeCollapse(e);
            treeAction = false;
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            treeAction = true;
            base.OnBeforeExpand(e);
            treeAction = false;
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);

            if (IsPackageNode(e.Node))
            {
                return;
            }

            e.Node.ImageKey = e.Node.SelectedImageKey = e.Node.ImageKey.Contains(UnusableIcons)
                                                            ? FolderOpenedUnusableIconKey
                                                            : FolderOpenedIconKey;
        }

        /// <summary>
        /// Mirror of OnAfterExpand, switching to the closed folder keys.
        /// </summary>
        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);

            if (IsPackageNode(e.Node))
            {
                return;
            }

            e.Node.ImageKey = e.Node.SelectedImageKey = e.Node.ImageKey.Contains(UnusableIcons)
                                                            ? FolderClosedUnusableIconKey
                                                            : FolderClosedIconKey;
        }

        /// <summary>
        /// The space key toggles the selected node. A null SelectedNode is ignored by CheckNode.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            if (e.KeyChar == ' ')
            {
                var node = SelectedNode;
                CheckNode(node);
            }
        }

        /// <summary>
        /// Does nothing for null, non-package-tree or disabled nodes. Otherwise it flips the check
        /// and propagates it down and up.
        /// </summary>
        private void CheckNode(TreeNode node)
        {
            if (!(node is PackageTreeNode packageNode) || !packageNode.Enabled)
            {
                return;
            }

            packageNode.Checked = !packageNode.Checked;
            OnNodeStateChanged(packageNode);
        }

        /// <summary>
        /// Scans every package descendant of the parent; folders are not counted. The parent gets
        /// image 1 for a mix, 2 when all are selected and 0 when none are. For example, two
        /// packages with one checked give 1. With no package descendants the image is left
        /// unchanged. The method then repeats upward until it reaches a top-level node.
        /// </summary>
        protected virtual void SetParentState(PackageTreeNode node)
        {
            if (node.Parent == null)
            {
                return;
            }

            bool isParentSelected = false;
            bool isParentUnselected = false;

            foreach (var packageTreeNode in GetAllNodes(node.Parent, false))
            {
                var nodeSelected = IsPackageNodeSelected(packageTreeNode);
                if (nodeSelected.HasValue)
                {
                    if (nodeSelected.Value)
                    {
                        isParentSelected = true;
                    }
                    else
                    {
                        isParentUnselected = true;
                    }
                }
            }

            if (isParentSelected && isParentUnselected)
            {
                node.Parent.StateImageIndex = 1;
            }
            else
            {
                if (isParentSelected)
                {
                    node.Parent.StateImageIndex = 2;
                }

                if (isParentUnselected)
                {
                    node.Parent.StateImageIndex = 0;
                }
            }

            SetParentState((PackageTreeNode)node.Parent);
        }

        /// <summary>
        /// A disabled node only gets the disabled image. Otherwise every descendant, folders
        /// included, takes the node's checked value; disabled descendants keep theirs through the
        /// PackageTreeNode setter. Each change goes through OnAfterCheck, which sets its image.
        /// Ancestors are then recomputed and the event is raised once.
        /// </summary>
        protected virtual void OnNodeStateChanged(PackageTreeNode node)
        {
            if (!node.Enabled)
            {
                node.StateImageIndex = 3;
                return;
            }

            foreach (var childNode in GetAllNodes(node, true))
            {
                childNode.Checked = node.Checked;
            }

            SetParentState(node);
            OnSelectedPackagesChanged();
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// The first top-level node, or null when the tree is empty.
        /// </summary>
        protected PackageTreeNode RootNode => Nodes.Count == 0 ? null : (PackageTreeNode)Nodes[0];

        #endregion

        #region Static Methods

        /// <summary>
        /// Depth-first, pre-order list of descendants, excluding the starting node. For root &gt; F
        /// &gt; P it returns [F, P], or [P] without folders. Every child is cast to
        /// PackageTreeNode, so any other node type throws InvalidCastException.
        /// </summary>
        protected static IEnumerable<PackageTreeNode> GetAllNodes(TreeNode node, bool includeFolders)
        {
            var list = new List<PackageTreeNode>();
            if (node == null)
            {
                return list;
            }

            foreach (PackageTreeNode n in node.Nodes)
            {
                if (includeFolders || n.HasPackageManifest)
                {
                    list.Add(n);
                }

                list.AddRange(GetAllNodes(n, includeFolders));
            }

            return list;
        }

        /// <summary>
        /// Rebinds an existing node to another manifest and refreshes its text. A null node is
        /// ignored.
        /// </summary>
        protected void UpdatePackageNode(PackageTreeNode packageNode, IPackageManifest packageManifest)
        {
            if (packageNode == null)
            {
                return;
            }

            packageNode.PackageManifest = packageManifest;
            packageNode.Text = GetPackageNodeText(packageManifest);
        }

        /// <summary>
        /// The base version returns false for folders and for unchecked packages, never null. An
        /// override can return null to exclude a node from SelectedPackages and SetParentState.
        /// </summary>
        protected virtual bool? IsPackageNodeSelected(PackageTreeNode packageNode)
        {
            return packageNode.PackageManifest != null && packageNode.Checked;
        }

        #endregion

        #region UI Events

        /// <summary>
        /// Fixes the state image indexes by insertion order: 0 unchecked, 1 intermediate, 2
        /// checked, 3 disabled, 4 and 5 radio images.
        /// </summary>
        private void InitializeIcons()
        {
            AddTreeNodeIcon(FolderClosedIconKey, TreeViewImages.ic_directory_closed_16x16);
            AddTreeNodeIcon(FolderOpenedIconKey, TreeViewImages.ic_directory_open_16x16);
            AddTreeNodeIcon(PackageIconKey, TreeViewImages.ic_package_16x16);

            AddTreeNodeIcon(FolderClosedUnusableIconKey, TreeViewImages.ic_directory_closed_unusable_16x16);
            AddTreeNodeIcon(FolderOpenedUnusableIconKey, TreeViewImages.ic_directory_open_unusable_16x16);
            AddTreeNodeIcon(PackageUnusableIconKey, TreeViewImages.ic_package_unusable_16x16);

            imageListCheckIcons.Images.Add(Resources.CheckBoxUnchecked);
            imageListCheckIcons.Images.Add(Resources.CheckBoxIntermediate);
            imageListCheckIcons.Images.Add(Resources.CheckBoxChecked);
            imageListCheckIcons.Images.Add(Resources.CheckBoxDisabled);
            imageListCheckIcons.Images.Add(Resources.RadioUnselected);
            imageListCheckIcons.Images.Add(Resources.RadioSelected);
        }
        #endregion

        #region Visual Studio Designer

        /// <summary>
        /// Disposes the container that owns imageListCheckIcons.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the state image list in the component container, so Dispose releases it.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeViewPackageDictionary));
            imageListCheckIcons = new ImageList(components);
            SuspendLayout();
            // 
            // imageListCheckIcons
            // 
            imageListCheckIcons.ColorDepth = ColorDepth.Depth8Bit;
            resources.ApplyResources(imageListCheckIcons, "imageListCheckIcons");
            imageListCheckIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // TreeViewPackageDictionary
            // 
            LineColor = System.Drawing.Color.Black;
            StateImageList = imageListCheckIcons;
            ResumeLayout(false);
        }

        /// <summary>
        /// State images indexed by StateImageIndex and filled by InitializeIcons.
        /// </summary>
        private ImageList imageListCheckIcons;
        private System.ComponentModel.IContainer components;
        #endregion
    }
}
