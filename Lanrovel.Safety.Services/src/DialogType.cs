/*
 * Lists the dialogs a dialog factory can hand out. The members after Muting are aliases that reuse
 * the values of the first seven, so every name selects one of those seven dialogs.
 */
namespace Lanrovel.Safety.Services
{
    public enum DialogType
    {
        ChangePassword,
        EnterPassword,
        SetServiceState,
        ProgressBar,
        ChangeMutingPassword,
        VerifyMutingPassword,
        Muting,
        // The names the dialog factory and the editor use for the same dialogs.
        ChangePasswordDialog = ChangePassword,
        EnterPasswordDialog = EnterPassword,
        SetServiceStateDialog = SetServiceState,
        /// <summary>
        /// ServiceDialog and SetServiceStateDialog share one value, so two aliases of the same
        /// value cannot both be case labels in one switch.
        /// </summary>
        ServiceDialog = SetServiceState,
        ProgressBarDialog = ProgressBar,
        ChangeVerifyDialog = ChangeMutingPassword,
        SetMutingPassword = ChangeMutingPassword,
        VerifyDialog = VerifyMutingPassword,
        MutingDialog = Muting
    }
}
