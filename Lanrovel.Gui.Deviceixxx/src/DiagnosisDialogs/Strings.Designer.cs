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

        internal static string RatedPower_125 => ResourceManager.GetString("RatedPower_125", resourceCulture);

        internal static string RatedPower_137 => ResourceManager.GetString("RatedPower_137", resourceCulture);

        internal static string RatedPower_155 => ResourceManager.GetString("RatedPower_155", resourceCulture);

        internal static string RatedPower_175 => ResourceManager.GetString("RatedPower_175", resourceCulture);

        internal static string RatedPower_211 => ResourceManager.GetString("RatedPower_211", resourceCulture);

        internal static string RatedPower_215 => ResourceManager.GetString("RatedPower_215", resourceCulture);

        internal static string RatedPower_222 => ResourceManager.GetString("RatedPower_222", resourceCulture);

        internal static string RatedPower_230 => ResourceManager.GetString("RatedPower_230", resourceCulture);

        internal static string RatedPower_240 => ResourceManager.GetString("RatedPower_240", resourceCulture);

        internal static string RatedPower_255 => ResourceManager.GetString("RatedPower_255", resourceCulture);

        internal static string RatedPower_275 => ResourceManager.GetString("RatedPower_275", resourceCulture);

        internal static string RatedPower_280 => ResourceManager.GetString("RatedPower_280", resourceCulture);

        internal static string RatedPower_311 => ResourceManager.GetString("RatedPower_311", resourceCulture);

        internal static string RatedPower_315 => ResourceManager.GetString("RatedPower_315", resourceCulture);

        internal static string RatedPower_316 => ResourceManager.GetString("RatedPower_316", resourceCulture);

        internal static string RatedPower_318 => ResourceManager.GetString("RatedPower_318", resourceCulture);

        internal static string RatedPower_322 => ResourceManager.GetString("RatedPower_322", resourceCulture);

        internal static string RatedPower_330 => ResourceManager.GetString("RatedPower_330", resourceCulture);

        internal static string RatedPower_337 => ResourceManager.GetString("RatedPower_337", resourceCulture);

        internal static string RatedPower_345 => ResourceManager.GetString("RatedPower_345", resourceCulture);

        internal static string RatedPower_355 => ResourceManager.GetString("RatedPower_355", resourceCulture);

        internal static string RatedPower_375 => ResourceManager.GetString("RatedPower_375", resourceCulture);

        internal static string RatedPower_390 => ResourceManager.GetString("RatedPower_390", resourceCulture);

        internal static string RatedPower_411 => ResourceManager.GetString("RatedPower_411", resourceCulture);

        internal static string Region_0 => ResourceManager.GetString("Region_0", resourceCulture);

        internal static string Region_1 => ResourceManager.GetString("Region_1", resourceCulture);

        internal static string VoltageRange_1 => ResourceManager.GetString("VoltageRange_1", resourceCulture);

        internal static string VoltageRange_2 => ResourceManager.GetString("VoltageRange_2", resourceCulture);

        internal static string VoltageRange_5 => ResourceManager.GetString("VoltageRange_5", resourceCulture);

        internal static string VoltageRange_6 => ResourceManager.GetString("VoltageRange_6", resourceCulture);

        internal static string VoltageRange_7 => ResourceManager.GetString("VoltageRange_7", resourceCulture);

        internal static string VoltageRange_8 => ResourceManager.GetString("VoltageRange_8", resourceCulture);

        internal static string VoltageRange_9 => ResourceManager.GetString("VoltageRange_9", resourceCulture);

        internal static string VoltageRange_A => ResourceManager.GetString("VoltageRange_A", resourceCulture);

        internal static string VoltageRange_B => ResourceManager.GetString("VoltageRange_B", resourceCulture);

        internal static string VoltageRange_C => ResourceManager.GetString("VoltageRange_C", resourceCulture);

        internal static string VoltageRange_D => ResourceManager.GetString("VoltageRange_D", resourceCulture);

        internal static string VoltageRange_E => ResourceManager.GetString("VoltageRange_E", resourceCulture);

        internal static string VoltageRange_F => ResourceManager.GetString("VoltageRange_F", resourceCulture);

        internal static string VoltageRange_G => ResourceManager.GetString("VoltageRange_G", resourceCulture);
    }
}
