using System;

namespace Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts
{
    /// <summary>
    /// Contains event information about changing IsRunning state.
    /// </summary>
    public class IsRunningChangedEventArguments : EventArgs
    {
        /// <summary>
        /// The axis
        /// </summary>
        public readonly AxisInfo Axis;

        /// <summary>
        /// The IsRunning value
        /// </summary>
        public readonly bool IsRunning;

        /// <summary>
        /// Initializes a new instance of the <see cref="IsRunningChangedEventArguments" /> class.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="isRunning">if set to <c>true</c> [is running].</param>
        public IsRunningChangedEventArguments(AxisInfo axis, bool isRunning)
        {
            // Both fields are readonly, so handlers see the state captured when the event was
            // raised; the axis reference is stored as passed and may be null.
            this.IsRunning = isRunning;
            this.Axis = axis;
        }
    }
}
