/*
 * A password entry dialog with a flag for checking the default password.
 */
namespace Lanrovel.Safety.Services
{
    public interface IEnterPasswordDialog : IDialogControl
    {
        bool CheckDefaultPassword { get; set; }
    }
}
