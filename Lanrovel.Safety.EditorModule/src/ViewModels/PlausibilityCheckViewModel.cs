/*
 * Runs a plausibility check over the current parameter values and exposes the outcome to bound
 * views. The constructor subscribes to parameter-set change events, each of which starts a new
 * check through the injected check service. It also subscribes to the check-result event, which
 * sets the error flag, the message collection and the missing-strategy flag. It then runs one
 * check at once, in case a parameter set is already open. The three property setters raise change
 * notifications from argument objects built once per type, so views refresh when a result arrives.
 */
namespace Lanrovel.Safety.EditorModule.ViewModels
{
    using Events;
    using Lanrovel.Safety.Model;
    using Microsoft.Practices.Prism.Events;
    using NLog;
    using Services;
    using Strategies;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.Linq;

    [Export]
    public class PlausibilityCheckViewModel : Observable<PlausibilityCheckViewModel>
    {
        private static readonly Logger Logger;
        private static readonly System.ComponentModel.PropertyChangedEventArgs HasPlausibilityErrorsProperty;
        private static readonly System.ComponentModel.PropertyChangedEventArgs HasPlausibilityCheckMissingProperty;
        private static readonly System.ComponentModel.PropertyChangedEventArgs PlausibilityErrorsProperty;

        /// <summary>
        /// Builds the change-notification arguments once for the type, so each setter reuses them
        /// instead of creating new ones on every change.
        /// </summary>
        static PlausibilityCheckViewModel()
        {
            Logger = LogManager.GetLogger(typeof(PlausibilityCheckViewModel).Name);
            HasPlausibilityErrorsProperty = CreateArgs(x => x.HasPlausibilityErrors);
            HasPlausibilityCheckMissingProperty = CreateArgs(x => x.HasPlausibilityCheckMissing);
            PlausibilityErrorsProperty = CreateArgs(x => x.PlausibilityErrors);
        }

        private bool hasPlausibilityErrors;
        private bool hasPlausibilityCheckMissing;
        private PlausibilityErrorCollection plausibilityErrors;

        private IPlausibilityCheck PlausibilityCheck { get; set; }

        private ISafetyParameterManager ParameterManager { get; set; }

        [ImportingConstructor]
        public PlausibilityCheckViewModel(IEventAggregator eventAggregator, ISafetyParameterManager parameterManager, IPlausibilityCheck plausibilityCheck)
        {
            if (parameterManager == null)
            {
                throw new ArgumentNullException("parameterManager");
            }

            if (eventAggregator == null)
            {
                throw new ArgumentNullException("eventAggregator");
            }

            // Both services are stored before the subscriptions and the immediate check below,
            // because DoPlausibilityCheck reads them.
            this.ParameterManager = parameterManager;
            this.PlausibilityCheck = plausibilityCheck;
            // Register for parameterset changes to start plausibility check.
            eventAggregator.GetEvent<ParametersetChangedEvent>().Subscribe(this.DoPlausibilityCheck);

            // Register for plausibility check result
            eventAggregator.GetEvent<PlausibilityCheckEvent>().Subscribe(this.PlausibilityCheckFinished);

            // Do plausibility check now, if a valid parameterset is already opened.
            this.DoPlausibilityCheck(parameterManager.ParametersetChecksum);
        }

        /// <summary>
        /// Filled by composition after the importing constructor returns; PlausibilityCheckFinished
        /// reads it to find the configured strategy.
        /// </summary>
        [Import]
        internal IDescriptionManager DescriptionManager { get; set; }

        /// <summary>
        /// Every strategy exported under this contract; their names are matched against the
        /// configured implementation when a result reports errors.
        /// </summary>
        [ImportMany]
        internal IEnumerable<IPlausibilityCheckStrategy> Strategies { get; set; }

        public bool HasPlausibilityErrors
        {
            get
            {
                return this.hasPlausibilityErrors;
            }

            private set
            {
                this.hasPlausibilityErrors = value;
                this.OnPropertyChanged(HasPlausibilityErrorsProperty);
            }
        }

        public bool HasPlausibilityCheckMissing
        {
            get
            {
                return this.hasPlausibilityCheckMissing;
            }

            private set
            {
                this.hasPlausibilityCheckMissing = value;
                this.OnPropertyChanged(HasPlausibilityCheckMissingProperty);
            }
        }

        public PlausibilityErrorCollection PlausibilityErrors
        {
            get
            {
                return this.plausibilityErrors;
            }

            private set
            {
                this.plausibilityErrors = value;
                this.OnPropertyChanged(PlausibilityErrorsProperty);
            }
        }

        private void PlausibilityCheckFinished(PlausibilityCheckEvent args)
        {
            this.HasPlausibilityErrors = !args.IsPlausible;
            // Looks up the configured "PlausibilityCheck" strategy; its Implementation is compared
            // with each imported strategy name below.
            var strategyDescription = this.DescriptionManager.SafetyOptionDescription.GetStrategy("PlausibilityCheck");
            if (this.HasPlausibilityErrors)
            {
                this.PlausibilityErrors = args.PlausibilityMessages;
                // All is true when no imported strategy has that exact name, and also when
                // Strategies is empty; for example, names "A" and "B" with implementation "C" give
                // true.
                var check = this.Strategies.All(strategy => strategy.Name != strategyDescription.Implementation);
                this.HasPlausibilityCheckMissing = check;
            }
            else
            {
                // A plausible result clears the messages but leaves HasPlausibilityCheckMissing at
                // its last value.
                this.PlausibilityErrors = null;
            }
        }

        /// <summary>
        /// Hands the current parameter values to the check service; the result arrives later
        /// through PlausibilityCheckEvent and PlausibilityCheckFinished.
        /// </summary>
        private void DoPlausibilityCheck(Checksum obj)
        {
            IEnumerable<IParameterValue> parameterSet = null;
            try
            {
                parameterSet = this.ParameterManager.ParameterValues;
            }
            catch (Exception ex)
            {
                // A failure while reading the values is logged as a warning and swallowed, so no
                // check starts and the previously shown result stays in place.
                Logger.Warn(CultureInfo.InvariantCulture, "Invalid parameter values when starting of plausibility check ({0}).", ex.Message);
            }

            if (parameterSet != null)
            {
                this.PlausibilityCheck.StartPlausibilityCheck(parameterSet);
            }
        }
    }
}
