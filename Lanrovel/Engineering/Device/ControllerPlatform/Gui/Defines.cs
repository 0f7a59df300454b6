namespace Lanrovel.Engineering.Device.ControllerPlatform.Gui
{
    using Lanrovel.Model.Device;

    /// <summary>
    /// The parameter text helpers of the controller platform's dialogs: the same helpers the ixxx
    /// dialogs use (display names, value names, whether a parameter exists), through the
    /// parameter formatter.
    /// The main dialog ids the i900 tree shares; a device's own defines decide which dialogs are shown.
    /// </summary>
    public abstract class Defines : Lanrovel.Gui.Deviceixxx.ParameterDialogs.Defines
    {
        public const string PdIdMotion = "PdIdMotion";
        public const string PdIdKinematics = "PdIdKinematics";
        public const string PdIdTechnologyApplicationSpeedControl = "PdIdTechnologyApplicationSpeedControl";
        public const string PdIdTechnologyApplicationTablePositioning = "PdIdTechnologyApplicationTablePositioning";
        public const string PdIdTechnologyApplicationElectronicGearbox = "PdIdTechnologyApplicationElectronicGearbox";
        public const string PdIdTechnologyApplicationWinderDancer = "PdIdTechnologyApplicationWinderDancer";
        public const string PdIdTechnologyApplicationWinderTension = "PdIdTechnologyApplicationWinderTension";
        public const string PdIdTechnologyApplicationSyncAndCorrection = "PdIdTechnologyApplicationSyncAndCorrection";
        public const string PdIdTechnologyApplicationCiAAdvanced = "PdIdTechnologyApplicationCiAAdvanced";

        /// <summary>
        /// The communication state of the Profinet module (0x2380) and its values for a restart in
        /// progress, cancelled and failed.
        /// </summary>
        public const int INDEX_9088 = 0x2380;
        public const int VALUE_9088_10 = 10;
        public const int VALUE_9088_11 = 11;
        public const int VALUE_9088_12 = 12;

        /// <summary>
        /// Decides whether the dialog with the given id is shown for the device.
        /// </summary>
        public abstract bool ShowDialog(IDevice device, string pdId);
    }
}
