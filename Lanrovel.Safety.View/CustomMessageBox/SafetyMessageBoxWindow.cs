namespace Lanrovel.Safety.CustomMessageBox
{
    using System.Windows;

    /// <summary>
    /// The safety editor's message box, in its plainest form: the WPF message box with the
    /// details under the message.
    /// </summary>
    public static class SafetyMessageBoxWindow
    {
        public static MessageBoxResult Show(string title, string message, string details, MessageBoxButton buttons, MessageBoxImage image)
        {
            string text = string.IsNullOrEmpty(details) ? message : message + "\n\n" + details;
            return MessageBox.Show(text, title, buttons, image);
        }
    }
}
