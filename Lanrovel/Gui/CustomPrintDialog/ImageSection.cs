namespace Lanrovel.Gui.CustomPrintDialog
{
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// An image at the left of the page, in its own size.
    /// </summary>
    public class ImageSection : ReportSection
    {
        public ImageSection(Image image)
        {
            this.Image = image;
        }

        public Image Image { get; }

        internal override IEnumerable<ReportBlock> Layout(Graphics graphics, float width)
        {
            if (this.Image == null)
            {
                yield break;
            }

            var size = new SizeF(this.Image.Width * 100f / this.Image.HorizontalResolution, this.Image.Height * 100f / this.Image.VerticalResolution);
            yield return new ReportBlock(size.Height, (g, area, page) => g.DrawImage(this.Image, area.Left, area.Top, size.Width, size.Height));
        }
    }
}
