/*
 * Reports whether a device supports STO state, reads the per-axis STO state through the device's
 * strategy, and caches state changes pushed in through NotifySTOStateChanged. The cache is a
 * per-axis dictionary on the device's DeviceDataElement, and GetSTOState can return it instead of
 * asking the strategy. Failures are not thrown: they are returned as a result whose single entry
 * at axis key 0 is NotSupported, together with a resource message.
 */
namespace Lanrovel.Implementations.Device.Components
{
    using System;
    using System.Collections.Generic;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Services.Device;
    using Lanrovel.SystemFacade.Device;
    using Unity;

    /// <summary>
    /// Provides methods for access to STO state.
    /// </summary>
    [Component]
    internal class STOStateComponent : ISTOState, ISTOStateNotification
    {
        #region - Dependencies -

        /// <summary>
        /// The DeviceStrategyManager to be used.
        /// </summary>
        [Dependency]
        public IDeviceStrategyManager DeviceStrategyManager
        {
            set { this.deviceStrategyManager = value; }
            get
            {
                // The setter is the injection target; when it is still null, the getter asks
                // SystemManager to inject this instance's services and then returns the field.
                if (this.deviceStrategyManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.deviceStrategyManager;
            }
        }

        #endregion - Dependencies -

        #region - Initialization/Termination -

        /// <summary>
        /// Default constructor.
        /// </summary>
        public STOStateComponent()
        {
            // get tracing or create noop instance if tracing not enabled
            this.tracing = SystemManager.GetTracing(this);
        }

        #endregion - Initialization/Termination -

        #region - ISTOState implementation -

        /// <summary>
        /// Gets the availability of the STO state on the device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>
        /// true, if STO state is supported; otherwise, false.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">device</exception>
        public bool HasSTOState(IDevice device)
        {
            this.tracing.EnterService(device);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            Lanrovel.Strategies.Device.ISTOState stoStateStrategy = this.DeviceStrategyManager.GetStrategy<Lanrovel.Strategies.Device.ISTOState>(device);
            // A device without an STO strategy is reported as not supporting STO state.
            if (stoStateStrategy == null)
            {
                this.tracing.LeaveService(false);
                return false;
            }

            bool result = stoStateStrategy.HasSTOState;

            this.tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// Gets the STO state.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="useCache">Determines whether to use the cached value if it exists.</param>
        /// <returns>
        /// STO state; NotSupported if device does not support STO state.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">device</exception>
        public ISTOStateResult GetSTOState(IDevice device, bool useCache)
        {
            this.tracing.EnterService(device, useCache);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            // The cache is only filled by NotifySTOStateChanged, so until a first notification
            // arrives this falls through to reading from the strategy.
            if (useCache)
            {
                DeviceDataElement lastKnowSTOStatus = DeviceDataElement.GetInstance(device);
                Dictionary<AxisSpecifier, STOState> result = lastKnowSTOStatus.LastKnownSTOStates;
                // The cached dictionary is passed with a null message, which marks the result as
                // successful.
                if (result != null)
                {
                    return new STOStateResult(result, null);
                }
            }

            Lanrovel.Strategies.Device.ISTOState stoStateStrategy = this.DeviceStrategyManager.GetStrategy<Lanrovel.Strategies.Device.ISTOState>(device);

            // Used by all three failure paths below, and each adds exactly one entry under axis
            // key 0.
            Dictionary<AxisSpecifier, STOState> errorStates = new Dictionary<AxisSpecifier, STOState>();
            if (stoStateStrategy == null)
            {
                errorStates.Add(0, STOState.NotSupported);
                ISTOStateResult errorResult = new STOStateResult(errorStates, Resources.NoSTOStateStrategy);
                this.tracing.LeaveService(errorResult);
                return errorResult;
            }

            // Having a strategy is not enough; the strategy must also report that the device has
            // STO state.
            if (!stoStateStrategy.HasSTOState)
            {
                this.tracing.Warn("STOState not supported!");
                errorStates.Add(0, STOState.NotSupported);
                ISTOStateResult errorResult = new STOStateResult(errorStates, Resources.STOStateNotSupported);
                this.tracing.LeaveService(errorResult);
                return errorResult;
            }

            // The strategy is queried directly here, and the value it returns is not written to
            // the cache.
            ISTOStateResult stoStateResult = stoStateStrategy.ReadSTOState();
            if (stoStateResult == null)
            {
                this.tracing.Error("Error in STOState strategy!");
                errorStates.Add(0, STOState.NotSupported);
                ISTOStateResult errorResult = new STOStateResult(errorStates, Resources.ErrorInSTOStateStrategy);
                this.tracing.LeaveService(errorResult);
                return errorResult;
            }
            else
            {
                this.tracing.Debug("Dertermined sto state = {0}", stoStateResult);
            }

            this.tracing.LeaveService(stoStateResult);
            return stoStateResult;
        }

        #endregion - ISTOState implementation -

        #region - ISTOStateNotification implementation -       

        /// <summary>
        /// Event raised when the STO state changes for a device.
        /// </summary>
        public event EventHandler<STOStateEventArgs> STOStateChanged;

        /// <summary>
        /// Notifies the state change.
        /// </summary>
        /// <param name="device">Affected device</param>
        /// <param name="stoState">The STO state for axis.</param>
        public void NotifySTOStateChanged(IDevice device, AxisSTOState stoState)
        {
            this.tracing.EnterMethod(device);

            DeviceDataElement lastKnowSTOStatus = DeviceDataElement.GetInstance(device);
            // Created lazily on the first notification, which also turns on cached reads in
            // GetSTOState.
            if (lastKnowSTOStatus.LastKnownSTOStates == null)
            {
                lastKnowSTOStatus.LastKnownSTOStates = new Dictionary<AxisSpecifier, STOState>();
            }

            // Removing and re-adding replaces the axis's state, so each axis keeps only its latest
            // value; for example, notifying axis 1 twice leaves one entry for axis 1.
            if (lastKnowSTOStatus.LastKnownSTOStates.ContainsKey(stoState.AxisSpecifier))
            {
                lastKnowSTOStatus.LastKnownSTOStates.Remove(stoState.AxisSpecifier);
            }

            lastKnowSTOStatus.LastKnownSTOStates.Add(stoState.AxisSpecifier, stoState.State);

            // The cache is updated before handlers run, so a handler that reads with useCache set
            // sees the new state.
            if (this.STOStateChanged != null)
            {
                STOStateChanged(this, new STOStateEventArgs(device, stoState));
            }

            this.tracing.LeaveMethod();
        }

        #endregion - ISTOStateNotification implementation -

        #region - Private interface -

        #region - Fields -

        private readonly ITracing tracing;
        private IDeviceStrategyManager deviceStrategyManager;
        #endregion - Fields -

        #endregion - Private interface -
    }
}
