/*
 * Carries the choices from the offline factory-reset dialog: whether to load default or
 * application factory settings, plus fixed flags and the online state.
 */
namespace Lanrovel.AddIn.Devicei900.FunctionExtensions.FactorySettings
{
    public class ResetOptionSelectioni900
    {
        public OnlineState AppliedOnlineState { get; set; }
        public bool LoadDefaultSetting { get; set; }
        public bool ApplicationLoadFactorySetting { get; set; }
        public bool SaveUserData { get; set; }
        public bool DeleteLogbook { get; set; }
        public bool EnableInverter { get; set; }
    }
}
