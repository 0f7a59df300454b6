namespace Lanrovel.Model.Motor
{
    /// <summary>
    /// Kind of a motor description.
    /// </summary>
    public enum MotorDescriptionType
    {
        /// <summary>
        /// Description of a Lanrovel motor.
        /// </summary>
        LanrovelMotorDescription,
        /// <summary>
        /// Description of a user motor.
        /// </summary>
        UserMotorDescription,

        /// <summary>Motor descriptions that the drive itself holds.</summary>
        DriveBased,

        /// <summary>The names the motor description manager and the wizards use for the two kinds above.</summary>
        Driven = LanrovelMotorDescription,

        StandardMotor = LanrovelMotorDescription,

        User = UserMotorDescription,

        UserMotor = UserMotorDescription,

        /// <summary>The i900 motor selection's name for a user motor.</summary>
        NonLanrovelMotor = UserMotorDescription,
    }
}
