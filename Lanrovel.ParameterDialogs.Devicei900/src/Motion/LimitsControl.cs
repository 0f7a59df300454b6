#region Usings

using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Windows.Forms;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

#endregion Usings

namespace Lanrovel.ParameterDialogs.Devicei900.Motion
{
    /// <summary>
    /// Limits control of 0x500A
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Instantiated via reflection.")]
    public partial class LimitsControl : Lanrovel.Gui.ParameterDialogs.ParameterDialogBase
    {
        #region Constructors
        /// <summary>
        /// Default ctor.
        /// </summary>
        public LimitsControl()
        {
            InitializeComponent();
        }
        #endregion Constructors
        #region Methods
        /// <summary>
        /// Initializes the dialog.
        /// </summary>
        /// <param name="device">Device this parameter dialog belongs to.</param>
        /// <param name="description">Describes the dialog to be loaded.</param>
        /// <param name="container">Dialog container to be used.</param>
        public override void Initialize(IDevice device, Gui.ParameterDialogs.IParameterDialogDescription description, Gui.ParameterDialogs.IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);
            // The display text and the navigation Tag come from the same lookup.
            // linkLabel_LinkClicked navigates to Tag.ToString(), so a null result makes the link
            // do nothing.
            this.linkLabelTechnologyApplication.Text = Defines.GetDisplayName(Defines.GetFirstTechnologyApplication(device));
            this.linkLabelTechnologyApplication.Tag = Defines.GetFirstTechnologyApplication(device);
            // These Tag strings are the page ids handed to NavigateTo and must match the ids the
            // container knows.
            this.linkLabelBasicFastStop.Tag = @"PdIdQuickStop";
            this.parameterControl0x500ASub30.Tag = @"PdIdKinematics";
            // per default expandable panel is expanded, change to non expanded view
            this.expandablePanelSafetyLimits.IsExpanded = false;
        }

        /// <summary>
        /// Event handler for enable linking to parameter in the navigation tool.
        /// </summary>
        /// <param name="sender">Parameter that caused an event.</param>
        /// <param name="e">Check.</param>
        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            LinkLabel linklable = sender as LinkLabel;
            if (linklable == null)
            {
                return;
            }

            if (linklable.Tag == null)
            {
                return;
            }

