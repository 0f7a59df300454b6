using System;
using Lanrovel.Engineering;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using Unity;

namespace Lanrovel.Implementations.Device.Components
{
    /// <summary>
    /// Provides methods for access to optical tracking.
    /// </summary>
    [Component]
    internal class OpticalTrackingComponent : IOpticalTracking
    {
        #region - Dependencies -

        /// <summary>
        /// The DeviceStrategyManager to be used.
        /// </summary>
        [Dependency]
        public IDeviceStrategyManager DeviceStrategyManager
        {
            set { deviceStrategyManager = value; }
            get
            {
                if (deviceStrategyManager == null)
                {
                    // The getter injects lazily, as in the other components, so a component that
                    // was not container-built still resolves its dependencies.
                    SystemManager.InjectServices(this);
                }
                return deviceStrategyManager;
            }
        }

        /// <summary>
        /// The ConnectionManager to be used.
        /// </summary>
        [Dependency]
        public Services.ConnectionManager.IConnectionManager ConnectionManager
        {
            set { connectionManager = value; }
            get
            {
                if (connectionManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return connectionManager;
            }
        }

        #endregion - Dependencies -

        #region - Initialization/Termination -

        /// <summary>
        /// Default constructor.
        /// </summary>
        public OpticalTrackingComponent()
        {
            // get tracing or create noop instance if tracing not enabled
            tracing = SystemManager.GetTracing(this);
        }

        #endregion - Initialization/Termination -

        #region - IOpticalTracking implementation -

        /// <summary>
        /// Gets the availability of the 'Optical tracking ' for the device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>
        /// true, if 'Optical tracking' is available; otherwise, false.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">device</exception>
        public bool HasOpticalTracking(IDevice device)
        {
            tracing.EnterService(device);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            // The strategy may be null for device families without optical tracking; the private
            // overload handles that.
            Lanrovel.Strategies.Device.IOpticalTracking opticalTrackingStrategy = DeviceStrategyManager.GetStrategy<Lanrovel.Strategies.Device.IOpticalTracking>(device);

            bool hasOpticalTracking = HasOpticalTracking(device, opticalTrackingStrategy);

            tracing.LeaveService(hasOpticalTracking);
            return hasOpticalTracking;
        }

        /// <summary>
        /// Starts optical tracking with a specified track time.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="trackTime">The track time.</param>
        /// <returns>null if no error and object with detailed message in case of error.</returns>
        /// <exception cref="System.ArgumentNullException">device</exception>
        public object StartOpticalTracking(IDevice device, ushort trackTime)
        {
            tracing.EnterService(device);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            Lanrovel.Strategies.Device.IOpticalTracking opticalTrackingStrategy = DeviceStrategyManager.GetStrategy<Lanrovel.Strategies.Device.IOpticalTracking>(device);

            // Whenever optical tracking is unavailable, the method returns the boxed value false,
            // not null; callers that treat any non-null result as an error will see this as a
            // failure.
            if (!HasOpticalTracking(device, opticalTrackingStrategy))
            {
                // This early return skips LeaveService, so trace enter/leave calls are unbalanced
                // on this path.
                return false;
            }

            // The strategy signals success with null; any other object describes the error.
            object result = opticalTrackingStrategy.StartOpticalTracking(trackTime);
            if (result != null)
            {
                tracing.Error("Error starting 'Optical tracking' ({0})", result);
            }

            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Stops the optical tracking.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>null if no error and object with detailed message in case of error.</returns>
        /// <exception cref="System.ArgumentNullException">device</exception>
        public object StopOpticalTracking(IDevice device)
        {
            tracing.EnterService(device);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            Lanrovel.Strategies.Device.IOpticalTracking opticalTrackingStrategy = DeviceStrategyManager.GetStrategy<Lanrovel.Strategies.Device.IOpticalTracking>(device);

            if (!HasOpticalTracking(device, opticalTrackingStrategy))
            {
                return false;
            }

            object result = opticalTrackingStrategy.StopOpticalTracking();
            if (result != null)
            {
                tracing.Error("Error stopping 'Optical tracking' ({0})", result);
            }

            tracing.LeaveService(result);
            return result;
        }

        private bool HasOpticalTracking(IDevice device, Lanrovel.Strategies.Device.IOpticalTracking opticalTrackingStrategy)
        {
            if (opticalTrackingStrategy == null)
            {
                tracing.Warn("Optical tracking strategy not available!");
                return false;
            }

            // Optical tracking counts as available only while the device is connected, even if the
            // strategy supports it.
            if (ConnectionManager.GetConnectionState(device) != ConnectionState.Connected)
            {
                return false;
            }

            bool hasOpticalTracking = false;
            try
            {
                // if implemented by device strategy, determine its value
                // otherwise default of hasOpticalTracking will be used
                hasOpticalTracking = opticalTrackingStrategy.HasOpticalTracking;
            }
            catch (Exception ex)
            {
                tracing.Exception(ex);
            }

            return hasOpticalTracking;
        }

        #endregion - IOpticalTracking implementation -

        #region - Private interface -

        #region - Fields -

        private readonly ITracing tracing;
        private IDeviceStrategyManager deviceStrategyManager;
        private Services.ConnectionManager.IConnectionManager connectionManager;

        #endregion - Fields -

        #endregion - Private interface -
    }
}
