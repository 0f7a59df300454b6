namespace Lanrovel.Services.SliceIO
{
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;

    /// <summary>
    /// Tells the slice-I/O stations apart and creates their controls (the slice-I/O add-ins ask it).
    /// </summary>
    [Service]
    public interface ISliceIOGuiFactory
    {
        /// <summary>Whether the device is an IO1000 station on CAN.</summary>
        bool IsIO1000Can(IDevice device);

        /// <summary>Whether the device is an IO1000 station on EtherCAT.</summary>
        bool IsIO1000EtherCAT(IDevice device);

        /// <summary>Whether the device is a C550 (X550, X520, X750).</summary>
        bool IsC550(IDevice device);

        /// <summary>The modules configuration of a station; null for another device.</summary>
        ISliceIOAddInControl CreateControl(IDevice device);

        /// <summary>The configuration of one module; null for a module of another device.</summary>
        ISliceIOModuleAddInControl CreateControl(IDeviceModule module);
    }
}
