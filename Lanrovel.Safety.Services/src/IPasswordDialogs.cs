namespace Lanrovel.Safety.Services
{
    /// <summary>The dialog in which the user changes the download password.</summary>
    public interface IChangePasswordDialog : IDialogControl
    {
    }

    /// <summary>The dialog in which the user sets the muting password.</summary>
    public interface IChangeMutingPasswordDialog : IDialogControl
    {
    }

    /// <summary>The dialog in which the user enters the muting password to verify it.</summary>
    public interface IVerifyMutingPasswordDialog : IDialogControl
    {
    }

    /// <summary>The dialog that starts and stops muting.</summary>
    public interface IMutingDialog : IDialogControl
    {
    }
}
