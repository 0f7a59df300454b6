/*
 * Mirrors the application-state component for the controller state: lookups, reads and writes go
 * through the device's IControllerState strategy, and a cached last-known state lives in the
 * device's DeviceDataElement. Unlike the application state, support is a plain boolean, and a
 * cached read falls back to the device whenever the cache holds None. Apart from a null device or
 * a None target state, failures return a result with ControllerState.None and a resource message.
 * The cache and the ControllerStateChanged event are driven only by NotifyControllerStateChanged.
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
    /// Implementation of IControllerState.
    /// </summary>
    [Component]
    internal class ControllerStateComponent : IControllerState, IControllerStateNotification
    {
        private readonly ITracing tracing;

        private IDeviceStrategyManager deviceStrategyManager;

        /// <summary>
        /// Initializes a new instance of the ControllerStateComponent class.
        /// </summary>
        public ControllerStateComponent()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Access to the device strategy manager service.
        /// </summary>
        [Dependency]
        public IDeviceStrategyManager DeviceStrategyManager
        {
            get
            {
                // Injection through SystemManager runs only while the field is still null; a value
                // set through the property is kept and used as it is.
                if (this.deviceStrategyManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.deviceStrategyManager;
            }

            set
            {
                this.deviceStrategyManager = value;
            }
        }

        /// <summary>
        /// Returns if a device supports controller state reading from devices.
        /// </summary>
        /// <param name="device">A device.</param>
        /// <returns>True, if the access to controller state is supported for the specified device, otherwise false.</returns>
        public bool HasControllerState(IDevice device)
        {
            this.tracing.EnterService(device);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            
            // Without a strategy the device counts as unsupported; otherwise the strategy's
            // HasControllerState decides.
            var controllerState = this.DeviceStrategyManager.GetStrategy<global::Lanrovel.Strategies.Device.IControllerState>(device);
            if (controllerState == null)
            {
                this.tracing.LeaveService(false);
                return false;
            }

            var result = controllerState.HasControllerState;
            this.tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Reads the controller state.
        /// </summary>
        /// <param name="device">A device.</param>
        /// <param name="useCache">When True, uses the last known controller state if available, otherwise always read it from device.</param>
        /// <returns>A result object containing the controller state.</returns>
        public IControllerStateResult GetControllerState(IDevice device, bool useCache)
        {
            this.tracing.EnterService(device, useCache);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            
            if (useCache)
            {
                var controllerState = DeviceDataElement.GetInstance(device).LastKnownControllerState;
                // A cached None is not returned; the method goes on to the strategy, so a call
                // with useCache true on a device whose cache holds None still reads from the
                // device.
                if (controllerState != ControllerState.None)
                {
                    this.tracing.Debug("Cached controller state = {0}", controllerState);
                    var result0 = new ControllerStateResult(controllerState, null);
                    this.tracing.LeaveService(result0);
                    return result0;
                }
            }
            
            // From here on each failure is reported through the result, with state None and a
            // resource message, rather than by an exception.
            var strategy = this.DeviceStrategyManager.GetStrategy<global::Lanrovel.Strategies.Device.IControllerState>(device);
            if (strategy == null)
            {
                this.tracing.Warn("ControllerState strategy not available!");
                var result1 = new ControllerStateResult(ControllerState.None, Resources.NoControllerStateStrategy);
                this.tracing.LeaveService(result1);
                return result1;
            }

            if (!strategy.HasControllerState)
            {
                this.tracing.Warn("ControllerState not supported!");
                var result2 = new ControllerStateResult(ControllerState.None, Resources.ControllerStateNotSupported);
                this.tracing.LeaveService(result2);
                return result2;
            }

            // A null from the strategy counts as a strategy error; a successful read is returned
            // as the strategy built it and is not written to the cache.
            var result = strategy.ReadControllerState();
            if (result == null)
            {
                this.tracing.Error("Error in ControllerState strategy!");
                var result3 = new ControllerStateResult(ControllerState.None, Resources.ErrorInControllerStateStrategy);
                this.tracing.LeaveService(result3);
                return result3;
            }

            this.tracing.Debug("Dertermined controller state = {0}", result);
            this.tracing.LeaveService(result);
            return result;
        }
        
        /// <summary>
        /// Sets the controller state.
        /// </summary>
        /// <param name="device">A device.</param>
        /// <param name="controllerState">The state to set.</param>
        /// <returns>A result object, if the operation succeeded.</returns>
        public IControllerStateResult SetControllerState(IDevice device, ControllerState controllerState)
        {
            this.tracing.EnterService(device, controllerState);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            
            var strategy = this.DeviceStrategyManager.GetStrategy<global::Lanrovel.Strategies.Device.IControllerState>(device);
            if (strategy == null)
            {
                this.tracing.Warn("ControllerState strategy not available!");
                var result0 = new ControllerStateResult(ControllerState.None, Resources.NoControllerStateStrategy);
                this.tracing.LeaveService(result0);
                return result0;
            }

            if (!strategy.HasControllerState)
            {
                this.tracing.Warn("ControllerState not supported!");
                var result1 = new ControllerStateResult(ControllerState.None, Resources.ControllerStateNotSupported);
                this.tracing.LeaveService(result1);
                return result1;
            }

            // The None check comes after the strategy checks, so a device with no strategy or no
            // support gets an error result for None, while a supported device throws.
            if (controllerState == ControllerState.None)
            {
                throw new InvalidOperationException("Invalid controller state.");
            }

            // The cached state stays as it was here; it changes only through
            // NotifyControllerStateChanged.
            var result = strategy.SetControllerState(controllerState);
            this.tracing.LeaveService(result);
            return result;
        }
        
        /// <summary>
        /// Occurs, when the controller state changed.
        /// </summary>
        public event EventHandler<ControllerStateEventArgs> ControllerStateChanged;

        /// <summary>
        /// Notifies, that the controller state has changed.
        /// </summary>
        /// <param name="device">A device.</param>
        /// <param name="newControllerState">New controller state.</param>
        public void NotifyControllerStateChanged(IDevice device, ControllerState newControllerState)
        {
            // Only the device is traced on entry, not the new state.
            this.tracing.EnterMethod(device);
            // The cache is written before the event fires, so a handler that reads with useCache
            // gets the new state, unless that state is None, which GetControllerState passes over
            // in favour of a device read.
            DeviceDataElement.GetInstance(device).LastKnownControllerState = newControllerState;
            // Handlers run synchronously on the notifying thread, and the event is raised only
            // when a handler is subscribed.
            if (this.ControllerStateChanged != null)
            {
                this.ControllerStateChanged(this, new ControllerStateEventArgs(device, newControllerState));
            }

            this.tracing.LeaveMethod();
        }
    }
}
