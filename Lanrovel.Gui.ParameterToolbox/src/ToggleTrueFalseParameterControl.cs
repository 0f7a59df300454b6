/*
 * Shows the text of a monitored two-state parameter on a button and writes the opposite value when
 * the button is clicked. As an IParameterMonitorClient registered through ParameterMonitor, it
 * receives the parameter in Initialize and read results in Notify. Notify stores the value and
 * copies its text onto the button. The click handler flips that stored value and starts a write
 * through the parameter manager. View-only mode, detected in Load, disables the button and makes
 * SetWriteProtection ineffective.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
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

namespace Lanrovel.Gui.ParameterToolbox
{
    public partial class ToggleTrueFalseParameterControl : UserControl, IParameterMonitorClient, IParameterResultNotification
    {
        /// <summary>
        /// Cleared in Load for view-only mode. SetWriteProtection checks it before touching the
        /// button.
        /// </summary>
        private bool _allowEdit = true;
        public ToggleTrueFalseParameterControl()
        {
            this.InitializeComponent();
        }

        #region Events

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
                // Unregisters from the previous monitor before registering with the new one.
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
            // The tooltip always shows just the parameter's full name, with no bit number.
            this.toolTip.SetToolTip(this.buttonInvert, this._currentParameter.FullName);
        }

        public void Release(IParameter parameter)
        {
            this._currentParameter = null;
        }

        public void NotifyParameterNotFound()
        {
            // Hidden when the parameter is absent. Initialize makes it visible again.
            this.Visible = false;
        }

        public void Notify(IParameterResult parameterResult)
        {
            if (parameterResult == null)
            {
                return;
            }

            // Reference comparison filters out results for other parameters.
            if (parameterResult.Parameter == this._currentParameter)
            {
                this._currentParameterValue = parameterResult.ParameterValue;

                this.UpdateButtonImage(parameterResult.ParameterValue);
            }
        }
        #endregion

        [Category("Appearance")]
        [DefaultValue(false)]
        public bool BitInverted { get; set; }


        private void buttonInvert_Click(object sender, EventArgs e)
        {

            // Clicks are ignored until a parameter and a first read value exist.
            if ((this._currentParameter == null) || (this._currentParameterValue == null))
            {
                return;
            }

            int bitValue = Convert.ToInt32(this._currentParameterValue.Value, CultureInfo.InvariantCulture);

            // Only 0 becomes 1. Any nonzero value, such as 2 or -1, becomes 0.
            if (bitValue == 0)
            {
                bitValue = 1;
            }
            else
            {
                bitValue = 0;
            }
            
            IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();

            if (null == parameterManager)
            {
                return;
            }
            // Converted to the parameter's value type, so 1 becomes true for a Boolean parameter.
            IParameterValue newParameterValue =
                parameterManager.CreateParameterValue(this._currentParameter, null,
                                                      Convert.ChangeType(bitValue,
                                                                         this._currentParameter.ValueDataType,
                                                                         CultureInfo.InvariantCulture));


            parameterManager.StartWrite(this, newParameterValue);

            // The button shows the requested value at once, before any read result confirms it.
            this.buttonInvert.Text = newParameterValue.ValueText;

            if (Clicked != null)
            {
                Clicked(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Only copies the value's ValueText onto the button; no image is involved.
        /// </summary>
        private void UpdateButtonImage(IParameterValue parameterValue)
        {
            string buttonText = parameterValue.ValueText;
            this.buttonInvert.Text = buttonText;
        }
        



        #region IParameterResultNotification Members

        public void NotifyFinished(IParameterResult result)
        {
        }

        private void InvertBitControl_MouseEnter(object sender, EventArgs e)
        {
            // Switching Active off and on resets the tooltip on each mouse entry over the control.
            this.toolTip.Active = false;
            this.toolTip.Active = true;
        }

        private void InvertBitControl_Load(object sender, EventArgs e)
        {
            // Skipped at design time and before SystemManager is initialized.
            if (!this.DesignMode)
            {
                if (SystemManager.IsInitialized)
                {
                    IApplicationLogic _applicationLogic = SystemManager.GetService<IApplicationLogic>();

                    // Here view-only mode comes from IApplicationLogic.IsViewOnlyModeActive and
                    // disables the button for the control's lifetime.
                    if (_applicationLogic != null && _applicationLogic.IsViewOnlyModeActive)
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
            // Same tooltip reset when the mouse enters the button.
            this.toolTip.Active = true;
        }

        #endregion

        public void SetWriteProtection(bool isProtected)
        {
            // Ignored in view-only mode. Otherwise write protection disables the button, and
            // lifting it enables the button again.
            if (this._allowEdit)
            {
                this._hasWriteProtection = isProtected;

                this.buttonInvert.Enabled = !this._hasWriteProtection;
            }
        }
        private IParameterMonitor _parameterMonitor;

        private IParameter _currentParameter;
        private IParameterValue _currentParameterValue;
        private bool _hasWriteProtection;
    }
}
