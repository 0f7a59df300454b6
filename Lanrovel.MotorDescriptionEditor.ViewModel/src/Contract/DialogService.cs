/*
 * Maps the dialog type to a WPF message box, and the button pressed back to an MDEDialogResult.
 * Every type other than Error takes the warning path.
 */
namespace Lanrovel.MotorDescriptionEditor.Contract
{
    using System.Collections.Generic;
    using System.Windows;

    /// <summary>
    /// Shows the list of errors (OK only) or warnings (OK or Cancel) in a message box.
    /// </summary>
    internal class DialogService : IDialogService
    {
        MDEDialogResult IDialogService.ShowDialog(DialogType dialogType, List<string> contentList)
        {
            // Each entry becomes one line. An empty list gives an empty text, and a null list
            // throws.
            string text = string.Join("\n", contentList);
            if (dialogType == DialogType.Error)
            {
                MessageBox.Show(text, Properties.Resources.WindowTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                return MDEDialogResult.OK;
            }

            // Warnings end with the SaveIncomplete text after a blank line.
            MessageBoxResult result = MessageBox.Show(text + "\n\n" + Properties.Resources.SaveIncomplete, Properties.Resources.WindowTitle, MessageBoxButton.OKCancel, MessageBoxImage.Warning);
            // Every result other than Cancel maps to OK.
            return result == MessageBoxResult.Cancel ? MDEDialogResult.Cancel : MDEDialogResult.OK;
        }
    }
}
