namespace Lanrovel.ParameterDialogs.Devicei900.Basic.IoTerminals
{
    /// <summary>
    /// The analog inputs of the device.
    /// </summary>
    public enum AnalogIn
    {
        /// <summary>
        /// None analog input.
        /// </summary>
        None,
        /// <summary>
        /// Analog input AIn1.
        /// </summary>
        AIn = 2,
        // The i900 I/O diagnosis form's name.
        Ain1 = AIn,
    }

    /// <summary>
    /// The digital inputs of the device.
    /// </summary>
    public enum DigitalIn
    {
        /// <summary>
        /// None digital input.
        /// </summary>
        None,
        /// <summary>
        /// Digital input DigIn1.
        /// </summary>
        DigIn1 = 2,
        /// <summary>
        /// Digital input DigIn2.
        /// </summary>
        DigIn2,
        /// <summary>
        /// Digital input DigIn3.
        /// </summary>
        DigIn3,
        /// <summary>
        /// Digital input DigIn4.
        /// </summary>
        DigIn4,
        // The i900 I/O diagnosis form's names.
        Di1 = DigIn1,
        Di2 = DigIn2,
        Di3 = DigIn3,
        Di4 = DigIn4,
    }
}
