namespace Lanrovel.Gui.ParameterToolbox
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Parameter;

    /// <summary>
    /// Shows a parameter as name, value and unit. The value follows what the parameter monitor
    /// reports; a value the user enters (Enter or leaving the box) is written through the
    /// parameter manager when it lies inside the parameter's limits, else it is refused.
    /// </summary>
    public class ParameterControl : UserControl, IParameterMonitorClient, IParameterResultNotification
    {
        /// <summary>
        /// The parts of the control that <see cref="LanrovelLayout"/> shows, as bits (ints, as the i700 feedback page sets them).
        /// </summary>
        public static class LanrovelLayoutOptions
        {
            public const int VisualizedParameterName = 1;
            public const int VisualizedParameterValueRight = 2;
            public const int VisualizedParameterValueBottom = 4;
            public const int DoNotVisualizePhysicalUnit = 8;
        }

        /// <summary>Named layouts of <see cref="LanrovelLayout"/> the i900 basic setup page sets: the value right of the name.</summary>
        public static class Layout
        {
            public const int RightToLabel = ParameterToolbox.LanrovelLayout.Left;

            public const int LabelToRight = ParameterToolbox.LanrovelLayout.Left;
        }

        /// <summary>Named layouts of <see cref="LanrovelLayout"/> the i900 limits page sets.</summary>
        public static class ControlLayout
        {
            /// <summary>The name above the value.</summary>
            public const int ValueVertical = ParameterToolbox.LanrovelLayout.Caption;

            public const int Unit = ParameterToolbox.LanrovelLayout.Left;
        }

        /// <summary>Named layouts of <see cref="LanrovelLayout"/> (see <see cref="ParameterToolbox.LanrovelLayout"/>).</summary>
        public static class ControlLanrovelLayout
        {
            public const int LabelUnitControl = ParameterToolbox.LanrovelLayout.Left;
        }

        /// <summary>Named layouts of <see cref="LanrovelLayout"/> the ixxx sleep-and-rinse page sets.</summary>
        public static class LayoutEnum
        {
            public const int ReadOnly = ParameterToolbox.LanrovelLayout.Left;
        }

        /// <summary>Named layouts of <see cref="LanrovelLayout"/> the ixxx advanced motor setup page sets.</summary>
        public static class LayoutType
        {
            public const int LFT70 = ParameterToolbox.LanrovelLayout.Left;

            public const int LFT70HELP = ParameterToolbox.LanrovelLayout.Left;

            // The i900 tension monitoring page's layout.
            public const int geo_160x160__0 = ParameterToolbox.LanrovelLayout.Left;
        }

        private static readonly Color InvalidEntryColor = Color.MistyRose;

        private readonly LinkLabel labelName;
        private readonly TextBox textBoxValue;
        private readonly Label labelUnit;
        private readonly ToolTip toolTip = new ToolTip();
        private IParameterMonitor parameterMonitor;
        private IParameter currentParameter;
        private string labelText;
        private string unitText;
        private int lanrovelLayout = LanrovelLayoutOptions.VisualizedParameterName;
        private bool allowEdit = true;
        private bool writeProtected;
        private bool linkEnabled;
        private bool updating;

        public ParameterControl()
        {
            this.labelName = new LinkLabel { Name = "labelName", AutoEllipsis = true, LinkBehavior = LinkBehavior.HoverUnderline, TextAlign = ContentAlignment.MiddleLeft };
            this.textBoxValue = new TextBox { Name = "textBoxValue", TextAlign = HorizontalAlignment.Right };
            this.labelUnit = new Label { Name = "labelUnit", AutoEllipsis = true, TextAlign = ContentAlignment.MiddleLeft };
            this.labelName.LinkClicked += (sender, e) => this.LinkClicked?.Invoke(this, EventArgs.Empty);
            this.textBoxValue.KeyDown += this.OnValueKeyDown;
            this.textBoxValue.Leave += (sender, e) => this.CommitEntry();
            this.textBoxValue.TextChanged += (sender, e) => this.Modified = !this.updating;
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxValue);
            this.Controls.Add(this.labelUnit);
            this.Size = new Size(300, 21);
            this.UpdateLinkState();
            this.ApplyLayout();
        }

        public event EventHandler<EventArgs> LinkClicked;

        /// <summary>
        /// Raised for parameters whose value is entered in an editor of its own.
        /// </summary>
        public event EventHandler<ParameterEditorEventArgs> ShowParameterEditor;

        [Category("Behavior")]
        [DefaultValue(null)]
        public IParameterMonitor ParameterMonitor
        {
            get => this.parameterMonitor;
            set
            {
                this.parameterMonitor?.Unregister(this);
                this.parameterMonitor = value;
                this.parameterMonitor?.Register(this);
            }
        }

        [Category("Behavior")]
        [DefaultValue("")]
        public virtual string ParameterId { get; set; }

        /// <summary>
        /// Gets or sets the parts shown, a combination of <see cref="LanrovelLayoutOptions"/>.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(LanrovelLayoutOptions.VisualizedParameterName)]
        public int LanrovelLayout
        {
            get => this.lanrovelLayout;
            set { this.lanrovelLayout = value; this.ApplyLayout(); }
        }

        [Category("Behavior")]
        [DefaultValue(true)]
        public bool AllowEdit
        {
            get => this.allowEdit;
            set { this.allowEdit = value; this.UpdateReadOnly(); }
        }

        /// <summary>
        /// Gets or sets whether the name is a link that raises <see cref="LinkClicked"/>.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool LinkEnabled
        {
            get => this.linkEnabled;
            set { this.linkEnabled = value; this.UpdateLinkState(); }
        }

        [Category("Appearance")]
        [DefaultValue(false)]
        public bool ShowBitTexts { get; set; }

        [Category("Appearance")]
        [DefaultValue(ContentAlignment.MiddleLeft)]
        public ContentAlignment LabelTextAlign
        {
            get => this.labelName.TextAlign;
            set => this.labelName.TextAlign = value;
        }

        /// <summary>
        /// Gets or sets the name shown; the parameter's display name when empty.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(null)]
        [Localizable(true)]
        public string LabelText
        {
            get => this.labelText;
            set { this.labelText = value; this.UpdateTexts(); }
        }

        /// <summary>
        /// Gets or sets the unit shown; the parameter's unit when null.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(null)]
        [Localizable(true)]
        public string UnitText
        {
            get => this.unitText;
            set { this.unitText = value; this.UpdateTexts(); }
        }

        /// <summary>
        /// Gets the parameter the control shows.
        /// </summary>
        [Browsable(false)]
        public IParameter Parameter => this.currentParameter;

        /// <summary>
        /// Gets the text in the value box.
        /// </summary>
        [Browsable(false)]
        public string ValueText => this.textBoxValue.Text;

        private bool Modified { get; set; }

        public void SetWriteProtection(bool writeProtection)
        {
            this.writeProtected = writeProtection;
            this.UpdateReadOnly();
        }

        public void Initialize(IParameter parameter)
        {
            this.currentParameter = parameter ?? throw new ArgumentNullException(nameof(parameter));
            this.Visible = true;
            this.toolTip.AutoPopDelay = 32000;
            this.toolTip.SetToolTip(this.textBoxValue, parameter.FullName);
            this.UpdateTexts();
        }

        public void Release(IParameter parameter)
        {
            this.currentParameter = null;
        }

        public void Notify(IParameterResult parameterResult)
        {
            if (parameterResult == null || parameterResult.Parameter != this.currentParameter)
            {
                return;
            }

            // The user's entry is not overwritten while it is being typed.
            if (this.Modified && this.textBoxValue.Focused)
            {
                return;
            }

            this.ShowValue(parameterResult);
        }

        public void NotifyFinished(IParameterResult result)
        {
            // The parameter manager writes on a worker thread.
            if (this.InvokeRequired)
            {
                try
                {
                    this.BeginInvoke(new Action<IParameterResult>(this.NotifyFinished), result);
                }
                catch (InvalidOperationException)
                {
                    // The control was closed with its page while the write ran: nothing is left to show the result in.
                }

                return;
            }

            if (result != null && result.Parameter == this.currentParameter)
            {
                this.ShowValue(result);
            }
        }

        public void NotifyParameterNotFound()
        {
            this.Visible = false;
        }

        private void ShowValue(IParameterResult parameterResult)
        {
            var value = parameterResult.ParameterValue;
            this.updating = true;
            this.textBoxValue.Text = parameterResult.HasError || value == null
                ? "?"
                : value.ValueText ?? Convert.ToString(value.Value, CultureInfo.InvariantCulture);
            this.updating = false;
            this.Modified = false;
            this.textBoxValue.BackColor = SystemColors.Window;
        }

        private void OnValueKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                this.CommitEntry();
            }
        }

        /// <summary>
        /// Writes the entered value; an entry the parameter layer cannot read as a value of the
        /// parameter, or one outside the parameter's limits, is refused and marked.
        /// </summary>
        private void CommitEntry()
        {
            if (!this.Modified || this.currentParameter == null || this.textBoxValue.ReadOnly)
            {
                return;
            }

            var parameterManager = SystemManager.GetService<IParameterManager>();
            if (parameterManager == null)
            {
                return;
            }

            var parsed = parameterManager.Parse(this.currentParameter, this.textBoxValue.Text, CultureSettings.RegionalSettings);
            if (parsed == null || !parsed.Successful || parsed.Value == null || !parsed.Value.IsValid || !this.IsWithinLimits(parsed.Value))
            {
                this.textBoxValue.BackColor = InvalidEntryColor;
                return;
            }

            this.Modified = false;
            this.textBoxValue.BackColor = SystemColors.Window;
            parameterManager.StartWrite(this, parsed.Value);
        }

        private bool IsWithinLimits(IParameterValue value)
        {
            if (!(this.currentParameter.Option is ILinearValue limits) || !IsNumber(value.Value))
            {
                return true;
            }

            var number = Convert.ToDouble(value.Value, CultureInfo.InvariantCulture);
            return !(IsNumber(limits.LowLimit?.Value) && number < Convert.ToDouble(limits.LowLimit.Value, CultureInfo.InvariantCulture))
                && !(IsNumber(limits.HighLimit?.Value) && number > Convert.ToDouble(limits.HighLimit.Value, CultureInfo.InvariantCulture));
        }

        private static bool IsNumber(object value)
        {
            return value is IConvertible convertible && convertible.GetTypeCode() >= TypeCode.SByte && convertible.GetTypeCode() <= TypeCode.Decimal;
        }

        private void UpdateTexts()
        {
            this.labelName.Text = !string.IsNullOrEmpty(this.labelText) ? this.labelText : this.currentParameter?.DisplayName ?? string.Empty;
            this.labelUnit.Text = this.unitText ?? this.currentParameter?.Unit ?? string.Empty;
            this.labelName.LinkArea = this.linkEnabled ? new LinkArea(0, this.labelName.Text.Length) : new LinkArea(0, 0);
        }

        private void UpdateLinkState()
        {
            this.labelName.Enabled = true;
            this.UpdateTexts();
        }

        private void UpdateReadOnly()
        {
            this.textBoxValue.ReadOnly = !this.allowEdit || this.writeProtected;
        }

        private void ApplyLayout()
        {
            var options = this.lanrovelLayout;
            var showName = (options & LanrovelLayoutOptions.VisualizedParameterName) != 0;
            var showUnit = (options & LanrovelLayoutOptions.DoNotVisualizePhysicalUnit) == 0;
            var valueBelow = (options & LanrovelLayoutOptions.VisualizedParameterValueBottom) != 0;
            this.labelName.Visible = showName;
            this.labelUnit.Visible = showUnit;
            this.labelName.Dock = DockStyle.None;
            var rowHeight = this.textBoxValue.PreferredHeight;
            var unitWidth = showUnit ? 40 : 0;
            if (showName && valueBelow)
            {
                // The value's row below the name's: the control is as tall as the two rows.
                this.Height = Math.Max(this.Height, 2 * rowHeight);
                this.labelName.SetBounds(0, 0, this.Width, rowHeight);
                this.textBoxValue.SetBounds(0, rowHeight, this.Width - unitWidth, rowHeight);
            }
            else
            {
                var nameWidth = showName ? this.Width / 2 : 0;
                this.labelName.SetBounds(0, 0, nameWidth, rowHeight);
                this.textBoxValue.SetBounds(nameWidth, 0, this.Width - nameWidth - unitWidth, rowHeight);
            }

            this.labelUnit.SetBounds(this.textBoxValue.Right + 2, this.textBoxValue.Top, Math.Max(0, unitWidth - 2), rowHeight);
        }

        /// <summary>
        /// Lays the parts out on every layout of the control, also the one that follows the scaling
        /// of a dialog to its font (which scales the parts too).
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            this.ApplyLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ParameterMonitor = null;
                this.toolTip.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
