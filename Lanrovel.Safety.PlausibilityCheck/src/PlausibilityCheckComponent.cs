/*
 * Runs a plausibility check on parameter values with a strategy chosen through the description
 * manager's "PlausibilityCheck" safety option, either directly or on a background worker.
 * CheckPlausibility treats null or empty input as success with no errors. Otherwise it picks the
 * first imported strategy whose Name equals the option's Implementation and passes it the values
 * and the option's DeviceFamily property. StartPlausibilityCheck runs the same method on a
 * BackgroundWorker, applies the cultures captured at construction on that thread, and publishes
 * the outcome as a PlausibilityCheckEvent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Threading;
using Lanrovel.Safety.Events;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.PlausibilityCheck.Properties;
using Lanrovel.Safety.Services;
using Lanrovel.Safety.Strategies;
using Microsoft.Practices.Prism.Events;

namespace Lanrovel.Safety.PlausibilityCheck
{
    [Export(typeof(IPlausibilityCheck))]
    internal class PlausibilityCheckComponent : IPlausibilityCheck, IDisposable
    {
        private readonly IEventAggregator eventAggregator;
        private BackgroundWorker worker;
        private CultureInfo currentUICulture;
        private CultureInfo currentCulture;

        [ImportMany]
        internal IEnumerable<IPlausibilityCheckStrategy> Strategies { get; set; }

        [Import]
        internal IDescriptionManager DescriptionManager { get; set; }

        [ImportingConstructor]
        public PlausibilityCheckComponent(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            // Captured on the constructing thread so that WorkerOnDoWork can apply the same
            // cultures on the worker thread.
            this.currentUICulture = Thread.CurrentThread.CurrentUICulture;
            this.currentCulture = Thread.CurrentThread.CurrentCulture;
        }

        public OperationResult<PlausibilityErrorCollection> CheckPlausibility(IEnumerable<IParameterValue> parameterValues)
        {
            OperationResult<PlausibilityErrorCollection> retVal;
            // An array is reused as is, and any other sequence is materialized once, so the
            // emptiness test and the strategy see the same values; pvs is null when the input is
            // null.
            var pvs = parameterValues as IParameterValue[] ?? parameterValues?.ToArray();
            if (parameterValues == null || !pvs.Any())
            {
                retVal = new OperationResult<PlausibilityErrorCollection>(true, new PlausibilityErrorCollection());
            }
            else
            {
                IPlausibilityCheckStrategy strategy = null;
                // If the option is missing, or no strategy name matches its Implementation,
                // strategy stays null and the failure result below is returned.
                var safetyOption = DescriptionManager.SafetyOptionDescription.GetStrategy("PlausibilityCheck");
                if (safetyOption != null)
                {
                    foreach (var s in Strategies)
                    {
                        if (s.Name == safetyOption.Implementation)
                        {
                            strategy = s;
                            break;
                        }
                    }
                }

                if (strategy != null)
                {
                    var deviceFamily = safetyOption.GetProperty("DeviceFamily");
                    retVal = strategy.CheckPlausibility(pvs, deviceFamily);
                }
                else
                {
                    retVal = new OperationResult<PlausibilityErrorCollection>(false, new PlausibilityErrorCollection(new[] { new PlausibilityError(Resources.CheckStrategyNotAvailable) }));
                }
            }
            return retVal;
        }

        public void StartPlausibilityCheck(IEnumerable<IParameterValue> parameterValues)
        {
            // Start the asynchronous plausibility check.
            this.worker = new BackgroundWorker();
            this.worker.DoWork += this.WorkerOnDoWork;
            // The values become doWorkEventArgs.Argument; each call replaces the field, so Dispose
            // reaches only the most recent worker.
            this.worker.RunWorkerAsync(parameterValues);
        }

        private void WorkerOnDoWork(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            // Make sure to set the current ui culture, since this is used for the plausibility strategy texts.
            Thread.CurrentThread.CurrentUICulture = this.currentUICulture;
            Thread.CurrentThread.CurrentCulture = this.currentCulture;

            var paramValues = doWorkEventArgs.Argument as IEnumerable<IParameterValue>;
            // A null argument publishes no event at all, unlike the direct call, which returns
            // success for null input.
            if (paramValues != null)
            {
                OperationResult<PlausibilityErrorCollection> result;
                // Any exception from the strategy lookup or the check becomes a failed result
                // carrying its message, so subscribers still receive an event instead of the error
                // staying in the worker.
                try
                {
                    result = this.CheckPlausibility(paramValues);
                }
                catch (Exception ex)
                {
                    result = new OperationResult<PlausibilityErrorCollection>(false, new PlausibilityErrorCollection(new[] { new PlausibilityError(ex.Message) }));
                }
                this.eventAggregator.GetEvent<PlausibilityCheckEvent>().Publish(new PlausibilityCheckEvent(result.Success, result.ResultObject));
            }
        }

        #region "disposable"
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the worker is released, and only when called from Dispose rather than a
            // finalizer.
            if (disposing)
            {
                if (this.worker != null)
                {
                    this.worker.Dispose();
                }
            }
        }
        #endregion
    }
}
