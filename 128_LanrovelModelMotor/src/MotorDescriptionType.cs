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
        UserMotorDescription
    }
}
