/*
 * Shows the product of two device parameters, a base value and a percentage, computed as base ×
 * percent / 100, in a value editor laid out as one labelled row. The caller sets ParameterMonitor,
 * BaseParameterId and PercentParameterId and then calls Initialize. Initialize resolves both ids
 * against the monitor's device, hides the control unless every value component in the container
 * resolves, and fills the editor through InitControl. After that, results from the two
 * ParameterValueComponent instances arrive through their ParameterResultNotified handlers. Each
 * handler stores the latest value, recolours the editor and redisplays the product once both
 * values are verified. The monitor must be a ParameterMonitorComponent, because Initialize and
 * GetParameter cast it to reach Device and Offset.
 */
namespace Lanrovel.Gui.ParameterToolbox
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    using Lanrovel.Engineering;
    using Lanrovel.Gui.Common;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.HelpManager;
    using Lanrovel.Services.HelpManager.ParameterHints;
    using Lanrovel.Services.HelpManager.Utilities;
    using Lanrovel.Services.Parameter;
    using Lanrovel.Services.ParameterGuiManager;

    using Unity;

    /// <summary>
    /// A control for displaying ana editing a multiplication of freely selectable parameters.
    /// </summary>
    public partial class ParameterMultiplicationControl : UserControl
    {
        #region fields

        /// <summary>
        /// Starts true, so a new control is editable until AllowEdit is set to false.
        /// </summary>
        private bool allowEdit = true;

        /// <summary>
        /// Stays null until BaseParameterId is set. If it is never set, GetParameter returns null
        /// and InitControl does nothing, even though the designer gives the value component its own
        /// id.
        /// </summary>
        private string baseParameterId;

        private string percentParameterId;

        /// <summary>
        /// Latest value from a successful base result; null until the first one arrives, and
        /// CalculateValue returns 0.0 while it is null.
        /// </summary>
        private IParameterValue baseParamValue;

        /// <summary>
        /// Latest value from a successful percent result. It is kept through later failed reads
        /// because the handlers return early on errors.
        /// </summary>
        private IParameterValue percentParamValue;

        /// <summary>
        /// Resolved only in Initialize. InitControl, the tooltip text and the unit all depend on
        /// it.
        /// </summary>
        private IParameter baseParam;

        /// <summary>
        /// Resolved in Initialize. It supplies the label text and is the parameter used for help
        /// and hints.
        /// </summary>
        private IParameter percentParam;

        private ICodeParameterManager codeParameterManager;

        private IIndexParameterManager indexParameterManager;

        private IParameterGuiManager parameterGuiManager;

        private IParameterManager parameterManager;

        private IHelpManagerParameterHints helpManagerParameterHints;

        private IHelpChmFiles helpChmFiles;

        private IHelpProviderFactory helpProviderFactory;

        /// <summary>
        /// Shared with both value components through the ParameterMonitor setter.
        /// </summary>
        private IParameterMonitor parameterMonitor;

        #endregion

        #region services

        [Dependency]
        [Browsable(false)]
        public ICodeParameterManager CodeParameterManager
        {
            // Lazy injection: on first read after the system is initialized, InjectServices fills
            // the [Dependency] properties through their setters, so the field is set before it is
            // returned. Before initialization this returns null.
            get
            {
                if (SystemManager.IsInitialized
                    && this.codeParameterManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.codeParameterManager;
            }

            set
            {
                this.codeParameterManager = value;
            }
        }

        [Dependency]
        [Browsable(false)]
        public IIndexParameterManager IndexParameterManager
        {
            // Same lazy injection as CodeParameterManager. One InjectServices call can fill both
            // manager fields at once.
            get
            {
                if (SystemManager.IsInitialized
                    && this.indexParameterManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.indexParameterManager;
            }

            set
            {
                this.indexParameterManager = value;
            }
        }

        private IParameterGuiManager ParameterGuiManager
        {
            // Fetched on first use and cached. A null result is not cached, so the lookup is tried
            // again on the next read.
            get
            {
                if (this.parameterGuiManager == null)
                {
                    this.parameterGuiManager = SystemManager.GetService<IParameterGuiManager>();
                }

                return this.parameterGuiManager;
            }
        }

        private IParameterManager ParameterManager
        {
            // Cached after the first non-null lookup. It is used both to check that parameters
            // exist and to build the displayed product value.
            get
            {
                if (this.parameterManager == null)
                {
                    this.parameterManager = SystemManager.GetService<IParameterManager>();
                }

                return this.parameterManager;
            }
        }

        private IHelpManagerParameterHints HelpManagerParameterHints
        {
            // Looked up lazily. The help handlers check it for null, so a missing hint service
            // only turns hints off.
            get
            {
                if (this.helpManagerParameterHints == null)
                {
                    this.helpManagerParameterHints = SystemManager
                        .GetService<IHelpManagerParameterHints>();
                }

                return this.helpManagerParameterHints;
            }
        }

        private IHelpChmFiles HelpChmFiles
        {
            get
            {
                if (this.helpChmFiles == null)
                {
                    this.helpChmFiles = SystemManager.GetService<IHelpChmFiles>();
                }

                return this.helpChmFiles;
            }
        }

        private IHelpProviderFactory HelpProviderFactory
        {
            get
            {
                if (this.helpProviderFactory == null)
                {
                    this.helpProviderFactory = SystemManager.GetService<IHelpProviderFactory>();
                }

                return this.helpProviderFactory;
            }
        }

        #endregion

        #region parameters

        [Category("Behavior")]
        [DefaultValue(typeof(string), "")]
        public string BaseParameterId
        {
            get
            {
                return this.baseParameterId;
            }

            set
            {
                // The value must be non-null, because ToString is called on it before it is passed
                // to the base value component.
                this.baseParameterId = value;
                this.baseParameterValueComponent.ParameterId = this.baseParameterId.ToString();
            }
        }

        [Category("Behavior")]
        [DefaultValue(typeof(string), "")]
        public string PercentParameterId
        {
            get
            {
                return this.percentParameterId;
            }

            set
            {
                // Keeps the component's id in step with the field that Initialize uses. A null
                // value fails here in the same way as in BaseParameterId.
                this.percentParameterId = value;
                this.percentParameterValueComponent.ParameterId = this.percentParameterId.ToString();
            }
        }

        [Category("Behavior")]
        [DefaultValue(null)]
        public IParameterMonitor ParameterMonitor
        {
            get
            {
                return this.parameterMonitor;
            }

            set
            {
                // Both value components are given the same monitor, so base and percent results
                // come through the same device context.
                this.parameterMonitor = value;
                this.baseParameterValueComponent.ParameterMonitor = this.parameterMonitor;
                this.percentParameterValueComponent.ParameterMonitor = this.parameterMonitor;
            }
        }

        [Bindable(true)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AllowEdit
        {
            get
            {
                return this.allowEdit;
            }

            set
            {
                // The edit mode changes at once, so toggling AllowEdit after InitControl works
                // without calling Initialize again.
                allowEdit = value;

                if (this.allowEdit)
                {
                    this.valueEditControl.EditMode = EditMode.Default;
                }
                else
                {
                    this.valueEditControl.EditMode = EditMode.Disabled;
                }
            }
        }

        [Category("Appearance")]
        [DefaultValue("$DISPLAYNAME$")]
        public string LabelText
        {
            get
            {
                return this.label.Text;
            }

            set
            {
                this.label.Text = value;
            }
        }

        [Category("Appearance")]
        [DefaultValue(ContentAlignment.MiddleLeft)]
        public ContentAlignment LabelTextAlign
        {
            get
            {
                return this.label.TextAlign;
            }

            set
            {
                this.label.TextAlign = value;
            }
        }

        [Category("Appearance")]
        [DefaultValue("$UNIT$")]
        public string UnitText
        {
            get
            {
                return this.labelUnit.Text;
            }

            set
            {
                this.labelUnit.Text = value;
            }
        }

        private string TextForToolTip { get; set; }

        #endregion

        #region construction

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterMultiplicationControl"/> class.
        /// </summary>
        public ParameterMultiplicationControl()
        {
            InitializeComponent();
        }

        #endregion

        #region methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {
            // Nothing is resolved until a monitor with a device exists. Calling Initialize earlier
            // leaves the control unchanged.
            if (this.parameterMonitor != null &&
                ((ParameterMonitorComponent)this.parameterMonitor).Device != null)
            {
                this.baseParam = this.GetParameter(this.baseParameterId);
                this.percentParam = this.GetParameter(this.percentParameterId);

                var list = this.components.Components.OfType<ParameterValueComponent>().ToList();
                // The control is visible only if the container holds at least one value component
                // and every component's id resolves on the device. For example, with two
                // components of which one is not found, the count 1 differs from 2 and the control
                // is hidden. The monitor's Offset is not passed to this lookup.
                Visible = list.Where(control => ParameterManager.GetParameter(((ParameterMonitorComponent)parameterMonitor).Device, ParameterId.FromIdString(control.ParameterId)) != null).Count() == list.Count() && list.Count() > 0;

                // InitControl runs even when the control is hidden, but it returns early if either
                // parameter failed to resolve.
                this.InitControl();
            }
        }

        /// <summary>
        /// Gets the parameter.
        /// </summary>
        /// <param name="parameterId">The parameter id.</param>
        /// <returns></returns>
        private IParameter GetParameter(string parameterId)
        {
            if (string.IsNullOrEmpty(parameterId))
            {
                return null;
            }

            IParameter result = null;

            // Upper-casing lets lower-case input match the case-sensitive Split characters 'C' and
            // 'I' below.
            parameterId = parameterId.Trim().ToUpperInvariant();
            if (parameterId.StartsWith(@"C", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    // C43012:1
                    // C1234
                    var tokens = parameterId.Split('C', ':');
                    // For "c43012:1", upper-casing gives "C43012:1", and splitting gives "",
                    // "43012" and "1". That yields code 43012 plus the monitor's Offset, with
                    // sub-index 1.
                    var codeNumber = int.Parse(tokens[1], CultureInfo.InvariantCulture);
                    var subIndex = 0;
                    if (tokens.Length > 2)
                    {
                        subIndex = int.Parse(tokens[2], CultureInfo.InvariantCulture);
                    }

                    // Any failure, whether a bad number, a missing token or a manager exception,
                    // is swallowed and gives null.
                    result = this.CodeParameterManager.GetCodeParameter(
                        ((ParameterMonitorComponent)this.parameterMonitor).Device,
                        codeNumber + ((ParameterMonitorComponent)this.parameterMonitor).Offset,
                        subIndex);
                }
                catch
                {
                    result = null;
                }
            }
            else if (parameterId.StartsWith(@"I", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    // I0x6040:0
                    // I0x6040
                    var tokens = parameterId.Split('I', ':');
                    // Because of the earlier upper-casing the token reads like "0X10", so it is
                    // lower-cased before "0x" is removed. For "I0x10:2" this parses hex "10" as 16
                    // and the sub-index as 2; the Offset is then added to the index.
                    var index = int.Parse(
                        tokens[1].ToLowerInvariant().Replace("0x", string.Empty),
                        NumberStyles.HexNumber,
                        CultureInfo.InvariantCulture);
                    var subIndex = 0;
                    if (tokens.Length > 2)
                    {
                        subIndex = int.Parse(tokens[2], CultureInfo.InvariantCulture);
                    }

                    result = this.IndexParameterManager.GetIndexParameter(
                        ((ParameterMonitorComponent)this.parameterMonitor).Device,
                        index + ((ParameterMonitorComponent)this.parameterMonitor).Offset,
                        subIndex);
                }
                catch
                {
                    result = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns 0.0 when either value is missing or cannot be converted to a double. For
        /// example, base 3000 and percent 50 give 3000 × 50 / 100 = 1500.
        /// </summary>
        private double CalculateValue()
        {
            if (baseParamValue == null || percentParamValue == null)
            {
                return 0.0;
            }

            try
            {
                var baseValue = Convert.ToDouble(baseParamValue.Value, CultureInfo.InvariantCulture);
                var percentValue = Convert.ToDouble(percentParamValue.Value, CultureInfo.InvariantCulture);

                return (baseValue * percentValue) / 100.0;
            }
            catch
            {
                return 0.0;
            }
        }

        private void InitControl()
        {
            // Both parameters are needed, because the tooltip dereferences both and the label and
            // unit come from different parameters.
            if (this.baseParam == null ||
                this.percentParam == null)
            {
                return;
            }

            var parameterValue = this.baseParam.DefaultValue;

            // Set the tooltip
            this.SetToolTipText();

            // At startup the notification values are usually still null, so the editor starts at
            // 0.0 until both results arrive.
            parameterValue = this.ParameterManager.CreateParameterValue(
                    this.baseParam,
                    this.CalculateValue(),
                    null);

            // Replaced only while the label still holds the placeholder (compared ignoring case),
            // so a label set in the designer is kept. The name comes from the percent parameter.
            if (string.Compare(this.LabelText, "$DISPLAYNAME$", StringComparison.OrdinalIgnoreCase) == 0)
            {
                this.LabelText = GetShortDisplayName(this.percentParam);
            }

            // The unit placeholder is filled from the base parameter, because the product is shown
            // as a base value.
            if (string.Compare(this.UnitText, "$UNIT$", StringComparison.OrdinalIgnoreCase) == 0)
            {
                this.UnitText = this.baseParam.Unit;
            }

            // Initialize the value editor
            this.valueEditControl.Initialize(this.baseParam, parameterValue);

            // Applied again here so that the editor matches AllowEdit after Initialize
            // reconfigures it.
            if (this.AllowEdit)
            {
                this.valueEditControl.EditMode = EditMode.Default;
            }
            else
            {
                this.valueEditControl.EditMode = EditMode.Disabled;
            }

            this.pbIcon.Image = Icons.GetIcon(this.baseParam);

            // Initialize the Toolitp
            this.toolTip.AutoPopDelay = 32000;
            // The tooltip text was built by SetToolTipText earlier in InitControl and is attached
            // only to the icon.
            this.toolTip.SetToolTip(this.pbIcon, this.TextForToolTip);
        }

        /// <summary>
        /// Builds a resource header followed by the base and percent full names, one per line. Both
        /// parameters must be non-null, which InitControl checks first.
        /// </summary>
        private void SetToolTipText()
        {
            var text = new StringBuilder();
            text.Append(Gui.ParameterToolbox.Properties.Resources.MultiplicationToolTipHeader);
            text.Append(Environment.NewLine);
            text.Append(this.baseParam.FullName);
            text.Append(Environment.NewLine);
            text.Append(this.percentParam.FullName);
            this.TextForToolTip = text.ToString();
        }

        /// <summary>
        /// Returns the text after the first ": ". For example, "Speed: Max" gives "Max". If there
        /// is no separator, or nothing follows it as in "Abc: ", the full name is returned.
        /// </summary>
        internal static string GetShortDisplayName(IParameter parameter)
        {
            var longName = parameter.DisplayName;
            var index = longName.IndexOf(@": ", StringComparison.OrdinalIgnoreCase);
            if (index < 0 || index + 2 >= longName.Length)
            {
                return longName;
            }

            return longName.Substring(index + 2);
        }

        #endregion

        #region control events

        /// <summary>
        /// A null or failed result always shows the read-error colour. Otherwise the colour depends
        /// on whether editing is allowed and whether the value came from offline data or from the
        /// device.
        /// </summary>
        private void UpdateBackColor(IParameterResult lastParameterResult)
        {
            if (lastParameterResult == null || lastParameterResult.HasError)
            {
                this.valueEditControl.BackColor = Colors.ReadError;
            }
            else
            {
                if (this.AllowEdit)
                {
                    if (lastParameterResult.DataSource == ParameterValueDataSource.Offline)
                    {
                        this.valueEditControl.BackColor = Colors.OfflineValue;
                    }
                    else
                    {
                        this.valueEditControl.BackColor = Colors.DeviceValue;
                    }
                }
                else
                {
                    if (lastParameterResult.DataSource == ParameterValueDataSource.Offline)
                    {
                        this.valueEditControl.BackColor = Colors.OfflineReadOnlyValue;
                    }
                    else
                    {
                        this.valueEditControl.BackColor = Colors.DeviceReadOnlyValue;
                    }
                }
            }
        }

        private void baseParameterValueComponent_Initialized(
            object sender,
            ParameterEventArgs e)
        {
            // Both Initialized handlers set this icon, so it shows the parameter of whichever
            // component initialized last.
            this.pbIcon.Image = Lanrovel.Gui.Common.Icons.GetIcon(e.Parameter);
        }

        private void baseParameterValueComponent_ParameterResultNotified(
            object sender,
            ParameterResultEventArgs e)
        {
            // The colour is updated before the error check, so a failed read is shown while the
            // previous value stays in place.
            this.UpdateBackColor(e.ParameterResult);
            if (e.ParameterResult == null ||
                e.ParameterResult.HasError)
            {
                return;
            }

            this.baseParamValue = e.ParameterResult.ParameterValue;
            IParameterValue parameterValue;
            // The product is shown only when both values exist and are verified. Otherwise the raw
            // base value is passed through.
            if (this.baseParamValue != null && this.percentParamValue != null &&
                this.baseParamValue.IsVerified && this.percentParamValue.IsVerified)
            {
                parameterValue = this.ParameterManager.CreateParameterValue(
                        this.baseParam,
                        this.CalculateValue(),
                        null);
            }
            else
            {
                parameterValue = this.baseParamValue;
            }

            valueEditControl.Notify(e.ParameterResult, parameterValue);
        }

        private void percentParameterValueComponent_Initialized(
            object sender,
            ParameterEventArgs e)
        {
            this.pbIcon.Image = Lanrovel.Gui.Common.Icons.GetIcon(e.Parameter);
        }

        private void percentParameterValueComponent_ParameterResultNotified(
            object sender,
            ParameterResultEventArgs e)
        {
            // Mirrors the base handler. A percent error recolours the shared editor, which also
            // displays the base value.
            this.UpdateBackColor(e.ParameterResult);
            if (e.ParameterResult == null ||
                e.ParameterResult.HasError)
            {
                return;
            }

            this.percentParamValue = e.ParameterResult.ParameterValue;
            IParameterValue parameterValue;
            if (this.baseParamValue != null && this.percentParamValue != null &&
                this.baseParamValue.IsVerified && this.percentParamValue.IsVerified)
            {
                parameterValue = this.ParameterManager.CreateParameterValue(
                        this.baseParam,
                        this.CalculateValue(),
                        null);
            }
            else
            {
                // Until both values are verified, the raw base value is shown even though this
                // result came from the percent parameter.
                parameterValue = this.baseParamValue;
            }

            valueEditControl.Notify(e.ParameterResult, parameterValue);
        }

        #region help

        private void ParameterControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            try
            {
                // F1 pressed together with a modifier key is ignored.
                if (ModifierKeys != Keys.None)
                {
                    // F1 + STRG or ALT pressed, no action
                    return;
                }

                var hlpFileShown = false;
                if (this.HelpChmFiles != null && this.HelpProviderFactory != null)
                {
                    // Help is looked up for the percent parameter at category precision. A help
                    // file is shown only if one exists.
                    var helpProvider = this.HelpProviderFactory.GetParameterHelpProvider(this.percentParam);
                    hlpFileShown = this.HelpChmFiles.HelpFileExists(
                        helpProvider,
                        HelpFileSearchPrecision.Category);
                    if (hlpFileShown)
                    {
                        this.HelpChmFiles.ShowHelp(helpProvider);
                    }
                }

                if (this.HelpManagerParameterHints != null)
                {
                    // If a help file was shown the hint window is closed; otherwise the hint for
                    // the percent parameter is shown.
                    if (hlpFileShown)
                    {
                        // Hide Paramaeter Hint Window
                        this.HelpManagerParameterHints.CloseParameterHintHelp();
                    }
                    else
                    {
                        this.HelpManagerParameterHints.ShowParameterHintHelp(this.percentParam);
                    }
                }
            }
            catch (Exception exc)
            {
                // Any help failure is traced rather than passed on to the WinForms help event.
                SystemManager.GetTracing(this).Exception(exc.Message, exc);
            }
        }

        private void ParameterControl_Enter(object sender, EventArgs e)
        {
            if (this.HelpManagerParameterHints != null)
            {
                // Keeps the hint window on the percent parameter when focus enters the control.
                this.HelpManagerParameterHints.UpdateParameterHintHelp(this.percentParam);
            }
        }

        #endregion

        #region work around for tooltip bug

        private void pbIcon_MouseEnter(object sender, EventArgs e)
        {
            // Turning Active off and on again each time the pointer enters the icon resets the
            // tooltip, so it can pop up again.
            this.toolTip.Active = false;
            this.toolTip.Active = true;
        }

        private void pbIcon_MouseDown(object sender, MouseEventArgs e)
        {
            // Read only parameter => show no cursor
            Cursor.Current = Cursors.No;
        }

        /// <summary>
        /// The designer sets this timer to a 500 ms interval. Each tick restores the default cursor
        /// after the one set on mouse down.
        /// </summary>
        private void dragDropTimer_Tick(object sender, EventArgs e)
        {
            // Reset cursor
            Cursor.Current = Cursors.Default;
        }

        #endregion

        #endregion

    }
}
