/*
 * Keeps the flat list of parameter view models for the currently selected group. The constructor
 * subscribes to group changes, display status changes and parameter set changes, then fills the
 * list from the last selected group. A group change rebuilds the list together with a dictionary
 * from parameter to view model. Later events use that dictionary to update only the items being
 * shown, in place, and ignore parameters of other groups.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using Lanrovel.Safety.Adapters;
using Lanrovel.Safety.Events;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;
using Microsoft.Practices.Prism.Events;
using NLog;
using System.Globalization;
using System.Collections.ObjectModel;

namespace Lanrovel.Safety.EditorModule.ViewModels
{
    [Export]
    public class ParameterListViewModel : Observable<ParameterListViewModel>
    {
        private static readonly Logger Logger = LogManager.GetLogger("ParameterListViewModel");
        private readonly ISafetyParameterManager safetyParameterManager;
        /// <summary>
        /// The same instance is cleared and refilled rather than replaced, so bindings to
        /// Parameters stay attached.
        /// </summary>
        private readonly ObservableCollection<SafetyParameterViewModel> parameterViewModels = new ObservableCollection<SafetyParameterViewModel>();
        /// <summary>
        /// Mirrors the list one entry per shown parameter; kept in step by clearing and adding both
        /// together.
        /// </summary>
        private readonly Dictionary<ISafetyParameter, SafetyParameterViewModel> parameterMapping = new Dictionary<ISafetyParameter, SafetyParameterViewModel>();
        private readonly ICommonSettings commonSettings;

        [Import]
        public IParameterCoder ParameterCoder { get; set; }

        [Import]
        internal IAdapterController AdapterController { get; set; }

        [Import]
        internal IDescriptionManager DescriptionManager { get; set; }

        [ImportingConstructor]
        public ParameterListViewModel(
            ISafetyParameterManager safetyParameterManager,
            IEventAggregator eventAggregator,
            ICommonSettings commonSettings)
        {
            this.safetyParameterManager = safetyParameterManager;
            // With no event aggregator, no handler is subscribed and the list never changes after
            // construction.
            if (eventAggregator != null)
            {
                eventAggregator.GetEvent<ParameterGroupChangedEvent>().Subscribe(this.UpdateParameterList);

                eventAggregator.GetEvent<ParameterDisplayStatusChangedEvent>().Subscribe(this.DisplayStatusChanged);

                eventAggregator.GetEvent<ParametersetChangedEvent>().Subscribe(this.ParametersetChanged);
            }

            this.commonSettings = commonSettings;
            // This initial fill runs before MEF sets the imported properties; UpdateParameterList
            // uses only the constructor-supplied manager and settings, so it works at this point.
            if (this.commonSettings != null)
            {
                var parameterGroup = this.commonSettings.LastSelectedParameterGroup as IParameterGroup;
                if (parameterGroup != null)
                {
                    this.UpdateParameterList(parameterGroup);
                }
            }
        }

        public ObservableCollection<SafetyParameterViewModel> Parameters
        {
            get
            {
                return this.parameterViewModels;
            }
        }

        /// <summary>
        /// Shows help for the selected parameter's id when one is available, otherwise general
        /// help; missing adapter, settings or device information means nothing is shown.
        /// </summary>
        internal void ShowHelp(SafetyParameterViewModel parameterViewModel)
        {
            var hostAdapter = this.AdapterController.GetAdapter<IHostAdapter>();
            if (hostAdapter != null && this.commonSettings != null && this.commonSettings.DeviceInformation != null)
            {
                try
                {
                    if (parameterViewModel != null && parameterViewModel.ParameterValue != null && parameterViewModel.ParameterValue.Parameter != null)
                    {
                        hostAdapter.ShowHelp(this.commonSettings.DeviceInformation.EngineeringDevice, parameterViewModel.ParameterValue.Parameter.Id);
                    }
                    else
                    {
                        hostAdapter.ShowHelp();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(CultureInfo.InvariantCulture, "Error when calling HostAdapter.ShowHelp: {0}", ex);
                }
            }
        }

        private void UpdateParameterList(IParameterGroup parameterGroup)
        {
            // Both collections are emptied first so the rebuild starts from nothing.
            this.parameterViewModels.Clear();
            this.parameterMapping.Clear();

            List<IParameterValue> parameterValues;

            // All-parameters groups take every visible value in the manager's order. Other groups
            // take the group's parameters in the group's order, skipping hidden or unknown ones:
            // P1, P2, P3 with P2 hidden gives P1, P3.
            if (parameterGroup.AllParameters)
            {
                parameterValues = this.safetyParameterManager.ParameterValues.Where(parameterValue => parameterValue.Parameter.IsVisible).ToList();
            }
            else
            {
                var safetyParameters = new Dictionary<ISafetyParameter, IParameterValue>();
                foreach (var parameterValue in this.safetyParameterManager.ParameterValues)
                {
                    if (parameterValue.Parameter.IsVisible)
                    {
                        // Dictionary.Add throws if a visible parameter appears twice among the
                        // manager's values.
                        safetyParameters.Add(parameterValue.Parameter, parameterValue);
                    }
                }

                parameterValues = new List<IParameterValue>();
                // The group's parameter list is enumerated without a null check.
                foreach (var parameter in parameterGroup.Parameters)
                {
                    if (safetyParameters.ContainsKey(parameter))
                    {
                        parameterValues.Add(safetyParameters[parameter]);
                    }
                }
            }

            foreach (var parameterValue in parameterValues)
            {
                // The read-only flag is read when the item is created; later changes to the
                // setting reach only items built afterwards.
                var model = new SafetyParameterViewModel(parameterValue, this.safetyParameterManager, this, this.commonSettings.IsReadOnly);

                // With no display status, the item keeps the enabled state it was created with.
                var parameterDisplayStatus = this.safetyParameterManager.GetParameterDisplayStatus(parameterValue.Parameter);
                if (parameterDisplayStatus != null)
                {
                    model.IsEnabled = parameterDisplayStatus.IsEnabled;
                }

                this.parameterViewModels.Add(model);
                // Dictionary.Add throws if the same parameter ends up twice in the list, for
                // example if a group lists it twice.
                this.parameterMapping.Add(parameterValue.Parameter, model);
            }
        }

        /// <summary>
        /// The checksum is not used; each shown item gets the manager's current value object for
        /// its parameter. Shown parameters no longer in the manager keep their old value.
        /// </summary>
        private void ParametersetChanged(Checksum checksum)
        {
            foreach (var parameterValue in this.safetyParameterManager.ParameterValues)
            {
                if (this.parameterMapping.ContainsKey(parameterValue.Parameter))
                {
                    this.parameterMapping[parameterValue.Parameter].ParameterValue = parameterValue;
                }
            }
        }

        /// <summary>
        /// Only states for parameters currently shown are applied; the rest are ignored.
        /// </summary>
        private void DisplayStatusChanged(ParameterDisplayStatusChangedEvent parameterDisplayStatusChangedEvent)
        {
            foreach (var parameterDisplayState in parameterDisplayStatusChangedEvent.DisplayStates)
            {
                if (this.parameterMapping.ContainsKey(parameterDisplayState.Parameter))
                {
                    this.parameterMapping[parameterDisplayState.Parameter].IsEnabled = parameterDisplayState.IsEnabled;
                }
            }
        }
    }
}
