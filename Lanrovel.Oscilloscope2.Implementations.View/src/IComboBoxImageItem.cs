using System.Drawing;

namespace Lanrovel.Oscilloscope2.Implementations.View
{
    /// <summary>
    /// An entry of a combo box drawn with its text and image.
    /// </summary>
    internal interface IComboBoxImageItem
    {
        string Text { get; }

        bool IsBold { get; set; }

        Image Image { get; }
    }
}
