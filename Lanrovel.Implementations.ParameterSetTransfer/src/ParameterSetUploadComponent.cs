/*
 * Answers whether a device supports parameter-set upload and creates upload transfers for devices.
 * Support is decided by the upload strategy that the device strategy manager returns for the
 * device; with no strategy the answer is false. Dependencies are set by the Unity container
 * through the Dependency properties, and a getter that finds its field still null first asks
 * SystemManager.InjectServices to fill it. Both public methods trace entry and result around their
 * work.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.ParameterSetTransfer;
using Lanrovel.Services.Device;
using Lanrovel.Services.ParameterSetTransfer;
using Lanrovel.Strategies.ParameterSetTransfer;
using Unity;
using System;

namespace Lanrovel.Implementations.ParameterSetTransfer
{
    [Component]
    public class ParameterSetUploadComponent : Services.ParameterSetTransfer.IParameterSetUpload
    {
        readonly ITracing tracing;

        IDeviceStrategyManager deviceStrategyManager;
        /// <summary>
        /// Reading this property fills the field on demand, so the component also works when
        /// created outside the container; if injection leaves the field null, null is returned.
        /// </summary>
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

        Services.Parameter.IParameterManager parameterManager;
        [Dependency]
        public Services.Parameter.IParameterManager ParameterManager
        {
            get
            {
                if (parameterManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return parameterManager;
            }
            set { parameterManager = value; }
        }

        public ParameterSetUploadComponent()
        {
            tracing = SystemManager.GetTracing(this);
        }

        public bool HasParameterSetUpload(IDevice device)
        {
            tracing.EnterService(device);
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            bool result = false;
            // A null strategy means the device has no upload strategy, so result stays false.
            Strategies.ParameterSetTransfer.IParameterSetUpload strategy = DeviceStrategyManager.GetStrategy<Strategies.ParameterSetTransfer.IParameterSetUpload>(device);
            if (strategy != null)
            {
                result = strategy.HasParameterSetUpload;
            }

            tracing.LeaveService(result);
            return result;
        }

        public IParameterSetUploadTransfer GetParameterSetUploadTransfer(IDevice device)
        {
            tracing.EnterService(device);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            // Support is not checked here; each call returns a new transfer bound to the device.
            ParameterSetUploadTransfer result = new ParameterSetUploadTransfer(device);

            tracing.LeaveService(result);
            return result;
        }
    }
}
