namespace Lanrovel.Services.WpfDialogService
{
    /// <summary>
    /// The buttons a message box shows; the numbers are WPF's.
    /// </summary>
    public enum MessageBoxButton
    {
        OK = 0,
        OKCancel = 1,
        YesNoCancel = 3,
        YesNo = 4,
    }
}
