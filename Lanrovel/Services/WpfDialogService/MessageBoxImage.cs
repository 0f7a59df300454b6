namespace Lanrovel.Services.WpfDialogService
{
    /// <summary>
    /// The icon a message box shows; the numbers are WPF's.
    /// </summary>
    public enum MessageBoxImage
    {
        None = 0,
        Error = 16,
        Question = 32,
        Warning = 48,
        Information = 64,
    }
}
