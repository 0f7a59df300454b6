/*
 * Three choices: write offline to online, online to offline, or factory setting.
 */
namespace Lanrovel.Gui.ParameterToolbox
{
    public enum ParameterDeviationResolutionOption
    {
        WriteFromOfflineToOnline,
        WriteFromOnlineToOffline,
        ApplyFactorySetting,
    }
}
