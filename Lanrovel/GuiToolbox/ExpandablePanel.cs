/*
 * Draws a heading bar across the top HeaderHeight pixels and folds the panel to that bar or
 * unfolds it to ExpandedHeight. A click inside the bar flips IsExpanded, which sets the height and
 * raises ExpandedChanged. The top padding keeps docked child controls below the bar.
 */
namespace Lanrovel.GuiToolbox
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A panel with a heading that folds its content away: expanded it is
    /// <see cref="ExpandedHeight"/> high, folded only its heading shows.
    /// </summary>
    public class ExpandablePanel : Panel
    {
        private const int HeaderHeight = 22;
        private bool isExpanded = true;
        private int expandedHeight = 100;

        public ExpandablePanel()
        {
            // ResizeRedraw repaints the whole bar when the width changes, not just the newly
            // exposed strip.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            // The padding equals the bar height, so docked or anchored content starts below the
            // bar.
            this.Padding = new Padding(0, HeaderHeight, 0, 0);
        }

        public event EventHandler ExpandedChanged;

        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get => base.Text;
            set
            {
                base.Text = value;
                // The heading text is drawn only in OnPaint, so a new text needs a repaint.
                this.Invalidate();
            }
        }

        [Category("Layout")]
        [DefaultValue(true)]
        public bool IsExpanded
        {
            get => this.isExpanded;
            set
            {
                // Returning early means that setting the current value changes no height and
                // raises no event.
                if (this.isExpanded == value)
                {
                    return;
                }

                this.isExpanded = value;
                // Folding keeps expandedHeight, so expanding again restores the last set height.
                this.Height = value ? this.expandedHeight : HeaderHeight;
                this.ExpandedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        [Category("Layout")]
        [DefaultValue(100)]
        public int ExpandedHeight
        {
            get => this.expandedHeight;
            set
            {
                // While folded, the value is only stored and takes effect on the next expand.
                this.expandedHeight = value;
                if (this.isExpanded)
                {
                    this.Height = value;
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Only clicks on the bar toggle the panel; clicks on the content area below do not.
            if (e.Y < HeaderHeight)
            {
                this.IsExpanded = !this.IsExpanded;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var header = new Rectangle(0, 0, this.Width - 1, HeaderHeight - 1);
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, header);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, header);
            // The marker glyph changes with the state, and EndEllipsis cuts off headings wider
            // than the bar.
            TextRenderer.DrawText(e.Graphics, (this.isExpanded ? "\u25BC " : "\u25BA ") + this.Text, new Font(this.Font, FontStyle.Bold), header, this.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }
}
