using System;
using System.Collections.Generic;

namespace Lanrovel.Model.Motor
{
    /// <summary>
    /// This class encapsulates the settings that will be provided to the inverter 
    /// </summary>
    public class ThermalSensorSettings
    {
        #region Private fields

        /// <summary>
        /// Collects data that adress the different categories of thermal sensors and their settings 
        /// </summary>
        private readonly SortedList<string, ThermalSensorCharacteristic> sensorCharacteristics;

        /// <summary>
        /// Holds the approximated linear characteristic in case a specific characteristic is used
        /// </summary>
        private ApproximatedLinearCharacteristic specificCharacteristic = new ApproximatedLinearCharacteristic(-1, -1, -1, -1);

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the approximated linear characteristic in case a specific characteristic is used
        /// </summary>
        public ApproximatedLinearCharacteristic SpecificCharacteristic
        {
            // Returns the stored instance itself, not a copy, so changes made through it affect
            // these settings.
            get
            {
                return this.specificCharacteristic;
            }

            set
            {
                this.specificCharacteristic = value;
            }
        }

        /// <summary>
        /// Gets the full data on the thermal sensor scenario related to the selected motor description
        /// </summary>
        public ThermalSensorScenarioData ThermalSensorScenarioData
        {
            // Set only by CreateThermalSensorSettings; instances built directly with the
            // constructor leave it null.
            get;
            private set;
        }

        #endregion

        #region ThermalSensorSettings constructor

