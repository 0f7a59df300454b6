namespace Lanrovel.Gui.Deviceixxx.DiagnosisDialogs
{
    /// <summary>
    /// The diagnosis forms' texts (written for the build: the part's resources are missing).
    /// </summary>
    internal class Strings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager => resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("Lanrovel.Gui.Deviceixxx.DiagnosisDialogs.Strings", typeof(Strings).Assembly));

        internal static global::System.Globalization.CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        internal static string FmfTooltip => ResourceManager.GetString("FmfTooltip", resourceCulture);

        internal static string SwitchedOn => ResourceManager.GetString("SwitchedOn", resourceCulture);

        internal static string OperationEnabled => ResourceManager.GetString("OperationEnabled", resourceCulture);

        internal static string ReadyToSwitchOn => ResourceManager.GetString("ReadyToSwitchOn", resourceCulture);

        internal static string NotReadyToSwitchOn => ResourceManager.GetString("NotReadyToSwitchOn", resourceCulture);

        internal static string SwitchOnDisabled => ResourceManager.GetString("SwitchOnDisabled", resourceCulture);

        internal static string QuickStopActive => ResourceManager.GetString("QuickStopActive", resourceCulture);

        internal static string FaultActive => ResourceManager.GetString("FaultActive", resourceCulture);

        internal static string Unknown => ResourceManager.GetString("Unknown", resourceCulture);
    }
}
