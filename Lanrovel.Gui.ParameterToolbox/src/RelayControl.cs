/*
 * Shows a relay symbol whose on/off image follows one bit of an integer parameter value, with an
 * optional embedded LedControl that watches the same parameter and bit. Setting ParameterMonitor
 * registers the control, and the monitor is then expected to call Initialize, then Notify for each
 * new result, and finally Release. Initialize stores the parameter, and Notify uses it as a
 * filter: results for any other parameter are dropped before UpdateImage extracts the bit and
 * SetImage picks one of four images from WithNC and the active state. ParameterMonitor,
 * ParameterId, BitIndex and BitInverted are mirrored into the LED so both views evaluate the same
 * bit.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Lanrovel.Engineering;

using Lanrovel.Model.Parameter;

using Lanrovel.Gui.ParameterToolbox.Properties;

#pragma warning disable

namespace Lanrovel.Gui.ParameterToolbox {

    /// <summary>
    /// Control to display a relay symbol.
    /// </summary>
    public class RelayControl : UserControl, IParameterMonitorClient {

        #region Fields

        /// <summary>
        /// Stays null when SystemManager is not initialized at construction time.
        /// </summary>
        private readonly ITracing tracing;
        /// <summary>
        /// The parameter passed to the last Initialize; Notify ignores any result whose parameter
        /// is not this exact instance, and Release sets it back to null.
        /// </summary>
        private IParameter currentParameter;

        private bool ledRequired = true;
        private IParameterMonitor parameterMonitor;
        private string parameterId;
        private int bitIndex;
        private bool bitInverted;

        private bool withNC = true;

        private IContainer components;
        private PictureBox pbImage;
        private LedControl led;
        private ToolTip toolTip;
        
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public RelayControl() {
            InitializeComponent();

            // Tracing is only fetched when SystemManager is up, so constructing the control does
            // not depend on it.
            if (SystemManager.IsInitialized) {
                tracing = SystemManager.GetTracing(this);
            }
        }
        #endregion

        #region IParameterMonitorClient

        /// <summary>
        /// Property for the parameter monitor.
        /// </summary>
        [Category("Behavior")]
        public IParameterMonitor ParameterMonitor {
            get {
                return parameterMonitor;
            }
            set {
                // Unregister from the previous monitor before replacing it, so the old monitor
                // stops calling this control.
                if (parameterMonitor != null) {
                    parameterMonitor.Unregister(this);
                }
                parameterMonitor = value;
                // The LED receives the same monitor, including null, so it follows the same source
                // as the relay image.
                led.ParameterMonitor = value;
                if (parameterMonitor != null) {
                    parameterMonitor.Register(this);
                }
            }
        }

        /// <summary>
        /// Property for the parameter id.
        /// </summary>
        [Category("Behavior")]
        public string ParameterId {
            get {
                return parameterId;
            }
            set {
                parameterId = value;
                // Kept in step with the LED so both resolve the same parameter.
                led.ParameterId = value;
            }
        }

        /// <summary>
        /// <see cref="IParameterMonitorClient.Initialize(Lanrovel.Model.Parameter.IParameter)"/>
        /// </summary>
        public void Initialize(IParameter parameter) {
            #region Sanity checks
            if (parameter == null) {
                throw new ArgumentNullException("parameter");
            }
            #endregion
            // Undoes the hiding done by NotifyParameterNotFound when a parameter is later
            // resolved.
            this.Visible = true;

            currentParameter = parameter;

            // The tooltip text is built from a resource format with the parameter's full name and
            // the current BitIndex; changing BitIndex later does not refresh it.
            toolTip.SetToolTip(this, string.Format(CultureInfo.InvariantCulture, global::Lanrovel.Gui.ParameterToolbox.Properties.Resources.TooltipInvertControl, currentParameter.FullName, BitIndex));
        }

        /// <summary>
        /// <see cref="IParameterMonitorClient.Release(Lanrovel.Model.Parameter.IParameter)"/>
        /// </summary>
        public void Release(IParameter parameter) {
            // With the filter reset, any result that arrives after Release fails the identity
            // check in Notify and is ignored.
            currentParameter = null;
            led.Release(parameter);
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
            // Reference comparison: only results for the instance given to Initialize update the
            // image.
            if (parameterResult.Parameter != currentParameter) {
                return;
            }
            #endregion

            UpdateImage(parameterResult.ParameterValue);
        }

        /// <summary>
        /// Gets or sets, If true a LedControl is used to indiate the value of the parameter with a bit mask.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(true)]
        public bool LedRequired {
            get {
                return ledRequired;
            }
            set {
                ledRequired = value;
                // Only hides or shows the LED; the LED keeps its monitor and parameter either way.
                led.Visible = value;
            }
        }

        /// <summary>
        /// Gets or sets a bit index (e.g. a digital input) to compare to an indicated value.
        /// If the bit indicates a true value an active relay will be displayed.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(0)]
        public int BitIndex {
            get {
                return bitIndex;
            }
            set {
                bitIndex = value;
                // The LED takes the index as uint, so the value is cast when it is passed on.
                led.BitIndex = (uint)value;
            }
        }

        /// <summary>
        /// Property for a bit inverted parameter.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(false)]
        public bool BitInverted {
            get {
                return bitInverted;
            }
            set {
                bitInverted = value;
                led.BitInverted = value;
            }
        }

        /// <summary>
        /// Property for led color.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(LedColorStyle.Green)]
        public LedColorStyle LedColor {
            get {
                return led.LedColor;
            }
            set {
                led.LedColor = value;
            }
        }

        /// <summary>
        /// Property for led state.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(false)]
        public bool LedState {
            get {
                return led.LedState;
            }
            set {
                led.LedState = value;
            }
        }

        /// <summary>
        /// Sets or gets true, if the image with NC should be displayd, otherwise the image without NC shall be displayed.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(true)]
        public bool WithNC {
            get {
                return withNC;
            }
            set {
                // Sets the OFF image of the chosen style straight away; the ON image only appears
                // again with the next Notify.
                withNC = value;
                if (value) {
                    pbImage.Image = global::Lanrovel.Gui.ParameterToolbox.Properties.Resources.Relay_With_NC_OFF;
                }
                else {
                    pbImage.Image = global::Lanrovel.Gui.ParameterToolbox.Properties.Resources.Relay_Without_NC_OFF;
                }  
            }
        }

        #endregion

        #region Event handling

        private void RelayControl_MouseEnter(object sender, EventArgs e) {
            // invoke tooltip
            toolTip.Active = false;
            // Turning the tooltip off and back on re-arms it on each mouse entry over the control
            // or the picture box.
            toolTip.Active = true;
        }

        #endregion

        #region Private Functions

        private void UpdateImage(IParameterValue parameterValue) {
            #region Sanity checks
            if (parameterValue == null) {
                return;
            }
            var value = parameterValue.Value;
            if (value == null) {
                return;
            }
            #endregion
            // Bits are read from BitConverter bytes; on a little-endian machine index 0 is the
            // least significant bit, so an int value of 5 (binary 101) gives bits 0 and 2 set and
            // bit 1 clear.
            BitArray bitArray = null;
            try {
                if (value is byte) {
                    bitArray = new BitArray(BitConverter.GetBytes((byte)value));
                }
                else if (value is int) {
                    bitArray = new BitArray(BitConverter.GetBytes((int)value));
                }
                else if (value is uint) {
                    bitArray = new BitArray(BitConverter.GetBytes((uint)value));
                } 
                else if (value is short) {
                    bitArray = new BitArray(BitConverter.GetBytes((short)value));
                }
                else if (value is ushort) {
                    bitArray = new BitArray(BitConverter.GetBytes((ushort)value));
                }
                // Types other than byte, int, uint, short and ushort leave bitArray null, so the
                // relay is shown inactive.
                var isActive = false;
                // Not inverted: active when the bit is set; inverted: active when it is clear. An
                // index past the array, such as 8 for a byte, makes BitArray.Get throw, which
                // lands in the catch below.
                if (bitArray != null && bitArray.Get(BitIndex) == !BitInverted) {
                    isActive = true;
                }
                SetImage(isActive);
            }
            catch (Exception e) {
                // On failure the image is left as it was.
                tracing.Exception("Evaluating bit for RelayControl failed.", e);
                return;
            }
        }

        /// <summary>
        /// Picks one of four images from WithNC and the active state.
        /// </summary>
        private void SetImage(bool isActive) {
            if (WithNC) {
                if (isActive) {
                    pbImage.Image = global::Lanrovel.Gui.ParameterToolbox.Properties.Resources.Relay_With_NC_ON;
                }
                else {
                    pbImage.Image = global::Lanrovel.Gui.ParameterToolbox.Properties.Resources.Relay_With_NC_OFF;
                }
            }
            else {
                if (isActive) {
                    pbImage.Image = global::Lanrovel.Gui.ParameterToolbox.Properties.Resources.Relay_Without_NC_ON;
                }
                else {
                    pbImage.Image = global::Lanrovel.Gui.ParameterToolbox.Properties.Resources.Relay_Without_NC_OFF;
                }
            }
        }
        #endregion

        #region Component Designer

        /// <summary>
        /// Releases the used resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Disposes the container that owns the tooltip.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls added first lie on top in the z-order, so the LED is drawn above the relay
        /// picture. Both the picture box and the control itself handle MouseEnter so the tooltip is
        /// re-armed wherever the pointer enters.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RelayControl));
            pbImage = new PictureBox();
            led = new LedControl();
            toolTip = new ToolTip(components);
            ((ISupportInitialize)pbImage).BeginInit();
            SuspendLayout();
            // 
            // pbImage
            // 
            resources.ApplyResources(pbImage, "pbImage");
            pbImage.Image = global::Lanrovel.Gui.ParameterToolbox.Properties.Resources.Relay_With_NC_OFF;
            pbImage.Name = "pbImage";
            pbImage.TabStop = false;
            pbImage.MouseEnter += new EventHandler(RelayControl_MouseEnter);
            // 
            // led
            // 
            resources.ApplyResources(led, "led");
            led.Name = "led";
            led.ParameterId = null;
            led.TextRequired = false;
            // 
            // RelayControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(led);
            Controls.Add(pbImage);
            Name = "RelayControl";
            MouseEnter += new EventHandler(RelayControl_MouseEnter);
            ((ISupportInitialize)pbImage).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
