namespace Lanrovel.Model.Motor
{
    /// <summary>
    /// Specifies the thermal sensor kinds available in Lanrovel's motor universe
    /// </summary>
    public enum ThermalSensor
    {
        /// <summary>
        /// Default initial state before assignment
        /// </summary>
        NotInitialized = 0,

        /// <summary>
        /// Motor is delivered w/o thermal sensor.
        /// </summary>
        NoSensorExists,

        /// <summary>
        /// Motor is delivered with or is prepared for the installation of a KTY83-110 thermal sensor.
        /// </summary>
        Kty83110,

        /// <summary>
        /// Motor is delivered with or is prepared for the installation of a KTY83+2xPTC compound thermal sensor.
        /// </summary>
        Kty83And2XPtc,

        /// <summary>
        /// Motor is delivered with or is prepared for the installation of a KTY84-130 thermal sensor.
        /// </summary>
        Kty84130,

        /// <summary>
        /// Motor is delivered with or is prepared for the installation of a PT1000 thermal sensor.
        /// </summary>
        Pt1000,

        /// <summary>
        /// Motor is delivered with or is prepared for the installation of a PT1000+2xPTC compound thermal sensor.
        /// </summary>
        Pt1000And2XPtc,

        /// <summary>
        /// Motor is delivered with or is prepared for the installation of a sensor identified by a code not yet known.
        /// </summary>
        UnknownType,

        /// <summary>A sensor name that is not known.</summary>
        UndefinedSensor,

        /// <summary>The names the thermal sensor commissioning uses for the sensors above.</summary>
        NoSensor = NoSensorExists,

        UnknownKindOfSensor = UnknownType,

        Kty83_110 = Kty83110,

        Kty83And2Ptc = Kty83And2XPtc,

        Kty84_130 = Kty84130,

        Pt1000And2Ptc = Pt1000And2XPtc,

        /// <summary>The name the preset-values wizard uses for a sensor the tools do not know.</summary>
        Unknown = UndefinedSensor,

        /// <summary>The i900 motor selection's names for the sensors above.</summary>
        PT1000 = Pt1000,

        PT1000And2xPTC = Pt1000And2XPtc,

        NotKnown = UnknownType,
    }
}
