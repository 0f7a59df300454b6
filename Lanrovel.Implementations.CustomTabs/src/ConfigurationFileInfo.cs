using Lanrovel.Model.CustomTabs;

namespace Lanrovel.Implementations.CustomTabs
{
    /// <summary>
    /// Contains the device information that has parsed from xml configuration file.
    /// </summary>
    internal class ConfigurationFileInfo
    {
        #region Properties

        /// <summary>
        /// Identifies the device type, version and tab number that a parsed configuration file
        /// applies to.
        /// </summary>
        public string DeviceType { get; set; }

        public CustomVersion DeviceVersion { get; set; }

        public string TabName { get; set; }

        public int TabNumber { get; set; }

        public int FileVersion { get; set; }

        public string FilePath { get; set; }

        #endregion
    
        #region Public Methods
        
        /// <summary>
        /// Compares the elements of the object list on basis of their TabNumber parameter.
        /// </summary>
        /// <param name="parameter1">Object to be compared.</param>
        /// <param name="parameter2">Second object to be compared.</param>
        /// <returns>A signed integer that is less than zero if parameter1 comes before parameter2, 
        /// zero if they are equal, and greater than zero otherwise.</returns>
        public static int CompareOnTabNumber(ConfigurationFileInfo parameter1, ConfigurationFileInfo parameter2)
        {
            // Orders ascending by TabNumber. Both arguments must be non-null; equal tab numbers
            // compare as zero, so their order after a sort is not fixed.
            return parameter1.TabNumber.CompareTo(parameter2.TabNumber);
        }

        #endregion
    }
}
