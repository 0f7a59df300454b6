/*
 * Shows one parameter three ways: a thermometer graphic, an embedded ParameterControl with the
 * value, and a label. The monitor set in ParameterMonitor calls Initialize, Notify, Release and
 * NotifyParameterNotFound on this control, which forwards them to the embedded ParameterControl
 * rather than registering it with the monitor itself. Initialize remembers the parameter so Notify
 * can drop results for other parameters, and fills the label from the display name when it still
 * holds the placeholder. Each accepted result goes first to ParameterControl and then, converted
 * to an integer, to the thermometer.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

using Lanrovel.Engineering;

using Lanrovel.Model.Parameter;

#pragma warning disable

namespace Lanrovel.Gui.ParameterToolbox {

    /// <summary>
    /// Control to display a thermometer, a parameter value and a label.
    /// </summary>
    public class ThermometerControl : System.Windows.Forms.UserControl, IParameterMonitorClient {

        #region Fields

        private IParameterMonitor parameterMonitor;
        /// <summary>
        /// Set by Initialize; Notify compares result parameters to it by reference.
        /// </summary>
        private IParameter currentParameter;

        private IContainer components;
        private FixedThermometerDisplayControl fixedThermometerDisplayControl;
        private ParameterControl parameterControl;
        private Label label;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public ThermometerControl() {
            InitializeComponent();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// UI property for LabelText.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue("$DISPLAYNAME$")]
        public string LabelText {
            get {
                return label.Text;
            }
            set {
                label.Text = value;
            }
        }

        /// <summary>
        /// Property for the scale of the thermometer.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(ThermometerScaleStyle.Scale100)]
        public ThermometerScaleStyle ThermometerScale {
            get {
                return fixedThermometerDisplayControl.ThermometerScale;
            }
            set {
                fixedThermometerDisplayControl.ThermometerScale = value;
            }
        }

        /// <summary>
        /// Sets the parameter monitor
        /// </summary>
        [Category("Behavior")]
        [DefaultValue((string)null)]
        public IParameterMonitor ParameterMonitor {
            get {
                return parameterMonitor;
            }
            set {
                if (parameterMonitor != null) {
                    // Unregister from the previous monitor first so it stops calling this control.
                    parameterMonitor.Unregister(this);
                }
                parameterMonitor = value;
                if (parameterMonitor != null) {
                    parameterMonitor.Register(this);
                }
            }
        }

        /// <summary>
        /// Property for the parameter id.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue("")]
        public string ParameterId { get; set; }
        #endregion

        #region IParameterMonitorClient

        /// <summary>
        /// <see cref="IParameterMonitorClient.Initialize(Lanrovel.Model.Parameter.IParameter)"/>
        /// </summary>
        public void Initialize(IParameter parameter) {
            #region Sanity checks
            if (parameter == null) {
                throw new ArgumentNullException("parameter");
            }
            #endregion
            // Undoes the hiding done by NotifyParameterNotFound.
            this.Visible = true;

            currentParameter = parameter;

            // The label takes everything after the first colon, trimmed at the start: "Boiler:
            // Temperature" becomes "Temperature"; a name without a colon is used as is.
            if (String.Compare(LabelText, "$DISPLAYNAME$", StringComparison.OrdinalIgnoreCase) == 0) {
                string displayName = parameter.DisplayName;
                if (displayName.Contains(":")) {
                    int pos = displayName.IndexOf(':') + 1;
                    LabelText = displayName.Substring(pos).TrimStart();
                }
                else {
                    LabelText = displayName;
                }
            }

            // ParameterControl gets its parameter here instead of from a monitor of its own.
            parameterControl.Initialize(parameter);
        }

        /// <summary>
        /// <see cref="IParameterMonitorClient.Release(Lanrovel.Model.Parameter.IParameter)"/>
        /// </summary>
        public void Release(IParameter parameter) {
            // Only the embedded control is released; currentParameter keeps its value.
            parameterControl.Release(parameter);
        }

        /// <summary>
        /// <see cref="IParameterMonitorClient.NotifyParameterNotFound"/>
        /// </summary>
        public void NotifyParameterNotFound() {
            this.Visible = false;
        }

        /// <summary>
        /// <see cref="IParameterMonitorClient.Notify(IParameterResult)"/>
        /// </summary>
        public void Notify(IParameterResult parameterResult) {
            #region Sanity checks
            if (parameterResult == null) {
                return;
            }
            // Reference comparison against the parameter given to Initialize.
            if (parameterResult.Parameter != currentParameter) {
                return;
            }
            #endregion
            // Forwarded before the thermometer update, so the text still updates when the
            // conversion below fails.
            parameterControl.Notify(parameterResult);
            //update thermometer
            try {
                // Convert.ToInt32 rounds fractional values to the nearest even integer (21.5 gives
                // 22, 22.5 also 22), turns a null value into 0, and throws for text that is not a
                // number, which is traced below.
                fixedThermometerDisplayControl.Value =
                        Convert.ToInt32(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                fixedThermometerDisplayControl.Invalidate();
            }
            catch (Exception e) {
                // On failure the thermometer keeps its previous value.
                SystemManager.GetTracing(this).Exception("Parsing thermometer value failed!", e);
            }
        }
        #endregion

        #region Component Designer

        /// <summary>
        /// Releases the used resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The thermometer starts at 40 until the first result arrives; the label is added first
        /// and so lies on top of the other two controls.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ThermometerControl));
            fixedThermometerDisplayControl = new FixedThermometerDisplayControl();
            parameterControl = new ParameterControl();
            label = new Label();
            SuspendLayout();
            // 
            // fixedThermometerDisplayControl
            // 
            resources.ApplyResources(fixedThermometerDisplayControl, "fixedThermometerDisplayControl");
            fixedThermometerDisplayControl.Name = "fixedThermometerDisplayControl";
            fixedThermometerDisplayControl.Value = 40;
            // 
            // parameterControl
            // 
            parameterControl.LanrovelLayout = 6;
            resources.ApplyResources(parameterControl, "parameterControl");
            parameterControl.Name = "parameterControl";
            parameterControl.ParameterId = null;
            // 
            // label
            // 
            label.AutoEllipsis = true;
            resources.ApplyResources(label, "label");
            label.Name = "label";
            // 
            // ThermometerControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(label);
            Controls.Add(parameterControl);
            Controls.Add(fixedThermometerDisplayControl);
            Name = "ThermometerControl";
            ResumeLayout(false);
        }
        #endregion
    }
}
