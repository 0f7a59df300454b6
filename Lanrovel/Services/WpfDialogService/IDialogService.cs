using Lanrovel.Engineering;

namespace Lanrovel.Services.WpfDialogService
{
    /// <summary>
    /// Shows the program's message boxes.
    /// </summary>
    [Service]
    public interface IDialogService
    {
        MessageBoxResult ShowModalMessage(string message, string title, MessageBoxButton buttonTypes, MessageBoxImage imageType, MessageBoxResult defaultResult);
    }
}
