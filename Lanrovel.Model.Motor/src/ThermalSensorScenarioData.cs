using System;
using System.Collections.Generic;
using System.Linq;

#pragma warning disable 1587

namespace Lanrovel.Model.Motor
{
    /// <summary>
    /// This class holds the information that may be needed to select the thermal sensor of a motor to be used with an inverter.
    /// These are information of different kinds, such as the classification of the motor (user motor or Lanrovel motor), the type of the inverter and its abilities to control thermal sensors 
    /// and information provided by user, e. g., if a not supported thermal sensor may be represented by the user by a setting of R0 and R25.
    /// </summary>
    public class ThermalSensorScenarioData
    {
        #region Private fields

        /// <summary>
        /// Encapsulates the different thermal sensor characteristics (key) that can be derived from a user motor and the corresponding selection that may be done by the user.
        /// </summary>
        private readonly Dictionary<string, ThermalSensorSettings.ThermalSensorCharacteristic> characteristicsDerivedFromUserMotor;

        /// <summary>
        /// Encapsulates the informational text that describes the selection of a thermal sensor characteristic that may be derived from a user motor by user.
        /// </summary>
        private readonly SortedList<string, string> userMotorCharacteristicTextList;

        /// <summary>
        /// Encapsulates the answer of the inverter to the question if it provides the capability to support the selected characteristic that can be dervived from a user motor.
        /// </summary>
        private readonly Dictionary<string, bool> inverterSupportsCharacteristicsDerivedFromUserMotor;

        /// <summary>
        /// Encapsulates the characteristic identification strings (key) of thermal sensors provided by inverter and its corresponding text identification that are used by the
        /// user dialog to handle the controls that represent the corresponding parameters.
        /// </summary>
        private readonly Dictionary<string, string> parametersWithSensorCharacteristicSelection;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the motor classification
        /// </summary>
        public MotorClassification MotorClassification
        {
            // Fixed at construction, so one instance never switches between the Lanrovel and user
            // motor branches of ThermalSensorSettings.CreateThermalSensorSettings.
            get;
        }

