using System;


namespace Lanrovel.Model.Firmware
{
    /// <summary>
    /// This interface describes a handler for a LFW header answer string
    /// </summary>
    public interface IReadIdTagResultHandler
    {
        /// <summary>
        /// content of Hardware Version of TagIdRead fw_head.value_1
        /// </summary>
        int HardwareVersion { get; }

        /// <summary>
        /// device id string from firmware header, created at i550 accidentially
        /// </summary>
        String AppDevTypeFromId { get; }
    }
}
