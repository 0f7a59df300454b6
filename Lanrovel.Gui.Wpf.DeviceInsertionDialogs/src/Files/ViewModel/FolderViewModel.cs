/*
 * Folder node of a lazily loaded file tree. Each folder reads an optional info.xml description.
 * With searchFiles it lists its subfolders and device files at once; otherwise it only adds a
 * DummyTreeElement when something may be inside. Expanding swaps the dummy for real children via
 * Initialize. A folder holding nothing insertable becomes uncheckable, and UpdateParent pushes
 * that upward when all siblings are uncheckable too. Work on children is marshalled to the
 * dispatcher captured at construction, and propertyChangedCallback fires after loads and
 * check-state changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Threading;
using System.Xml;
using Lanrovel.Services.ApplicationLogic;

#pragma warning disable CS1591

namespace Lanrovel.Gui.Wpf.DeviceInsertionDialogs.Files.ViewModel {
    /// <summary>
    /// Item of the folder tree
    /// </summary>
    /// <remarks>
    /// Contains its files and sub folders
    /// </remarks>
    public class FolderViewModel : TreeElement {
        private readonly DirectoryInfo directory;
        /// <summary>
        /// Kept so it can be passed to every child created and invoked after lazy loads.
        /// </summary>
        private readonly System.Action propertyChangedCallback;
        private bool isExpanded;
        private readonly ObservableCollection<TreeElement> children = new ObservableCollection<TreeElement>();
        private string description;
        /// <summary>
        /// UpdateChildren and UpdateParent marshal onto the dispatcher of the thread that
        /// constructed this folder.
        /// </summary>
        private Dispatcher dispatcher;

        public FolderViewModel(TreeElement parent, DirectoryInfo directory, bool searchFiles, System.Action propertyChangedCallback) : base(parent, directory.Name, propertyChangedCallback) {
            this.directory = directory;
            this.propertyChangedCallback = propertyChangedCallback;
            IsCheckable = true;

            Description = ReadDescription();

            // This must be assigned before Initialize: Initialize sets IsExpanded, which calls
            // UpdateChildren, which uses the dispatcher.
            dispatcher = Dispatcher.CurrentDispatcher;
            if (searchFiles) {
                Initialize();
            }
            else {
                InitializeWithoutChildren();
            }
        }

        public IEnumerable<TreeElement> Children {
            get {
                return children;
            }
        }

        public bool IsExpanded {
            get {
                return isExpanded;
            }
            set {
                isExpanded = value;
                // Expanding loads real children first and may then mark ancestors uncheckable;
                // collapsing only changes the flag and keeps loaded children.
                if (isExpanded) {
                    UpdateChildren();
                    UpdateParent(Parent as FolderViewModel);
                }

                OnPropertyChanged(nameof(IsExpanded));
            }
        }

        private void UpdateParent(FolderViewModel parent) {
            if (parent == null) {
                return;
            }

            // The call re-enters itself on the UI thread, so the checks below always run there.
            if (dispatcher.CheckAccess() == false) {
                dispatcher.Invoke(new System.Action(() => UpdateParent(parent)));
                return;
            }

            // Example: an expanded folder whose load found nothing is uncheckable. If every child
            // of its parent is uncheckable too, the parent turns uncheckable and the same test
            // repeats one level higher.
            if (IsCheckable == false && parent.IsCheckable && parent.children.Count > 0) {
                if (parent.children.All(item => item.IsCheckable == false)) {
                    parent.IsCheckable = false;
                    UpdateParent(parent.Parent as FolderViewModel);
                    // The callback fires once for each ancestor level that changed.
                    propertyChangedCallback?.Invoke();
                }
            }
        }

        public void Add(TreeElement element) {
            children.Add(element);
        }

        public void ExpandAll(bool checkedOnly) {
            // With checkedOnly, an unchecked folder's whole subtree is skipped.
            if (checkedOnly && IsChecked == false) {
                return;
            }

            // Loading first makes the loop see real subfolders rather than the dummy.
            UpdateChildren();

            foreach (var child in Children) {
                var childAsFolder = child as FolderViewModel;
                childAsFolder?.ExpandAll(checkedOnly);
            }

            IsExpanded = true;
        }

        public void CollapseAll() {
            // Children are collapsed before this folder, bottom-up; no loaded children are
            // discarded.
            foreach (var child in Children) {
                (child as FolderViewModel)?.CollapseAll();
            }

            IsExpanded = false;
        }

        public string Description {
            get {
                return description;
            }

            set {
                description = value;
                OnPropertyChanged(nameof(Description));
            }
        }
        private string ReadDescription() {
            try {
                var infoFile = new FileInfo(Path.Combine(directory.FullName, "info.xml"));
                if (infoFile.Exists == false) {
                    return string.Empty;
                }

                var doc = new XmlDocument();
                // With no resolver, no external resources are resolved while the file loads.
                doc.XmlResolver = null;

                doc.Load(infoFile.FullName);

                // Returns the first child node value of the first Description element that has a
                // child under the root. For example,
                // <Root><Description>Sensors</Description></Root> gives "Sensors".
                var nodes = doc.DocumentElement?.SelectNodes("Description");
                if (nodes != null) {
                    foreach (XmlNode node1 in nodes) {
                        var node2 = node1.FirstChild;
                        if (node2 != null) {
                            return node2.Value;
                        }
                    }
                }

                return string.Empty;
            }
            catch {

                // Any IO or XML failure yields an empty description rather than an exception.
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns true only if at least one subfolder may hold content or at least one file can be
        /// inserted.
        /// </summary>
        private bool Initialize() {
            if (directory == null || directory.Exists == false) {
                return false;
            }

            bool containsMatchingFile = false;
            var subDirectories = directory.GetDirectories();

            // A folder with neither device files nor subdirectories is made uncheckable and
            // unchecked, though listing continues.
            if (OfflineFrameFacade.ContainsDeviceFiles(directory) == false && subDirectories.Any() == false) {
                IsCheckable = false;
                IsChecked = false;
            }

            foreach (var subDirectory in subDirectories) {
                // Subfolders are built without searching, so each expansion loads exactly one
                // level.
                var item = new FolderViewModel(this, subDirectory, false, propertyChangedCallback);
                children.Add(item);

                var subDirectoryContainsFiles = OfflineFrameFacade.ContainsDeviceFiles(subDirectory);
                DirectoryInfo[] directories = null;
                // An unreadable subfolder is treated like an empty one and falls through to be
                // made uncheckable.
                try {
                    directories = subDirectory.GetDirectories();
                }
                catch (UnauthorizedAccessException) {

                    directories = null;
                }

                if (directories != null) {
                    if (subDirectoryContainsFiles || directories.Any()) {
                        // The dummy makes the subfolder expandable, and the subfolder inherits
                        // this folder's check state.
                        item.Add(new DummyTreeElement(this));
                        item.IsChecked = IsChecked;
                        containsMatchingFile = true;
                        continue;
                    }
                }
                // Reached for subfolders that are empty or could not be read.
                item.IsCheckable = false;
                item.IsChecked = false;
            }

            var files = OfflineFrameFacade.GetDeviceFiles(directory, false);
            foreach (var file in files) {
                var item = new FileViewModel(this, file, propertyChangedCallback);
                children.Add(item);

                // Non-insertable files are still listed, but they keep their own check state and
                // do not count as matching.
                if (file.CanInsert) {
                    item.IsChecked = IsChecked;
                    containsMatchingFile = true;
                }
            }

            VerifyCheckState();
            // This also runs UpdateChildren, but the first child is no longer a dummy, so there is
            // no reload; it still runs UpdateParent.
            IsExpanded = true;

            return containsMatchingFile;
        }

        private void InitializeWithoutChildren() {
            var containsFiles = OfflineFrameFacade.ContainsDeviceFiles(directory);
            try {
                var subDirectories = directory.GetDirectories();
                // An unreadable folder gets no dummy, so it cannot be expanded.
                if (containsFiles || subDirectories.Any()) {
                    children.Add(new DummyTreeElement(this));
                }
            }
            catch (UnauthorizedAccessException) {

            }
        }

        private void UpdateChildren() {
            if (dispatcher.CheckAccess() == false) {
                dispatcher.Invoke(new System.Action(() => UpdateChildren()));
                return;
            }

            // Only a leading dummy triggers a load, so each folder loads once and later expansions
            // do nothing here.
            if (children.Count > 0 && children[0] is DummyTreeElement) {
                children.Clear();
                // A false result, such as for a missing directory, leaves the folder uncheckable
                // and unchecked.
                if (Initialize() == false) {
                    IsCheckable = false;
                    IsChecked = false;
                }
     
                // The callback fires after every lazy load, whatever its result.
                propertyChangedCallback?.Invoke();
             }
        }
    }
}
