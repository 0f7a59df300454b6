/*
 * Lays out one block that draws one or more texts over the same area, each with its own horizontal
 * alignment. The block's height is that of the tallest text measured at the given width. At draw
 * time the callback fills the style's background, then draws every text across the whole area with
 * the page number it is handed.
 */
namespace Lanrovel.Gui.CustomPrintDialog
{
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// Lines of text; "%p" stands for the page number.
    /// </summary>
    public class TextSection : ReportSection
    {
        public TextSection(TextStyle style, HorizontalAlignment alignment, params string[] texts)
        {
            this.Style = style;
            this.Alignment = alignment;
            this.Texts = texts;
        }

        public TextStyle Style { get; }

        public HorizontalAlignment Alignment { get; }

        /// <summary>
        /// Gets the texts side by side: one is aligned as <see cref="Alignment"/> says, three stand
        /// left, centred and right.
        /// </summary>
        public string[] Texts { get; }

        internal override IEnumerable<ReportBlock> Layout(Graphics graphics, float width)
        {
            var style = this.Style;
            var font = style.CreateFont();
            var height = 0f;
            foreach (var text in this.Texts)
            {
                // Each text is measured wrapped to the width, and an empty one as a space, so the
                // block is at least one line high.
                height = System.Math.Max(height, graphics.MeasureString(string.IsNullOrEmpty(text) ? " " : text, font, (int)width).Height);
            }

            yield return new ReportBlock(height, (g, area, page) =>
            {
                if (style.BackgroundBrush != null)
                {
                    g.FillRectangle(style.BackgroundBrush, area);
                }

                for (var i = 0; i < this.Texts.Length; i++)
                {
                    // With one text, Alignment applies. With several, each text's index, capped at
                    // 2, is cast to the alignment enum, so a fourth or later text shares the
                    // alignment of the third.
                    var alignment = this.Texts.Length == 1 ? this.Alignment : (HorizontalAlignment)System.Math.Min(i, 2);
                    var format = new StringFormat { Alignment = alignment == HorizontalAlignment.Left ? StringAlignment.Near : alignment == HorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Far };
                    // The page number is formatted in the invariant culture, and a null text draws
                    // as nothing.
                    g.DrawString((this.Texts[i] ?? string.Empty).Replace("%p", page.ToString(System.Globalization.CultureInfo.InvariantCulture)), font, style.Brush, area, format);
                }
            });
        }
    }
}
