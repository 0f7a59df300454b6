namespace Lanrovel.Safety.Services
{
    /// <summary>
    /// Selects which dialog control the dialog factory creates.
    /// </summary>
    public enum DialogType
    {
        ChangePassword,
        EnterPassword,
        SetServiceState,
        ProgressBar,
        ChangeMutingPassword,
        VerifyMutingPassword,
        Muting
    }
}
