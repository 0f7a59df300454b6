/*
 * Supplies the parameter list add-in's texts as fixed English literals, so unlike resource lookups
 * they stay the same whatever the UI culture is. It also supplies one 32x32 copy icon taken from
 * the shared icon set.
 */
namespace Lanrovel.AddIn.ParameterList
{
    /// <summary>
    /// The texts and images of the parameter list add-in.
    /// </summary>
    internal static class ResourcesStrings
    {
        internal static string ApplyFactorySettings => "Apply the factory setting";

        /// <summary>
        /// The Ex variants repeat their plain text with a trailing colon and space, so text
        /// appended to them follows the colon: "Apply the factory setting: " + "100" gives "Apply
        /// the factory setting: 100".
        /// </summary>
        internal static string ApplyFactorySettingsEx => "Apply the factory setting: ";

        internal static string MultipleFilters => "Multiple filters";

        internal static string SearchFor => "Search for";

        internal static string SearchTextBoxDefaultText => "Search";

        internal static string TabPageNameAllParameters => "All parameters";

        internal static string TheParameterDoesNotExistInTheLinkedOfflineDevice => "The parameter does not exist in the linked offline device.";

        internal static string TheParameterHasNoWriteAccessInTheLinkedOfflineDevice => "The parameter has no write access in the linked offline device.";

        /// <summary>
        /// This text and the next end with a colon but no space, unlike the Ex variants, so
        /// anything appended to them needs its own separator.
        /// </summary>
        internal static string TheValueIsNotAllowedForTheLinkedOfflineDevice => "The value is not allowed for the linked offline device:";

        internal static string ValueFromLinkedOfflineDeviceIsNotAllowedForThisDevice => "The value of the linked offline device is not allowed for this device:";

        internal static string ValueFromLinkedOfflineDeviceIsUnknown => "The value of the linked offline device is unknown.";

        internal static string VisibleKeypad => "Parameters visible on the keypad";

        internal static string WriteErrorValueUnchanged => "The value could not be written; it is unchanged.";

        internal static string WriteLinkedOfflineDeviceToOnlineDevice => "Write the value of the linked offline device into the device";

        internal static string WriteLinkedOfflineDeviceToOnlineDeviceEx => "Write the value of the linked offline device into the device: ";

        internal static string WriteOnlineDeviceToLinkedOfflineDevice => "Write the value of the device into the linked offline device";

        internal static string WriteOnlineDeviceToLinkedOfflineDeviceEx => "Write the value of the device into the linked offline device: ";

        internal static string WriteValueFromDeviceIntoLinkedOfflineDevice => "Write value from device into linked offline device";

        internal static string WriteValueFromLinkedOfflineDeviceIntoDevice => "Write value from linked offline device into device";

        /// <summary>
        /// Forwards to Icons_32x32.ic_copy_32x32 on each read; no copy of the bitmap is made here.
        /// </summary>
        internal static System.Drawing.Bitmap copy_32x32 => Lanrovel.Common.Resources.Icons_32x32.ic_copy_32x32;
    }
}
