using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Toolbox
{
    /// <summary>
    /// A rotary switch.
    /// </summary>
    public partial class RotarySwitchControl : UserControl, IParameterMonitorClient
    {
        #region Members

        /// <summary>
        /// Stays null when SystemManager is not yet initialized, as happens when the control is
        /// constructed inside the designer.
        /// </summary>
        readonly ITracing tracing;
        
        private IParameterMonitor parameterMonitor;
        private IParameter currentParameter;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="RotarySwitchControl"/> class.
        /// </summary>
        public RotarySwitchControl()
        {
            InitializeComponent();

            if (SystemManager.IsInitialized)
            {
                tracing = SystemManager.GetTracing(this);
            }
        }

        #region public members / properties

        /// <summary>
        /// Sets the parameter monitor that should be used to monitor the parameter.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(null)]
        public IParameterMonitor ParameterMonitor
        {
            get
            {
                return parameterMonitor;
            }
            // Unregisters from the old monitor before registering with the new one, so this client
            // is never registered with two monitors at once.
            set
            {
                if (parameterMonitor != null)
                {
                    parameterMonitor.Unregister(this);
                }

                parameterMonitor = value;

                if (parameterMonitor != null)
                {
                    parameterMonitor.Register(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the parameter id that should be monitored.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue("")]
        public string ParameterId { get; set; }

        /// <summary>
        /// Notifies the parameter control to activate and display the parameter value.
        /// </summary>
        /// <param name="parameter">The parameter that is about to get monitored.</param>
        public void Initialize(IParameter parameter)
        {
            // check parameter parameter
            // ReSharper disable once InvertIf
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            // display control
            Visible = true;

            // set the parameter
            currentParameter = parameter;
        }

        /// <summary>
        /// Notifies the parameter control to release the parameter.
        /// </summary>
        /// <param name="parameter">The parameter that should be released.</param>
        public void Release(IParameter parameter)
        {
            currentParameter = null;
        }

        /// <summary>
        /// Notifies the parameter control that the <see cref="ParameterId"/> could not be monitored.
        /// </summary>
        public void NotifyParameterNotFound()
        {
            // Hides the control entirely when the parameter does not exist on the device.
            Visible = false;
        }

        /// <summary>
        /// Notifies the parameter control when a <see cref="IParameterResult"/> was received.
        /// </summary>
        /// <param name="parameterResult">Contains the latest <see cref="IParameterResult"/> of a <see cref="IParameter"/> that was retrieved by the <see cref="IParameterMonitor"/>.</param>
        public void Notify(IParameterResult parameterResult)
        {
            // ignore irrelevant notifications
            if (parameterResult == null)
            {
                return;
            }

            // Results for any parameter other than the one passed to Initialize are ignored, as
            // are all results after Release.
            if (parameterResult.Parameter == currentParameter)
            {
                // update control text and tag in GUI thread
                SetRotarySwitches(parameterResult);
            }
        }

        #endregion

        #region private members

        private void SetRotarySwitches(IParameterResult parameterResult)
        {
            // return if no result
            if (parameterResult.HasError)
            {
                // A read error shows both switches at 0 rather than keeping the last value.
                SetRotaryValue(0, 0);
                return;
            }

            SetRotarySwitches(parameterResult.ParameterValue);
        }

        /// <summary>
        /// Sets the value of the rotary switches based on a <see cref="IParameterValue"/>.
        /// </summary>
        /// <param name="parameterValue">The <see cref="IParameterValue"/> to use when setting the rotary switches.</param>
        [SuppressMessage("Gendarme.Rules.Correctness", "AvoidCatchingExceptionsRule", Justification = "Swallow and log all exceptions")]
        private void SetRotarySwitches(IParameterValue parameterValue)
        {
            // A null value or a null payload leaves the switches unchanged.
            if (parameterValue == null)
            {
                return;
            }

            object deviceValue = parameterValue.Value;
            if (deviceValue == null)
            {
                return;
            }

            try
            {
                // Any type not listed below (for example long or string) leaves this at 0, so both
                // switches show 0.
                int intValue = 0;

                if (deviceValue is byte)
                {
                    intValue = Convert.ToInt32((byte)deviceValue);
                }
                else if (deviceValue is int)
                {
                    intValue = Convert.ToInt32((int)deviceValue);
                }
                else if (deviceValue is uint)
                {
                    // A uint above int.MaxValue throws OverflowException here, and the catch below
                    // logs it.
                    intValue = Convert.ToInt32((uint)deviceValue);
                }
                else if (deviceValue is short)
                {
                    intValue = Convert.ToInt32((short)deviceValue);
                }
                else if (deviceValue is ushort)
                {
                    intValue = Convert.ToInt32((ushort)deviceValue);
                }

                // Only the lowest byte is displayed: 0xA7 (167) gives high 10 ("A") and low 7;
                // 0x1A7 shows the same, and a short of -1 shows F, F.
                int lowerValue = intValue & 15;
                // The shift binds tighter than the mask, so this reads as (intValue >> 4) & 15.
                int higherValue = intValue >> 4 & 15;

                SetRotaryValue(higherValue, lowerValue);
            }
            catch (Exception ex)
            {
                tracing.Exception("Evaluating bits for rotary switch control failed.", ex);
            }
        }

        private void SetRotaryValue(int higherByte, int lowerByte)
        {
            rotaryControlLowByte.SwitchValue = lowerByte;
            rotaryControlHighByte.SwitchValue = higherByte;
        }

        #endregion
    }
}
