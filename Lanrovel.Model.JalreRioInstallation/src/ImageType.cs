/*
 * Defines five image states whose values run consecutively from zero to four.
 */
namespace Lanrovel.Model.JalreRioInstallation
{
    public enum ImageType
    {
        Normal = 0,
        /// <summary>
        /// Members without an explicit value take the previous value plus one, so Selected is 1 and
        /// InactiveSelected is 4.
        /// </summary>
        Selected,
        Pressed,
        Inactive,
        InactiveSelected
    }
}
