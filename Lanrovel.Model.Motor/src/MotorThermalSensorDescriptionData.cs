namespace Lanrovel.Model.Motor
{
    /// <summary>
    /// This class encapsulates the information of a motor description that is necessary to determine the current status of
    /// a motor with reference to thermal sensors.
    /// </summary>
    public class MotorThermalSensorDescriptionData
    {
        /// <summary>
        /// Gets or sets the string that identifies the supported thermal Sensor
        /// </summary>
        public string ThermalSensor
        {
            // The value is kept as read from the description file; nothing in this class checks it
            // against the known sensor strings in Definitions.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the string that identifies the Thermal sensor of devices whose thermal sensor is replaced by a newer model.
        /// </summary>
        public string ThermalSensorOld
        {
            // May hold Definitions.ThermalSensorOldWillNotBeReplaced instead of a sensor name, so
            // callers must not assume a known sensor string here.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the string that identifies how a device behaves without an existing thermal sensor
        /// </summary>
        public string AvailableWithoutThermalSensor
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the string that is used to identify different kinds of motors in the motor description file that may also have different thermal sensors.
        /// </summary>
        public string Kennung { get; set; }
    }
}
