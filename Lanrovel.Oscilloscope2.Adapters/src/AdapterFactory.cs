using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Adapter;

namespace Lanrovel.Oscilloscope2.Adapters
{
    /// <summary>
    /// The adapter factory provides enables the tool to a version independent access to the device and frame env
    /// </summary>
    public sealed class AdapterFactory : IAdapterFactory
    {
        /// <summary>
        /// Creates the frame environment adapter, which provides the link to the functionality of the GDE frame
        /// </summary>
        /// <returns>the adapter that provides access to the frame</returns>
        public IFrameEnvironmentAdapter CreateFrameEnvironmentAdapter()
        {
            // Every call hands out the same shared frame adapter, so state cached in it is common
            // to all tools.
            return FrameEnvironmentAdapter.GetInstance();
        }

        /// <summary>
        /// Creates the device adapter. The device adapter enables a version independent access to the device's data model and functions
        /// </summary>
        /// <param name="toolBase">the tool to which the device adapter has to be bound to</param>
        /// <param name="deviceObject">the actual device object</param>
        /// <returns>the device adapter that offers version independent access to the device's data model and functions</returns>
        public IDeviceAdapter CreateDeviceAdapter(IToolBase toolBase, object deviceObject)
        {
            // Each call builds a new device adapter bound to the given tool; nothing is cached or
            // reused here.
            return new DeviceAdapter(toolBase, deviceObject);
        }
    }
}
