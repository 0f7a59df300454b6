/*
 * Wraps one IFeature for binding and turns its RequestedState into a nullable bool that a
 * three-state check box can edit. Writing that bool changes the feature's RequestedState, reports
 * the new install choice through the selectionChanged callback, and raises change notifications
 * for both state properties. A null feature reads as empty and ignores writes.
 */
using Prism.Mvvm;
using System;
using Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Frame.Gui.Content.Selection.Controls
{
    public class FeatureViewModel : BindableBase
    {
        private readonly IFeature           feature;
        /// <summary>
        /// Called with true when the feature has just been requested for install and false when it
        /// has been requested for removal; it may be null.
        /// </summary>
        private readonly Action<bool>       selectionChanged;
        private bool                        isEnabled;


        public FeatureViewModel(IFeature feature, Action<bool> selectionChanged)
        {
            this.selectionChanged = selectionChanged;
            this.feature = feature;
            // New features start enabled; only the IsEnabled setter changes this.
            this.isEnabled = true;
        }


        #region properties
        public string Description
        {
            get => feature?.Description;
        }
        public bool IsEnabled
        {
            get => isEnabled;
            set => SetProperty(ref isEnabled, value);
        }
        public FeatureStateType RequestedState
        {
            // A null feature reads as FeatureStateType.None.
            get => feature?.RequestedState ?? FeatureStateType.None;
        }
        public bool? RequestInstalled
        {
            get
            {
                // Install maps to true and Remove to false; any other state, or a null feature,
                // gives null.
                switch(feature?.RequestedState)
                {
                    case FeatureStateType.Install:      return true;
                    case FeatureStateType.Remove:       return false;
                }

                return null;
            }
            set
            {
                // Writing the current value, or writing with no feature, does nothing and raises
                // no notification.
                if (value == this.RequestInstalled || feature == null) return;
                // Null counts as install, so a check box moved to its indeterminate state leaves
                // the feature requested for Install.
                feature.RequestedState = (value ?? true) ? FeatureStateType.Install : FeatureStateType.Remove;
                // Runs after the feature is updated, so the owner sees the new state if it reads
                // the feature during the callback.
                selectionChanged?.Invoke(feature.RequestedState == FeatureStateType.Install);

                RaisePropertyChanged(nameof(this.RequestInstalled));
                RaisePropertyChanged(nameof(this.RequestedState));
            }
        }
        public string Title
        {
            get => feature?.Title;
        }
        #endregion
    }
}
