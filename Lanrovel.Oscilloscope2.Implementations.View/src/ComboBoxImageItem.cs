using System.Drawing;

namespace Lanrovel.Oscilloscope2.Implementations.View
{
    /// <summary>
    /// Generic list entry that carries a value of type T together with the text shown for it. Image
    /// and boldness are optional.
    /// </summary>
    internal class ComboBoxImageItem<T> : IComboBoxImageItem
    {
        public ComboBoxImageItem(T val, string text)
        {
            Value = val;
            Text = text;
            Image = null;
        }

        /// <summary>
        /// Only this constructor sets IsBold. The others leave it false until the property is
        /// assigned.
        /// </summary>
        public ComboBoxImageItem(T val, string text, bool isBold)
        {
            Value = val;
            Text = text;
            Image = null;
            IsBold = isBold;
        }

        /// <summary>
        /// A null image is accepted here as well, giving the same item as the text-only
        /// constructor.
        /// </summary>
        public ComboBoxImageItem(T val, string text, Image image)
        {
            Value = val;
            Text = text;
            Image = image;
        }

        /// <summary>Returns the value of the item.</summary>
        /// <returns>The value of the item.</returns>
        public T Value { get; }

        /// <summary>Returns the text of the item.</summary>
        /// <returns>The text of the item.</returns>
        public string Text { get; }

        /// <summary>Returns true, if the item is printed bold.</summary>
        /// <returns>The boldness of the item.</returns>
        public bool IsBold { get; set; }

        /// <summary>Returns the label of the item.</summary>
        /// <returns>The label.</returns>
        public override string ToString() => Text;


        /// <summary>Returns the image of the item.</summary>
        /// <returns>The image of the item.</returns>
        public Image Image { get; }
    }
}
