using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Services.WpfDialogService;

namespace Lanrovel.EASYStarter.Gui
{
    /// <summary>
    /// A plain stand-in for 046's message-box service where WPF's message box cannot be loaded (Mono): the program's
    /// start registers it in 046's place there, so the commands' questions (Run and Stop) are asked in a WinForms
    /// message box. Its enums have WPF's numbers, which are WinForms' too.
    /// </summary>
    [Component]
    internal class MessageBoxDialogService : IDialogService
    {
        public MessageBoxResult ShowModalMessage(string message, string title, MessageBoxButton buttonTypes, MessageBoxImage imageType, MessageBoxResult defaultResult)
        {
            var defaultButton = defaultResult == MessageBoxResult.No || defaultResult == MessageBoxResult.Cancel ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1;
            return (MessageBoxResult)MessageBox.Show(message, title, (MessageBoxButtons)buttonTypes, (MessageBoxIcon)imageType, defaultButton);
        }
    }
}
