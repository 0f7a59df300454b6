/*
 * Shows a colour symbol on a label by keeping the colour in Tag, padding the text past a 12 px
 * square and painting the square in a Paint handler. Removing the colour clears Tag and padding;
 * the handler stays attached and then draws nothing. The image methods only set alignment and the
 * Image.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Lanrovel.Oscilloscope2.Implementations.View
{
    /// <summary>
    /// Labels that show a channel's colour as a symbol before their text, or an image.
    /// </summary>
    internal static class LabelExtensions
    {
        private const int SymbolWidth = 12;

        public static void InitializeColorDisplay(this Label label)
        {
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.Paint += PaintSymbol;
        }

        public static void InitializeImageDisplay(this Label label)
        {
            label.ImageAlign = ContentAlignment.MiddleLeft;
            label.TextAlign = ContentAlignment.MiddleRight;
        }

        public static void SetSymbolColor(this Label label, Color color)
        {
            label.Tag = color;
            // Text begins 14 px in: the 12 px symbol plus a 2 px gap.
            label.Padding = new Padding(SymbolWidth + 2, 0, 0, 0);
            label.Invalidate();
        }

        public static void RemoveSymbolColor(this Label label)
        {
            label.Tag = null;
            label.Padding = Padding.Empty;
            label.Invalidate();
        }

        public static void SetImage(this Label label, Image image)
        {
            label.Image = image;
        }

        public static void RemoveImage(this Label label)
        {
            label.Image = null;
        }

        private static void PaintSymbol(object sender, PaintEventArgs e)
        {
            var label = (Label)sender;
            if (label.Tag is Color color)
            {
                using (var brush = new SolidBrush(color))
                {
                    // Centred vertically with integer division: a 20 px label puts the square at y
                    // 4, and a 21 px label also puts it at 4.
                    e.Graphics.FillRectangle(brush, 0, (label.Height - SymbolWidth) / 2, SymbolWidth, SymbolWidth);
                }
            }
        }
    }
}