        /// <summary>
        /// Constructor of ThermalSensorSettings
        /// </summary>
        /// <param name="sensorCharacteristicsQualifierList">
        /// The list of qualifier strings describing thermal sensors the inverter can be set for
        /// </param>
        public ThermalSensorSettings(IList<string> sensorCharacteristicsQualifierList)
        {
            // Same rules as the scenario data constructor: a non-empty list of distinct, non-null
            // qualifiers, each starting as DoNotChange.
            if (sensorCharacteristicsQualifierList == null)
            {
                throw new ArgumentNullException(nameof(sensorCharacteristicsQualifierList));
            }

            if (sensorCharacteristicsQualifierList.Count == 0)
            {
                throw new ArgumentOutOfRangeException(nameof(sensorCharacteristicsQualifierList), "Parameter sensorCharacteristicsQualifierList is empty");
            }

            this.sensorCharacteristics = new SortedList<string, ThermalSensorCharacteristic>();

            foreach (string qualifier in sensorCharacteristicsQualifierList)
            {
                // All thermal sensor settings are initialized with ThermalSensorCharacteristic.DoNotChange.
                this.sensorCharacteristics.Add(qualifier, ThermalSensorCharacteristic.DoNotChange);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Converts the displayable text into the thermal sensor characteristic ID
        /// </summary>
        public static ThermalSensorCharacteristic GetSensorCharacteristicFromText(string characteristicText)
        {
            // Matching is exact and case-sensitive; any other text, including null, maps to
            // DoNotChange. Specific has no text form.
            switch (characteristicText)
            {
                case "KTY83-110":
                    return ThermalSensorCharacteristic.Kty83110;
                    
                case "KTY83+2xPTC":
                    return ThermalSensorCharacteristic.Kty83And2XPtc;

                case "KTY84-130":
                    return ThermalSensorCharacteristic.Kty84130;

                case "PT1000":
                    return ThermalSensorCharacteristic.Pt1000;

                case "PT1000+2xPTC":
                    return ThermalSensorCharacteristic.Pt1000And2XPtc;

                default:
                    return ThermalSensorCharacteristic.DoNotChange;
            }
        }

        /// <summary>
        /// Converts the binary thermal sensor characteristic ID into a character string
        /// </summary>
        /// <param name="thermalSensorCharacteristic">Handle to the ID</param>
        public static string GetSensorStringValueFromCharacteristic(ThermalSensorCharacteristic thermalSensorCharacteristic)
        {
            // DoNotChange and Specific map to string.Empty, so converting back with
            // GetSensorCharacteristicFromText gives DoNotChange for both.
            switch (thermalSensorCharacteristic)
            {
                case ThermalSensorCharacteristic.Kty83110:
                    return "KTY83-110";

                case ThermalSensorCharacteristic.Kty83And2XPtc:
                    return "KTY83+2xPTC";

                case ThermalSensorCharacteristic.Kty84130:
                    return "KTY84-130";

                case ThermalSensorCharacteristic.Pt1000:
                    return "PT1000";

                case ThermalSensorCharacteristic.Pt1000And2XPtc:
                    return "PT1000+2xPTC";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Check if the string handled in argument defines an expected thermal sensor identification
        /// </summary>
        /// <param name="candidate">The string to be verified</param>
        /// <returns>true: candidate represents a known thermal sensor - false: other strings</returns>
        public static bool IsKnownSensor(string candidate)
        {
            // A null candidate throws NullReferenceException because Equals is called on it; the
            // comparison is ordinal and case-sensitive.
            if (candidate.Equals("KTY83-110") || candidate.Equals("KTY83+2xPTC") || candidate.Equals("KTY84-130") || candidate.Equals("PT1000")|| candidate.Equals("PT1000+2xPTC"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the sensor characteristic setting that had been previously specified for a single sensor characteristic parameter
        /// </summary>
        /// <param name="sensorCharacteristicQualifier">A single sensor characteristic qualifier of a datset with settings</param>
        /// <returns>The setting of the sensor characteristic</returns>
        public ThermalSensorCharacteristic GetSensorCharacteristic(string sensorCharacteristicQualifier)
        {
            // A null qualifier throws ArgumentNullException from the SortedList; an unknown one
            // gives DoNotChange.
            if (!this.sensorCharacteristics.ContainsKey(sensorCharacteristicQualifier))
            {
                return ThermalSensorCharacteristic.DoNotChange;
            }

            return this.sensorCharacteristics[sensorCharacteristicQualifier];
        }

        /// <summary>
        /// Specify a sensor characteristic setting for a single sensor characteristic parameter
        /// </summary>
        /// <param name="sensorCharacteristicQualifier">A single sensor characteristic qualifier of a datset with settings</param>
        /// <param name="sensorCharacteristic">The setting of the sensor characteristic</param>
        public void SetSensorCharacteristic(string sensorCharacteristicQualifier, ThermalSensorCharacteristic sensorCharacteristic)
        {
            // Unlike the getter, an unknown qualifier throws here, so only qualifiers passed to
            // the constructor can be set.
            if (!this.sensorCharacteristics.ContainsKey(sensorCharacteristicQualifier))
            {
                throw new ArgumentOutOfRangeException(nameof(sensorCharacteristicQualifier), string.Format("Sensor characteristic qualifier '{0}' is not supported.", sensorCharacteristicQualifier));
            }

            this.sensorCharacteristics[sensorCharacteristicQualifier] = sensorCharacteristic;
        }

        /// <summary>
        /// Specify a sensor characteristic setting valid for all sensor characteristic parameters
        /// </summary>
        /// <param name="sensorCharacteristic">The setting of the sensor characteristic</param>
        public void SetAllSensorCharacteristics(ThermalSensorCharacteristic sensorCharacteristic)
        {
            // The keys are copied first because assigning through the indexer while enumerating a
            // SortedList's Keys invalidates the enumerator.
            List<string> keys = new List<string>();
            foreach (string key in this.sensorCharacteristics.Keys)
            {
                keys.Add(key);
            }

            foreach (string key in keys)
            {
                this.sensorCharacteristics[key] = sensorCharacteristic;
            }
        }

        /// <summary>
        /// Creates the thermal sensor settings that result from the given thermal sensor scenario data.
        /// </summary>
        /// <param name="thermalSensorScenarioData">
        /// The given thermal sensor scenario parameters.
        /// </param>
        /// <returns>
        /// The thermal sensor settings, or null if no scenario data is given.
        /// </returns>
        public static ThermalSensorSettings CreateThermalSensorSettings(ThermalSensorScenarioData thermalSensorScenarioData)
        {
            // A null scenario gives null rather than an exception, so callers must check the
            // result.
            if (thermalSensorScenarioData == null)
            {
                return null;
            }
            // New instance of the thermalsensorsettings
            ThermalSensorSettings thermalSensorSettings = new ThermalSensorSettings(thermalSensorScenarioData.SensorCharacteristicQualifierList);

            // Member reference to thermalsensorscenariodata
            thermalSensorSettings.ThermalSensorScenarioData = thermalSensorScenarioData;

            #region Lanrovel Motor
            // For a Lanrovel motor every parameter gets the same characteristic; a sensor the
            // firmware does not support, including the Unknown and NotInitialized answers, leaves
            // the inverter unchanged.
            if (thermalSensorScenarioData.MotorClassification == MotorClassification.LanrovelMotor)
            {
                if (thermalSensorScenarioData.ThermalSensor == ThermalSensor.Kty83110)
                {
                    // Predefined default characteristic of KTY83_110 selected
                    if (thermalSensorScenarioData.InverterSupportsThermalSensor == InverterFirmwareSupportsThermalSensor.True)
                    {
                        thermalSensorSettings.SetAllSensorCharacteristics(ThermalSensorCharacteristic.Kty83110);
                    }
                    else
                    {
                        thermalSensorSettings.SetAllSensorCharacteristics(ThermalSensorCharacteristic.DoNotChange);
                    }
                }
                else if (thermalSensorScenarioData.ThermalSensor == ThermalSensor.Kty83And2XPtc)
                {
                    if (thermalSensorScenarioData.InverterSupportsThermalSensor == InverterFirmwareSupportsThermalSensor.True)
                    {
                        thermalSensorSettings.SetAllSensorCharacteristics(ThermalSensorCharacteristic.Kty83And2XPtc);
                    }
                    else
                    {
                        thermalSensorSettings.SetAllSensorCharacteristics(ThermalSensorCharacteristic.DoNotChange);
                    }
                }
                else if (thermalSensorScenarioData.ThermalSensor == ThermalSensor.Kty84130)
                {
                    if (thermalSensorScenarioData.InverterSupportsThermalSensor == InverterFirmwareSupportsThermalSensor.True)
                    {
                        thermalSensorSettings.SetAllSensorCharacteristics(ThermalSensorCharacteristic.Kty84130);
                    }
                    else
                    {
                        thermalSensorSettings.SetAllSensorCharacteristics(ThermalSensorCharacteristic.DoNotChange);
                    }
                }
                else if (thermalSensorScenarioData.ThermalSensor == ThermalSensor.Pt1000)
                {
                    if (thermalSensorScenarioData.InverterSupportsThermalSensor == InverterFirmwareSupportsThermalSensor.True)
                    {
                        thermalSensorSettings.SetAllSensorCharacteristics(ThermalSensorCharacteristic.Pt1000);
                    }
                    else if (thermalSensorScenarioData.InverterProvidesSpecificCharacteristic)
                    {
                        thermalSensorSettings.SetAllSensorCharacteristics(ThermalSensorCharacteristic.Specific);
                    }
                    else
                    {
                        thermalSensorSettings.SetAllSensorCharacteristics(ThermalSensorCharacteristic.DoNotChange);
                    }
                }
                else if (thermalSensorScenarioData.ThermalSensor == ThermalSensor.Pt1000And2XPtc)
                {
                    if (thermalSensorScenarioData.InverterSupportsThermalSensor == InverterFirmwareSupportsThermalSensor.True)
                    {
                        thermalSensorSettings.SetAllSensorCharacteristics(ThermalSensorCharacteristic.Pt1000And2XPtc);
                    }
                    else if (thermalSensorScenarioData.InverterProvidesSpecificCharacteristic)
                    {
                        thermalSensorSettings.SetAllSensorCharacteristics(ThermalSensorCharacteristic.Specific);
                    }
                    else
                    {
                        thermalSensorSettings.SetAllSensorCharacteristics(ThermalSensorCharacteristic.DoNotChange);
                    }
                }
                else
                {
                    thermalSensorSettings.SetAllSensorCharacteristics(ThermalSensorCharacteristic.DoNotChange);
                }
            }
            #endregion
            #region User Motor
            else if (thermalSensorScenarioData.MotorClassification == MotorClassification.UserMotor)
            {
                // Everything is reset first so that, unless the inverter supports every derived
                // characteristic, no parameter is changed at all.
                thermalSensorSettings.SetAllSensorCharacteristics(ThermalSensorCharacteristic.DoNotChange);
                if (thermalSensorScenarioData.InverterSupportsAllCharacteristicsDerivedFromUserMotor)
                {
                    foreach (string characteristicQualifier in thermalSensorScenarioData.SensorCharacteristicQualifierList)
                    {
                        // Each parameter takes its own user choice, which is DoNotChange for any
                        // parameter the user did not set.
                        ThermalSensorCharacteristic selectedCharacteristicDerivedFromUserMotor = thermalSensorScenarioData.GetCharacteristicDerivedFromUserMotor(characteristicQualifier);
                        thermalSensorSettings.SetSensorCharacteristic(characteristicQualifier, selectedCharacteristicDerivedFromUserMotor);
                    }
                }
            }
            #endregion
            #region Not Initialized yet
            else
            {
                // A NotInitialized classification never changes the inverter's thermal sensor
                // setting.
                thermalSensorSettings.SetAllSensorCharacteristics(ThermalSensorCharacteristic.DoNotChange);
            }
            #endregion
            // Copied for every motor kind, even when no parameter was set to Specific; it is the
            // same instance the scenario holds.
            thermalSensorSettings.SpecificCharacteristic = thermalSensorScenarioData.ApproximatedLinearCharacteristic;
            return thermalSensorSettings;
        }

        /// <summary>
        /// This class encapsulates the temperature/resistance combination of an interface value that is used for a linear interpolation of a thermal characteristic of the inverter.
        /// </summary>
        public class InterpolationPoint
        {
            /// <summary>
            /// Value of the temperature for the temperature/resistance combination
            /// </summary>
            public int Temperature
            {
                get
                {
                    return this.temperature;
                }
                set
                {
                    this.temperature = value;
                }
            }

            /// <summary>
            /// Value of the resistance for the resistance/temperature combination in Ohm
            /// </summary>
            public int Resistance
            {
                get
                {
                    return this.resistance;
                }
                set
                {
                    this.resistance = value;
                }
            }

            /// <summary>
            /// Both fields start at -1, the unset value also used by the default
            /// ApproximatedLinearCharacteristic.
            /// </summary>
            private int temperature = -1;
            private int resistance = -1;
        }

        /// <summary>
        /// This class encapsulates the two points of interpolation that describe the shape of an approximated characteristic.
        /// </summary>
        public class ApproximatedLinearCharacteristic
        {
            /// <summary>
            /// Gets the first of type resistance/temperature combination that is used for the linear interpolation of a thermal characteristic of the inverter
            /// </summary>
            public InterpolationPoint InterpolationPoint1
            {
                get;
            }

            /// <summary>
            /// Gets the second of type resistance/temperature combination that is used for the linear interpolation of a thermal characteristic of the inverter
            /// </summary>
            public InterpolationPoint InterpolationPoint2
            {
                get;
            }

            /// <summary>
            /// Constructor of ApproximatedLinearCharacteristic
            /// </summary>
            /// <param name="interpolationPoint1Temperature">Value of the temperature for the first temperature/resistance combination</param>
            /// <param name="interpolationPoint1Resistance">Value of the resistance for the first temperature/resistance combination</param>
            /// <param name="interpolationPoint2Temperature">Value of the temperature for the second temperature/resistance combination</param>
            /// <param name="interpolationPoint2Resistance">Value of the resistance for the second temperature/resistance combination</param>
            public ApproximatedLinearCharacteristic(int interpolationPoint1Temperature, int interpolationPoint1Resistance, int interpolationPoint2Temperature, int interpolationPoint2Resistance)
            {
                // Both points are always created, so the properties are never null; the values are
                // stored unchecked and may be -1 or equal to each other.
                this.InterpolationPoint1 = new InterpolationPoint();
                this.InterpolationPoint2 = new InterpolationPoint();
                this.InterpolationPoint1.Temperature = interpolationPoint1Temperature;
                this.InterpolationPoint1.Resistance = interpolationPoint1Resistance;
                this.InterpolationPoint2.Temperature = interpolationPoint2Temperature;
                this.InterpolationPoint2.Resistance = interpolationPoint2Resistance;
            }
        }

        /// <summary>
        /// The selectable thermal sensor characteristics represent the named options of an inverter to specify a thermal sensor characteristic for a motor.
        /// The selectable characteristics are also available as text strings.
        /// </summary>
        public enum ThermalSensorCharacteristic
        {
            /// <summary>
            /// Represents the option that the thermal sensor of the motor should not be changed.
            /// </summary>
            DoNotChange = 0,

            /// <summary>
            /// Represents the option that the thermal sensor characteristic is changed to KTY83-110.
            /// </summary>
            Kty83110 = 1,

            /// <summary>
            /// Represents the option that the thermal sensor characteristic is changed to KTY83+2xPTC.
            /// </summary>
            Kty83And2XPtc = 2,

            /// <summary>
            /// Represents the option that the thermal sensor characteristic is changed to KTY84-130.
            /// </summary>
            Kty84130 = 3,

            /// <summary>
            /// Represents the option that the thermal sensor characteristic is changed to PT1000.
            /// </summary>
            Pt1000 = 4,

            /// <summary>
            /// Represents the option that the thermal sensor characteristic is changed to PT1000+2xPTC
            /// </summary>
            Pt1000And2XPtc = 5,

            /// <summary>
            /// Represents the option that the thermal sensor characteristic is changed to a specific approximated linear characteristic.
            /// </summary>
            Specific = 6,

            /// <summary>
            /// Represents the option that the PT1000+2xPTC sensor is evaluated through its 2xPTC part only.
            /// </summary>
            Type2xPtc = 7,

            /// <summary>The preset-values wizard's name for the approximated PT1000 characteristic.</summary>
            Pt1000Approximated = Specific,

            /// <summary>
            /// Pt2000 sensor.
            /// </summary>
            Pt2000 = 8,

            /// <summary>
            /// A characteristic interpolated linearly between two points.
            /// </summary>
            LinearInterpolation = 9,

            KTY84 = Kty84130,

            Pseudo2Ptc = Type2xPtc,

            None = DoNotChange,

            /// <summary>
            /// The 8400 characteristics (C1190): no characteristic chosen, no sensor, NTC 4.7 kOhm,
            /// thyristor sensors for 160 and 110 degrees C, PTC 155 degrees C.
            /// </summary>
            Undefined = DoNotChange,
            NoSensor = 10,
            NTC4k7 = 11,
            ThyristorSensorWith160C = 12,
            PTC155C = 13,
            ThyristorSensor110C = 14,

            /// <summary>The 9400 thermal-sensor commissioning's name for no characteristic to write.</summary>
            NotDefined = DoNotChange,

            /// <summary>The 9400's KTY84 characteristic.</summary>
            Kty84 = Kty84130,

            /// <summary>The 9400's PTC characteristic switching at 125 degrees.</summary>
            Ptc125 = 15,

            /// <summary>The 9400's PTC characteristic switching at 165 degrees.</summary>
            Pttc165 = 16,

            /// <summary>The 9400's NTC characteristic switching at 227 degrees.</summary>
            Ntc227 = 17,

            /// <summary>The i900 motor selection's names: the PT1000+2xPTC sensor through its 2xPTC part, or as PT1000.</summary>
            PTC = Type2xPtc,
            PT1000 = Pt1000
        }
        #endregion
    }
}
