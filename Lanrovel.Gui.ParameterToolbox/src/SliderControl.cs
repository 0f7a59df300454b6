/*
 * Binds a TrackBar to one parameter. Initialize stores the parameter, sets the track range from
 * its linear limits and reads the read-only switch. Values live on the track as integers
 * multiplied by factor, ten to the power of the decimal digits, and are divided again when read
 * back. Results from the registered parameter monitor move the thumb. Releasing the mouse writes
 * the thumb's value through the IParameterManager service.
 */
namespace Lanrovel.Gui.ParameterToolbox
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.Windows.Forms;
	using Lanrovel.Engineering;
	using Model.Parameter;
	using Services.ApplicationController;
	using Services.Parameter;

	public class SliderControl : UserControl, IParameterMonitorClient, IParameterResultNotification
	{
		#region attributes

		/// <summary>
		/// Set from the application's read-only switch in Initialize; while it is true, Notify
		/// keeps the track disabled.
		/// </summary>
		private bool viewOnlyModeIsActive = false;

		private IParameterMonitor parameterMonitor;
		private IParameter currentParameter;

		/// <summary>
		/// Multiplier between parameter values and integer track positions; it stays 1 until
		/// Initialize finds a linear value with decimal digits.
		/// </summary>
		private int factor = 1;

		/// <summary>
		/// Lets MouseLeave hide the offline tool tip only after MouseMove has shown it.
		/// </summary>
		private bool offlineToolTipShow;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelMax;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.TrackBar trackBar;
		private System.Windows.Forms.Label labelMin;
		private System.Windows.Forms.ToolTip toolTipOffline;

		#endregion

		/// <summary>
		/// Creates a new <see cref="SliderControl"/>
		/// </summary>
		public SliderControl()
		{
			this.InitializeComponent();
		}

		#region properties

		/// <summary>
		/// The old monitor is unregistered before the new one is registered, so assigning the same
		/// monitor again re-registers it, and null only unregisters.
		/// </summary>
		[System.ComponentModel.Category("Behavior")]
		[DefaultValue(null)]
		public IParameterMonitor ParameterMonitor
		{
			get
			{
				return this.parameterMonitor;
			}

			set
			{
				if (this.parameterMonitor != null)
				{
					this.parameterMonitor.Unregister(this);
				}

				this.parameterMonitor = value;

				if (this.parameterMonitor != null)
				{
					this.parameterMonitor.Register(this);
				}
			}
		}

		/// <summary>
		/// Text on left side of the <see cref="SliderControl"/>.
		/// </summary>
		[System.ComponentModel.Category("Behavior")]
		[DefaultValue("")]
		[Localizable(true)]
		public string MinValueText
		{
			get
			{
				return this.labelMin.Text;
			}

			set
			{
				this.labelMin.Text = value;
			}
		}

		/// <summary>
		/// Text on right side of the <see cref="SliderControl"/>.
		/// </summary>
		[System.ComponentModel.Category("Behavior")]
		[DefaultValue("")]
		[Localizable(true)]
		public string MaxValueText
		{
			get
			{
				return this.labelMax.Text;
			}

			set
			{
				this.labelMax.Text = value;
			}
		}

		[System.ComponentModel.Category("Behavior")]
		[DefaultValue("")]
		public string ParameterId { get; set; }
		#endregion

		#region public methods
		/// <summary>
		/// Example: two decimal digits give factor 100, so limits 0.5 and 10.25 make a track from
		/// 50 to 1025. A non-linear option leaves the range and factor unchanged.
		/// </summary>
		public void Initialize(IParameter parameter)
		{
			if (parameter == null)
			{
				throw new ArgumentNullException("parameter");
			}

			this.Visible = true;
			this.currentParameter = parameter;
			this.SetToolTipText(this.currentParameter.FullName);

			var appControl = SystemManager
				.GetService<IApplicationController>();
			// Without an application controller, the read-only state and Enabled keep their
			// current values.
			if (null != appControl)
			{
				this.viewOnlyModeIsActive = appControl
					.IsSwitchSet(ApplicationSwitches.ReadOnlyMode);
				this.trackBar.Enabled = !this.viewOnlyModeIsActive;
			}

			if (parameter.Option is ILinearValue linearValue)
			{
				this.factor = linearValue.AfterCommaDigits > 0
					? (int)Math.Pow(10, linearValue.AfterCommaDigits) : 1;

				this.trackBar.Minimum = Convert.ToInt32(
					Convert.ToDouble(linearValue.LowLimit.Value) * this.factor);

				this.trackBar.Maximum = Convert.ToInt32(
					Convert.ToDouble(linearValue.HighLimit.Value) * this.factor);
			}

			// Scaling by factor makes one tick one whole unit and a large step five units, e.g.
			// 500 positions at factor 100.
			this.trackBar.LargeChange = 5 * this.factor;
			this.trackBar.TickFrequency = this.factor;
		}

		/// <summary>
		/// Sets the tool tip of the <see cref="SliderControl"/>.
		/// </summary>
		/// <param name="toolTipText"></param>
		public void SetToolTipText(string toolTipText)
		{
			// set a large value for show time
			this.toolTip.AutoPopDelay = 32000;
			this.toolTip.SetToolTip(this.trackBar, toolTipText);
		}
		#endregion public methods

		#region IParameterMonitorClient Members
		/// <summary>
		/// Only results for the current parameter, compared by reference, are used. Unless
		/// read-only mode is on, a match re-enables the track and clears the offline tool tips
		/// before the thumb moves.
		/// </summary>
		public void Notify(IParameterResult parameterResult)
		{
			// parameterResult can be null
			if (parameterResult == null)
			{
				return;
			}

			// get parameter
			if (parameterResult.Parameter == this.currentParameter)
			{
				// if only view is active disable slider
				if (this.viewOnlyModeIsActive == true)
				{
					this.trackBar.Enabled = false;
				}
				else
				{
					this.trackBar.Enabled = true;
					this.toolTipOffline.RemoveAll();
				}

				this.SetSliderPositionState(parameterResult);
			}
		}

		/// <summary>
		/// Clears the current parameter whatever is passed, so mouse-up writes stop until
		/// Initialize runs again.
		/// </summary>
		public void Release(IParameter parameter)
		{
			this.currentParameter = null;
		}

		/// <summary>
		/// Hides the <see cref="SliderControl"/>
		/// </summary>
		public void NotifyParameterNotFound()
		{
			this.Visible = false;
		}
		#endregion

		/// <summary>
		/// Sets the <see cref="SliderControl"/> scrolling position.
		/// </summary>
		/// <param name="parameterResult">Used to update the <see cref="SliderControl"/>
		/// scrolling position.</param>
		private void SetSliderPositionState(IParameterResult parameterResult)
		{
			// Stops at the first null among result, value and raw value, leaving the thumb where
			// it is.
			if (parameterResult == null)
			{
				return;
			}

			var parameterValue = parameterResult.ParameterValue;
			if (parameterValue == null)
			{
				return;
			}

			var value = parameterValue.Value;

			if (value == null)
			{
				return;
			}

			// With factor 100, 12.34 becomes 1234; Convert.ToInt32 rounds halves to even, and
			// TrackBar.Value throws outside Minimum to Maximum.
			int sliderVal = Convert.ToInt32(Convert.ToDouble(value) * this.factor);
			this.trackBar.Value = sliderVal;
		}

		private void pbLed_MouseEnter(object sender, EventArgs e)
		{
			this.toolTip.Active = false;
			this.toolTip.Active = true;
		}

		#region slider event methods

		private void trackBar_ValueChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Writes on mouse release, not on ValueChanged, so a drag sends one write; 1234 / 100
		/// gives 12.34, converted to the parameter's data type with the invariant culture.
		/// </summary>
		private void trackBar_MouseUp(object sender, MouseEventArgs e)
		{
			// if var is -128 with factor 10 we get -1280 -> short can't handle that ->
			// convert to Int32 store in string (for 1.0 type should normally int32, but
			// we reject negative values)
			double value = (Convert.ToInt32(this.trackBar.Value, CultureInfo.InvariantCulture) / (double) this.factor);

			var parameterManager = SystemManager
				.GetService<IParameterManager>();

			// Without the service or after Release, nothing is written.
			if (parameterManager == null || this.currentParameter == null)
			{
				return;
			}

			var parameterValue = parameterManager.CreateParameterValue(this.currentParameter,
				Convert.ChangeType(value, this.currentParameter.ValueDataType,
				CultureInfo.InvariantCulture), null);
			// Passes this control, an IParameterResultNotification, with the value; its
			// NotifyFinished does nothing with the result.
			parameterManager.StartWrite(this, parameterValue);
		}

		/// <summary>
		/// Defines the value of <see cref="SliderControl"/> in UI.
		/// </summary>
		public double Value => this.trackBar.Value / (double)this.factor;

		#endregion

		public void NotifyFinished(IParameterResult result)
		{
		}

		/// <summary>
		/// When the pointer is over the track, shows the offline tool tip's text at the pointer and
		/// sets the flag for MouseLeave.
		/// </summary>
		private void SliderControl_MouseMove(object sender, MouseEventArgs e)
		{
			var control = GetChildAtPoint(e.Location);

			if (control != null && ReferenceEquals(control, this.trackBar))
			{
				var text = this.toolTipOffline.GetToolTip(control);

				this.toolTipOffline.ShowAlways = true;
				this.toolTipOffline.Show(text, control, e.Location.X, e.Location.Y);

				this.offlineToolTipShow = true;
			}
		}

		/// <summary>
		/// Hides the tool tip only if MouseMove showed it, then resets the flag.
		/// </summary>
		private void SliderControl_MouseLeave(object sender, EventArgs e)
		{
			if (this.offlineToolTipShow)
			{
				this.toolTipOffline.Hide(this.trackBar);
				this.offlineToolTipShow = false;
			}
		}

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SliderControl));
			this.labelMax = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip();
			this.trackBar = new System.Windows.Forms.TrackBar();
			this.labelMin = new System.Windows.Forms.Label();
			this.toolTipOffline = new System.Windows.Forms.ToolTip();
			((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
			this.SuspendLayout();
			// 
			// labelMax
			// 
			resources.ApplyResources(this.labelMax, "labelMax");
			this.labelMax.AutoEllipsis = true;
			this.labelMax.Name = "labelMax";
			this.labelMax.UseMnemonic = false;
			// 
			// trackBar
			// 
			resources.ApplyResources(this.trackBar, "trackBar");
			this.trackBar.Name = "trackBar";
			this.trackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trackBar.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
			this.trackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBar_MouseUp);
			// 
			// labelMin
			// 
			this.labelMin.AutoEllipsis = true;
			resources.ApplyResources(this.labelMin, "labelMin");
			this.labelMin.Name = "labelMin";
			this.labelMin.UseMnemonic = false;
			// 
			// SliderControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.labelMin);
			this.Controls.Add(this.trackBar);
			this.Controls.Add(this.labelMax);
			this.MinimumSize = new System.Drawing.Size(200, 70);
			this.Name = "SliderControl";
			resources.ApplyResources(this, "$this");
			this.MouseLeave += new System.EventHandler(this.SliderControl_MouseLeave);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SliderControl_MouseMove);
			((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion Component Designer generated code
	}
}
