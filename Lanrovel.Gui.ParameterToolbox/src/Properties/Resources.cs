/*
 * Gives the parameter toolbox typed access to the strings and bitmaps embedded in its assembly.
 * One ResourceManager, created on first use, serves every property. Each property asks that
 * manager again on every read, passing the Culture set on the class. Only the manager itself is
 * kept, so a change to Culture affects every later read.
 */
namespace Lanrovel.Gui.ParameterToolbox.Properties
{
    /// <summary>
    /// The strings and images of this part, read from Resources.resx beside this file.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Backing field for ResourceManager. It stays null until the first property is read.
        /// </summary>
        private static System.Resources.ResourceManager resourceManager;

        /// <summary>
        /// The base name string, not this class's namespace, picks the embedded resources. If the
        /// assembly holds no resources of that name, the first lookup throws
        /// MissingManifestResourceException.
        /// </summary>
        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.Gui.ParameterToolbox.Properties.Resources", typeof(Resources).Assembly));

        /// <summary>
        /// Null by default, in which case the manager uses the current UI culture. A culture
        /// without its own resources falls back to the neutral ones.
        /// </summary>
        internal static System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// A string comes back null when its key is missing from the resources.
        /// </summary>
        internal static string MultiplicationToolTipHeader => ResourceManager.GetString("MultiplicationToolTipHeader", Culture);
        internal static string TooltipInvertControl => ResourceManager.GetString("TooltipInvertControl", Culture);
        internal static string WriteValueFromDeviceIntoLinkedOfflineDevice => ResourceManager.GetString("WriteValueFromDeviceIntoLinkedOfflineDevice", Culture);
        internal static string WriteValueFromLinkedOfflineDeviceIntoDevice => ResourceManager.GetString("WriteValueFromLinkedOfflineDeviceIntoDevice", Culture);
        /// <summary>
        /// The looked-up object is cast to Bitmap, so an entry of another type throws
        /// InvalidCastException, while a missing key gives null.
        /// </summary>
        internal static System.Drawing.Bitmap ApplyFactorySetting1 => (System.Drawing.Bitmap)ResourceManager.GetObject("ApplyFactorySetting1", Culture);
        internal static System.Drawing.Bitmap NOT_42x13 => (System.Drawing.Bitmap)ResourceManager.GetObject("NOT_42x13", Culture);
        internal static System.Drawing.Bitmap NO_Negation_42x13 => (System.Drawing.Bitmap)ResourceManager.GetObject("NO_Negation_42x13", Culture);
        internal static System.Drawing.Bitmap OfflineToOnline => (System.Drawing.Bitmap)ResourceManager.GetObject("OfflineToOnline", Culture);
        internal static System.Drawing.Bitmap OnlineToOffline => (System.Drawing.Bitmap)ResourceManager.GetObject("OnlineToOffline", Culture);
        internal static System.Drawing.Bitmap Relay_With_NC_OFF => (System.Drawing.Bitmap)ResourceManager.GetObject("Relay_With_NC_OFF", Culture);
        internal static System.Drawing.Bitmap Relay_With_NC_ON => (System.Drawing.Bitmap)ResourceManager.GetObject("Relay_With_NC_ON", Culture);
        internal static System.Drawing.Bitmap Relay_Without_NC_OFF => (System.Drawing.Bitmap)ResourceManager.GetObject("Relay_Without_NC_OFF", Culture);
        internal static System.Drawing.Bitmap Relay_Without_NC_ON => (System.Drawing.Bitmap)ResourceManager.GetObject("Relay_Without_NC_ON", Culture);
        internal static System.Drawing.Bitmap code_control => (System.Drawing.Bitmap)ResourceManager.GetObject("code_control", Culture);
        internal static System.Drawing.Bitmap inverter => (System.Drawing.Bitmap)ResourceManager.GetObject("inverter", Culture);
        internal static System.Drawing.Bitmap no_inverter => (System.Drawing.Bitmap)ResourceManager.GetObject("no_inverter", Culture);
        internal static System.Drawing.Bitmap thermometer_0_100_60x95 => (System.Drawing.Bitmap)ResourceManager.GetObject("thermometer_0_100_60x95", Culture);
        internal static System.Drawing.Bitmap thermometer_0_200_60x95 => (System.Drawing.Bitmap)ResourceManager.GetObject("thermometer_0_200_60x95", Culture);
        internal static System.Drawing.Bitmap thermometer_0_600_60x95 => (System.Drawing.Bitmap)ResourceManager.GetObject("thermometer_0_600_60x95", Culture);
        internal static System.Drawing.Bitmap thermometer_scale_black => (System.Drawing.Bitmap)ResourceManager.GetObject("thermometer_scale_black", Culture);
        internal static System.Drawing.Bitmap thermometer_scale_red => (System.Drawing.Bitmap)ResourceManager.GetObject("thermometer_scale_red", Culture);
    }
}
