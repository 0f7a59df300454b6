/*
 * Draws a thermometer: a fixed background scale image, then a column image clipped so that only
 * its lower part shows, with a height that follows Value. Setting ThermometerScale chooses the
 * background image and the pixels-per-unit factor together. GetOverlayImage chooses a black or red
 * column for the current scale and Value. OnPaint turns Value into pixels and clamps the column
 * top to the column image. It then stretches the coordinates by the percent that the client height
 * differs from the image height, and draws.
 */
namespace Lanrovel.Gui.ParameterToolbox
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Displays a value as a thermometer with a fixed scale.
	/// </summary>
	internal class FixedThermometerDisplayControl : UserControl
	{
		#region attributes

		/// <summary>
		/// GetOverlayImage switches on this field directly, so it is set through ThermometerScale,
		/// which also keeps backImage and scaleFactor matched.
		/// </summary>
		private ThermometerScaleStyle thermometerScale;

		/// <summary>
		/// Pixels of column shown at a Value of 0; OnPaint adds it to the scaled value before
		/// measuring up from the bottom of the column image.
		/// </summary>
		private const int OffsetFromBottom = 6;

		private System.ComponentModel.IContainer components;
		#endregion attributes

		/// <summary>
		/// Initializes a new instance of the <see cref="FixedThermometerDisplayControl" /> class.
		/// </summary>
		public FixedThermometerDisplayControl()
		{
			this.InitializeComponent();
		}

		#region properties

		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.DefaultValue(0)]
		public int Value { get; set; } = 0;

		/// <summary>
		/// Each case replaces the image and the factor together; any other value leaves both
		/// unchanged.
		/// </summary>
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.DefaultValue(ThermometerScaleStyle.Scale100)]
		public ThermometerScaleStyle ThermometerScale
		{
			get
			{
				return this.thermometerScale;
			}

			set
			{
				this.thermometerScale = value;

				switch (thermometerScale)
				{
					// Each scale spans 80 pixels: 100 * 0.8 = 80, 200 * 0.4 = 80 and 600 * 80 / 600 = 80.
					case ThermometerScaleStyle.Scale100:
						this.BackImage = global::Lanrovel.Gui.ParameterToolbox.Properties.Resources.thermometer_0_100_60x95;
						this.scaleFactor = 0.8;
						break;
					case ThermometerScaleStyle.Scale200:
						this.BackImage = global::Lanrovel.Gui.ParameterToolbox.Properties.Resources.thermometer_0_200_60x95;
						this.scaleFactor = 0.4;
						break;
					case ThermometerScaleStyle.SixHundred:
						this.BackImage = global::Lanrovel.Gui.ParameterToolbox.Properties.Resources.thermometer_0_600_60x95;
						this.scaleFactor = 80.0 / 600;
						break;
				}
			}
		}
		#endregion properties

		#region protected methods

		private Image backImage = Properties.Resources.thermometer_0_100_60x95;

		private Image BackImage
		{
			get
			{
				return this.backImage;
			}

			set
			{
				this.backImage = value;
			}
		}

		/// <summary>
		/// Pixels per scale unit; it starts at the Scale100 factor, matching the initial backImage.
		/// </summary>
		private double scaleFactor = 0.8;

		/// <summary>
		/// Red means outside the range and black means inside it. On Scale200, red starts above
		/// 150, so 160 draws red. A scale outside the three cases returns null.
		/// </summary>
		private Image GetOverlayImage(int value)
		{
			switch (this.thermometerScale)
			{
				case ThermometerScaleStyle.Scale100:

					if ((value < 0) || (value > 100.0))
					{
						return global::Lanrovel.Gui.ParameterToolbox.Properties.Resources.thermometer_scale_red;
					}
					else
					{
						return global::Lanrovel.Gui.ParameterToolbox.Properties.Resources.thermometer_scale_black;
					}
				case ThermometerScaleStyle.Scale200:

					if ((value < 0) || (value > 150.0))
					{
						return global::Lanrovel.Gui.ParameterToolbox.Properties.Resources.thermometer_scale_red;
					}
					else
					{
						return global::Lanrovel.Gui.ParameterToolbox.Properties.Resources.thermometer_scale_black;
					}
				case ThermometerScaleStyle.SixHundred:

					// As on Scale100, the column turns red outside the scale, below 0 or above 600.
					if ((value < 0) || (value > 600.0))
					{
						return global::Lanrovel.Gui.ParameterToolbox.Properties.Resources.thermometer_scale_red;
					}
					else
					{
						return global::Lanrovel.Gui.ParameterToolbox.Properties.Resources.thermometer_scale_black;
					}
			}

			return null;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			var graphic = e.Graphics;

			graphic.DrawImageUnscaledAndClipped(this.BackImage, this.ClientRectangle);

			// Example on Scale100 with Value 50: 50 * 0.8 = 40 pixels, so heightPos is 46.
			int scaledValue = (int)System.Math.Round(this.Value * this.scaleFactor);

			int heightPos = FixedThermometerDisplayControl.OffsetFromBottom + scaledValue;
			var overlay = this.GetOverlayImage(this.Value);

			// y is the top of the visible column, counted from the top of the column image; with a
			// 95-pixel column and heightPos 46 it is 49.
			int y = overlay.Height - heightPos;

			// Avoid out of bounds issues.
			// < 0 draws offset at top border
			// > height => no width drawn, so clip at image height
			if (y < 0)
			{
				y = 0;
			}

			if (y > overlay.Height)
			{
				y = overlay.Height;
			}

			// With a 114-pixel client and a 95-pixel image the difference is 20 percent, so y 49
			// becomes 59 and width and height grow the same way.
			var diffResPercent = this.CalculateDiffResolutionInPercent(graphic, overlay.Height);
			y = this.CalculateValue(y, diffResPercent);
			var diffResWidth = this.CalculateValue(overlay.Width, diffResPercent);
			var diffResHeight = this.CalculateValue(overlay.Height, diffResPercent);

			// Only rows from y down survive the clip, so a smaller y shows a taller column.
			graphic.SetClip(new Rectangle(0, y, diffResWidth, diffResHeight));
			// DrawImageUnscaledAndClipped does not scale the column image; only the target
			// rectangle uses the stretched width.
			graphic.DrawImageUnscaledAndClipped(overlay, new Rectangle(this.ClientRectangle.Location, new Size(diffResWidth, this.ClientRectangle.Height)));
		}

		private float CalculateDiffResolutionInPercent(Graphics graphic, int imageHeight)
		{
			float diffValue = 0;

			if (graphic == null)
			{
				return diffValue;
			}

			// The difference is taken as an absolute value, so the result is zero or positive.
			diffValue = Math.Abs(this.ClientRectangle.Height - imageHeight) / (float)imageHeight * 100;
			return diffValue;
		}

		/// <summary>
		/// Grows value by percentValue percent and rounds the increase: 49 at 20 percent adds
		/// Round(9.8) = 10 and returns 59.
		/// </summary>
		private int CalculateValue(int value, float percentValue)
		{
			int newValue = 0;
			newValue = (int)Math.Round(percentValue * value / 100);
			value = value + newValue;
			return value;
		}
		#endregion protected methods

		#region private methods
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FixedThermometerDisplayControl));
			this.SuspendLayout();
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Name = "FixedThermometerDisplayControl";
			this.ResumeLayout(false);
		}

		#endregion Component Designer generated code

		#endregion private methods
	}
}
