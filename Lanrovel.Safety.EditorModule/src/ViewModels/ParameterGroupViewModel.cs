/*
 * Tree node wrapping one parameter group for the group tree view. Its children are built on first
 * read from those subgroups that the description manager reports as having visible parameters.
 * Each child gets the same description manager and selection callback, so a change anywhere in the
 * tree reaches one handler. HasSameParameterGroup matches nodes by name and counts rather than by
 * reference, so a group object from another source, such as stored settings, can still be located
 * in the tree.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;

namespace Lanrovel.Safety.EditorModule.ViewModels
{
    public class ParameterGroupViewModel : Observable<ParameterGroupViewModel>
    {
        private static readonly PropertyChangedEventArgs IsSelectedProperty = CreateArgs(x => x.IsSelected);
        private static readonly PropertyChangedEventArgs IsExpandedProperty = CreateArgs(x => x.IsExpanded);
        private readonly IDescriptionManager descriptionManager;
        /// <summary>
        /// Called with this node's group each time IsSelected changes through its setter.
        /// </summary>
        private readonly Action<IParameterGroup> onSelectedParameterGroupChanged;
        private bool isSelected;
        private bool isExpanded;
        private ObservableCollection<ParameterGroupViewModel> groups;

        /// <summary>
        /// Leaves ParameterGroup and the callback unset, so DisplayName, Subgroups and changing
        /// IsSelected need the three-argument constructor.
        /// </summary>
        public ParameterGroupViewModel(IDescriptionManager descriptionManager)
        {
            this.descriptionManager = descriptionManager;
        }

        public ParameterGroupViewModel(IDescriptionManager descriptionManager, IParameterGroup parameterGroup, Action<IParameterGroup> onSelectedParameterGroupChanged)
            : this(descriptionManager)
        {
            this.onSelectedParameterGroupChanged = onSelectedParameterGroupChanged;
            this.ParameterGroup = parameterGroup;
        }

        public IParameterGroup ParameterGroup
        {
            get; private set;
        }

        public string DisplayName
        {
            get { return this.ParameterGroup.DisplayName; }
        }

        public ObservableCollection<ParameterGroupViewModel> Subgroups
        {
            get
            {
                // Built on first read and then cached; later changes to the model's subgroups are
                // not reflected.
                if (this.groups == null)
                {
                    this.groups = new ObservableCollection<ParameterGroupViewModel>();
                    if (this.ParameterGroup.Subgroups != null)
                    {
                        foreach (var subgroup in this.ParameterGroup.Subgroups)
                        {
                            // Subgroups without visible parameters get no node, so the child count
                            // can be smaller than the model's subgroup count.
                            if (this.descriptionManager.HasVisibleParameters(subgroup))
                            {
                                this.groups.Add(new ParameterGroupViewModel(this.descriptionManager, subgroup, this.onSelectedParameterGroupChanged));
                            }
                        }
                    }
                }

                return this.groups;
            }
        }

        public bool IsExpanded
        {
            get
            {
                return this.isExpanded;
            }
            set
            {
                if (this.isExpanded != value)
                {
                    this.isExpanded = value;
                    this.OnPropertyChanged(IsExpandedProperty);
                }
            }
        }

        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                if (this.isSelected != value)
                {
                    this.isSelected = value;
                    this.OnPropertyChanged(IsSelectedProperty);
                    // Fires on both selection and deselection, each time passing this node's own
                    // group.
                    this.onSelectedParameterGroupChanged(this.ParameterGroup);
                }
            }
        }

        /// <summary>
        /// Sets the field directly, so no change notice or callback is raised; the selection
        /// handler can therefore call it while walking the tree without re-entering itself.
        /// </summary>
        internal void ResetSelection()
        {
            this.isSelected = false;
        }

        public bool HasSameParameterGroup(IParameterGroup group)
        {
            if (group == null)
            {
                return false;
            }

            // Compared with string.Equals, which is ordinal and case-sensitive.
            if (!this.DisplayName.Equals(group.DisplayName))
            {
                return false;
            }

            // A null parameter list counts as zero on both sides.
            var countParameters = this.ParameterGroup.Parameters != null ? this.ParameterGroup.Parameters.Count() : 0;
            var countOtherParameters = group.Parameters != null ? group.Parameters.Count() : 0;
            if (!countParameters.Equals(countOtherParameters))
            {
                return false;
            }

            // Own count is the filtered child nodes, while the other side counts all model
            // subgroups: a group with three subgroups, one with no visible parameters, gives 2
            // against 3 and does not match.
            var countSubgroups = this.Subgroups.Count();
            var countOtherSubgroups = group.Subgroups != null ? group.Subgroups.Count() : 0;

            return countSubgroups.Equals(countOtherSubgroups);
        }
    }
}
