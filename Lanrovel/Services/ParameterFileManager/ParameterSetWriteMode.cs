namespace Lanrovel.Services.ParameterFileManager
{
    /// <summary>
    /// Which parameters a parameter-set file is written with.
    /// </summary>
    public enum ParameterSetWriteMode
    {
        AllParameters,
        OnlyChangedFromDefault,
        OnlySettingParameters,

        // The names the upload dialogs use.
        DifferentFromFactorySetting = OnlyChangedFromDefault,
        OnlySettings = OnlySettingParameters,
    }
}
