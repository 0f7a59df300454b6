/*
 * Reads, writes and caches the application state of a device by handing the work to the device's
 * IApplicationState strategy, which it gets from the device strategy manager. A read either
 * returns the cached last-known state stored in the device's DeviceDataElement or asks the
 * strategy. Failures do not throw; they come back as a result carrying ApplicationState.None and a
 * resource message. Only NotifyApplicationStateChanged fills the cache, and it also raises
 * ApplicationStateChanged, so reads and writes through the strategy leave the cached value as it
 * was.
 */
using System;

using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using Lanrovel.SystemFacade.Device;
using Unity;

namespace Lanrovel.Implementations.Device.Components
{
    /// <summary>
    /// Implementation of IApplicationState.
    /// </summary>
    [Component]
    public class ApplicationStateComponent : IApplicationState, IApplicationStateNotification
    {
        private readonly ITracing tracing;

        /// <summary>
        /// Filled by injection through the DeviceStrategyManager setter, or lazily on the first
        /// get.
        /// </summary>
        private IDeviceStrategyManager deviceStrategyManager;

        /// <summary>
        /// Initializes a new instance of the ApplicationStateComponent class.
        /// </summary>
        public ApplicationStateComponent()
        {
            tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Access to the device strategy manager service.
        /// </summary>
        [Dependency]
        public IDeviceStrategyManager DeviceStrategyManager
        {
            get
            {
                // Injection runs only while the field is null, so once the field is set, later
                // gets return the same manager without calling SystemManager again.
                if (deviceStrategyManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return deviceStrategyManager;
            }

            set
            {
                deviceStrategyManager = value;
            }
        }

        /// <summary>
        /// Returns if a device supports application state reading from devices.
        /// </summary>
        /// <param name="device">A device.</param>
        /// <returns>The access capabilities of the device to get the application state.</returns>
        public ApplicationStateAccess HasApplicationState(IDevice device)
        {
            this.tracing.EnterService(device);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            
            // A device with no IApplicationState strategy reports NotAvailable; otherwise the
            // strategy's own access value is passed through unchanged.
            var applicationState = this.DeviceStrategyManager.GetStrategy<global::Lanrovel.Strategies.Device.IApplicationState>(device);
            if (applicationState == null)
            {
                this.tracing.LeaveService(false);
                return ApplicationStateAccess.NotAvailable;
            }

            var result = applicationState.HasApplicationState;
            this.tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Reads the application state.
        /// </summary>
        /// <param name="device">A device.</param>
        /// <param name="useCache">When True, uses the last known application state if available, otherwise always read it from device.</param>
        /// <returns>A result object containing the application state.</returns>
        public IApplicationStateResult GetApplicationState(IDevice device, bool useCache)
        {
            this.tracing.EnterService(device, useCache);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            // The cached value is returned as it stands, even when it is None, and no strategy
            // read follows; the null message marks the result as not being an error.
            if (useCache)
            {
                var applicationState = DeviceDataElement.GetInstance(device).LastKnownApplicationState;
                this.tracing.Debug("Cached application state = {0}", applicationState);
                var result0 = new ApplicationStateResult(applicationState, null);
                this.tracing.LeaveService(result0);
                return result0;
            }
            
            // From here each failure becomes a result with state None and a message naming the
            // cause, so a null device is the only input that makes this method throw.
            var strategy = this.DeviceStrategyManager.GetStrategy<global::Lanrovel.Strategies.Device.IApplicationState>(device);
            if (strategy == null)
            {
                this.tracing.Warn("ApplicationState strategy not available!");
                var result1 = new ApplicationStateResult(ApplicationState.None, Resources.NoApplicationStateStrategy);
                this.tracing.LeaveService(result1);
                return result1;
            }

            // Any access value other than NotAvailable lets the read go ahead.
            if (strategy.HasApplicationState == ApplicationStateAccess.NotAvailable)
            {
                this.tracing.Warn("ApplicationState not supported!");
                var result2 = new ApplicationStateResult(ApplicationState.None, Resources.ApplicationStateNotSupported);
                this.tracing.LeaveService(result2);
                return result2;
            }

            // A null from the strategy is treated as a strategy error; a non-null result is
            // returned as the strategy built it and is not written back to the cache.
            var result = strategy.ReadApplicationState();
            if (result == null)
            {
                this.tracing.Error("Error in ApplicationState strategy!");
                var result3 = new ApplicationStateResult(ApplicationState.None, Resources.ErrorInApplicationStateStrategy);
                this.tracing.LeaveService(result3);
                return result3;
            }

            this.tracing.Debug("Dertermined application state = {0}", result);
            this.tracing.LeaveService(result);
            return result;
        }
        
        /// <summary>
        /// Sets the application state.
        /// </summary>
        /// <param name="device">A device.</param>
        /// <param name="applicationState">The state to set.</param>
        /// <returns>A result object, if the operation succeeded.</returns>
        public IApplicationStateResult SetApplicationState(IDevice device, ApplicationState applicationState)
        {
            this.tracing.EnterService(device, applicationState);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            
            var strategy = this.DeviceStrategyManager.GetStrategy<global::Lanrovel.Strategies.Device.IApplicationState>(device);
            if (strategy == null)
            {
                this.tracing.Warn("ApplicationState strategy not available!");
                var result0 = new ApplicationStateResult(ApplicationState.None, Resources.NoApplicationStateStrategy);
                this.tracing.LeaveService(result0);
                return result0;
            }

            if (strategy.HasApplicationState == ApplicationStateAccess.NotAvailable)
            {
                this.tracing.Warn("ApplicationState not supported!");
                var result1 = new ApplicationStateResult(ApplicationState.None, Resources.ApplicationStateNotSupported);
                this.tracing.LeaveService(result1);
                return result1;
            }

            // This check comes after the strategy checks, so a device without a strategy or
            // without support gets an error result for None; only a device that supports
            // application state throws for None.
            if (applicationState == ApplicationState.None)
            {
                throw new InvalidOperationException("Invalid application state.");
            }

            // The strategy's result is returned directly; the cached last-known state stays as it
            // was and changes only through NotifyApplicationStateChanged.
            var result = strategy.SetApplicationState(applicationState);
            this.tracing.LeaveService(result);
            return result;
        }
        
        /// <summary>
        /// Occurs, when the application state changed.
        /// </summary>
        public event EventHandler<ApplicationStateEventArgs> ApplicationStateChanged;

        /// <summary>
        /// Notifies, that the application state has changed.
        /// </summary>
        /// <param name="device">A device.</param>
        /// <param name="newApplicationState">New application state.</param>
        public void NotifyApplicationStateChanged(IDevice device, ApplicationState newApplicationState)
        {
            this.tracing.EnterMethod(device, newApplicationState);
            // Storing the state before raising the event means a handler that reads with useCache
            // already sees the new value.
            DeviceDataElement.GetInstance(device).LastKnownApplicationState = newApplicationState;
            // Handlers run synchronously on the notifying thread, and the event is raised only
            // when at least one handler is subscribed.
            if (this.ApplicationStateChanged != null)
            {
                this.ApplicationStateChanged(this, new ApplicationStateEventArgs(device, newApplicationState));
            }

            this.tracing.LeaveMethod();
        }
    }
}
