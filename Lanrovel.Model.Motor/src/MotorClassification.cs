namespace Lanrovel.Model.Motor
{
    /// <summary>
    /// Distinguishes between Lanrovel standard motors and user motors.
    /// </summary>
    public enum MotorClassification
    {
        /// <summary>
        /// Represents the initial case that the information has not been initialized.
        /// </summary>
        NotInitialized = 0,

        /// <summary>
        /// Represents the case that the user has selected a Lanrovel motor.
        /// </summary>
        LanrovelMotor = 1,

        /// <summary>
        /// Represents the case that the user has selected a user motor.
        /// </summary>
        UserMotor = 2,

        /// <summary>The name the preset-values wizard uses for a Lanrovel motor.</summary>
        Lanrovel = LanrovelMotor,

        /// <summary>
        /// An AC motor without a catalogue classification.
        /// </summary>
        AC = 3,

        /// <summary>
        /// The 8400 thermal-sensor commissioning's motor kinds.
        /// </summary>
        Asynchronous = 4,
        Synchronous = 5,

        /// <summary>The 9400 thermal-sensor commissioning's name for a motor classified as a Lanrovel motor.</summary>
        Classified = LanrovelMotor,

        /// <summary>The 9400 thermal-sensor commissioning's name for a motor not classified yet.</summary>
        NotClassified = NotInitialized,

        /// <summary>The i900 motor selection's name for a motor of the catalogue.</summary>
        KnownMotor = LanrovelMotor
    }
}
