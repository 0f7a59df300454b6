/*
 * Draws a round indicator 13 pixels across, with optional text beside it, and does all of its own
 * painting in OnPaint. Every appearance property stores its value and calls Invalidate, so a
 * change shows at the next paint. The fill colour comes from CurrentColor. The LED's position and
 * the text's bounds are computed on each paint from the control's size and TextAlignment.
 */
namespace Lanrovel.Gui.Common.Widgets
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Lanrovel.Gui.ParameterToolbox;

    /// <summary>
    /// An LED with an optional text: lit in the colour of its <see cref="LedColorStyle"/> while
    /// <see cref="LedState"/> is set, dark otherwise.
    /// </summary>
    public class LedControl : UserControl
    {
        /// <summary>
        /// The LED's diameter in pixels; OnPaint subtracts it from the height and width to place
        /// the circle and the text.
        /// </summary>
        private const int LedSize = 13;
        private readonly ToolTip toolTip = new ToolTip();
        private bool ledState;
        private LedColorStyle ledColor = LedColorStyle.Green;
        private string labelText = string.Empty;
        private bool textRequired = true;
        private Alignment textAlignment = Alignment.Right;

        public LedControl()
        {
            // UserPaint with double buffering stops flicker when a state change repaints the
            // control, and ResizeRedraw is needed because the LED's position depends on Width and
            // Height.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            this.Size = new Size(150, 21);
        }

        /// <summary>
        /// Each DefaultValue attribute must match its field's initializer, because the designer
        /// leaves out properties that equal their DefaultValue.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(false)]
        public bool LedState
        {
            get => this.ledState;
            set { this.ledState = value; this.Invalidate(); }
        }

        [Category("Appearance")]
        [DefaultValue(LedColorStyle.Green)]
        public LedColorStyle LedColor
        {
            get => this.ledColor;
            set { this.ledColor = value; this.Invalidate(); }
        }

        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string LabelText
        {
            get => this.labelText;
            // Null is stored as empty, so OnPaint can read labelText.Length without a null check.
            set { this.labelText = value ?? string.Empty; this.Invalidate(); }
        }

        /// <summary>
        /// Gets or sets whether the text is drawn beside the LED.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(true)]
        public bool TextRequired
        {
            get => this.textRequired;
            set { this.textRequired = value; this.Invalidate(); }
        }

        [Category("Appearance")]
        [DefaultValue(Alignment.Right)]
        public Alignment TextAlignment
        {
            get => this.textAlignment;
            set { this.textAlignment = value; this.Invalidate(); }
        }

        [Category("Behavior")]
        [DefaultValue(null)]
        [Localizable(true)]
        public string TooltipText
        {
            get => this.toolTip.GetToolTip(this);
            set => this.toolTip.SetToolTip(this, value);
        }

        /// <summary>
        /// Gets the colour the LED has in its current state.
        /// </summary>
        public Color CurrentColor => this.ledState ? this.OnColor : Color.FromArgb(90, 90, 90);

        /// <summary>
        /// Any style not listed, Green included, gives LimeGreen; the custom styles use ForeColor,
        /// which the text is also drawn in.
        /// </summary>
        private Color OnColor
        {
            get
            {
                switch (this.ledColor)
                {
                    case LedColorStyle.Red:
                    case LedColorStyle.ErrorRed:
                    case LedColorStyle.FullRed:
                        return Color.Red;
                    case LedColorStyle.Yellow:
                        return Color.Gold;
                    case LedColorStyle.Orange:
                    case LedColorStyle.WarningOrange:
                        return Color.Orange;
                    case LedColorStyle.Blue:
                        return Color.DodgerBlue;
                    case LedColorStyle.Gray:
                        return Color.Gray;
                    case LedColorStyle.Black:
                        return Color.Black;
                    case LedColorStyle.PurpleRound:
                        return Color.Purple;
                    case LedColorStyle.CustomColor:
                    case LedColorStyle.CustomColor2:
                        return this.ForeColor;
                    default:
                        return Color.LimeGreen;
                }
            }
        }

        public void SetToolTipText(string toolTipText)
        {
            // Measured in milliseconds, so the tip stays up for 32 seconds; the setting stays on
            // the shared ToolTip and so also applies to text set later through TooltipText.
            this.toolTip.AutoPopDelay = 32000;
            this.toolTip.SetToolTip(this, toolTipText);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // At the default 150x21 size, top is (21 - 13) / 2 = 4, since integer division rounds
            // down.
            var top = (this.Height - LedSize) / 2;
            var textSize = this.textRequired ? TextRenderer.MeasureText(this.labelText, this.Font) : Size.Empty;
            // Left puts the LED at the right edge, at 150 - 13 - 1 = 136 for the default width.
            // Center centres the LED and the text together, so 40-pixel text gives (150 - 13 - 40)
            // / 2 = 48, or 68 when TextRequired is off. Any other value puts the LED at 1.
            var ledLeft = this.textAlignment == Alignment.Left ? this.Width - LedSize - 1
                : this.textAlignment == Alignment.Center ? (this.Width - LedSize - textSize.Width) / 2 : 1;
            using (var brush = new SolidBrush(this.CurrentColor))
            {
                e.Graphics.FillEllipse(brush, ledLeft, top, LedSize, LedSize);
                e.Graphics.DrawEllipse(Pens.DimGray, ledLeft, top, LedSize, LedSize);
            }

            if (this.textRequired && this.labelText.Length > 0)
            {
                // For Left the text ends 3 pixels before the LED; otherwise it starts 4 pixels
                // after it, so with the LED at 1 the bounds start at 18 and are 150 - 1 - 13 - 4 =
                // 132 wide.
                var textBounds = this.textAlignment == Alignment.Left
                    ? new Rectangle(0, 0, ledLeft - 3, this.Height)
                    : new Rectangle(ledLeft + LedSize + 4, 0, this.Width - ledLeft - LedSize - 4, this.Height);
                var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis
                    | (this.textAlignment == Alignment.Left ? TextFormatFlags.Right : TextFormatFlags.Left);
                TextRenderer.DrawText(e.Graphics, this.labelText, this.Font, textBounds, this.ForeColor, flags);
            }
        }

        /// <summary>
        /// The ToolTip is a plain field rather than part of a components container, so it is
        /// disposed here, before base.Dispose runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.toolTip.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
