/*
 * Models one node of a tri-state check tree. Checking a node pushes its state down to every
 * checkable descendant, and every change makes the parent recount its checkable children and pass
 * the result upward. Property change notifications and the optional callback fire after each real
 * change, and the callback also fires on every set of IsSelected.
 */
using System.Collections.Generic;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Engineering.WpfInfrastructure;
using Lanrovel.Services.ApplicationLogic;

#pragma warning disable CS1591

namespace Lanrovel.Gui.Wpf.DeviceInsertionDialogs.Files.ViewModel {
    /// <summary>
    /// Item of the file tree: a folder or a file with a check box. Checking a folder checks its checkable
    /// children; a folder's own state follows its checkable children (checked, unchecked or mixed).
    /// </summary>
    public abstract class TreeElement : BindableObject {
        private readonly System.Action propertyChangedCallback;
        /// <summary>
        /// Null stands for a mixed folder; a new node starts unchecked.
        /// </summary>
        private bool? isChecked = false;
        private bool isCheckable;
        private bool isSelected;

        protected TreeElement(TreeElement parent, string name, System.Action propertyChangedCallback) {
            Parent = parent;
            Name = name;
            this.propertyChangedCallback = propertyChangedCallback;
        }

        public TreeElement Parent { get; }

        public string Name { get; }

        public bool IsCheckable {
            get { return isCheckable; }
            set {
                isCheckable = value;
                OnPropertyChanged(nameof(IsCheckable));
            }
        }

        public bool? IsChecked {
            get { return isChecked; }
            set { SetIsChecked(value, true, true); }
        }

        public bool IsSelected {
            get { return isSelected; }
            set {
                isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
                propertyChangedCallback?.Invoke();
            }
        }

        protected IOfflineFrameFacade OfflineFrameFacade => SystemManager.GetService<IOfflineFrameFacade>();

        /// <summary>
        /// Sets this folder's state from its checkable children: all checked, all unchecked, or mixed (null).
        /// </summary>
        protected void VerifyCheckState() {
            var states = CheckableChildren.Select(child => child.IsChecked).Distinct().ToList();
            if (states.Count > 0) {
                // Children checked, unchecked and checked give the distinct states {true, false},
                // so the folder becomes null; all checked gives {true}. A folder with no checkable
                // children keeps its state.
                SetIsChecked(states.Count == 1 ? states[0] : null, false, true);
            }
        }

        private IEnumerable<TreeElement> CheckableChildren =>
            ((this as FolderViewModel)?.Children ?? Enumerable.Empty<TreeElement>()).Where(child => child.IsCheckable);

        /// <summary>
        /// The early return on an unchanged value ends the recursion and avoids repeated
        /// notifications.
        /// </summary>
        private void SetIsChecked(bool? value, bool updateChildren, bool updateParent) {
            if (value == isChecked) {
                return;
            }

            isChecked = value;
            // A null value is not pushed down, since mixed describes the children rather than a
            // value to give them.
            if (updateChildren && value.HasValue) {
                foreach (var child in CheckableChildren) {
                    // Children are set without updating the parent, so the parent is recounted
                    // once after the loop, when all of them hold the new value.
                    child.SetIsChecked(value, true, false);
                }
            }

            if (updateParent) {
                Parent?.VerifyCheckState();
            }

            OnPropertyChanged(nameof(IsChecked));
            propertyChangedCallback?.Invoke();
        }
    }
}
