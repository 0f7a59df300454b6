/*
 * Builds a tree of view-model elements for either the online or the offline folders of the current
 * project and keeps it in step with the project. Every element added to or removed from the
 * project rebuilds the whole tree through Reload, which restores the previous selection by project
 * element. CreateElement maps each project element to its view-model type and recurses into the
 * contents of folders. Selection changes made by the user raise SelectionChanged through each
 * element's PropertyChanged, while changes made through Select stay silent because of the
 * selecting flag. Most queries walk the whole tree as flattened by AllElements.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Gui.DeviceToolbox.DeviceViewModel;
using Lanrovel.Model.ApplicationLogic;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.Licenses;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.Gui.DeviceTree.ViewModels
{
    /// <summary>
    /// The online or the offline side of the device tree: the current project's folders of that side with
    /// their devices, rebuilt when the project changes, and the selection made in them.
    /// </summary>
    internal class FoldersViewModel
    {
        /// <summary>
        /// Fixed at construction; it chooses which folder type is loaded and whether devices become
        /// online or offline elements.
        /// </summary>
        private readonly bool online;
        /// <summary>
        /// Holds only the top-level folder elements; their children are held inside each Folder.
        /// </summary>
        private readonly ObservableCollection<Element> elements = new ObservableCollection<Element>();
        /// <summary>
        /// True only while Select runs, so that ElementOnPropertyChanged ignores the selection
        /// changes made during that time.
        /// </summary>
        private bool selecting;

        public FoldersViewModel(bool online)
        {
            this.online = online;
            ProjectManager.ProjectElementAdded += (sender, e) => Reload();
            ProjectManager.ProjectElementsRemoved += (sender, e) => Reload();
            // The tree is built at once, so Elements is filled before any event arrives; with no
            // current project it stays empty.
            Reload();
        }

        public event EventHandler SelectionChanged;

        public event EventHandler ElementsChanged;

        public IEnumerable<Element> Elements => elements;

        public DeviceDisplayMode DisplayMode
        {
            set
            {
                // Setting the property re-reads every device's display information from the
                // provider and then re-sorts every folder after the devices' display has changed.
                foreach (var device in AllElements.OfType<Device>())
                {
                    device.UpdateDisplayMode(DeviceDisplayInfoProvider.GetDeviceDisplayInfo((IDevice)device.ProjectElement));
                }

                foreach (var folder in AllElements.OfType<Folder>())
                {
                    folder.Sort();
                }
            }
        }

        /// <summary>
        /// ToList takes a snapshot, so the result stays valid after Reload clears the tree.
        /// </summary>
        public IEnumerable<Element> SelectedItems => AllElements.Where(element => element.IsSelected).ToList();

        public IEnumerable<IProjectElement> SelectedElements => SelectedItems.Select(element => element.ProjectElement);

        public Element GetElement(IProjectElement projectElement) =>
            AllElements.FirstOrDefault(element => element.ProjectElement == projectElement);

        public void ClearSelection()
        {
            // Goes through Select, so clearing the selection raises no SelectionChanged.
            Select(element => false);
        }

        public void SelectElements(IList<IProjectElement> projectElements)
        {
            // Elements not in the list are deselected, so this replaces the selection rather than
            // adding to it; matching uses the list's Contains.
            Select(element => projectElements.Contains(element.ProjectElement));
        }

        public void UpdateDeviceLinks()
        {
            foreach (var device in AllElements.OfType<Device>())
            {
                device.UpdateDeviceLinkState();
            }
        }

        public void ClearLinkSelection()
        {
            foreach (var device in AllElements.OfType<Device>())
            {
                device.IsLinkedDeviceSelected = false;
            }
        }

        public void SetLinkSelected(IDevice device)
        {
            // Null devices, and devices not shown as a Device element on this side, are ignored.
            // Marks set earlier stay set until ClearLinkSelection removes them.
            if (device != null && GetElement(device) is Device element)
            {
                element.IsLinkedDeviceSelected = true;
            }
        }

        private static IProjectManager ProjectManager => SystemManager.GetService<IProjectManager>();

        private static IDeviceDisplayInfoProvider DeviceDisplayInfoProvider => SystemManager.GetService<IDeviceDisplayInfoProvider>();

        /// <summary>
        /// Offline changes are marked only where they may be saved: always, or under OEM settings with the
        /// licensed feature.
        /// </summary>
        private static bool CanSave => !Engineering.OEMManagement.OEMSettings.HasOEMSettings || SystemManager.GetService<ILicensedFeatures>().CanSaveOfflineDevices;

        /// <summary>
        /// Walks the tree depth-first, each folder before its contents: folder A holding devices d1
        /// and d2, followed by folder B, yields A, d1, d2, B. The walk is repeated on every use.
        /// </summary>
        private IEnumerable<Element> AllElements => elements.SelectMany(Flatten);

        private static IEnumerable<Element> Flatten(Element element)
        {
            yield return element;
            if (element is Folder folder)
            {
                foreach (var child in folder.Elements.SelectMany(Flatten))
                {
                    yield return child;
                }
            }
        }

        /// <summary>
        /// Sets the selection without reporting it: only the user's selection in the tree is reported.
        /// </summary>
        private void Select(Func<Element, bool> isSelected)
        {
            selecting = true;
            foreach (var element in AllElements)
            {
                // Every element is assigned, so anything the predicate rejects becomes unselected.
                element.IsSelected = isSelected(element);
            }

            selecting = false;
        }

        /// <summary>
        /// Shows the current project's folders of this side again, keeping the selection.
        /// </summary>
        private void Reload()
        {
            // Taken before Clear, because the old elements and their selection are gone
            // afterwards; project elements that no longer exist are not found again and so stay
            // unselected.
            var selected = SelectedElements.ToList();
            elements.Clear();
            var project = ProjectManager.CurrentProject;
            if (project != null)
            {
                // Only folder types are listed here, so CreateElement never returns null for these
                // top-level entries.
                var folders = online
                    ? ProjectManager.GetElementsByType<IOnlineFolder>(project, false).Cast<IProjectElement>()
                    : ProjectManager.GetElementsByType<IOfflineFolder>(project, false);
                foreach (var folder in folders)
                {
                    elements.Add(CreateElement(folder));
                }
            }

            // Restoring goes through Select, so a rebuild raises only ElementsChanged and never
            // SelectionChanged.
            SelectElements(selected);
            ElementsChanged?.Invoke(this, EventArgs.Empty);
        }

        private Element CreateElement(IProjectElement projectElement)
        {
            Element element;
            // The first matching case wins, so the guarded online IDevice case must stay above the
            // plain IDevice case, which would otherwise take every device.
            switch (projectElement)
            {
                case IOnlineFolder onlineFolder:
                    element = new OnlineFolder(onlineFolder) { IsExpanded = true };
                    break;
                case IOfflineFolder offlineFolder:
                    // CanSave is evaluated again for every offline element created.
                    element = new OfflineFolder(offlineFolder, CanSave) { IsExpanded = true };
                    break;
                case IUnidentifiedDevice unidentifiedDevice:
                    element = new UnidentifiedDevice(unidentifiedDevice);
                    break;
                case IDevice device when online:
                    element = new OnlineDevice(device, DeviceDisplayInfoProvider.GetDeviceDisplayInfo(device));
                    break;
                case IDevice device:
                    element = new OfflineDevice(device, DeviceDisplayInfoProvider.GetDeviceDisplayInfo(device), CanSave);
                    break;
                default:
                    // Kinds not listed get no view element; the recursive caller drops the null.
                    return null;
            }

            // The modified state and the handler are set on every kind of element, folders
            // included.
            element.IsModified = ProjectManager.IsModified(projectElement, true);
            element.PropertyChanged += ElementOnPropertyChanged;
            if (element is Folder folderElement)
            {
                // Children are built recursively by the same rules, in the order the project
                // manager returns them.
                foreach (var child in ProjectManager.GetElements(projectElement).Select(CreateElement).Where(child => child != null))
                {
                    folderElement.AddChild(child);
                }
            }

            return element;
        }

        private void ElementOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsSelected changes count, and only when they happen outside Select.
            if (!selecting && e.PropertyName == nameof(Element.IsSelected))
            {
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
