/*
 * Acts as the single entry point that hands out one cached DeviceInformation per device id and
 * relays status messages and control requests. Device entries are created on demand under a lock
 * on the dictionary, and Dispose takes the same lock to dispose and drop them all. The strategy
 * access is built lazily with FireRequest as its callback, so control requests raised by device
 * functions surface as the ControlRequest event. Status messages are written to tracing by
 * severity before the Status event is raised.
 */
namespace Lanrovel.Engineering.ManualDeviceControl.Main.Implementations.Engine
{
    using System;
    using Model.Device;
    using Provider;

    using Services;
    using Services.Contracts;
    using Services.EventArguments;
    using System.Collections.Generic;

    using Lanrovel.Services.ApplicationLogic;
    using Lanrovel.Services.Device;
    
    /// <summary>
    /// Controls and manages ECO devices.
    /// </summary>
    [Component(LifetimeType.Singleton)]
    public class ManualRemoteControl : IRemoteControl, IDisposable
    {
        /// <summary> The devices </summary>
        private readonly Dictionary<string, DeviceInformation> devices;
        
        /// <summary> The display provider </summary>
        private readonly Lazy<IDeviceDisplayInfoProvider> displayProvider;

        /// <summary> The strategy access </summary>
        private readonly Lazy<StrategyAccess> strategyAccess;

        /// <summary> The tracing </summary>
        private readonly Lazy<ITracing> tracing;

        /// <summary> Initializes a new instance of the <see cref="ManualRemoteControl" /> class. </summary>
        public ManualRemoteControl()
        {
            this.devices = new Dictionary<string, DeviceInformation>();
            // The strategy manager is resolved only on first use; the callback passed here is how
            // functions reach ControlRequest.
            this.strategyAccess = new Lazy<StrategyAccess>(() => new StrategyAccess(this.FireRequest, SystemManager.GetService<IDeviceStrategyManager>()));
            this.tracing = new Lazy<ITracing>(() => SystemManager.GetTracing(this));
            this.displayProvider = new Lazy<IDeviceDisplayInfoProvider>(SystemManager.GetService<IDeviceDisplayInfoProvider>);
        }

        #region IRemoteControl Members

        /// <summary>
        /// Requests the specified control.
        /// </summary>
        public event EventHandler<RequestControlEventArguments> ControlRequest;

        /// <inheritdoc />
        public event EventHandler<StatusMessageEventArguments> Status;

        /// <inheritdoc />
        public bool IsDisposed { get; private set; }

        /// <inheritdoc />
        public void Dispose()
        {
            // Locking the dictionary serializes disposal with GetDeviceInformation, and the
            // IsDisposed check makes a second call return without disposing the devices again.
            lock (this.devices)
            {
                if (this.IsDisposed)
                {
                    return;
                }

                this.IsDisposed = true;

                foreach (var deviceInformation in this.devices.Values)
                {
                    deviceInformation.Dispose();
                }

                this.devices.Clear();
            }
        }

        /// <inheritdoc />
        public void FireStatus(StatusMessageEventArguments e)
        {
            // Error, CommunicationFailure and NotRunnable all log as errors, while unrecognised
            // types log as info; the Status event is raised in every case.
            switch (e.MessageType)
            {
                case StatusMessageType.Info:
                    this.tracing.Value?.Info(e.Message);
                    break;

                case StatusMessageType.Warning:
                    this.tracing.Value?.Warn(e.Message);
                    break;

                case StatusMessageType.Error:
                case StatusMessageType.CommunicationFailure:
                case StatusMessageType.NotRunnable:
                    this.tracing.Value?.Error(e.Message);
                    break;

                default:
                    this.tracing.Value?.Info(e.Message);
                    break;
            }

            this.Status?.Invoke(this, e);
        }

        /// <inheritdoc />
        public IDeviceInformation GetDeviceInformation(IDevice device)
        {
            if (device == null)
            {
                return null;
            }

            // A null id maps to the empty key, so all devices without an id share one entry.
            var key = device.Id ?? "";

            lock (this.devices)
            {
                // The first request for a key creates the entry; later requests with the same id
                // return that same instance, even when a different device object is passed.
                if (!this.devices.ContainsKey(key))
                {
                    this.devices.Add(key, new DeviceInformation(this, device, this.strategyAccess.Value, this.displayProvider.Value));
                }

                return this.devices[key];
            }
        }

        private void FireRequest(RequestControlEventArguments e)
        {
            this.ControlRequest?.Invoke(this, e);
        }

        #endregion
    }
}
