/*
 * A dialog control that the caller can also close explicitly.
 */
namespace Lanrovel.Safety.Services
{
    public interface IProgressBarDialog : IDialogControl
    {
        void CloseControl();
    }
}
