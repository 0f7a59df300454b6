using System;
using Lanrovel.Engineering;
using Lanrovel.FunctionStrategies.Device;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Unity;

namespace Lanrovel.Implementations.Device.Components
{
    /// <summary>
    /// Provides methods for reset error function of the drive/application.
    /// </summary>
    [Component]
    internal class ResetErrorComponent : IResetError
    {
        #region - Dependencies -
        /// <summary>
        /// The ConnectionManager to be used.
        /// </summary>
        [Dependency]
        public IConnectionManager ConnectionManager
        {
            set { _connectionManager = value; }
            get 
            { 
                if (_connectionManager == null) 
                {
                    SystemManager.InjectServices(this);
                }
                return _connectionManager;
            }
        }
    
        #endregion - Dependencies -

        #region - Initialization/Termination -

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ResetErrorComponent()
        {
            // get tracing or create noop instance if tracing not enabled
            _tracing = SystemManager.GetTracing(this);
        }

        #endregion - Initialization/Termination -

        #region - IResetError implementation -      

        #region Reset Error
        /// <summary>
        /// Execute reset error on drive/application.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="axis">Addressing the axis</param>
        /// <returns>
        /// True, if resetting the error of drive/application is successful; otherwise, false.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">device</exception>
        public bool ResetError(IDevice device, int axis)
        {
            _tracing.EnterService(device);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            IResetErrorFunctionStrategy resetErrorFunctionStrategy =
                SystemManager.FunctionStrategyManager.GetFunctionStrategy<IResetErrorFunctionStrategy>(device);

            // A missing strategy or a disconnected device reports failure without calling the
            // device.
            if (!CanUseResetErrorStrategy(device, resetErrorFunctionStrategy))
            {
                // This early return skips LeaveService, leaving the trace unbalanced.
                return false;
            }

            bool success = resetErrorFunctionStrategy.ResetError(device, axis);

            _tracing.LeaveService(device);

            return success;
        }

        /// <summary>
        /// Determines whether this instance can use a specified ResetErrorFunctionStrategy, i.e. it is not null and
        /// the device is connected.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="strategy"></param>
        /// <returns>
        /// true, if it can be used; otherwise, false.
        /// </returns>
        private bool CanUseResetErrorStrategy(IDevice device, IResetErrorFunctionStrategy strategy)
        {
            if (strategy == null)
            {
                _tracing.Warn("Reset error strategy not implemented for this device family.");
                return false;
            }

            return ConnectionManager.GetConnectionState(device) == ConnectionState.Connected; // connected
        }
        #endregion

        #region Get Drive Axis

        public int GetAxis(IDevice device)
        {
            _tracing.EnterService(device);
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            IResetErrorFunctionStrategy resetErrorFunctionStrategy =
                SystemManager.FunctionStrategyManager.GetFunctionStrategy<IResetErrorFunctionStrategy>(device);
            if (!CanUseResetErrorStrategy(device, resetErrorFunctionStrategy))
            {
                // Zero is returned both when the strategy is missing and when the device is
                // disconnected, so it cannot be told apart from a real axis 0.
                return 0;
            }

            int driveAxis = resetErrorFunctionStrategy.GetAxis(device);
            _tracing.LeaveService(device);

            return driveAxis;
        }
        #endregion

        #region CanResetError
        /// <summary>
        /// This only checks that a strategy exists; unlike ResetError, it neither checks the
        /// connection nor rejects a null device.
        /// </summary>
        public bool CanResetError(IDevice device)
        {
            
            IResetErrorFunctionStrategy resetErrorFunctionStrategy =
                SystemManager.FunctionStrategyManager.GetFunctionStrategy<IResetErrorFunctionStrategy>(device);

            return (resetErrorFunctionStrategy != null);            
        }

        #endregion

        #endregion - IResetError implementation -

        #region - Private interface -

        #region - Fields -
        private readonly ITracing _tracing;
        private IConnectionManager _connectionManager = null;

        #endregion - Fields -

        #endregion - Private interface -
    }
}
