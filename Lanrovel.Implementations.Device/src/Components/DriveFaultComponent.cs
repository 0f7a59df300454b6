using System;
using Lanrovel.Engineering;
using Lanrovel.FunctionStrategies.Device;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using Lanrovel.SystemFacade.Device;
using Unity;
using System.Collections.Generic;

namespace Lanrovel.Implementations.Device.Components
{
    #region DriveFaultComponent
    /// <summary>
    /// Handles the drive fault state. The fault state is determined and cached. The cache is updated via NotifyDriveFaultStateChanged. 
    /// The next time the fault state is requested, return the cached value
    /// </summary>
    [Component]
    class DriveFaultComponent : IDriveFaultState, IDriveFaultNotification
    {
        private readonly ITracing tracing;

        public DriveFaultComponent()
        {
            this.tracing = SystemManager.GetTracing(this);
        }


        #region services

        #region DeviceStrategyManager
        /// <summary>
        /// Gets or sets the DeviceStrategyManager.
        /// </summary>
        [Dependency]
        public IDeviceStrategyManager DeviceStrategyManager
        {
            get
            {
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
        #endregion

        #endregion

        /// <summary>
        /// Returns true, if the device supports Drive Fault via a function strategy, otherwise false
        /// </summary>
        /// <param name="device">The device to check.</param>
        /// <returns>Returns true, if the device supports Drive Fault, otherwise false.</returns>
        public bool HasDriveFaultState(IDevice device)
        {
            this.tracing.EnterService(device);
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            IDriveFaultStrategy driveFaultStrategy = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IDriveFaultStrategy>(device);
            if (driveFaultStrategy == null)
            {
                this.tracing.LeaveService(false);
                return false;
            }
            bool hasDriveFaultState = driveFaultStrategy.HasDriveFaultState;
            this.tracing.LeaveService(hasDriveFaultState);
            return hasDriveFaultState;
        }

        /// <summary>
        /// Checks and return the drive fault state from given device.
        /// </summary>
        /// <param name="device">The device to check.</param>
        /// <param name="useCache">If true, returns cached drive fault state, else actively check the device</param>
        /// <returns></returns>
        public IDriveFaultResult GetDriveFaultState(IDevice device, bool useCache)
        {
            this.tracing.EnterService(device, useCache);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            // Falls through to a live read when no state has ever been cached, that is before the
            // first NotifyDriveFaultStateChanged for this device.
            if (useCache)
            {
                Dictionary<AxisSpecifier, DriveFaultState> toReturn = DeviceDataElement.GetInstance(device).LastKnownDriveFaultState;
                if (toReturn != null)
                {
                    // A cached result carries no message, and the returned object wraps the cached
                    // dictionary itself.
                    return new DriveFaultStateResult(toReturn, null);
                }
            }

            //obtain function strategy
            IDriveFaultStrategy driveFaultStrategy = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IDriveFaultStrategy>(device);
            Dictionary<AxisSpecifier, DriveFaultState> result = new Dictionary<AxisSpecifier, DriveFaultState>();
            // Missing strategy, unsupported state and a null read all report Axis_1 as NoIssue
            // with a message, so callers always get a result.
            if (driveFaultStrategy == null)
            {
                result.Add(AxisSpecifier.Axis_1, DriveFaultState.NoIssue);
                DriveFaultStateResult facetteResult = new DriveFaultStateResult(result, Resources.NoDriveFaultStateStrategy);
                this.tracing.LeaveService(facetteResult);
                return facetteResult;
            }
            if (!driveFaultStrategy.HasDriveFaultState)
            {
                this.tracing.Warn("Drive Fault not supported!");
                result.Add(AxisSpecifier.Axis_1, DriveFaultState.NoIssue);
                DriveFaultStateResult facetteResult = new DriveFaultStateResult(result, Resources.DriveFaultStateNotSupported);
                this.tracing.LeaveService(facetteResult);
                return facetteResult;
            }
            IDriveFaultResult driveFaultStateResult = driveFaultStrategy.ReadDriveFaultState();
            if (driveFaultStateResult == null)
            {
                this.tracing.Error("Error in Drive Fault strategy!");
                result.Add(AxisSpecifier.Axis_1, DriveFaultState.NoIssue);
                DriveFaultStateResult facetteResult = new DriveFaultStateResult(result, Resources.ErrorInDriveFaultStrategy);
                this.tracing.LeaveService(facetteResult);
                return facetteResult;
            }
            // A live read is returned as is and is not written to the cache; only
            // NotifyDriveFaultStateChanged fills the cache.
            this.tracing.Debug("Dertermined drive fault state = {0}", driveFaultStateResult);
            this.tracing.LeaveService(driveFaultStateResult);
            return driveFaultStateResult;
        }

        /// <summary>
        /// Update cached fault state. This is supposed to be called by drive function strategy e.g. DDS.Operation. this function stores cache,
        /// and raises the notification event to listener e.g. UI Notification etc.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="driveFaultState"></param>
        public void NotifyDriveFaultStateChanged(IDevice device, AxisDriveFaultState driveFaultState)
        {
            this.tracing.EnterMethod(device);
            // A null device is not checked here.
            DeviceDataElement deviceDataElement = DeviceDataElement.GetInstance(device);

            //Update drive fault state dictionary
            if (deviceDataElement.LastKnownDriveFaultState == null)
            {
                // The cache is created on first notification; from then on GetDriveFaultState with
                // useCache true reads from it instead of the strategy.
                deviceDataElement.LastKnownDriveFaultState = new Dictionary<AxisSpecifier, DriveFaultState>();
            }
            // One entry per axis: a new state replaces the previous one for that axis, and states
            // for other axes stay.
            if (deviceDataElement.LastKnownDriveFaultState.ContainsKey(driveFaultState.AxisSpecifier))
            {
                deviceDataElement.LastKnownDriveFaultState.Remove(driveFaultState.AxisSpecifier);
            }
            deviceDataElement.LastKnownDriveFaultState.Add(driveFaultState.AxisSpecifier, driveFaultState.State);

            //Raise Drive Fault changed event to notify subscriber (e.g. Drive Fault Notification)
            if (DriveFaultStateChanged != null)
            {
                // Raised after the cache is updated, so handlers that read the cached state see
                // the new value.
                DriveFaultStateChanged(this, new DriveFaultEventArgs(device, driveFaultState));
            }
            this.tracing.LeaveMethod();
        }

        public event EventHandler<DriveFaultEventArgs> DriveFaultStateChanged;

        #region fields
        private IDeviceStrategyManager deviceStrategyManager;
        #endregion

    }
    #endregion
}
