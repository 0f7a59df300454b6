using System;

namespace Lanrovel.Oscilloscope2.Contracts.Adapter
{
    /// <summary>
    /// The Scope tool requires initial communication to the frame/client application and to a hardware device.
    /// One adapter per device and one adapter instance to communicate to the hardware device is required.
    /// To retrieve an IDeviceAdapter implementation, specific to the underlying hardware device and method to communicate
    /// with this hardware device, the frame/client application uses the IAdapterFactory implementation of the Scope tool
    /// as follows:
    /// <example>
    /// <code>
    /// frameApp.RegisterAdapterFactory(new MyAdapterFactory());
    /// </code>
    /// </example>
    /// </summary>
    public interface IAdapterFactory
    {
        /// <summary>
        /// Creates an IFrameEnvironmentAdapter instance.
        /// </summary>
        IFrameEnvironmentAdapter CreateFrameEnvironmentAdapter();

        /// <summary>
        /// Creates an IDeviceAdapter instance with IScopeToolImplementation container and context object.
        /// </summary>
        /// <param name="toolBase">tool bass implementation for internal IToolImplementationContainer</param>
        /// <param name="deviceObject">context object for IDeviceDAdpater</param>
        /// <returns>an IDeviceAdapter instance</returns>
        IDeviceAdapter CreateDeviceAdapter(IToolBase toolBase, Object deviceObject);
    }
}
