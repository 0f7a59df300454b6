using System.Collections.Generic;
using Lanrovel.Engineering;

#pragma warning disable 1587

namespace Lanrovel.Model.Motor
{
    /// <summary>
    /// Arranges motor objects for propagation to the motor configuration in the GUI
    /// </summary>
    public interface ISelectableMotor
    {
        /// <summary>
        /// Gets or sets the MotorDescriptionIndexEntry describing the actually selected motor
        /// </summary>
        IMotorDescriptionIndexEntry MotorDescriptionIndexEntry
        {
            // The selected index entry, whose MotorDescriptionType tells Lanrovel motors and user
            // motors apart.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the motor's data that contain the information referring to thermal sensors
        /// </summary>
        MotorThermalSensorDescriptionData ThermalSensorDescriptionData
        {
            get;
            set;
        }

        /// <summary>
        /// Indicates whether a thermal sensor characteristic should be selected by user.
        /// </summary>
        bool UserHasToSelectThermalSensor
        {
            // Read-only, so the value is derived by the implementation from the motor data rather
            // than set by callers.
            get;
        }

        /// <summary>
        /// Gets the table to be used to select the thermal sensor.
        /// </summary>
        IList<string> ThermalSensorOptions
        {
            // The entries offered when the user has to choose a sensor; SensorToBeUsed holds the
            // chosen one.
            get;
        }

        /// <summary>
        /// Gets or sets the thermal sensor to be selected
        /// </summary>
        string SensorToBeUsed
        {
            get;
            set;
        }
    }
}
