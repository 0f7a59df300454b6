namespace Lanrovel.Services.WpfDialogService
{
    /// <summary>
    /// The buttons of a message box; the values are those of WPF's MessageBoxButton.
    /// </summary>
    public enum MessageBoxButton
    {
        OK = 0,
        OKCancel = 1,
        YesNoCancel = 3,
        YesNo = 4
    }
}
