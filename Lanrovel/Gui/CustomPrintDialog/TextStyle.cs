namespace Lanrovel.Gui.CustomPrintDialog
{
    using System.Drawing;

    /// <summary>
    /// How a report text is drawn. The shared styles are derived from <see cref="Normal"/>: a
    /// style keeps its own settings and takes the others from its parent.
    /// </summary>
    public class TextStyle
    {
        private readonly TextStyle parent;
        private FontFamily fontFamily;
        private float? size;
        private bool? bold;
        private Brush brush;

        public TextStyle(TextStyle parent)
        {
            this.parent = parent;
        }

        public static TextStyle Normal { get; } = new TextStyle(null) { FontFamily = FontFamily.GenericSansSerif, Size = 10, Bold = false, Brush = Brushes.Black };

        public static TextStyle BoldStyle { get; } = new TextStyle(Normal) { Bold = true };

        public static TextStyle Heading1 { get; } = new TextStyle(Normal) { Bold = true, SizeDelta = 4 };

        public static TextStyle PageHeader { get; } = new TextStyle(Normal);

        public static TextStyle PageFooter { get; } = new TextStyle(Normal) { SizeDelta = -2 };

        public static TextStyle TableHeader { get; } = new TextStyle(Normal) { Bold = true };

        public static TextStyle TableRow { get; } = new TextStyle(Normal);

        public FontFamily FontFamily
        {
            get => this.fontFamily ?? this.parent?.FontFamily ?? FontFamily.GenericSansSerif;
            set => this.fontFamily = value;
        }

        /// <summary>
        /// Gets or sets the size in points; a derived style adds its <see cref="SizeDelta"/>.
        /// </summary>
        public float Size
        {
            get => (this.size ?? this.parent?.Size ?? 10f) + this.SizeDelta;
            set => this.size = value - this.SizeDelta;
        }

        public float SizeDelta { get; set; }

        public bool Bold
        {
            get => this.bold ?? this.parent?.Bold ?? false;
            set => this.bold = value;
        }

        public Brush Brush
        {
            get => this.brush ?? this.parent?.Brush ?? Brushes.Black;
            set => this.brush = value;
        }

        /// <summary>
        /// Gets or sets the brush behind the text; none when null.
        /// </summary>
        public Brush BackgroundBrush { get; set; }

        public Font CreateFont()
        {
            return new Font(this.FontFamily, this.Size, this.Bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Point);
        }
    }
}
