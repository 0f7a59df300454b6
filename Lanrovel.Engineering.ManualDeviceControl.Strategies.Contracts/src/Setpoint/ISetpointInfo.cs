using System;

namespace Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts.Setpoint
{
    /// <summary>
    /// Defines information about available Setpoint run strategies
    /// </summary>
    public interface ISetpointInfo
    {
        /// <summary>
        /// Occurs when the Setpoint value raw value changes.
        /// </summary>
        event EventHandler<SetpointValueChangedEventArgs> SetpointValueChanged;

        /// <summary>
        /// Occurs when the stop method changes.
        /// </summary>
        event EventHandler<StopMethodChangedEventArgs> StopMethodChanged;

        /// <summary>
        /// Gets an array of available discrete setpoint values.
        ///
        /// <remarks>Values are expected to be in the order of the underlying enumeration.</remarks>
        /// </summary>
        double[] AvailableSetpointValues { get; }

        /// <summary>
        /// Gets the maximum ramp value.
        /// </summary>
        double MaxRampValue { get; }

        /// <summary>
        /// Gets the minimum ramp value.
        /// </summary>
        double MinRampValue { get; }

        /// <summary>
        /// Gets the mode of the setpoint run.
        /// </summary>
        SetpointMode Mode { get; }

        /// <summary>
        /// Gets the unit of the Setpoint runs ramp values.
        /// </summary>
        string RampUnit { get; }

        /// <summary>
        /// Gets the format pattern of the Setpoint run.
        /// </summary>
        string SetpointFormat { get; }

        /// <summary>
        /// Gets the unit of the Setpoint run.
        /// </summary>
        /// <value>
        /// The setpoint unit.
        /// </value>
        string SetpointUnit { get; }

        /// <summary>
        /// Gets the setpoint borders (RawMin, RawMax).
        /// </summary>
        /// <param name="min">The raw minimum.</param>
        /// <param name="max">The raw maximum.</param>
        void GetSetpointBorders(out double min, out double max);

        /// <summary>
        /// Gets the stop method description.
        /// </summary>
        string GetStopMethodDescription();
    }
}