            // This handler is shared by linkLabelTechnologyApplication and linkLabelBasicFastStop.
            // The target page is whatever the sender's Tag holds.
            this.ParameterDialogContainer.NavigateTo(linklable.Tag.ToString());
        }

        /// <summary>
        /// Event handler for enable linking to parameter in the navigation tool.
        /// </summary>
        /// <param name="sender">Parameter that caused an event.</param>
        /// <param name="e">Check.</param>
        private void parameterControl_LinkClicked(object sender, EventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            ParameterControl control = sender as ParameterControl;
            if (control == null)
            {
                return;
            }

            if (control.Tag == null)
            {
                return;
            }

            // Only parameterControl0x500ASub30 is wired here, with LinkEnabled set and its Tag set
            // in Initialize.
            this.ParameterDialogContainer.NavigateTo(control.Tag.ToString());
        }
        #endregion
        #region Private methods
        /// <summary>
        /// Event handler to perform further action after ParameterValueComponent0x500ASub5 is notified
        /// </summary>
        /// <param name="sender">ParameterValueComponent</param>
        /// <param name="e">Parameter event args.</param>
        private void parameterValueComponent0x500ASub5_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // This handler only sets the colours or clears the texts. The texts themselves are
            // filled by Calculation, so a Device result keeps the last computed text. Any other
            // data source clears it.
            if (e.ParameterResult.HasError)
            {
                this.textBoxRatedTorqueLoadSite.BackColor = Lanrovel.Gui.Common.Colors.ReadError;
                this.textBoxRatedTorqueLoadSite.Text = string.Empty;
                this.textBoxMotorSide.BackColor = Lanrovel.Gui.Common.Colors.ReadError;
                this.textBoxMotorSide.Text = string.Empty;
            }
            else 
                if (e.ParameterResult.DataSource == ParameterValueDataSource.Device)
                {
                    this.textBoxRatedTorqueLoadSite.BackColor = Lanrovel.Gui.Common.Colors.DeviceReadOnlyValue;
                    this.textBoxMotorSide.BackColor = Lanrovel.Gui.Common.Colors.DeviceReadOnlyValue;
                }
                else
                {
                    textBoxRatedTorqueLoadSite.BackColor = System.Drawing.SystemColors.Control;
                    textBoxRatedTorqueLoadSite.Text = string.Empty;
                    textBoxMotorSide.BackColor = System.Drawing.SystemColors.Control;
                    textBoxMotorSide.Text = string.Empty;
                }

            // special graphical control for bit 20
            if ((e == null) || (e.ParameterResult == null) || (e.ParameterResult.ParameterValue == null) || (e.ParameterResult.ParameterValue.Value == null))
            {
                return;
            }

            // On an error or an unverified value the link keeps whatever visibility it had last.
            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            // BitArray indexes the bytes from GetBytes lowest byte first, so on little-endian
            // Windows index 20 is bit 20 of the value. Convert.ToUInt32 throws on a negative
            // value.
            System.Collections.BitArray binMask = new System.Collections.BitArray(BitConverter.GetBytes(Convert.ToUInt32(e.ParameterResult.ParameterValue.Value)));
            // binMask.Get(20) means activate 0x60E0/0x60E1
            if (binMask.Get(20))
            {
                linkLabelTechnologyApplication.Visible = true;
            }
            else
            {
                linkLabelTechnologyApplication.Visible = false;
            }
        }

        /// <summary>
        /// Event handler to perform further action after ParameterValueComponent0x6076Sub0 is notified
        /// </summary>
        /// <param name="sender">ParameterValueComponent</param>
        /// <param name="e">Parameter event args.</param>
        private void parameterValueComponent0x6076Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            // The value is cached before recalculating, so Calculation always sees the newest
            // accepted value.
            this.parameterValue0x6076Sub0 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            Calculation();
        }

        /// <summary>
        /// Event handler to perform further action after ParameterValueComponent0x6077Sub0 is notified
        /// </summary>
        /// <param name="sender">ParameterValueComponent</param>
        /// <param name="e">Parameter event args.</param>
        private void parameterValueComponent0x6077Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            this.parameterValue0x6077Sub0 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            Calculation();
        }
        
        /// <summary>
        /// Event handler to perform further action after ParameterValueComponent0x500ASub33 is notified
        /// </summary>
        /// <param name="sender">ParameterValueComponent</param>
        /// <param name="e">Parameter event args.</param>
        private void parameterValueComponent0x500ASub33_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            // Convert.ToInt32 accepts any convertible value type. A value outside the int range
            // throws here, before the cache is updated.
            this.parameterValue0x500ASub33 = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
            Calculation();
        }

        /// <summary>
        /// Event handler to perform further action after ParameterValueComponent0x500ASub34 is notified
        /// </summary>
        /// <param name="sender">ParameterValueComponent</param>
        /// <param name="e">Parameter event args.</param>
        private void parameterValueComponent0x500ASub34_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            this.parameterValue0x500ASub34 = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
            Calculation();
        }

        /// <summary>
        /// Event handler to perform further action after ParameterValueComponent0x500ASub25 is notified
        /// </summary>
        /// <param name="sender">ParameterValueComponent</param>
        /// <param name="e">Parameter event args.</param>
        private void parameterValueComponent0x500ASub25_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            this.parameterValue0x500ASub25 = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
            Calculation();
        }

        /// <summary>
        /// Event handler to perform further action after ParameterValueComponent0x500ASub26 is notified
        /// </summary>
        /// <param name="sender">ParameterValueComponent</param>
        /// <param name="e">Parameter event args.</param>
        private void parameterValueComponent0x500ASub26_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            this.parameterValue0x500ASub26 = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
            Calculation();
        }
        
        /// <summary>
        /// These cache the last verified, error-free values. A failed or unverified read leaves the
        /// previous value in place.
        /// </summary>
        private double parameterValue0x6076Sub0, parameterValue0x6077Sub0;
        private int parameterValue0x500ASub25, parameterValue0x500ASub26, parameterValue0x500ASub33, parameterValue0x500ASub34;
        /// <summary>
        /// Recomputes both derived texts from the cached fields on every accepted notification.
        /// Each field starts at 0 and is set only by its own handler, so any value not yet received
        /// counts as 0. Example: 0x6076 = 2.5, 33 = 3, 25 = 1, 34 = 1, 26 = 2 gives 2.5 * 3 / 2 =
        /// 3.750 on the load side. With 0x6077 = 80 the torque limit is 2.5 * 80 / 100 = 2.000.
        /// </summary>
        private void Calculation()
        {
            // calculate the motor rated torque transformation to the load side
            try
            {
                // motor rated torque(0x6076) * (0x500A/33 * 0x500A/25) / (0x500A/34 * 0x500A/26)
                double doubleValue = parameterValue0x6076Sub0 * (parameterValue0x500ASub33 * parameterValue0x500ASub25) / (parameterValue0x500ASub34 * parameterValue0x500ASub26);
                // The ratio products are computed in int arithmetic, which is unchecked by
                // default, so an overflowing product wraps before it is converted to double. The
                // division itself is in double, so a zero 0x500A/34 or 0x500A/26 gives Infinity or
                // NaN instead of throwing. Until both of those values have arrived, the result is
                // one of these.
                doubleValue = Math.Round(doubleValue,3);
                // The value is rounded to three places first, and the format then always shows
                // exactly three decimals. For example, 3.75 shows as 3.750.
                this.textBoxRatedTorqueLoadSite.Text = String.Format("{0:0.000}", doubleValue);
            }
            catch
            {
            }
            
            // calculate the torque limit after transformation
            try
            {
                // motor rated torque(0x6076) * torque limit (0x6077) / 100
                double doubleValue = parameterValue0x6076Sub0 * parameterValue0x6077Sub0 / 100;
                // The divisor 100 reads 0x6077 as a percentage of the rated torque. For example,
                // 0x6077 = 150 gives 1.5 times 0x6076.
                doubleValue = Math.Round(doubleValue, 3);
                this.textBoxMotorSide.Text = String.Format("{0:0.000}", doubleValue);
            }
            catch
            {

            }
        }
        #endregion
    }
}
