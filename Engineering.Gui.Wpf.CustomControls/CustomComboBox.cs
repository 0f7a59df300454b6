using System.Windows.Controls;

namespace Lanrovel.Engineering.Gui.Wpf.CustomControls
{
    /// <summary>
    /// The ComboBox of the engineering program's WPF pages.
    /// </summary>
    public class CustomComboBox : ComboBox
    {
    }
}
