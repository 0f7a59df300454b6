/*
 * Routes password and master-PIN operations for a device to the password strategy that the device
 * strategy manager resolves for it. It also caches each device's latest protection state as
 * reported through NotifyProtectionStateChanged. Each strategy-backed operation checks the device
 * for null and looks up the strategy again on every call. When no strategy exists, it returns
 * false or an Error result. IsProtected is the only query that uses no strategy: it answers from
 * the cache alone, so it returns false until a notification has arrived for that device id.
 * Notifications update the cache first and then raise ProtectionStateChanged.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Model.Password;
using Lanrovel.Services.Device;
using Lanrovel.Services.Password;
using Lanrovel.Strategies.Password;
using Lanrovel.SystemFacade.Password;
using Unity;
using System;
using System.Collections.Generic;

namespace Lanrovel.Implementations.Password
{
    [Component]
    public class PasswordComponent : IPasswordManager, IProtectionStateNotification
    {
        private readonly ITracing tracing;

        /// <summary>
        /// Keyed by device.Id and holding the last state reported for that device. In this class,
        /// entries are only added or overwritten, never removed.
        /// </summary>
        private Dictionary<string, ProtectionState> ProtectionStates;

        private IDeviceStrategyManager deviceStrategyManager;
        
        /// <summary>
        /// The strategy manager is not resolved here; the DeviceStrategyManager property resolves
        /// it lazily on first use.
        /// </summary>
        public PasswordComponent()
        {
            this.tracing = SystemManager.GetTracing(this);
            this.ProtectionStates = new Dictionary<string, ProtectionState>();
        }

        [Dependency]
        public IDeviceStrategyManager DeviceStrategyManager
        {
            get
            {
                // While the backing field is null, each read asks SystemManager to inject services
                // into this instance. The getter then returns whatever the field holds after that
                // call.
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

        public bool HasPasswordFunctionality(IDevice device)
        {
            this.tracing.EnterService(device);
            // Tracing is entered before this check, so a null device is still passed to
            // EnterService before the exception is thrown.
            if (device == null)
            {
                throw new ArgumentNullException(nameof(device));
            }
            var strat = DeviceStrategyManager.GetStrategy<IPasswordStrategy>(device);
            // A device with no password strategy is reported as lacking password functionality
            // instead of raising an error.
            if (strat == null)
            {
                // On this early exit, LeaveService receives false instead of the device.
                this.tracing.LeaveService(false);
                return false;
            }
            bool result = strat.HasPasswordFunctionality;
            this.tracing.LeaveService(device);
            return result;
        }

        public bool HasMasterPinFunctionality(IDevice device)
        {
            this.tracing.EnterService(device);
            if (device == null)
            {
                throw new ArgumentNullException(nameof(device));
            }
            var strat = DeviceStrategyManager.GetStrategy<IPasswordStrategy>(device);
            if (strat == null)
            {
                this.tracing.LeaveService(false);
                return false;
            }
            bool result = strat.HasMasterPinFunctionality;
            this.tracing.LeaveService(device);
            return result;
        }
        
        public bool IsProtected(IDevice device)
        {
            this.tracing.EnterService(device);
            if (device == null)
            {
                throw new ArgumentNullException(nameof(device));
            }

            // ContainsKey guards the indexer, which would throw KeyNotFoundException for a device
            // that was never notified. Example: if device "A" was notified with PasswordActive,
            // the result is true. If a later notification carried another state, it is false. For
            // a device "B" with no notification, it is false.
            var result = this.ProtectionStates.ContainsKey(device.Id) && this.ProtectionStates[device.Id] == ProtectionState.PasswordActive;
            this.tracing.LeaveService(device);
            return result;
        }

        public bool CheckPassword(IDevice device, string password)
        {
            this.tracing.EnterService(device);
            if (device == null)
            {
                throw new ArgumentNullException(nameof(device));
            }
            var strat = DeviceStrategyManager.GetStrategy<IPasswordStrategy>(device);
            if (strat == null)
            {
                this.tracing.LeaveService(false);
                return false;
            }
            // The password is passed to the strategy unchanged, so how a null or empty password is
            // handled depends on the strategy.
            bool result = strat.CheckPassword(password);
            this.tracing.LeaveService(device);
            return result;
        }

        /// <summary>
        /// The strategy's result is returned as-is. ProtectionStates is not touched here and
        /// changes only when NotifyProtectionStateChanged is called.
        /// </summary>
        public IProtectionStateResult SetPassword(IDevice device, string password)
        {
            this.tracing.EnterService(device);
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            var strat = DeviceStrategyManager.GetStrategy<IPasswordStrategy>(device);
            if (strat == null)
            {
                this.tracing.LeaveService(false);
                // Unlike the bool queries, a missing strategy yields an Error result carrying a
                // message, so callers must inspect the returned state.
                return new ProtectionStateResult(ProtectionState.Error, "No password strategy available");
            }
            IProtectionStateResult result = strat.ActivateProtection(password);
            this.tracing.LeaveService(device);
            return result;
        }

        public IProtectionStateResult RemovePassword(IDevice device, string password)
        {
            this.tracing.EnterService(device);
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            var strat = DeviceStrategyManager.GetStrategy<IPasswordStrategy>(device);
            if (strat == null)
            {
                this.tracing.LeaveService(false);
                return new ProtectionStateResult(ProtectionState.Error, "No password strategy available");
            }
            IProtectionStateResult result = strat.DeactivateProtection(password);
            this.tracing.LeaveService(device);
            return result;
        }

        public IProtectionStateResult RemovePasswordTemporary(IDevice device, string password)
        {
            this.tracing.EnterService(device);
            if (device == null)
            {
                throw new ArgumentNullException(nameof(device));
            }
            var strat = DeviceStrategyManager.GetStrategy<IPasswordStrategy>(device);
            if (strat == null)
            {
                this.tracing.LeaveService(false);
                return new ProtectionStateResult(ProtectionState.Error, "No password strategy available");
            }
            // The temporary variant calls DeactivateProtectionTemporarily; otherwise the flow
            // matches RemovePassword.
            IProtectionStateResult result = strat.DeactivateProtectionTemporarily(password);
            this.tracing.LeaveService(device);
            return result;
        }

        public IProtectionStateResult SetMasterPin(IDevice device)
        {
            this.tracing.EnterService(device);
            if (device == null)
            {
                throw new ArgumentNullException(nameof(device));
            }
            var strat = DeviceStrategyManager.GetStrategy<IPasswordStrategy>(device);
            if (strat == null)
            {
                this.tracing.LeaveService(false);
                return new ProtectionStateResult(ProtectionState.Error, "No password strategy available");
            }
            // No password is involved; the strategy alone decides how the master PIN is set.
            IProtectionStateResult result = strat.SetMasterPin();
            this.tracing.LeaveService(device);
            return result;
        }
        #region IProtectionStateNotification

        public event EventHandler<ProtectionStateEventArgs> ProtectionStateChanged;

        /// <summary>
        /// Unlike the service methods, this method does not check device for null before reading
        /// device.Id.
        /// </summary>
        public void NotifyProtectionStateChanged(IDevice device, ProtectionState newProtectionState)
        {
            this.tracing.EnterMethod(device);
            // Works as an upsert. A repeated notification with the same state rewrites the same
            // value and still raises the event.
            if (this.ProtectionStates.ContainsKey(device.Id))
            {
                this.ProtectionStates[device.Id] = newProtectionState;
            }
            else
            {
                this.ProtectionStates.Add(device.Id, newProtectionState);
            }
            // The event is skipped when there are no subscribers. Handlers run synchronously after
            // the cache is updated, so a handler that calls IsProtected sees the new state.
            if (this.ProtectionStateChanged != null)
            {
                this.ProtectionStateChanged(this, new ProtectionStateEventArgs(device, newProtectionState));
            }
            this.tracing.LeaveMethod();
        }

        #endregion
    }
}
