namespace Lanrovel.Gui.GraphicsToolbox
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A framed box around a group of controls in a dialog's picture.
    /// </summary>
    public class PanelBoxControl : GroupBox
    {
        private bool useDefaultBackColor = true;

        /// <summary>
        /// Gets or sets whether the box takes the dialog's colour rather than its own
        /// <see cref="Control.BackColor"/>.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(true)]
        public bool UseDefaultBackColor
        {
            get => this.useDefaultBackColor;
            set
            {
                this.useDefaultBackColor = value;
                if (value)
                {
                    this.ResetBackColor();
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the box is drawn flat.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(false)]
        public new bool FlatStyle
        {
            get => base.FlatStyle == System.Windows.Forms.FlatStyle.Flat;
            set => base.FlatStyle = value ? System.Windows.Forms.FlatStyle.Flat : System.Windows.Forms.FlatStyle.Standard;
        }

        public override Color BackColor
        {
            get => this.useDefaultBackColor ? SystemColors.Control : base.BackColor;
            set => base.BackColor = value;
        }
    }
}
