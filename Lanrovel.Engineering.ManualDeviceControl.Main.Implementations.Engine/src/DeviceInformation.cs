/*
 * Wraps one device for manual control. The constructor sets the parent control, the device and a
 * display name right away. The movement functions, the sorted axis list and the controller state
 * strategy are each fetched from the strategy access only when first read. Execute runs a Start or
 * Stop on a thread pool thread and reports through the callback, switching the controller between
 * operational and inoperational through SetInverterEnable. StopAllBlocking and Dispose both work
 * on the same cached function array, so whichever runs first builds it if nothing else has.
 */
namespace Lanrovel.Engineering.ManualDeviceControl.Main.Implementations.Engine
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Threading;

    using Provider;

    using Services;
    using Services.Contracts;
    using Services.EventArguments;

    using Lanrovel.Strategies.Device;
    using FunctionOperationMode = Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts.DeviceOperationMode;

    using Lanrovel.Services.ApplicationLogic;

    /// <summary>
    /// Provides information about a device.
    /// </summary>
    /// <seealso cref="IDeviceInformation" />
    /// <seealso cref="IDisposable" />
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "needed for recursion filter")]
    internal class DeviceInformation : IDeviceInformation, IDisposable
    {
        /// <summary> The axis data </summary>
        private readonly Lazy<IAxisInformation[]> axisData;

        /// <summary> The controller state access </summary>
        private readonly Lazy<IControllerState> controllerState;
        
        /// <summary> The movement functions </summary>
        private readonly Lazy<IDeviceFunction[]> movementFunctions;

        /// <summary> Initializes a new instance of the <see cref="DeviceInformation" /> class. </summary>
        /// <param name="parent"> The parent remote control. </param>
        /// <param name="device"> The device. </param>
        /// <param name="strategyAccess"> strategy access. </param>
        /// <param name="displayProvider"></param>
        public DeviceInformation(IRemoteControl parent, Model.Device.IDevice device, IStrategyAccess strategyAccess, IDeviceDisplayInfoProvider displayProvider)
        {
            this.Control = parent;
            this.Device = device;
            this.DeviceDisplayName = GetDeviceDisplayName(device, displayProvider);

            // Passing this lets each created function refer back to this device. A missing
            // strategy access or device yields an empty array, so enumeration, StopAllBlocking and
            // Dispose then see no functions.
            this.movementFunctions = new Lazy<IDeviceFunction[]>(() => strategyAccess == null || this.Device == null ? new IDeviceFunction[0] : strategyAccess.GetMovements(this).ToArray());
            // Axes are sorted ascending by number, so strategy axes numbered 2, 0, 1 come back as
            // 0, 1, 2.
            this.axisData = new Lazy<IAxisInformation[]>(() => strategyAccess.GetAxes(this.Device).Select(e => new AxisInformation(e.Number, e.Name)).OfType<IAxisInformation>().OrderBy(e => e.Number).ToArray());
            this.controllerState = new Lazy<IControllerState>(() => strategyAccess.GetControllerStateAccess(this.Device));
        }

        #region IDeviceInformation Members

        /// <summary> Provides control for devices. </summary>
        /// <value>
        /// The control.
        /// </value>
        public IRemoteControl Control { get; }

        /// <summary> The corresponding ECO device. </summary>
        /// <value>
        /// The device.
        /// </value>
        public Model.Device.IDevice Device { get;  }

        /// <summary> Gets a name that can be presented to the user. </summary>
        /// <value>
        /// The device display name.
        /// </value>
        public string DeviceDisplayName { get; }

        /// <inheritdoc />
        public void Dispose()
        {
            // Reading Value here builds the function array if it was never requested, so disposing
            // can itself trigger the strategy lookups.
            foreach (var movementFunction in this.movementFunctions.Value)
            {
                movementFunction.Dispose();
            }
        }

        /// <inheritdoc />
        public void Execute(DeviceAction action, Action<DeviceActionEventArguments> done)
        {
            // The work runs on a thread pool thread, so the method returns before the state
            // changes and done is invoked on that other thread.
            ThreadPool.QueueUserWorkItem(_ =>
            {
                Exception lastException = null;
                
                try
                {
                    // Autostart and ResetFault do no work here, so done reports them with no
                    // exception. Every other action goes through SetInverterEnable, where only
                    // Start enables and any other value, Stop included, disables.
                    if (action != DeviceAction.Autostart && action != DeviceAction.ResetFault)
                    {
                        this.SetInverterEnable(action == DeviceAction.Start);
                    }
                    
                }
                catch (Exception ex)
                {
                    lastException = ex;
                }
                finally
                {
                    // Because this is in finally, the callback, when given, runs once per call
                    // whether or not the state change threw, carrying the caught exception or
                    // null.
                    done?.Invoke(new DeviceActionEventArguments(action, this, lastException));
                }
            });
        }

        /// <inheritdoc />
        public IEnumerable<IAxisInformation> GetAxisData() => this.axisData.Value;

        /// <inheritdoc />
        public IEnumerable<IDeviceFunction> GetFunctions() => this.movementFunctions.Value;

        /// <summary>
        /// Stop all function operations of the current device.
        /// </summary>
        public void StopAllBlocking()
        {
            // Only functions that are not Idle are released; with none active the method returns
            // at once without waiting.
            var functions = this.movementFunctions.Value.Where(e => e.OperationMode != FunctionOperationMode.Idle).ToArray();

            if (functions.Length == 0)
            {
                return;
            }

            // The counter starts at the number of active functions and each release callback
            // decrements it atomically, since callbacks can arrive on different threads; the one
            // reaching zero sets the event. For three functions, the third completion takes it
            // from 1 to 0 and releases the wait.
            var counter = functions.Length;
            var resetEvent = new ManualResetEventSlim();

            foreach (var function in functions)
            {
                function.ReleaseAsync(() =>
                {
                    if (Interlocked.Decrement(ref counter) == 0)
                    {
                        resetEvent.Set();
                    }
                });
            }

            // Blocks the caller until every release callback has run.
            resetEvent.Wait();
        }

        /// <inheritdoc />
        public bool SupportsAction(DeviceAction action)
        {
            switch (action)
            {
                case DeviceAction.Start:
                case DeviceAction.Stop:
                    // A missing controller state strategy counts as unsupported, matching the
                    // NotSupportedException that SetInverterEnable throws in the same case.
                    return this.controllerState.Value?.HasControllerState ?? false;
                default:
                    return false;
            }
        }

        [SuppressMessage("ReSharper", "EmptyGeneralCatchClause", Justification = "must fall back to project name")]
        private static string GetDeviceDisplayName(Model.Device.IDevice dev, IDeviceDisplayInfoProvider p)
        {
            var name = "";
            try
            {
                name = p?.GetDeviceDisplayInfo(dev)?.DisplayText;
            }
            catch
            {
                // A failing provider is not treated as an error; the device's own name is used
                // instead.
                name = dev?.DisplayName;
            }
            finally
            {
                // Whatever the provider produced, a null or blank name falls back to the device's
                // display name, so the result is null only when that is null too or the device
                // itself is null.
                if (string.IsNullOrWhiteSpace(name))
                {
                    name = dev?.DisplayName;
                }
            }

            return name;
        }
        
        #endregion

        private void SetInverterEnable(bool enable)
        {
            if (this.controllerState.Value == null || !this.controllerState.Value.HasControllerState)
            {
                throw new NotSupportedException();
            }

            // The current state is read first so that no write happens when it already matches,
            // and a read error is raised as an ApplicationException that Execute passes to its
            // callback.
            var current = this.controllerState.Value.ReadControllerState();
            var newState = enable ? Model.Device.ControllerState.Operational : Model.Device.ControllerState.Inoperational;

            if (current.HasError)
            {
                throw new ApplicationException(current.GetErrorMessage());
            }

            if (current.Result == newState)
            {
                return;
            }

            var result = this.controllerState.Value.SetControllerState(newState);

            if (result.HasError)
            {
                throw new ApplicationException(result.GetErrorMessage());
            }
        }
    }

}
