/*
 * Shows and toggles one bit of a monitored integer parameter through a single image button, or
 * treats the whole value as two-state when BitIndex is negative. As an IParameterMonitorClient
 * registered through ParameterMonitor, it receives the parameter in Initialize, read results in
 * Notify, and NotifyParameterNotFound, which hides it. Notify stores the latest value and chooses
 * the button image through UpdateButtonImage, and GetImage records in _lowActive which state that
 * image shows. buttonInvert_Click combines _lowActive, BitInverted and the stored value to compute
 * the value it writes through the parameter manager. Clicks do nothing until both a parameter and
 * a value have arrived.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.Device;
using Lanrovel.Engineering;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.HelpManager.ParameterHints;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.Common.Widgets;
using Lanrovel.Gui.ParameterToolbox.Properties;
using Lanrovel.Services.HelpManager.Utilities;
using Lanrovel.Services.ApplicationController;

namespace Lanrovel.Gui.ParameterToolbox
{
    public partial class InvertBitControl : UserControl, IParameterMonitorClient, IParameterResultNotification
    {
        /// <summary>
        /// The BitIndex setter derives _bitMask from this index. A mask of 0 means no single bit is
        /// selected.
        /// </summary>
        private int _bitIndex;
        /// <summary>
        /// Starts at 1 to match the default BitIndex of 0.
        /// </summary>
        private int _bitMask = 1;
        /// <summary>
        /// Cleared once Load detects view-only mode, after which SetWriteProtection no longer
        /// changes the button.
        /// </summary>
        private bool _allowEdit = true;

        private const int HighActive = 0;
        private const int LowActive = 1;
        /// <summary>
        /// Assigned only by GetImage, as a side effect of choosing an image. It is true while the
        /// inverter or NOT image is chosen.
        /// </summary>
        private bool _lowActive;


        public InvertBitControl()
        {
            this.InitializeComponent();
        }

        #region Events

        /// <summary>
        /// Raised after a write has been started, with the clicked button as sender.
        /// </summary>
        public event EventHandler Clicked;
        
        #endregion

        #region Properties

        [Category("Behavior")]
        [DefaultValue(null)]
        public IParameterMonitor ParameterMonitor
        {
            get
            {
                return this._parameterMonitor;
            }
            set
            {
                // Unregisters from the previous monitor first, so the control is registered with
                // at most one monitor through this property.
                if (this._parameterMonitor != null)
                {
                    this._parameterMonitor.Unregister(this);
                }

                this._parameterMonitor = value;

                if (this._parameterMonitor != null)
                {
                    this._parameterMonitor.Register(this);
                }
            }
        }

        [Category("Behavior")]
        [DefaultValue("")]
        public string ParameterId { get; set; }

        #endregion

        #region Public functions

        public void Initialize(IParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            this.Visible = true;
            this._currentParameter = parameter;

            this.toolTip.AutoPopDelay = 32000;
            // A non-negative index adds the bit number to the tooltip through the
            // TooltipInvertControl format. A negative index shows only the parameter's full name.
            if (this._bitIndex >= 0)
            {
                this.toolTip.SetToolTip(this.buttonInvert,
                                        string.Format(CultureInfo.InvariantCulture, Resources.TooltipInvertControl,
                                                      this._currentParameter.FullName, this.BitIndex));
            }
            else
            {
                this.toolTip.SetToolTip(this.buttonInvert, this._currentParameter.FullName);
            }
        }

        public void Release(IParameter parameter)
        {
            // With the parameter dropped, clicks return early until Initialize supplies one again.
            this._currentParameter = null;
        }

        public void NotifyParameterNotFound()
        {
            this.Visible = false;
        }

        public void Notify(IParameterResult parameterResult)
        {
            if (parameterResult == null)
            {
                return;
            }

            // Reference comparison, so results for any other parameter on the same monitor are
            // ignored.
            if (parameterResult.Parameter == this._currentParameter)
            {
                // Kept for the click handler, which computes the new value from it.
                this._currentParameterValue = parameterResult.ParameterValue;

                this.UpdateButtonImage(parameterResult.ParameterValue);
            }
        }

        [Category("Appearance")]
        [DefaultValue(0)]
        public int BitIndex
        {
            get
            {
                return this._bitIndex;
            }
            set
            {
                this._bitIndex = value;

                // A negative index sets the mask to 0, which makes both the click handler and the
                // display treat the whole value as one on/off state.
                if (this._bitIndex < 0)
                {
                    this._bitMask = 0;
                }
                else
                {
                    // Index 3 gives mask 8 (binary 1000). C# uses only the low five bits of an int
                    // shift count, so index 32 gives mask 1 again.
                    this._bitMask = (1 << this._bitIndex);
                }
            }
        }

        /// <summary>
        /// Swaps which bit state counts as active, both in UpdateButtonImage and in the click
        /// handler.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(false)]
        public bool BitInverted { get; set; }

        [Category("Appearance")]
        [DefaultValue(ButtonLayout.Invert)]
        public ButtonLayout AppliedButtonLayout { get; set; }

        #endregion


        private void buttonInvert_Click(object sender, EventArgs e)
        {

            // Ignored until Initialize and a first Notify have supplied a parameter and a value.
            if ((this._currentParameter == null) || (this._currentParameterValue == null))
            {
                return;
            }

            int bitValue;

            // In whole-value mode, _lowActive and BitInverted alone decide between writing 0 and
            // 1; for example, low active and not inverted writes 0.
            if (this._bitMask == 0)
            {

                if (this._lowActive)
                {
                    bitValue = (this.BitInverted) ? 1 : 0;
                }
                else
                {
                    bitValue = (this.BitInverted) ? 0 : 1;
                }
            }
            else
            {
                // Bit mode starts from the current value, so all other bits are written back
                // unchanged.
                bitValue = Convert.ToInt32(this._currentParameterValue.Value, CultureInfo.InvariantCulture);

                // The bit is cleared when exactly one of _lowActive and BitInverted is true, and
                // set otherwise. With mask 4, value 1 and neither flag set, the result is 1 | 4 =
                // 5.
                if ((this._lowActive && !this.BitInverted) || (!this._lowActive && this.BitInverted))
                {
                    // Clear bit to invert from high active to low active or from low active to high active.
                    bitValue &= ~this._bitMask;
                }
                else
                {
                    // Set bit to invert from high active to low active or from low active to high active.
                    bitValue |= this._bitMask;
                }
            }

            IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();

            // Without a parameter manager the click is dropped without a write, and Clicked is not
            // raised.
            if (null == parameterManager)
            {
                return;
            }
            // ChangeType converts the int to the parameter's own value type, so 1 becomes true for
            // a Boolean parameter.
            IParameterValue newParameterValue =
                parameterManager.CreateParameterValue(this._currentParameter, null,
                                                      Convert.ChangeType(bitValue,
                                                                         this._currentParameter.ValueDataType,
                                                                         CultureInfo.InvariantCulture));


            // The control passes itself as the IParameterResultNotification, whose NotifyFinished
            // is empty.
            parameterManager.StartWrite(this, newParameterValue);

            //to check which image is set
            this.buttonInvert.Image = this.GetImage(!this._lowActive);

            if (Clicked != null)
            {
                Clicked(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Besides returning the image, records in _lowActive which state it shows: highValue false
        /// selects the inverter or NOT picture and sets _lowActive to true. The Not layout uses the
        /// 42x13 images, and every other layout uses the inverter images.
        /// </summary>
        private System.Drawing.Image GetImage(bool highValue)
        {
            Image resultImage = null;

            if (this.AppliedButtonLayout == ButtonLayout.Not)
            {
                if (highValue)
                {
                    resultImage = Resources.NO_Negation_42x13;
                    this._lowActive = false;
                }
                else
                {
                    resultImage = Resources.NOT_42x13;
                    this._lowActive = true;
                }
            }
            else
            {
                if (highValue)
                {
                    resultImage = Resources.no_inverter;
                    this._lowActive = false;
                }
                else
                {
                    resultImage = Resources.inverter;
                    this._lowActive = true;
                }
            }

            return resultImage;
        }

        private void UpdateButtonImage(IParameterValue parameterValue)
        {

            // Convert.ToInt32 throws if the value cannot be converted to an integer.
            int bitValue = Convert.ToInt32(parameterValue.Value, CultureInfo.InvariantCulture);

            bool highBit;

            if (this._bitMask == 0)
            {
                // In whole-value mode only exactly 1 counts as high, so 2 or -1 count as low.
                highBit = (bitValue == 1);
            }
            else
            {
                highBit = ((bitValue & this._bitMask) == this._bitMask);
            }

            // With mask 4, value 5 and BitInverted false, highBit is true and GetImage(false)
            // shows the inverter and sets _lowActive to true, so the next click clears bit 2.
            if (this.BitInverted)
            {
                this.buttonInvert.Image = this.GetImage(highBit);
            }
            else
            {
                this.buttonInvert.Image = this.GetImage(!highBit);
            }
        }
        



        #region IParameterResultNotification Members

        /// <summary>
        /// Results of finished writes are not acted on.
        /// </summary>
        public void NotifyFinished(IParameterResult result)
        {
        }

        private void InvertBitControl_MouseEnter(object sender, EventArgs e)
        {
            // Switching Active off and on resets the tooltip each time the mouse enters.
            this.toolTip.Active = false;
            this.toolTip.Active = true;
        }

        private void InvertBitControl_Load(object sender, EventArgs e)
        {
            // Skipped in the designer and before SystemManager is initialized, so design-time
            // hosting does not need the services.
            if (!this.DesignMode)
            {
                if (SystemManager.IsInitialized)
                {
                    IApplicationController _applicationController = 
                        SystemManager.GetService<IApplicationController>();

                    // In view-only mode the button is disabled for the control's lifetime, because
                    // _allowEdit stays false.
                    if (_applicationController != null 
                        && _applicationController.Switches.HasFlag(ApplicationSwitches.ViewOnly))
                    {
                        this.buttonInvert.Enabled = false;
                        this._allowEdit = false;
                    }
                }
            }
        }

        private void buttonInvert_MouseEnter(object sender, EventArgs e)
        {
            this.toolTip.Active = false;
            this.toolTip.Active = true;
        }

        #endregion

        public void SetWriteProtection(bool isProtected)
        {
            // Has no effect once Load has switched to view-only mode. Otherwise a protected
            // parameter disables the button, and lifting the protection enables it again.
            if (this._allowEdit)
            {
                this._hasWriteProtection = isProtected;

                this.buttonInvert.Enabled = !this._hasWriteProtection;
            }
        }

        /// <summary>
        /// Assigned only through ParameterMonitor, so registering and unregistering stay paired
        /// with it.
        /// </summary>
        private IParameterMonitor _parameterMonitor;

        private IParameter _currentParameter;
        private IParameterValue _currentParameterValue;
        private bool _hasWriteProtection;
    }
}
