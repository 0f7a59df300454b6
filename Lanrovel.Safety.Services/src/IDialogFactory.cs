/*
 * Maps a DialogType value to a dialog control instance.
 */
namespace Lanrovel.Safety.Services
{
    public interface IDialogFactory
    {
        IDialogControl GetDialogControl(DialogType dialogType);
    }
}
