using Lanrovel.Model.Motor;

namespace Lanrovel.Model.Motor
{
    /// <summary>
    /// Description of the motor.
    /// </summary>
    public interface IMotorDescription
    {
        /// <summary>
        /// Gets the file name of the motor description.
        /// </summary>
        string DescriptionFileName { get; }

        /// <summary>
        /// Gets the unique name of the motor (may be qualified by the index ID).
        /// </summary>
        string MotorName { get; }

        /// <summary>
        /// Gets a value indicating whether the motor description represents a preview.
        /// </summary>
        bool IsPreview { get; }

        /// <summary>
        /// Resolves the preview.
        /// </summary>
        void ResolvePreview();

        /// <summary>
        /// Gets the motor identification number of the motor description.
        /// </summary>
        int LanrovelMotorIdC86
        {
            // Identifies the motor by number, alongside MotorName, which may carry the index ID.
            get;
        }

        /// <summary>
        /// Gives access to the parsed description document of this motor.
        /// </summary>
        DorsaVo.LXD Lxd { get; }

        /// <summary>
        /// Gives the motor-specific part of the parsed description document.
        /// </summary>
        DorsaVo.LXDMotor LxdMotor { get; }
    }
}
