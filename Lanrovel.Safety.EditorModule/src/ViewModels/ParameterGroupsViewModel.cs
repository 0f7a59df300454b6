/*
 * Root of the parameter group tree: it builds the top-level nodes from the safety option
 * description, restores the last selection when constructed, and relays selection changes. Every
 * node gets OnSelectedParameterGroupChanged as its callback. When any node's selection changes,
 * the other nodes in the whole tree are cleared silently, the group is published as
 * ParameterGroupChangedEvent for the other view models, and it is kept for the help command. The
 * help command opens the topic of the selected group, or of its first subgroup, through the host
 * adapter.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Input;
using Lanrovel.Safety.Adapters;
using Lanrovel.Safety.Events;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using NLog;
using System.Globalization;
using System.Collections.ObjectModel;

namespace Lanrovel.Safety.EditorModule.ViewModels
{
    [Export]
    public class ParameterGroupsViewModel : Observable<ParameterGroupsViewModel>
    {
        private static readonly Logger Logger = LogManager.GetLogger("ParameterGroupsViewModel");
        private readonly IDescriptionManager deviceDescription;
        private readonly IEventAggregator eventAggregator;
        private ObservableCollection<ParameterGroupViewModel> groups;
        private readonly ICommonSettings commonSettings;
        /// <summary>
        /// The last group passed by any node's callback, including on deselection; read only by
        /// ShowHelp.
        /// </summary>
        private IParameterGroup selectedParameterGroup;

        [Import]
        internal IAdapterController AdapterController { get; set; }

        [ImportingConstructor]
        public ParameterGroupsViewModel(
            IDescriptionManager deviceDescription,
            IEventAggregator eventAggregator,
            ICommonSettings commonSettings)
        {
            this.deviceDescription = deviceDescription;
            this.eventAggregator = eventAggregator;
            this.commonSettings = commonSettings;

            // Restoring here builds the tree on first access and, through IsSelected, already
            // publishes ParameterGroupChangedEvent while the constructor runs.
            if (this.commonSettings != null)
            {
                // A stored value that is null or not an IParameterGroup leaves nothing selected.
                var parameterGroup = this.commonSettings.LastSelectedParameterGroup as IParameterGroup;
                if (parameterGroup != null)
                {
                    this.SetSelectedParameterGroup(ParameterGroups, parameterGroup);
                }
            }

            this.ShowHelpCommand = new DelegateCommand(this.ShowHelp);
        }

        public ObservableCollection<ParameterGroupViewModel> ParameterGroups
        {
            get
            {
                // Built once on first read; if no safety option description exists at that moment,
                // the list stays empty for the lifetime of this instance.
                if (this.groups == null)
                {
                    this.groups = new ObservableCollection<ParameterGroupViewModel>();
                    if (this.deviceDescription.SafetyOptionDescription != null)
                    {
                        foreach (var pg in this.deviceDescription.SafetyOptionDescription.ParameterGroups)
                        {
                            if (this.deviceDescription.HasVisibleParameters(pg))
                            {
                                this.groups.Add(new ParameterGroupViewModel(this.deviceDescription, pg, this.OnSelectedParameterGroupChanged));
                            }
                        }
                    }
                }

                return this.groups;
            }
        }

        public ICommand ShowHelpCommand { get; private set; }

        private void ShowHelp()
        {
            // With no group selected, the command does nothing.
            if (this.selectedParameterGroup != null)
            {
                var helpTopicDisplayName = this.selectedParameterGroup.HelpTopicId;
                // Falls back only to the first subgroup, and only when the group's own topic is
                // null or empty; deeper levels are not searched.
                if (string.IsNullOrEmpty(helpTopicDisplayName) && this.selectedParameterGroup.Subgroups != null && this.selectedParameterGroup.Subgroups.Any())
                {
                    var subgroup = this.selectedParameterGroup.Subgroups.ElementAt(0);
                    if (subgroup != null)
                    {
                        helpTopicDisplayName = subgroup.HelpTopicId;
                    }
                }

                var hostAdapter = this.AdapterController.GetAdapter<IHostAdapter>();
                // Without a host adapter or device information, no help is shown and nothing is
                // reported.
                if (hostAdapter != null && this.commonSettings.DeviceInformation != null)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(helpTopicDisplayName))
                        {
                            hostAdapter.ShowTopicHelp(this.commonSettings.DeviceInformation.EngineeringDevice, helpTopicDisplayName);
                        }
                        else
                        {
                            hostAdapter.ShowHelp();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures from the host are logged and not rethrown, so the command never
                        // fails the caller.
                        Logger.Error(CultureInfo.InvariantCulture, "Error when calling HostAdapter.ShowHelp: {0}", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Order: other nodes are cleared first, then subscribers are notified, and only then is
        /// the field updated, so handlers of the event still see the previous
        /// selectedParameterGroup here.
        /// </summary>
        private void OnSelectedParameterGroupChanged(IParameterGroup parameterGroup)
        {
            ResetEnable(this.ParameterGroups,parameterGroup);
            this.eventAggregator.GetEvent<ParameterGroupChangedEvent>().Publish(parameterGroup);
            this.selectedParameterGroup = parameterGroup;
        }

        /// <summary>
        /// Compares nodes by reference to the selected group and leaves that node's flag alone; the
        /// recursion reads Subgroups, which builds every subtree that has not been built yet.
        /// </summary>
        private void ResetEnable(System.Collections.Generic.IEnumerable<ParameterGroupViewModel> parameterGroups,IParameterGroup selectedGroup)
        {
            foreach (var parameterGroupViewModel in parameterGroups)
            {
                if (parameterGroupViewModel.ParameterGroup != selectedGroup)
                {
                    parameterGroupViewModel.ResetSelection();
                }
                ResetEnable(parameterGroupViewModel.Subgroups, selectedGroup);
            }
        }

        /// <summary>
        /// Depth-first search where the first match wins; the matching node is selected and
        /// expanded, and each ancestor is expanded as the recursion returns. For a target at A then
        /// B, A fails to match, the recursion finds B, B is selected, then A is expanded. Returns
        /// false for null input or no match.
        /// </summary>
        public bool SetSelectedParameterGroup(System.Collections.Generic.IEnumerable<ParameterGroupViewModel> parameterGroups, IParameterGroup parameterGroup)
        {
            if (parameterGroups == null || parameterGroup == null)
            {
                return false;
            }

            foreach (var parameterGroupViewModel in parameterGroups)
            {
                // Matching goes by name and counts, not reference, so the first node with the same
                // name and counts is chosen.
                if (parameterGroupViewModel.HasSameParameterGroup(parameterGroup))
                {
                    parameterGroupViewModel.IsSelected = true;
                    parameterGroupViewModel.IsExpanded = true;
                    // Stores the node's own group, which can be a different instance than the
                    // argument.
                    this.commonSettings.LastSelectedParameterGroup = parameterGroupViewModel.ParameterGroup;
                    return true;
                }

                if (this.SetSelectedParameterGroup(parameterGroupViewModel.Subgroups, parameterGroup))
                {
                    parameterGroupViewModel.IsExpanded = true;
                    return true;
                }
            }

            return false;
        }
    }
}
