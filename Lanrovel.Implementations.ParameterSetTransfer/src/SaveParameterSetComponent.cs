/*
 * Reports whether a device can save its parameter set, creates save transfers and publishes a
 * finished event. CanSaveParameterSet asks the device strategy manager for the device's save
 * strategy and returns false when there is none, otherwise the strategy's own flag. The strategy
 * manager is set by the Unity container or, on first read while still null, through
 * SystemManager.InjectServices. GetSaveParameterSetTransfer returns a new SaveParameterSetTransfer
 * without checking support; that transfer looks up the strategy again when executed.
 */
using System;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.ParameterSetTransfer;
using Lanrovel.Services.Device;
using Lanrovel.Services.ParameterSetTransfer;
using Lanrovel.Strategies.ParameterSetTransfer;
using Unity;

namespace Lanrovel.Implementations.ParameterSetTransfer
{
    [Component]
    public class SaveParameterSetComponent : Services.ParameterSetTransfer.ISaveParameterSet
    {
        readonly ITracing tracing;

        IDeviceStrategyManager deviceStrategyManager;
        [Dependency]
        public IDeviceStrategyManager DeviceStrategyManager
        {
            get
            { 
                if (deviceStrategyManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return deviceStrategyManager;
            }
            set { deviceStrategyManager = value; }
        }
        
        public SaveParameterSetComponent()
        {
            tracing = SystemManager.GetTracing(this);
        }

        public bool CanSaveParameterSet(IDevice device)
        {
            tracing.EnterService(device);
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            Strategies.ParameterSetTransfer.ISaveParameterSet strategy = DeviceStrategyManager.GetStrategy<Strategies.ParameterSetTransfer.ISaveParameterSet>(device);
            if (strategy == null)
            {
                // Leaving the trace on this early return as well keeps each returning call paired
                // with its EnterService.
                tracing.LeaveService(false);
                return false;
            }
            bool result = strategy.CanSaveParameterSet;

            tracing.LeaveService(result);
            return result;
        }


        public event EventHandler<SaveParameterSetFinishedEventArgs> SaveParameterSetFinished;
        
        /// <summary>
        /// Callers raise the event through this public method; with no subscribers nothing happens.
        /// </summary>
        public void OnSaveParameterSetFinished(IDevice device, bool success)
        {
            if (SaveParameterSetFinished != null)
            {
                SaveParameterSetFinished(this, new SaveParameterSetFinishedEventArgs(device, success));
            }
        }

        public ISaveParameterSetTransfer GetSaveParameterSetTransfer(IDevice device)
        {
            tracing.EnterService(device);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            ISaveParameterSetTransfer result = new SaveParameterSetTransfer(device);

            tracing.LeaveService(result);
            return result;
        }
    }
}
