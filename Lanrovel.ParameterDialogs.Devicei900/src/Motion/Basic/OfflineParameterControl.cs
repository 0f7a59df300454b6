/*
 * Shows one device parameter as a name label, a unit label and a value text box, and passes the
 * box's confirmation on as ValueChanged. Initialize binds the box to the parameter and device.
 * ParameterValue converts between double and the box's decimal value.
 */
using System;
using System.Windows.Forms;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.Motion.Basic
{
    /// <summary>
    /// Control for OfflineChannel (offline)
    /// </summary>
    public partial class OfflineParameterControl : UserControl
    {
        public OfflineParameterControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialize the control with the specific parameter
        /// </summary>
        public void Initialize(IDevice device, IParameter parameter)
        {
            this.textBoxParameterValue.Parameter = parameter;
            this.textBoxParameterValue.Initialize(device);
            // Each call adds another handler, so calling Initialize twice raises ValueChanged
            // twice for every confirmation.
            this.textBoxParameterValue.ValueConfirmed += new EventHandler<EventArgs>(TextBoxParameterValue_ValueConfirmed);
        }

        private void TextBoxParameterValue_ValueConfirmed(object sender, EventArgs e)
        {
            // The event is null when nobody has subscribed, so a confirmation is then ignored.
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, new EventArgs());
            }
        }

        #region Public properties

        public string ParameterName
        {
            get { return this.labelParameterName.Text; }
            set { this.labelParameterName.Text = value; }
        }

        public string ParameterUnit
        {
            get { return this.labelUnit.Text; }
            set { this.labelUnit.Text = value; }
        }

        public double ParameterValue
        {
            get { return Convert.ToDouble(this.textBoxParameterValue.Value); }
            // Convert.ToDecimal throws OverflowException for NaN, infinities or values beyond the
            // decimal range.
            set { this.textBoxParameterValue.Value = Convert.ToDecimal(value); }
        }
        #endregion

        #region Public events

        /// <summary>
        /// Is used to inform about changed value
        /// </summary>
        public event EventHandler<EventArgs> ValueChanged;

        #endregion
    }
}
