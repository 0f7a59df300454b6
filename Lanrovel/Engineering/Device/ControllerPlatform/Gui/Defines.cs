namespace Lanrovel.Engineering.Device.ControllerPlatform.Gui
{
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Parameter;

    /// <summary>
    /// The dialog ids and parameter texts that a controller-platform device's settings dialogs share:
    /// a device's own defines decide which dialogs are shown; the texts come from the parameter formatter.
    /// </summary>
    public abstract class Defines
    {
        public const string PdIdMotion = "PdIdMotion";
        public const string PdIdKinematics = "PdIdKinematics";
        public const string PdIdOptimizing = "PdIdOptimizing";
        public const string PdIdTechnologyApplicationSpeedControl = "PdIdTechnologyApplicationSpeedControl";
        public const string PdIdTechnologyApplicationTablePositioning = "PdIdTechnologyApplicationTablePositioning";
        public const string PdIdTechnologyApplicationElectronicGearbox = "PdIdTechnologyApplicationElectronicGearbox";
        public const string PdIdTechnologyApplicationWinderDancer = "PdIdTechnologyApplicationWinderDancer";
        public const string PdIdTechnologyApplicationWinderTension = "PdIdTechnologyApplicationWinderTension";
        public const string PdIdTechnologyApplicationSyncAndCorrection = "PdIdTechnologyApplicationSyncAndCorrection";
        public const string PdIdTechnologyApplicationCiAAdvanced = "PdIdTechnologyApplicationCiAAdvanced";

        /// <summary>
        /// Decides whether the dialog with the given id is shown for the device.
        /// </summary>
        public abstract bool ShowDialog(IDevice device, string pdId);

        public static bool ExistsParameter(IDevice device, ParameterId parameterId)
        {
            return SystemManager.GetService<IParameterFormater>().ExistsParameter(device, parameterId);
        }

        public static string GetParameterValueName(IDevice device, ParameterId parameterId, int value)
        {
            return SystemManager.GetService<IParameterFormater>().GetParameterValueName(device, parameterId, value);
        }

        public static string GetParameterDisplayNameInFrontOfColon(IDevice device, ParameterId parameterId)
        {
            return SystemManager.GetService<IParameterFormater>().GetParameterDisplayNameInFrontOfColon(device, parameterId);
        }
    }
}
