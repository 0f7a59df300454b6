namespace Lanrovel.Services.DialogsService
{
    using Lanrovel.Engineering;

    /// <summary>
    /// Shows the program's error and licence messages.
    /// </summary>
    [Service]
    public interface IDialogsService
    {
        void ShowErrorMessageBox(object parent, string text, string caption);

        void ShowRequiredLicense(object parent, string requiredLicenseName, string caption);

        void ShowRequiredLicense(object parent, string requiredLicenseName);
    }
}
