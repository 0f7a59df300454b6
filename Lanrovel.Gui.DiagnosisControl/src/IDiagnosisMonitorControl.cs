namespace Lanrovel.Gui.DiagnosisControl
{
    using System.Windows.Forms;

    using Lanrovel.Model.Device;

    /// <summary>
    /// Represents a generic diagnosis monitor control.
    /// </summary>
    public interface IDiagnosisMonitorControl
    {
        /// <summary>
        /// Initialize and connect the diagnosis control with a device.
        /// </summary>
        /// <param name="device">Device to get diagnosis data.</param>
        void Initialize(IDevice device);

        /// <summary>
        /// Gets the diagnosis control.
        /// </summary>
        /// <value>The diagnosis control.</value>
        Control DiagnosisMonitorControl { get; }

        /// <summary>
        /// Adds all required event handlers.
        /// </summary>
        void StartControl();

        /// <summary>
        /// Removes all established event handlers.
        /// </summary>
        void StopControl();
    }
}
