namespace Lanrovel.Model.Motor
{
    /// <summary>
    /// Miscellanous definitions to be used with a motor description
    /// </summary>
    public static class Definitions
    {
        #region Constants

        /// <summary>
        /// Defines the name of the XML parameter in the motor description XML file that 
        /// specifies the description of the thermal sensor for which the motor was optimized.
        /// </summary>
        public const string ThermalSensorAccessKey = "ThermalSensor";

        /// <summary>
        /// Defines the name of the XML parameter in the motor description XML file that 
        /// specifies the description of the thermal sensor which is replaced by a newer/compatible device.
        /// </summary>
        public const string ThermalSensorOldAccessKey = "ThermalSensorOld";

        /// <summary>
        /// Defines the identification text of the qualifier string for which it is meant that the thermal sensor is not replaced at all.
        /// </summary>
        public const string ThermalSensorOldWillNotBeReplaced = "wird nicht umgestellt";

        /// <summary>
        /// Defines the name of the XML parameter in the motor description XML file that 
        /// specifies if a motor or context shall be selectable or not if a thermal sensor does not exist.
        /// </summary>
        public const string AvailableWithoutThermalSensorAccessKey = "AvailableWithoutThermalSensor";

        /// <summary>
        /// Defines the string that identifies a certain thermal sensor type 
        /// </summary>
        public const string ThermalSensorValuePt1000 = "PT1000";

        /// <summary>
        /// Defines the string that identifies a certain thermal sensor type 
        /// </summary>
        public const string ThermalSensorValuePt1000And2XPtc = "PT1000+2xPTC";

        /// <summary>
        /// Defines the string that identifies a certain thermal sensor type 
        /// </summary>
        public const string ThermalSensorValueKty83110 = "KTY83-110";

        /// <summary>
        /// Defines the string that identifies a certain thermal sensor type 
        /// </summary>
        public const string ThermalSensorValueKty83And2XPtc = "KTY83+2xPTC";

        /// <summary>
        /// Defines the string that identifies a certain thermal sensor type 
        /// </summary>
        public const string ThermalSensorValueKty84130 = "KTY84-130";

        /// <summary>
        /// Defines the name of the attribute in the motor description XML file that 
        /// specifies the kind of sales code, motor universe, etc.
        /// </summary>
        public const string KennungAccessKey = "Kennung";

        /// <summary>
        /// Defines the text to make visible that no thermal sensor exists
        /// </summary>
        public const string NoSensorExists = "No thermal sensor exists";

        /// <summary>
        /// Defines the text to make visible that no thermal sensor parameterization takes place
        /// </summary>
        public const string NoThermalSensorParameterization = "No thermal sensor parameterization";

        #endregion
    }
}
