using Lanrovel.Engineering;

namespace Lanrovel.Services.DialogsService
{
    /// <summary>
    /// The program's common dialogs.
    /// </summary>
    [Service]
    public interface IDialogsService
    {
        void ShowRequiredLicense(object parent, string requiredLicenseName, string caption);
    }
}
