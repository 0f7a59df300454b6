/*
 * Sizes an image for a report and yields a single block that draws it. The image's pixel size is
 * turned into hundredths of an inch through its resolution and Scale. That size is capped by
 * MaxWidth, MaxHeight and the space the caller gives, then shrunk or stretched per axis. With
 * PreserveAspectRatio both axes get the same factor. The width-only Layout passes an unbounded
 * height, so full-height stretching happens only when a real height is given.
 */
namespace Lanrovel.Gui.CustomPrintDialog
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// An image in its own size times its scale, or stretched over the page's width or body height,
    /// within the greatest width and height given (inches; 0 sets no limit).
    /// </summary>
    public class SectionImage : ReportSection
    {
        public SectionImage(Image image)
            : this(image, 1f)
        {
        }

        public SectionImage(Image image, float scale)
        {
            this.Image = image;
            this.Scale = scale;
        }

        public Image Image { get; }

        public float Scale { get; }

        public float MaxWidth { get; set; }

        public float MaxHeight { get; set; }

        public bool PreserveAspectRatio { get; set; }

        public bool UseFullWidth { get; set; }

        public bool UseFullHeight { get; set; }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        internal override IEnumerable<ReportBlock> Layout(Graphics graphics, float width)
        {
            // float.MaxValue stands for no height limit; the three-argument Layout then leaves
            // UseFullHeight without effect.
            return this.Layout(graphics, width, float.MaxValue);
        }

        internal override IEnumerable<ReportBlock> Layout(Graphics graphics, float width, float height)
        {
            if (this.Image == null)
            {
                yield break;
            }

            // Sizes in hundredths of an inch, the printer's page unit.
            var imageWidth = this.Image.Width * 100f / this.Image.HorizontalResolution * this.Scale;
            // Example: 300 pixels at 150 dpi with scale 1 give 200 hundredths, that is 2 inches.
            var imageHeight = this.Image.Height * 100f / this.Image.VerticalResolution * this.Scale;
            // Example: MaxWidth 2 inches in a 650 wide body gives min(200, 650) = 200; MaxWidth 0
            // leaves just the body width.
            var maxWidth = Math.Min(this.MaxWidth > 0 ? this.MaxWidth * 100f : float.MaxValue, width);
            var maxHeight = Math.Min(this.MaxHeight > 0 ? this.MaxHeight * 100f : float.MaxValue, height);
            // Without UseFullWidth the factor is capped at 1, so an image only ever shrinks: 400
            // into 200 gives 0.5, and 100 into 200 gives 1. With UseFullWidth, 100 into 200 gives
            // 2.
            var scaleX = this.UseFullWidth ? maxWidth / imageWidth : Math.Min(1f, maxWidth / imageWidth);
            // The height check keeps stretching off when no height was passed, because maxHeight
            // would then be float.MaxValue.
            var scaleY = this.UseFullHeight && height < float.MaxValue ? maxHeight / imageHeight : Math.Min(1f, maxHeight / imageHeight);
            if (this.PreserveAspectRatio)
            {
                // Both axes take the smaller factor, so the image fits both limits without
                // distortion.
                scaleX = scaleY = Math.Min(scaleX, scaleY);
            }

            var size = new SizeF(imageWidth * scaleX, imageHeight * scaleY);
            // Any alignment other than Left or Center is placed against the right edge. The scaled
            // width never exceeds width, so the offset is never negative.
            var left = this.HorizontalAlignment == HorizontalAlignment.Left ? 0f : this.HorizontalAlignment == HorizontalAlignment.Center ? (width - size.Width) / 2 : width - size.Width;
            // The callback captures left and size, so the drawing reuses the layout's figures in
            // whatever area the block is given.
            yield return new ReportBlock(size.Height, (g, area, page) => g.DrawImage(this.Image, area.Left + left, area.Top, size.Width, size.Height));
        }
    }
}
