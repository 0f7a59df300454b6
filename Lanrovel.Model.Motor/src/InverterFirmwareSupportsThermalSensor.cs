namespace Lanrovel.Model.Motor
{
    /// <summary>
    /// Options for answering the question if the inverter supports the selected thermal sensor.
    /// </summary>
    public enum InverterFirmwareSupportsThermalSensor
    {
        /// <summary>
        /// Represents the default case that the environment that represents the thermal sensor might not yet be initialized.
        /// </summary>
        NotInitialized = 0,

        /// <summary>
        /// Represents the case that the inverter supports the thermal sensor.
        /// </summary>
        True,

        /// <summary>
        /// Represents the case that the inverter doesn't support the thermal sensor.
        /// </summary>
        False,

        /// <summary>
        /// Represents the case that it's unknown if the inverter supports the thermal sensor.
        /// </summary>
        Unknown,

        /// <summary>The name the preset-values wizard uses: the inverter has no predefined characteristic for the sensor.</summary>
        NoSpecificCharacteristic = False,

        /// <summary>The i900 motor selection's name for <see cref="True"/>.</summary>
        Yes = True
    }
}
