/*
 * Switches a combo box to owner drawing with one shared DrawItem handler that chooses by item
 * type: a filled colour square for IComboBoxColorItem, a square image and optionally bold text for
 * IComboBoxImageItem, plain text otherwise. Both initialisers attach the same handler. CleanUp
 * detaches one attachment and leaves DrawMode as it was set.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Lanrovel.Oscilloscope2.Implementations.View
{
    /// <summary>
    /// Combo boxes that draw their entries with a colour symbol (IComboBoxColorItem) or an image
    /// and bold text (IComboBoxImageItem).
    /// </summary>
    internal static class ComboBoxExtensions
    {
        public static void InitializeColorDisplay(ComboBox comboBox)
        {
            comboBox.DrawMode = DrawMode.OwnerDrawFixed;
            comboBox.DrawItem += DrawItem;
        }

        public static void InitializeImageDisplay(this ComboBox comboBox)
        {
            comboBox.DrawMode = DrawMode.OwnerDrawFixed;
            comboBox.DrawItem += DrawItem;
        }

        /// <summary>
        /// DrawMode stays OwnerDrawFixed after the handler is removed.
        /// </summary>
        public static void CleanUp(ComboBox comboBox)
        {
            comboBox.DrawItem -= DrawItem;
        }

        private static void DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            // Index is -1 when there is no item to draw; only the background and focus rectangle
            // are drawn then.
            if (e.Index >= 0)
            {
                var item = ((ComboBox)sender).Items[e.Index];
                // Text starts one row height plus 2 px in, past a square slot: a 16 px row
                // starting at x 0 puts the text at x 18.
                var textLeft = e.Bounds.Left + e.Bounds.Height + 2;
                var font = e.Font;
                if (item is IComboBoxColorItem colorItem)
                {
                    using (var brush = new SolidBrush(colorItem.Color))
                    {
                        // Inset 2 px all round, so a 16 px row gets a 12 by 12 square.
                        e.Graphics.FillRectangle(brush, e.Bounds.Left + 2, e.Bounds.Top + 2, e.Bounds.Height - 4, e.Bounds.Height - 4);
                    }
                }
                else if (item is IComboBoxImageItem imageItem)
                {
                    if (imageItem.Image != null)
                    {
                        // The image is drawn at full row height with no inset, unlike the colour
                        // square.
                        e.Graphics.DrawImage(imageItem.Image, e.Bounds.Left, e.Bounds.Top, e.Bounds.Height, e.Bounds.Height);
                    }
                    if (imageItem.IsBold)
                    {
                        font = new Font(font, FontStyle.Bold);
                    }
                }
                TextRenderer.DrawText(e.Graphics, item.ToString(), font, new Point(textLeft, e.Bounds.Top), e.ForeColor);
            }
            e.DrawFocusRectangle();
        }
    }
}
