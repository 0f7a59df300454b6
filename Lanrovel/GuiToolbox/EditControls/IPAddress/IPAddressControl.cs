/*
 * Shows one address as a row of digit-only text boxes, four by default, and reads and writes it as
 * dotted text. Text joins the boxes' contents with dots and splits incoming text at dots, one part
 * per box. Every edit in any box raises the control's own TextChanged. Setting FieldCount rebuilds
 * the boxes, lays them out and puts the previous text back. OnPaint draws the dots into the gaps
 * that LayoutFields leaves between boxes.
 */
namespace Lanrovel.GuiToolbox.EditControls.IPAddress
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// An address of <see cref="FieldCount"/> numbers 0..255, one box each, shown and entered as
    /// dotted text ("192.168.0.1").
    /// </summary>
    public class IPAddressControl : UserControl
    {
        /// <summary>
        /// Empty until the constructor sets FieldCount, so every loop over the boxes does nothing
        /// before then.
        /// </summary>
        private TextBox[] fields = new TextBox[0];
        private bool readOnly;

        public IPAddressControl()
        {
            // Set before FieldCount because CreateField copies the control's BackColor, so the
            // first boxes get the window colour.
            this.BackColor = SystemColors.Window;
            this.FieldCount = 4u;
        }

        [Category("Behavior")]
        [DefaultValue(4u)]
        public uint FieldCount
        {
            get => (uint)this.fields.Length;
            set
            {
                var text = this.Text;
                this.Controls.Clear();
                this.fields = Enumerable.Range(0, (int)Math.Max(1u, value)).Select(this.CreateField).ToArray();
                this.Controls.AddRange(this.fields);
                this.LayoutFields();
                // The text was captured before the old boxes were cleared, so it is re-spread over
                // the new boxes here.
                this.Text = text;
            }
        }

        /// <summary>
        /// Gets or sets whether Tab moves between the numbers before it leaves the control.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool AllowInternalTab { get; set; }

        /// <summary>
        /// Gets or sets whether the height follows the font.
        /// </summary>
        [Category("Layout")]
        [DefaultValue(false)]
        public bool AutoHeight { get; set; }

        [Category("Behavior")]
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get => this.readOnly;
            set
            {
                this.readOnly = value;
                // Updates the boxes that exist now; boxes built later copy readOnly in
                // CreateField.
                foreach (var box in this.fields)
                {
                    box.ReadOnly = value;
                }
            }
        }

        public override Color BackColor
        {
            get => base.BackColor;
            set
            {
                base.BackColor = value;
                foreach (var box in this.fields ?? new TextBox[0])
                {
                    box.BackColor = value;
                }
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override string Text
        {
            // Empty boxes still give their segment, so boxes "192", "", "0", "" read as "192..0.".
            get => string.Join(".", this.fields.Select(box => box.Text));
            set
            {
                // A null value clears every box. Parts beyond the box count are ignored, and boxes
                // without a part are emptied. The KeyPress filter and MaxLength only act on
                // typing, so set text gets only each box's over-255 clamp.
                var parts = (value ?? string.Empty).Split('.');
                for (var i = 0; i < this.fields.Length; i++)
                {
                    this.fields[i].Text = i < parts.Length ? parts[i].Trim() : string.Empty;
                }

                // Each box that changes has already raised TextChanged through its own handler, so
                // this adds one more raise.
                this.OnTextChanged(EventArgs.Empty);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The height is taken from the first box only, since all boxes use the same font.
            if (this.AutoHeight && this.fields.Length > 0)
            {
                this.Height = this.fields[0].PreferredHeight;
            }

            this.LayoutFields();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (this.AllowInternalTab && (keyData == Keys.Tab || keyData == (Keys.Tab | Keys.Shift)))
            {
                // FindIndex gives -1 when no box has focus, so Tab then goes to the first box and
                // Shift+Tab to -2. With four boxes, Tab in the last box gives 4, which is out of
                // range and falls through to normal Tab handling.
                var index = Array.FindIndex(this.fields, box => box.Focused) + (keyData == Keys.Tab ? 1 : -1);
                if (index >= 0 && index < this.fields.Length)
                {
                    this.fields[index].Focus();
                    return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private TextBox CreateField(int index)
        {
            // MaxLength 3 is enough for 255 when typing. ReadOnly and BackColor are copied from
            // the control as they stand when the box is built.
            var box = new TextBox { Name = "field" + index, MaxLength = 3, BorderStyle = BorderStyle.None, TextAlign = HorizontalAlignment.Center, ReadOnly = this.readOnly, BackColor = this.BackColor };
            // Only digits and control keys such as Backspace get through, so typing a dot is
            // swallowed rather than moving to the next box.
            box.KeyPress += (sender, e) => e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
            box.TextChanged += (sender, e) =>
            {
                // Typing "300" sets the box to "255". That assignment fires this handler again, so
                // the control raises TextChanged twice for one such keystroke.
                if (int.TryParse(box.Text, out var number) && number > 255)
                {
                    box.Text = "255";
                }

                this.OnTextChanged(EventArgs.Empty);
            };
            return box;
        }

        private void LayoutFields()
        {
            if (this.fields.Length == 0)
            {
                return;
            }

            const int dotWidth = 6;
            // A client width of 120 with four boxes gives (120 − 18) / 4 = 25, so the boxes start
            // at x 0, 31, 62 and 93.
            var width = (this.ClientSize.Width - (dotWidth * (this.fields.Length - 1))) / this.fields.Length;
            for (var i = 0; i < this.fields.Length; i++)
            {
                // Math.Max keeps the width at least 1 when the control is too narrow for the gaps.
                this.fields[i].SetBounds(i * (width + dotWidth), 1, Math.Max(1, width), this.fields[i].PreferredHeight);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (var i = 1; i < this.fields.Length; i++)
            {
                // The offset of 6 must match dotWidth in LayoutFields so that each dot lands in
                // the gap before its box.
                TextRenderer.DrawText(e.Graphics, ".", this.Font, new Point(this.fields[i].Left - 6, 1), this.ForeColor);
            }
        }
    }
}
