/*
 * Holds one combo box entry: a typed value, its display text and a color. All three are fixed at
 * construction and read through IComboBoxColorItem.
 */
using System.Drawing;

namespace Lanrovel.Oscilloscope2.Implementations.View
{
    internal class ComboBoxColorItem<T> : IComboBoxColorItem
    {
        public ComboBoxColorItem(T val, string text, Color color)
        {
            Value = val;
            Text = text;
            Color = color;
        }

        public T Value { get; }

        public string Text { get; }

        /// <summary>
        /// The combo box shows this text for the entry.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }

        /// <summary>Returns the color of the item.</summary>
        /// <returns>The color of the item.</returns>
        public Color Color { get; }
    }
}
