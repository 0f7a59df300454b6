using Lanrovel.Model.Parameter;

namespace Lanrovel.Gui.ParameterList
{
    /// <summary>
    /// For a comparison of current device parameter with factory parameter
    /// and with offline parameter
    /// </summary>
    public interface ICompareParameter
    {
        /// <summary>
        /// Comparison of a device parameter in a factory mode with a device parameter in an offline
        /// </summary>
        /// <param name="parameterValue">The parameter of the value.</param>
        ICompareParameterResult CompareFactoryParameter(IParameterValue parameterValue);

        /// <summary>
        /// Comparison of a device parameter with a device parameter in an offline
        /// </summary>
        /// <param name="parameterValue">The parameter of the value.</param>
        ICompareParameterResult CompareOffineParameter(IParameterValue parameterValue);

        /// <summary>
        /// Based on whether the offline device is connected or not
        /// </summary>
        bool HasLinkedDevice();

        /// <summary>
        /// Whether the navigator's selection is an offline device.
        /// </summary>
        bool IsSelectedOfflineDevice();
    }

    /// <summary>
    /// For a comparison of current device parameter with factory parameter and with offline parameter.
    /// Provides values that differ from each other.
    /// </summary>
    public interface ICompareParameterResult
    {
        /// <summary>
        /// Meaning of difference.
        /// </summary>
        bool IsDifferent { get; set;}

        /// <summary>
        /// Parameter value in factory settings or offline.
        /// </summary>
        IParameterValue ComparedParameterValue { get; set;}

        /// <summary>
        /// Whether the compared parameter is a setting (written by the values' transfer).
        /// </summary>
        bool IsSettingsParameter { get; set; }

    }


}