        /// <summary>
        /// Gets or sets the identification of the supported thermal sensor of the selected motor.
        /// </summary>
        public ThermalSensor ThermalSensor
        {
            // Only the five concrete sensor values lead to a non-DoNotChange setting for a
            // Lanrovel motor; every other value falls back to DoNotChange.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the selection how to deal with the device that will be available without the thermal sensor currently existing.
        /// </summary>
        public InverterFirmwareSupportsThermalSensor InverterSupportsThermalSensor
        {
            // Starts as NotInitialized; only the value True lets a Lanrovel motor get its own
            // sensor characteristic.
            get;
            set;
        }

        /// <summary>
        /// Gets the flag if the inverter provides a specific thermal sensor characteristic.
        /// </summary>
        public bool InverterProvidesSpecificCharacteristic
        {
            // Consulted only for PT1000 and PT1000+2xPTC Lanrovel motors whose sensor the firmware
            // does not support, where it selects Specific instead of DoNotChange.
            get;
        }

        /// <summary>
        /// Gets or sets the approximated linear characteristic in case a specific thermal sensor characteristic is used
        /// </summary>
        public ThermalSensorSettings.ApproximatedLinearCharacteristic ApproximatedLinearCharacteristic
        {
            // Copied by reference into the resulting settings, so later changes to this object
            // also show up there.
            get;
            set;
        }

        /// <summary>
        /// Gets the flag to decide whether the switch for selecting a characteristic that can be derived from a user motor can be shown at all
        /// </summary>
        public bool InverterSupportsAllCharacteristicsDerivedFromUserMotor
        {
            // Every qualifier starts with false, so this stays false until each qualifier has been
            // marked supported; it can only be true without any call if the qualifier list is
            // empty, which the constructor rejects.
            get
            {
                bool result = true;
                foreach (bool support in this.inverterSupportsCharacteristicsDerivedFromUserMotor.Values)
                {
                    if (!support)
                    {
                        result = false;
                        break;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Gets or sets the context string of the selected motor
        /// </summary>
        public string MotorContext
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the "inverter-name-and-version" string that identifies the device and its hardware of the inverter for which the thermal sensor shall be used.
        /// </summary>
        public string InverterNameAndVersion
        {
            get;
        }

        /// <summary>
        /// Gets or sets the text that describes the thermal sensor of a Lanrovel motor
        /// </summary>
        public string ThermalSensorText
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the list of identification strings of thermal sensor characteristics of the inverter
        /// </summary>
        public IList<string> SensorCharacteristicQualifierList
        {
            get;
        }

        /// <summary>
        /// Gets the data read from the thermal sensor-related parameters of the motor description file
        /// </summary>
        public MotorThermalSensorDescriptionData ThermalSensorDescriptionData
        {
            get;
        }

        #endregion

        #region ThermalSensorScenarioData constructor

        /// <summary>
        /// The same qualifier list keys all four lookup tables, so every per-qualifier setter
        /// accepts exactly these strings and rejects any other.
        /// </summary>
        public ThermalSensorScenarioData(MotorClassification motorClassification, MotorThermalSensorDescriptionData thermalSensorDescriptionData, IList<string> sensorCharacteristicsQualifierList, string inverterNameAndVersion, bool inverterProvidesSpecificCharacteristic)
        {
            // A null or empty list is rejected because every per-qualifier table would otherwise
            // be empty and no setting could ever be made.
            if (sensorCharacteristicsQualifierList == null)
            {
                throw new ArgumentNullException(nameof(sensorCharacteristicsQualifierList));
            }

            if (sensorCharacteristicsQualifierList.Count == 0)
            {
                throw new ArgumentOutOfRangeException(nameof(sensorCharacteristicsQualifierList), "Parameter sensorCharacteristicsQualifierList is empty");
            }

            this.MotorClassification = motorClassification;
            this.ThermalSensorDescriptionData = thermalSensorDescriptionData;
            this.InverterSupportsThermalSensor = InverterFirmwareSupportsThermalSensor.NotInitialized;
            this.InverterProvidesSpecificCharacteristic = inverterProvidesSpecificCharacteristic;
            // All four values of -1 act as the unset state of the linear characteristic.
            this.ApproximatedLinearCharacteristic = new ThermalSensorSettings.ApproximatedLinearCharacteristic(-1, -1, -1, -1);
            this.InverterNameAndVersion = inverterNameAndVersion;
            // The list is stored by reference; later changes to it are not mirrored in the lookup
            // tables built below.
            this.SensorCharacteristicQualifierList = sensorCharacteristicsQualifierList;

            this.characteristicsDerivedFromUserMotor = new Dictionary<string, ThermalSensorSettings.ThermalSensorCharacteristic>();
            // Dictionary.Add throws ArgumentException on a duplicate qualifier, so the list must
            // hold distinct strings; a null entry throws ArgumentNullException.
            foreach (string characteristicQualifier in sensorCharacteristicsQualifierList)
            {
                this.characteristicsDerivedFromUserMotor.Add(characteristicQualifier, ThermalSensorSettings.ThermalSensorCharacteristic.DoNotChange);
            }

            this.userMotorCharacteristicTextList = new SortedList<string, string>();
            foreach (string characteristicQualifier in sensorCharacteristicsQualifierList)
            {
                this.userMotorCharacteristicTextList.Add(characteristicQualifier, string.Empty);
            }

            this.inverterSupportsCharacteristicsDerivedFromUserMotor = new Dictionary<string, bool>();
            foreach (string characteristicQualifier in sensorCharacteristicsQualifierList)
            {
                this.inverterSupportsCharacteristicsDerivedFromUserMotor.Add(characteristicQualifier, false);
            }

            this.parametersWithSensorCharacteristicSelection = new Dictionary<string, string>();
            foreach (string characteristicQualifier in sensorCharacteristicsQualifierList)
            {
                this.parametersWithSensorCharacteristicSelection.Add(characteristicQualifier, string.Empty);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the sensor characteristic of an inverter that can be derived from a user motor
        /// </summary>
        /// <param name="sensorCharacteristicQualifier">The key of the characteristic that can be selected</param>
        /// <param name="sensorCharacteristic">The selected characteristic</param>
        public void SetCharacteristicDerivedFromUserMotor(string sensorCharacteristicQualifier, ThermalSensorSettings.ThermalSensorCharacteristic sensorCharacteristic)
        {
            // Setters throw on an unknown qualifier while getters fall back to a default, so a
            // typo is caught when writing but not when reading.
            if(sensorCharacteristicQualifier == null)
            {
                throw new ArgumentNullException(nameof(sensorCharacteristicQualifier));
            }

            if(!this.characteristicsDerivedFromUserMotor.ContainsKey(sensorCharacteristicQualifier))
            {
                throw new ArgumentOutOfRangeException(nameof(sensorCharacteristicQualifier), "Unkown parameter value");
            }

            this.characteristicsDerivedFromUserMotor[sensorCharacteristicQualifier] = sensorCharacteristic;
        }

        /// <summary>
        /// Gets the sensor characteristic of an inverter that can be derived from a user motor
        /// </summary>
        /// <param name="sensorCharacteristicQualifier">The key of the characteristic that can be selected</param>
        /// <returns>The selected sensor characteristic</returns>
        public ThermalSensorSettings.ThermalSensorCharacteristic GetCharacteristicDerivedFromUserMotor(string sensorCharacteristicQualifier)
        {
            if (sensorCharacteristicQualifier == null)
            {
                throw new ArgumentNullException("sensorCharacteristicQualifier");
            }

            // An unknown qualifier yields DoNotChange, which leaves that inverter setting
            // unchanged.
            if (!this.characteristicsDerivedFromUserMotor.ContainsKey(sensorCharacteristicQualifier))
            {
                return ThermalSensorSettings.ThermalSensorCharacteristic.DoNotChange;
            }

            return this.characteristicsDerivedFromUserMotor[sensorCharacteristicQualifier];
        }

        /// <summary>
        /// Sets the text that identifies a sensor characteristic of an inverter that can be derived from a user motor
        /// </summary>
        /// <param name="sensorCharacteristicQualifier">The key of the characteristic that can be selected</param>
        /// <param name="text">The text that identifies the selected characteristic</param>
        public void SetUserMotorCharacteristicText(string sensorCharacteristicQualifier, string text)
        {
            if (sensorCharacteristicQualifier == null)
            {
                throw new ArgumentNullException("sensorCharacteristicQualifier");
            }

            // SortedList also throws on duplicate keys, so the constructor already guarantees one
            // text entry per distinct qualifier.
            if (!this.userMotorCharacteristicTextList.ContainsKey(sensorCharacteristicQualifier))
            {
                throw new ArgumentOutOfRangeException(nameof(sensorCharacteristicQualifier), "Unkown parameter value");
            }

            this.userMotorCharacteristicTextList[sensorCharacteristicQualifier] = text;
        }

        /// <summary>
        /// Gets the text that identifies a sensor characteristic of an inverter that can be derived from a user motor
        /// </summary>
        /// <param name="sensorCharacteristicQualifier">The key of the characteristic that can be selected</param>
        /// <returns>The text that identifies the selected characteristic</returns>
        public string GetUserMotorCharacteristicText(string sensorCharacteristicQualifier)
        {
            if (sensorCharacteristicQualifier == null)
            {
                throw new ArgumentNullException(nameof(sensorCharacteristicQualifier));
            }

            // Returns null for an unknown qualifier but string.Empty for a known one whose text
            // was never set.
            if (!this.userMotorCharacteristicTextList.ContainsKey(sensorCharacteristicQualifier))
            {
                return null;
            }

            return this.userMotorCharacteristicTextList[sensorCharacteristicQualifier];
        }

        /// <summary>
        /// Sets the user's answer if an inverter supports a certain characteristic that may be derived from a user motor
        /// </summary>
        /// <param name="sensorCharacteristicQualifier">The key of the characteristic that can be selected</param>
        /// <param name="supported">The inverters support status for the characteristic that can be derived from a user motor</param>
        public void SetInverterSupportForCharacteristicFromUserMotor(string sensorCharacteristicQualifier, bool supported)
        {
            if (sensorCharacteristicQualifier == null)
            {
                throw new ArgumentNullException(nameof(sensorCharacteristicQualifier));
            }

            if (!this.inverterSupportsCharacteristicsDerivedFromUserMotor.ContainsKey(sensorCharacteristicQualifier))
            {
                throw new ArgumentOutOfRangeException(nameof(sensorCharacteristicQualifier), "Unkown parameter value");
            }

            this.inverterSupportsCharacteristicsDerivedFromUserMotor[sensorCharacteristicQualifier] = supported;
        }

        /// <summary>
        /// Queries the user's answer if an inverter supports a certain characteristic that may be derived from a user motor
        /// </summary>
        /// <param name="sensorCharacteristicQualifier">The key of the characteristic that can be selected</param>
        /// <returns>true: probably supported by inverter - false: not supported for sure</returns>
        public bool InverterSupportsCharacteristicFromUserMotor(string sensorCharacteristicQualifier)
        {
            if (sensorCharacteristicQualifier == null)
            {
                throw new ArgumentNullException(nameof(sensorCharacteristicQualifier));
            }

            // An unknown qualifier counts as not supported, consistent with the false each known
            // qualifier starts with.
            if (!this.inverterSupportsCharacteristicsDerivedFromUserMotor.ContainsKey(sensorCharacteristicQualifier))
            {
                return false;
            }

            return this.inverterSupportsCharacteristicsDerivedFromUserMotor[sensorCharacteristicQualifier];
        }

        /// <summary>
        /// Sets the text that identifies a sensor characteristic of an inverter
        /// </summary>
        /// <param name="sensorCharacteristicQualifier">The key of the characteristic that can be selected</param>
        /// <param name="text">The text that identifies the selected characteristic</param>
        public void SetIndexIdTextForSensorCharacteristicParameter(string sensorCharacteristicQualifier, string text)
        {
            if (sensorCharacteristicQualifier == null)
            {
                throw new ArgumentNullException(nameof(sensorCharacteristicQualifier));
            }

            if (!this.parametersWithSensorCharacteristicSelection.ContainsKey(sensorCharacteristicQualifier))
            {
                throw new ArgumentOutOfRangeException(nameof(sensorCharacteristicQualifier), "Unkown parameter value");
            }

            this.parametersWithSensorCharacteristicSelection[sensorCharacteristicQualifier] = text;
        }

        /// <summary>
        /// Gets the text the identifies a sensor characteristic of the inverter
        /// </summary>
        /// <param name="sensorCharacteristicQualifier">The key of the characteristic that can be selected</param>
        /// <returns>The text of the selected characteristic</returns>
        public string GetIndexIdTextForSensorCharacteristicParameter(string sensorCharacteristicQualifier)
        {
            if (sensorCharacteristicQualifier == null)
            {
                throw new ArgumentNullException(nameof(sensorCharacteristicQualifier));
            }

            if (!this.parametersWithSensorCharacteristicSelection.ContainsKey(sensorCharacteristicQualifier))
            {
                // Null signals an unknown qualifier; a known qualifier with no text set returns
                // string.Empty.
                return null;
            }

            return this.parametersWithSensorCharacteristicSelection[sensorCharacteristicQualifier];
        }

        /// <summary>
        /// Gets the text that identifies a thermal sensor
        /// </summary>
        /// <param name="thermalSensor">The thermal sensor</param>
        /// <returns>The corresponding thermal sensor text</returns>
        public static string GetThermalSensorText(ThermalSensor thermalSensor)
        {
            // The returned strings must match the cases of
            // ThermalSensorSettings.GetSensorCharacteristicFromText and the Definitions constants
            // for a round trip to work.
            if (thermalSensor == ThermalSensor.Kty83110)
            {
                return "KTY83-110";
            }

            if (thermalSensor == ThermalSensor.Kty83And2XPtc)
            {
                return "KTY83+2xPTC";
            }

            if (thermalSensor == ThermalSensor.Kty84130)
            {
                return "KTY84-130";
            }

            if (thermalSensor == ThermalSensor.Pt1000)
            {
                return "PT1000";
            }

            if (thermalSensor == ThermalSensor.Pt1000And2XPtc)
            {
                return "PT1000+2xPTC";
            }

            // NotInitialized, NoSensorExists and UnknownType have no text and give null.
            return null;
        }

        #endregion
    }
}
