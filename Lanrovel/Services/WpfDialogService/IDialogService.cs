namespace Lanrovel.Services.WpfDialogService
{
    using Lanrovel.Engineering;

    /// <summary>
    /// Shows modal WPF message boxes.
    /// </summary>
    [Service]
    public interface IDialogService
    {
        MessageBoxResult ShowModalMessage(string message, string title, MessageBoxButton buttonTypes, MessageBoxImage imageType, MessageBoxResult defaultResult);
    }
}
