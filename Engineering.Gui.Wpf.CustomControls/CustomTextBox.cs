using System.Windows.Controls;

namespace Lanrovel.Engineering.Gui.Wpf.CustomControls
{
    /// <summary>
    /// The TextBox of the engineering program's WPF pages.
    /// </summary>
    public class CustomTextBox : TextBox
    {
    }
}
