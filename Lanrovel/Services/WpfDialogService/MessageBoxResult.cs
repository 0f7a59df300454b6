namespace Lanrovel.Services.WpfDialogService
{
    /// <summary>
    /// The button a message box was closed with; the numbers are WPF's.
    /// </summary>
    public enum MessageBoxResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Yes = 6,
        No = 7,
    }
}
