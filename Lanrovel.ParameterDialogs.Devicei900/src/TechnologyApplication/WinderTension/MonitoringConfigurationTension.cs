/*
 * Shows the winder tension monitoring controls laid out in InitializeComponent and adds two
 * behaviours to them. Link clicks on three controls open the dialog whose id is stored in the
 * clicked control's Tag, and Initialize assigns those Tags. Three value components report
 * parameters I5051:12, I5051:14 and I5051:96. Each handler caches its verified value in a field
 * and calls CalculationSpeedLimit. That method combines all three cached values into the read-only
 * speed limitation box, so any one update recomputes the result with the latest values of the
 * other two.
 */
using System;
using System.Drawing;
using System.Threading;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.WinderTension
{
    public partial class MonitoringConfigurationTension : ParameterDialogBase
    {
        #region membervariables

        #region 0x5051

        #region module supervision

        #region sub96

        /// <summary>
        /// Last verified value of I5051:96, the divisor term of the speed limit. It stays 0 until
        /// the first verified read, and CalculationSpeedLimit shows 0 while it is 0.
        /// </summary>
        private double parameterValue0x5051Sub96;

        #endregion

        #region sub14

        /// <summary>
        /// Last verified value of I5051:14, used as a percentage and divided by 100 in the speed
        /// limit.
        /// </summary>
        private double parameterValue0x5051Sub14;

        #endregion

        #region sub12

        /// <summary>
        /// Last verified value of I5051:12, the numerator of the speed limit.
        /// </summary>
        private double parameterValue0x5051Sub12;

        #endregion

        #endregion

        #endregion


        #endregion membervariables

        #region construction

        /// <summary>
        /// Constructor.
        /// </summary>
        public MonitoringConfigurationTension()
        {
            // required method for Designer support - do not modify
            // the contents of this method with the code editor.
            InitializeComponent();
        }

        #endregion construction

        #region methods

        /// <summary>
        /// Initializes the parameter dialogue with the given device and description.
        /// </summary>
        /// <param name="device">The device, which represents the physical device on the network.</param>
        /// <param name="description">The description of the parameter dialogue.</param>
        /// <param name="container">The parameter dialogue container.</param>
        public override void Initialize(IDevice device, IParameterDialogDescription description,
            IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            // These Tags hold the dialog ids that parameterControl_LinkClicked navigates to. The
            // three controls are the ones with links enabled, and two of them lead to the same
            // dialog.
            parameterControl0x5051Sub12.Tag = "PdIdTechnologyApplicationWinderTension";
            parameterControl0x5051Sub96.Tag = "PdIdWinderDancerDiameterCalculation";
            parameterControl0x5051Sub38.Tag = "PdIdTechnologyApplicationWinderTension";
        }

        #endregion

        #region parameterControlEvents

        /// <summary>
        /// Shared link handler. It returns without doing anything if the sender is not a
        /// ParameterControl or has no Tag.
        /// </summary>
        private void parameterControl_LinkClicked(object sender, EventArgs e)
        {
            if (sender == null) { return; }
            var control = sender as ParameterControl;
            if (control == null) { return; }
            if (control.Tag == null) { return; }
            ParameterDialogContainer.NavigateTo(control.Tag.ToString());
        }

        #endregion parameterControlEvents

        #region parameterValueComponentEvents

        #region 0x5051

        #region module supervision

        #region sub12

        /// <summary>
        /// Besides caching I5051:12, this handler colours the speed limit box. A read error gives
        /// the error colour and empty text, a value read from the device gives the device-read
        /// colour, and anything else gives the default colour and empty text.
        /// </summary>
        private void parameterValueComponent5051Sub12_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e.ParameterResult.HasError)
            {
                textBoxSpeedLimitation.BackColor = Lanrovel.Gui.Common.Colors.ReadError;
                textBoxSpeedLimitation.Text = string.Empty;
            }
            else if (e.ParameterResult.DataSource == ParameterValueDataSource.DeviceByParameterRead)
            {
                textBoxSpeedLimitation.BackColor = Lanrovel.Gui.Common.Colors.DeviceReadOnlyValue;
            }
            else
            {
                textBoxSpeedLimitation.BackColor = SystemColors.Control;
                textBoxSpeedLimitation.Text = string.Empty;
            }

            // Only a non-null, error-free, verified value is stored. Otherwise the cached value
            // stays unchanged and the box keeps the colouring set above.
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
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
            // The value is stored before recalculating, so the result combines this new value with
            // the latest cached values of the other two parameters.
            parameterValue0x5051Sub12 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

            CalculationSpeedLimit();
        }

        #endregion

        #region sub14

        /// <summary>
        /// Caches verified I5051:14 values and recalculates. Empty, erroneous or unverified results
        /// are ignored.
        /// </summary>
        private void parameterValueComponent0x5051Sub14_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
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
            parameterValue0x5051Sub14 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

            CalculationSpeedLimit();
        }

        #endregion

        #region sub96

        /// <summary>
        /// Caches verified I5051:96 values and recalculates, with the same filters as the other
        /// handlers.
        /// </summary>
        private void parameterValueComponent0x5051Sub96_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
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
            parameterValue0x5051Sub96 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

            CalculationSpeedLimit();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Computes Sub12 × (Sub14 / 100) / (Sub96 × π) from the cached values. For example, 1000 ×
        /// 0.5 / (0.2 × π) = 795.77. When Sub96 is 0 the division is skipped and 0 is shown.
        /// </summary>
        private void CalculationSpeedLimit()
        {
            double speedLimitation = 0;
            if (parameterValue0x5051Sub96 != 0)
            {
                speedLimitation = parameterValue0x5051Sub12 * (parameterValue0x5051Sub14 / 100) / (parameterValue0x5051Sub96 * Math.PI);
            }
            // The result is rounded to two decimals and formatted with the UI culture, so the
            // decimal separator follows the interface language.
            this.textBoxSpeedLimitation.Text = Math.Round(speedLimitation, 2).ToString(System.Threading.Thread.CurrentThread.CurrentUICulture);
        }
        #endregion

        #endregion

        #endregion

        #endregion parameterValueComponentEvents

        #region Disposing

        /// <summary>
        /// Releases allocated resources used by MonitoringConfigurationTension.
        /// </summary>
        /// <param name="disposing">True to releases all resources owned. Otherwise false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the three ParameterValueComponents created in InitializeComponent,
            // so disposing it releases them too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
