/*
 * Exposes one IPackage for binding: its title, version, description, a display state derived from
 * its current state, the request states the user may pick, and one FeatureViewModel per feature.
 * SetPackage swaps the package, rebuilds the feature view models, and raises change notifications
 * for every dependent property, because they all read straight from the package. Feature view
 * models call back when the user selects a feature, which moves the package request to Install.
 * The virtual properties let a design-time subclass supply fixed values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Mvvm;
using Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Frame.Gui.Content.Selection.Controls
{
    public class PackageViewModel : BindableBase
    {
        /// <summary>
        /// Rebuilt on each SetPackage call and null until a package is set.
        /// </summary>
        private FeatureViewModel[]          features;
        private IPackage                    package;


        public PackageViewModel()
        {
        }


        #region properties
        /// <summary>
        /// Recomputed on every read from the package rather than stored.
        /// </summary>
        public virtual CurrentStateType CurrentState
        {
            get => GetCurrentStateType(package);
        }
        public virtual string Description
        {
            get => package?.Description;
        }
        public virtual FeatureViewModel[] Features
        {
            get => this.features;
        }
        /// <summary>
        /// A description made only of whitespace counts as missing.
        /// </summary>
        public bool HasDescription
        {
            get => !string.IsNullOrWhiteSpace(this.Description);
        }
        public virtual bool IsNotRemovable
        {
            get => !this.IsRemovable;
        }
        public virtual bool IsRemovable
        {
            get => package.IsRemovable();
        }
        public RequestStateType RequestedState
        {
            get => package?.RequestedState ?? RequestStateType.None;
            set
            {
                // Writing the current value, or writing with no package, does nothing and raises
                // no notification.
                if (this.RequestedState == value || package == null) return;
                package.RequestedState = value;
                RaisePropertyChanged(nameof(RequestedState));
            }
        }
        /// <summary>
        /// A new array is built on each read. For example, an installed removable package offers
        /// None, Install, Repair, RemoveCache and Remove; a not-installed package that cannot be
        /// removed offers None, Install and RemoveCache.
        /// </summary>
        public RequestStateType[] RequestedStatesAvailable
        {
            get
            {
                List<RequestStateType> l = new List<RequestStateType>();

                l.Add(RequestStateType.None);           // Always available
                l.Add(RequestStateType.Install);        // Always available

                // With no package the state counts as Undefined, which still offers Repair.
                if ((package?.CurrentState ?? PackageStateType.Undefined) != PackageStateType.NotInstalled)
                {
                    l.Add(RequestStateType.Repair);
                }
                l.Add(RequestStateType.RemoveCache);
                if (this.IsRemovable)
                {
                    l.Add(RequestStateType.Remove);
                }

                return l.ToArray();
            }
        }
        public virtual string Title
        {
            get => package?.DisplayName;
        }
        public virtual string Version
        {
            get => package?.Version;
        }
        #endregion

        #region methods
        public void SetPackage(IPackage p)
        {
            // A null package or the same instance is ignored, so no features are rebuilt and no
            // notifications are raised.
            if (p == null || p == package) return;
            package = p;
            // Each feature reports selection changes to OnFeatureSelectionChanged on this
            // instance.
            this.features = package.Features.Select(c => new FeatureViewModel(c, OnFeatureSelectionChanged)).ToArray();

            // Each property that reads the package needs its own notification, because the
            // bindings cannot know that the package changed.
            RaisePropertyChanged(nameof(Title));
            RaisePropertyChanged(nameof(Features));
            RaisePropertyChanged(nameof(Version));
            RaisePropertyChanged(nameof(RequestedStatesAvailable));
            RaisePropertyChanged(nameof(RequestedState));
            RaisePropertyChanged(nameof(IsRemovable));
            RaisePropertyChanged(nameof(IsNotRemovable));
            RaisePropertyChanged(nameof(Description));
            RaisePropertyChanged(nameof(HasDescription));
            RaisePropertyChanged(nameof(CurrentState));
        }

        #region helpers
        private static CurrentStateType GetCurrentStateType(IPackage package)
        {
            if (package == null) return CurrentStateType.Undefined;
            
            switch (package.CurrentState)
            {
                case PackageStateType.Undefined:
                // An uninstalled or undefined package whose related operation is Remove or
                // Superseeded is shown as OlderVersionInstalled; otherwise it is shown as
                // NotInstalled.
                case PackageStateType.NotInstalled:         return package.RelatedOperation != RelatedOperationType.Remove && package.RelatedOperation != RelatedOperationType.Superseeded
                                                                    ? CurrentStateType.NotInstalled 
                                                                    : CurrentStateType.OlderVersionInstalled;
                case PackageStateType.NewerInstalled:       return CurrentStateType.NewerVersionInstalled;
                case PackageStateType.Cached:               return CurrentStateType.Cached;
                case PackageStateType.Installed:            return CurrentStateType.Installed;
                case PackageStateType.Superseeded:          return CurrentStateType.Superseeded;
                // Any package state not listed above throws instead of mapping to Undefined.
                default:                                    throw new ArgumentOutOfRangeException();
            }
        }
        private void OnFeatureSelectionChanged(bool isSelected)
        {
            // Deselecting a feature never changes the package request, and a package already set
            // to Install is left alone.
            if (this.RequestedState == RequestStateType.Install || !isSelected) return;
            // Goes through the setter, so RequestedState raises its change notification.
            this.RequestedState = RequestStateType.Install;
        }
        #endregion

        #endregion
    }
}
