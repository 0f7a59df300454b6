using System;

namespace Lanrovel.Engineering.ManualDeviceControl.Functions.RotationIndication
{
    /// <summary>
    /// Electrical current information
    /// </summary>
    public class ElectricalCurrentInfo
    {
        /// <summary>
        /// Last GetElectricalCurrent error
        /// or null if successfully loaded
        /// </summary>
        public readonly Exception Error;

        /// <summary>
        /// Device support GetElectricalCurrent
        /// </summary>
        public readonly bool IsSupported;

        /// <summary>
        /// Electrical current of connected device
        /// </summary>
        public readonly double LastCurrent;

        /// <summary>
        /// Max. electrical current value for current device state
        /// </summary>
        public readonly double MaxCurrent;

        /// <summary>
        /// Unit of electrical current
        /// </summary>
        public readonly string Unit;

        /// <summary>
        /// Initializes a new instance of the <see cref="ElectricalCurrentInfo" /> class.
        /// </summary>
        /// <param name="isSupported">device support electrical current value</param>
        /// <param name="unit">unit of electrical current</param>
        /// <param name="max">max electrical current value</param>
        /// <param name="last">last electrical current value</param>
        /// <param name="error">last error from load electrical current value</param>
        public ElectricalCurrentInfo(bool isSupported, string unit, double max, double last, Exception error)
        {
            // Every value is fixed at construction, so one instance is a snapshot of a single
            // load. When IsSupported is false, unit, max and last keep the defaults the caller
            // passed in; when Error is set, they hold whatever was read before the failure.
            LastCurrent = last;
            Error = error;
            IsSupported = isSupported;
            Unit = unit;
            MaxCurrent = max;
        }
    }
}
