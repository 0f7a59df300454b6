/*
 * Common base of all tree elements. It keeps the wrapped project element, the parent folder,
 * bindable flags for modified, selected, visible and enabled state, and a disabling reason. Each
 * setter returns early when the value is unchanged, so PropertyChanged fires only on real changes.
 * Derived classes supply Text and may narrow ShowIsModified.
 */
using System;
using Lanrovel.Engineering.WpfInfrastructure;
using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Gui.DeviceToolbox.DeviceViewModel
{
    public abstract class Element : BindableObject
    {
        private bool isModified;

        protected Element(IProjectElement projectElement)
        {
            this.ProjectElement = projectElement;
        }

        public IProjectElement ProjectElement { get; }
        /// <summary>
        /// Set by Folder when the element is added to it; it stays null for root elements.
        /// </summary>
        public Element Parent { get; set; }

        public bool IsModified
        {
            get => isModified;
            set
            {
                if (isModified == value)
                {
                    return;
                }

                isModified = value;
                OnPropertyChanged("IsModified");
                // ShowIsModified is notified as well because it and its overrides are computed
                // from IsModified.
                OnPropertyChanged("ShowIsModified");
            }
        }

        public abstract string Text { get; }

        public virtual bool ShowIsModified => IsModified;

        private bool isSelected;
        public bool IsSelected
        {
            get => isSelected;
            set
            {
                if (isSelected == value)
                {
                    return;
                }

                this.isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Elements start visible, enabled and with an empty reason; SetDisabledElements in the
        /// selection view model is what changes them.
        /// </summary>
        private bool isVisible = true;
        public bool IsVisible
        {
            get => isVisible;
            set
            {
                if(isVisible == value)
                {
                    return;
                }

                this.isVisible = value;
                OnPropertyChanged("IsVisible");
            }
        }

        private bool isEnabled = true;
        public bool IsEnabled
        {
            get => isEnabled;
            set
            {
                if(isEnabled == value)
                {
                    return;
                }

                this.isEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }

        private String reasonForDisabling = string.Empty;
        public String ReasonForDisabling
        {
            get => reasonForDisabling;
            set
            {
                if (reasonForDisabling == value)
                {
                    return;
                }

                this.reasonForDisabling = value;
                OnPropertyChanged("ReasonForDisabling");
            }
        }
    }
}
