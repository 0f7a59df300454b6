using Lanrovel.Engineering;
using Lanrovel.Model.Motor;
using Lanrovel.Services.Motor;

namespace Lanrovel.Implementations.Motor
{
    /// <summary>
    /// Description of a selectable motor.
    /// </summary>
    [System.CLSCompliant(false)]
    public class SelectableMotor : ISelectableMotor
    {
        #region Public Properties

        /// <summary>
        /// Gets the type of the motor description.
        /// </summary>
        public IMotorDescriptionIndexEntry MotorDescriptionIndexEntry { get; set; }

        /// <summary>
        /// Gets the description of the thermal sensor related to the motor.
        /// </summary>
        public MotorThermalSensorDescriptionData ThermalSensorDescriptionData { get; set; }

        /// <summary>
        /// Gets a value indicating whether the user has to select a thermal sensor.
        /// </summary>
        public bool UserHasToSelectThermalSensor
        {
            // This is read on every access and is not cached, so each read resolves the service
            // again and re-reads the database items.
            get
            {
                // Drive-based motor descriptions never ask for a sensor choice. A null
                // MotorDescriptionIndexEntry throws here.
                if (MotorDescriptionIndexEntry.MotorDescriptionType == MotorDescriptionType.DriveBased)
                {
                    return false;
                }

                //// find MotorThermalSensorCommissioningService service
                Services.Motor.IMotorThermalSensorCommissioningService service = SystemManager.GetService<IMotorThermalSensorCommissioningService>();

                // Without a registered service, no choice is offered rather than failing.
                if (service == null)
                {
                    return false;
                }

                return service.UserHasToSelectThermalSensor(MotorDescriptionIndexEntry);
            }
        }

        /// <summary>
        /// Gets the thermal sensor options.
        /// </summary>
        public System.Collections.Generic.IList<string> ThermalSensorOptions
        {
            // Unlike UserHasToSelectThermalSensor, this getter has no drive-based exception, so
            // options are returned for those motors too.
            get
            {
                //// find MotorThermalSensorCommissioningService service
                Services.Motor.IMotorThermalSensorCommissioningService service = SystemManager.GetService<IMotorThermalSensorCommissioningService>();

                if (service == null)
                {
                    return null;
                }

                // May be null, both when the service is missing and when the motor has no sensor
                // entry.
                return service.ThermalSensorOptions(MotorDescriptionIndexEntry);
            }
        }

        /// <summary>
        /// Gets the used sensor.
        /// </summary>
        public string SensorToBeUsed { get; set; }

        #endregion
    }
}
