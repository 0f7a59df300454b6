/*
 * Serves as the base for optimizing dialogs and drives an "active in device" LED from two
 * parameters. The handlers for I2C00:0 and I6061:0 cache each verified device value as an int.
 * After any non-error result they ask ActiveSignalflow.IsActive whether the signal flow named by
 * the derived class's DialogId is active for that pair. The LED has no parameter binding, so its
 * state comes only from this refresh.
 */
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.Optimizing
{
    /// <summary>
    /// optimizing base control
    /// </summary>
    public partial class OptimizingBaseControl : ParameterDialogBase
    {
        //---------------------------------------------------------------------

        #region constructor & DialogId

        /// <summary>
        /// initializes a new instance of the <see cref="OptimizingBaseControl"/> class.
        /// </summary>
        public OptimizingBaseControl()
        {
            InitializeComponent();

            // This runs after InitializeComponent because the label text is applied from resources
            // there; the tooltip repeats that text.
            this.ledControlActiveInDevice.SetToolTipText(this.ledControlActiveInDevice.LabelText);
        }

        /// <summary>
        /// Gets Dialog ID.
        /// </summary>
        internal virtual string DialogId
        {
            // Derived controls override this value; while it stays empty, IsActive receives an
            // empty id.
            get { return string.Empty; }
        }

        #endregion

        #region private members

        //---------------------------------------------------------------------
        private int value0x2C00 = 0; // activation of ProfileTorque or ProfileIpm or ProfileVelocity
        private int value0x6061 = 0; // the mods
        #endregion

        #region public event methods

        private void parameterValueComponent0x2C00Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }
            if (e.ParameterResult.HasError)
            {
                return;
            }
            // An unverified result keeps the previous cached value but still refreshes the LED,
            // which then reflects the last verified values, or 0 before any.
            if (e.ParameterResult.ParameterValue.IsVerified)
            {
                this.value0x2C00 = System.Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue);
            }

            this.RefreshActiveInDeviceLedState();
        }

        private void parameterValueComponent0x6061Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }
            if (e.ParameterResult.HasError)
            {
                return;
            }
            if (e.ParameterResult.ParameterValue.IsVerified)
            {
                this.value0x6061 = System.Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue);
            }

            this.RefreshActiveInDeviceLedState();
        }

        #endregion
        //---------------------------------------------------------------------

        #region private methods

        private void RefreshActiveInDeviceLedState()
        {
            // Both cached values are passed together, so a change in either parameter re-evaluates
            // the LED against the other's last known value.
            this.ledControlActiveInDevice.LedState = ActiveSignalflow.IsActive(DialogId, this.value0x2C00, this.value0x6061);
        }

        #endregion
    }
}
