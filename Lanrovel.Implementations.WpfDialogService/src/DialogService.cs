/*
 * Shows a modal WPF message box by handing the caller's enum choices to
 * System.Windows.MessageBox.Show and returning its result.
 */
using Lanrovel.Services.WpfDialogService;




namespace Lanrovel.Implementations.WpfDialogService
{
    [Engineering.Component]
    public class DialogService : IDialogService
    {
        public MessageBoxResult ShowModalMessage(string message, string title, MessageBoxButton buttonTypes, MessageBoxImage imageType, MessageBoxResult defaultResult)
        {
           
            // Enum casts convert by numeric value, so each service enum member must share its
            // value with the matching System.Windows member.
            return (MessageBoxResult)System.Windows.MessageBox.Show(message, title, (System.Windows.MessageBoxButton)buttonTypes, (System.Windows.MessageBoxImage)imageType, (System.Windows.MessageBoxResult)defaultResult);
        }
    }
}
