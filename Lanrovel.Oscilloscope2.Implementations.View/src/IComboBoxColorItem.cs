using System.Drawing;

namespace Lanrovel.Oscilloscope2.Implementations.View
{
    /// <summary>
    /// An entry of a combo box drawn with its text in a colour.
    /// </summary>
    internal interface IComboBoxColorItem
    {
        string Text { get; }

        Color Color { get; }
    }
}
