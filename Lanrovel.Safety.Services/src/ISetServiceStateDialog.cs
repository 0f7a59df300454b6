/*
 * A service state dialog that exposes whether its STO option is checked.
 */
namespace Lanrovel.Safety.Services
{
    public interface ISetServiceStateDialog : IDialogControl
    {
        bool IsSTOChecked { get; }
    }
}
