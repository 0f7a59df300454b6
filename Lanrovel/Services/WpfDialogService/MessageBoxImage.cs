namespace Lanrovel.Services.WpfDialogService
{
    /// <summary>
    /// The icon of a message box; the values are those of WPF's MessageBoxImage.
    /// </summary>
    public enum MessageBoxImage
    {
        None = 0,
        Error = 16,
        Question = 32,
        Warning = 48,
        Information = 64
    }
}
