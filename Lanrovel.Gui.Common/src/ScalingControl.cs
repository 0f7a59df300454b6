/*
 * A UserControl that remembers the total scale WinForms scaling has applied to it. It uses that
 * scale to turn unscaled coordinates and sizes into scaled integers. ScaleControl multiplies each
 * incoming factor into CurrentScaleFactor, and the GetScaled helpers read it through ApplyFactor,
 * so their results change after each rescale.
 */
namespace Lanrovel.Gui.Common
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class ScalingControl : UserControl
    {
        /// <summary>
        /// Starts at 1 by 1, so before any scaling every helper returns its input unchanged.
        /// </summary>
        private SizeF currentScaleFactor = new Size(1, 1);

        public SizeF CurrentScaleFactor
        {
            get
            {
                return this.currentScaleFactor;
            }

            private set
            {
                this.currentScaleFactor = value;
            }
        }

        public Point GetScaledPoint(int pointX, int pointY)
        {
            return new Point(
                    this.ApplyFactor(pointX, this.CurrentScaleFactor.Width),
                    this.ApplyFactor(pointY, this.CurrentScaleFactor.Height));
        }

        /// <summary>
        /// Same computation as GetScaledPoint, returned as a Size.
        /// </summary>
        public Size GetScaledSize(int pointX, int pointY)
        {
            return new Size(
                    this.ApplyFactor(pointX, this.CurrentScaleFactor.Width),
                    this.ApplyFactor(pointY, this.CurrentScaleFactor.Height));
        }

        public int GetScaledWidth(int width)
        {
            return this.ApplyFactor(width, this.CurrentScaleFactor.Width);
        }

        public int GetScaledHeight(int height)
        {
            return this.ApplyFactor(height, this.CurrentScaleFactor.Height);
        }

        /// <summary>
        /// Increases/Reduces the original value based on the respective factor
        /// Round the result to the nearest whole number.
        /// </summary>
        /// <param name="value">Original value</param>
        /// <param name="factor">Factor value</param>
        /// <returns>Scaled value</returns>
        public int ApplyFactor(int value, float factor)
        {
            // Math.Round rounds halves to the nearest even integer: 5 × 1.5 = 7.5 gives 8, while 5
            // × 0.5 = 2.5 gives 2.
            return Convert.ToInt32(Math.Round(value * factor));
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // For example, a rescale by 1.25 followed by one by 1.2 leaves a width factor of 1.5,
            // so GetScaledWidth(100) then returns 150.
            base.ScaleControl(factor, specified);
            // Multiplies each factor passed in into the stored one, so it holds the cumulative scale.
            this.CurrentScaleFactor = new SizeF(
                    this.CurrentScaleFactor.Width * factor.Width,
                    this.CurrentScaleFactor.Height * factor.Height);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "ScalingControl";
            this.ResumeLayout(false);
        }
    }
}
