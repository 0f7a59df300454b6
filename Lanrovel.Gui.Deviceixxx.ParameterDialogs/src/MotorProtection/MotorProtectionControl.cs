/*
 * Sets up a motor protection parameter page and keeps its layout in step with live device values.
 * Initialize runs after the designer has bound every control to parameterMonitorComponent. It
 * hides panels for parameters the device lacks, gives link-enabled controls their navigation tags,
 * and stacks alternative limit controls at shared positions. It also builds display formats and
 * label text from device metadata. Afterwards, parameter value components call the handlers below.
 * Those handlers switch which stacked control is shown, double the 0x6075 value into a read-only
 * box, and compare two cached speeds to show or hide the overspeed warning.
 */
using System;
using System.Windows.Forms;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Gui.Common;
using Lanrovel.Engineering;
using Lanrovel.Services.Parameter;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.AnalogOutput;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.MotorProtection
{
    public partial class MotorProtectionControl : ParameterDialogBase
    {
        /// <summary>
        /// Looked up in Initialize to read the unit and decimal places of 0x6075 sub 0, the same
        /// parameter whose notifications parameterValueComponentValue delivers to
        /// parameterValueComponentValue_ParameterResultNotified.
        /// </summary>
        private ParameterId parameterId_6075_0 = new IndexId(0x6075, 0);

        /// <summary>
        /// Only the designer controls are built here; everything that needs the device is done in
        /// Initialize.
        /// </summary>
        public MotorProtectionControl()
        {
            InitializeComponent();
        }

        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            // 10569 is 0x2949, so the torque limitation panel appears only when the device has the
            // parameter whose subs 1 and 2 drive the upper and lower limit switching below.
            expandablePanel6.Visible = Defines.ExistsParameter(device, new IndexId(10569, 1));

            // ToolTipps im Bereich "Motor protection" für Navigation zu Parameter "Advanced motor setup"
            parameterControl_6075_000.Tag = "PdIdAdvancedMotorSetup";
            // Every copy of the 0x6075 control gets the same tag, so parameterControl_LinkClicked
            // navigates to one page whichever copy is clicked.
            parameterControl_6075_000_2.Tag = parameterControl_6075_000.Tag;
            parameterControl_6075_000_3.Tag = parameterControl_6075_000.Tag;
            parameterControl_6075_000_4.Tag = parameterControl_6075_000.Tag;

            // These link-enabled controls share the target of the 0x6075 copies; any control left
            // without a string tag is ignored by the link handler.
            parameterControl_2C01_004.Tag = "PdIdAdvancedMotorSetup";
            parameterControl_2C01_005.Tag = "PdIdAdvancedMotorSetup";
            parameterControl_6076_000.Tag = "PdIdAdvancedMotorSetup";
            parameterControl0x2B10Sub1.Tag = "PdIdAdvancedMotorSetup";

            parameterControl0x6080Sub0.Tag = "PdIdAdvancedMotorSetup";

            // Initialize is called with the device before the format is set. The one-decimal
            // format is a fallback that the linear-value block below replaces when the parameter
            // supplies its digit count.
            valueTextBoxControl2x0x6075.Initialize(device);
            valueTextBoxControl2x0x6075.FormatString = "{0:0.0}";

            // Value names 1 and 5 of 0x2949:1 label the fixed-limit and network-torque panels,
            // matching switch cases 1 and 5 in both limit handlers; the bottom labels reuse the
            // sub 1 names.
            labelNameLimitUp.Text = labelNameLimitBottom.Text = Defines.GetParameterValueName(device, new IndexId(10569, 1), 1);
            labelNetworkTargetTorqueUp.Text = labelNetworkTargetTorqueBottom.Text = Defines.GetParameterValueName(device, new IndexId(10569, 1), 5);
            // The four analog input source controls link to the analog input setup page instead of
            // the advanced motor setup page.
            parameterControl0x2DA4Sub4Up.Tag = "PdIdAnalogInputSetup";
            parameterControl0x2DA5Sub4Up.Tag = "PdIdAnalogInputSetup";
            parameterControl0x2DA4Sub4Bottom.Tag = "PdIdAnalogInputSetup";
            parameterControl0x2DA5Sub4Bottom.Tag = "PdIdAnalogInputSetup";

            // All six upper-limit alternatives are moved onto the 0x6072 upper control's position,
            // so the one the 0x2949:1 handler leaves visible always appears in the same slot. The
            // next line does the same for the bottom row.
            panelFixedLimitUp.Location = parameterControl0x2DA4Sub4Up.Location = parameterControl0x2DA5Sub4Up.Location = parameterControl0x60E0Sub0Up.Location = panelNetworkTargetTorqueUp.Location = parameterControl0x6072Sub0_Up.Location;
            panelFixedLimitBottom.Location = parameterControl0x2DA4Sub4Bottom.Location = parameterControl0x2DA5Sub4Bottom.Location = parameterControl0x60E1Sub0Bottom.Location = panelNetworkTargetTorqueBottom.Location = parameterControl0x6072Sub0_Bottom.Location;

            // If the service or the parameter is missing, the unit label keeps its designer text
            // and the format stays "{0:0.0}".
            IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();
            if (parameterManager != null)
            {
                IParameter parameter_6075_0 = parameterManager.GetParameter(device, this.parameterId_6075_0);
                if (parameter_6075_0 != null)
                {
                    this.labelUnit_6075.Text = parameter_6075_0.Unit;

                    ILinearValue lv = parameter_6075_0.Option as ILinearValue;
                    if (lv != null)
                    {
                        // Example: AfterCommaDigits 2 yields "{0:0.00}", and 0 yields "{0:0}"
                        // without a decimal point.
                        string formatString = "{0:0";
                        if (lv.AfterCommaDigits > 0)
                        {
                            formatString += ".";
                        }
                        for (int i = 0; i < lv.AfterCommaDigits; i++)
                        {
                            formatString += "0";
                        }
                        formatString += "}";
                        this.valueTextBoxControl2x0x6075.FormatString = formatString;
                    }
                }
            }

            // The panel is shown first and then hidden only when index parameter 0x2D49:2, the one
            // shown by parameterControl_2D49_002, does not exist on the monitored device.
            this.expandablePanel_MotorTempSensorSetup.Visible = true;
            if (SystemManager.GetService<IIndexParameterManager>().GetIndexParameter(parameterMonitorComponent.Device, 0x2D49, 2) == null)
            {
                this.expandablePanel_MotorTempSensorSetup.Visible = false;
            }


            this.linkLabel_AdvancedMotorSetup.Text = Defines.GetDisplayName("PdIdAdvancedMotorSetup");
            // These fill placeholders 0 to 3 of Resource.MotorProtectionUL: the display names of
            // 0x2D4B:2 and 0x2D4B:3 (shown by parameterControl3 and parameterControl_2D4B_3), each
            // followed by one of its value names (0 and 3).
            string param1 = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(0x2D4B, 2));
            string param2 = Defines.GetParameterValueName(device, new IndexId(0x2D4B, 2), 0);
            string param3 = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(0x2D4B, 3));
            string param4 = Defines.GetParameterValueName(device, new IndexId(0x2D4B, 3), 3);
            this.labelUL.Text = string.Format(Resource.MotorProtectionUL, param1, param2, param3, param4);

        }

        /// <summary>
        /// Shared by every link-enabled parameter control. Its target comes only from the sender's
        /// Tag set in Initialize, so a sender that is not a Control or has no string tag does
        /// nothing.
        /// </summary>
        private void parameterControl_LinkClicked(object sender, EventArgs e)
        {
            Control control = sender as Control;
            if (control == null)
            {
                return;
            }

            string parameterTag = control.Tag as string;
            if (parameterTag == null)
            {
                return;
            }

            ParameterDialogContainer.NavigateTo(parameterTag);
        }

        /// <summary>
        /// Uses the same fixed target as the tags given to the 0x6075 controls.
        /// </summary>
        private void linkLabel_AdvancedMotorSetup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ParameterDialogContainer.NavigateTo("PdIdAdvancedMotorSetup");
        }

        /// <summary>
        /// Called for 0x6075:0. Results that are missing or have errors leave the previous value in
        /// place. Otherwise the value is shown doubled, e.g. 4.5 is displayed as 9.0 under
        /// "{0:0.0}".
        /// </summary>
        private void parameterValueComponentValue_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e.ParameterResult == null || e.ParameterResult.HasError)
                return;

            this.valueTextBoxControl2x0x6075.Value = Convert.ToDecimal(e.ParameterResult.ParameterValue.Value) * 2;
        }

        /// <summary>
        /// Called for 0x2C00:0. Values 6 and 7 show the 0x2B10:1 control and hide the torque
        /// monitoring panel, and any other value does the reverse, so exactly one of the two is
        /// visible after a valid result. Until then both keep their designer visibility.
        /// </summary>
        private void parameterValueComponent0x2C00Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null || e.ParameterResult.HasError)
        {
                return;
            }
            Int32 applicationMode = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
            if ((applicationMode == 6) || (applicationMode == 7))
        {
                this.parameterControl0x2B10Sub1.Visible = true;
                this.panelTorqueMonitoring.Visible = false;
            }
            else
        {
                this.parameterControl0x2B10Sub1.Visible = false;
                this.panelTorqueMonitoring.Visible = true;
            }
        }

        /// <summary>
        /// Called for 0x2949:1, which chooses the upper limit source. Cases 0 to 5 each show
        /// exactly one of the six stacked controls: 0 shows 0x6072, 1 the fixed panel, 2 0x2DA4:4,
        /// 3 0x2DA5:4, 4 0x60E0 and 5 the network panel. Any other value hides all six.
        /// </summary>
        private void parameterValueComponent0x2949Sub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null || e.ParameterResult.HasError)
            {
                return;
            }

            switch (Convert.ToInt32(e.ParameterResult.ParameterValue.Value))
            {
                case 0:
                    this.parameterControl0x6072Sub0_Up.Visible = true;
                    this.panelFixedLimitUp.Visible = false;
                    this.parameterControl0x2DA4Sub4Up.Visible = false;
                    this.parameterControl0x2DA5Sub4Up.Visible = false;
                    this.parameterControl0x60E0Sub0Up.Visible = false;
                    this.panelNetworkTargetTorqueUp.Visible = false;
                    break;
                case 1:
                    this.parameterControl0x6072Sub0_Up.Visible = false;
                    this.panelFixedLimitUp.Visible = true;
                    this.parameterControl0x2DA4Sub4Up.Visible = false;
                    this.parameterControl0x2DA5Sub4Up.Visible = false;
                    this.parameterControl0x60E0Sub0Up.Visible = false;
                    this.panelNetworkTargetTorqueUp.Visible = false;
                    break;
                case 2:
                    this.parameterControl0x6072Sub0_Up.Visible = false;
                    this.panelFixedLimitUp.Visible = false;
                    this.parameterControl0x2DA4Sub4Up.Visible = true;
                    this.parameterControl0x2DA5Sub4Up.Visible = false;
                    this.parameterControl0x60E0Sub0Up.Visible = false;
                    this.panelNetworkTargetTorqueUp.Visible = false;
                    break;
                case 3:
                    this.parameterControl0x6072Sub0_Up.Visible = false;
                    this.panelFixedLimitUp.Visible = false;
                    this.parameterControl0x2DA4Sub4Up.Visible = false;
                    this.parameterControl0x2DA5Sub4Up.Visible = true;
                    this.parameterControl0x60E0Sub0Up.Visible = false;
                    this.panelNetworkTargetTorqueUp.Visible = false;
                    break;
                case 4:
                    this.parameterControl0x6072Sub0_Up.Visible = false;
                    this.panelFixedLimitUp.Visible = false;
                    this.parameterControl0x2DA4Sub4Up.Visible = false;
                    this.parameterControl0x2DA5Sub4Up.Visible = false;
                    this.parameterControl0x60E0Sub0Up.Visible = true;
                    this.panelNetworkTargetTorqueUp.Visible = false;
                    break;
                case 5:
                    // Network target torque
                    this.parameterControl0x6072Sub0_Up.Visible = false;
                    this.panelFixedLimitUp.Visible = false;
                    this.parameterControl0x2DA4Sub4Up.Visible = false;
                    this.parameterControl0x2DA5Sub4Up.Visible = false;
                    this.parameterControl0x60E0Sub0Up.Visible = false;
                    this.panelNetworkTargetTorqueUp.Visible = true;
                    break;
                default:
                    this.parameterControl0x6072Sub0_Up.Visible = false;
                    this.panelFixedLimitUp.Visible = false;
                    this.parameterControl0x2DA4Sub4Up.Visible = false;
                    this.parameterControl0x2DA5Sub4Up.Visible = false;
                    this.parameterControl0x60E0Sub0Up.Visible = false;
                    this.panelNetworkTargetTorqueUp.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Mirror of the upper-limit handler for 0x2949:2, with 0x60E1 in case 4. labelMinusBottom
        /// is shown only for cases 0 and 4, next to the 0x6072 and 0x60E1 controls. When a case is
        /// added, both handlers and both label lines in Initialize need to match.
        /// </summary>
        private void parameterValueComponent0x2949Sub2_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null || e.ParameterResult.HasError)
            {
                return;
            }

            switch (Convert.ToInt32(e.ParameterResult.ParameterValue.Value))
            {
                case 0:
                    this.parameterControl0x6072Sub0_Bottom.Visible = true;
                    this.labelMinusBottom.Visible = true;
                    this.panelFixedLimitBottom.Visible = false;
                    this.parameterControl0x2DA4Sub4Bottom.Visible = false;
                    this.parameterControl0x2DA5Sub4Bottom.Visible = false;
                    this.parameterControl0x60E1Sub0Bottom.Visible = false;
                    this.panelNetworkTargetTorqueBottom.Visible = false;
                    break;
                case 1:
                    this.parameterControl0x6072Sub0_Bottom.Visible = false;
                    this.labelMinusBottom.Visible = false;
                    this.panelFixedLimitBottom.Visible = true;
                    this.parameterControl0x2DA4Sub4Bottom.Visible = false;
                    this.parameterControl0x2DA5Sub4Bottom.Visible = false;
                    this.parameterControl0x60E1Sub0Bottom.Visible = false;
                    this.panelNetworkTargetTorqueBottom.Visible = false;
                    break;
                case 2:
                    this.parameterControl0x6072Sub0_Bottom.Visible = false;
                    this.labelMinusBottom.Visible = false;
                    this.panelFixedLimitBottom.Visible = false;
                    this.parameterControl0x2DA4Sub4Bottom.Visible = true;
                    this.parameterControl0x2DA5Sub4Bottom.Visible = false;
                    this.parameterControl0x60E1Sub0Bottom.Visible = false;
                    this.panelNetworkTargetTorqueBottom.Visible = false;
                    break;
                case 3:
                    this.parameterControl0x6072Sub0_Bottom.Visible = false;
                    this.labelMinusBottom.Visible = false;
                    this.panelFixedLimitBottom.Visible = false;
                    this.parameterControl0x2DA4Sub4Bottom.Visible = false;
                    this.parameterControl0x2DA5Sub4Bottom.Visible = true;
                    this.parameterControl0x60E1Sub0Bottom.Visible = false;
                    this.panelNetworkTargetTorqueBottom.Visible = false;
                    break;
                case 4:
                    this.parameterControl0x6072Sub0_Bottom.Visible = false;
                    this.labelMinusBottom.Visible = true;
                    this.panelFixedLimitBottom.Visible = false;
                    this.parameterControl0x2DA4Sub4Bottom.Visible = false;
                    this.parameterControl0x2DA5Sub4Bottom.Visible = false;
                    this.parameterControl0x60E1Sub0Bottom.Visible = true;
                    this.panelNetworkTargetTorqueBottom.Visible = false;
                    break;
                case 5:
                    // Network target torque
                    this.parameterControl0x6072Sub0_Bottom.Visible = false;
                    this.labelMinusBottom.Visible = false;
                    this.panelFixedLimitBottom.Visible = false;
                    this.parameterControl0x2DA4Sub4Bottom.Visible = false;
                    this.parameterControl0x2DA5Sub4Bottom.Visible = false;
                    this.parameterControl0x60E1Sub0Bottom.Visible = false;
                    this.panelNetworkTargetTorqueBottom.Visible = true;
                    break;
                default:
                    this.parameterControl0x6072Sub0_Bottom.Visible = false;
                    this.labelMinusBottom.Visible = false;
                    this.panelFixedLimitBottom.Visible = false;
                    this.parameterControl0x2DA4Sub4Bottom.Visible = false;
                    this.parameterControl0x2DA5Sub4Bottom.Visible = false;
                    this.parameterControl0x60E1Sub0Bottom.Visible = false;
                    this.panelNetworkTargetTorqueBottom.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// A result with an error keeps the previously cached value, and the warning is recomputed
        /// only when a new value is stored.
        /// </summary>
        private void parameterValueComponent0x6080Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (!e.ParameterResult.HasError)
            {
                this.parameterValue0x6080Sub0 = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);
                this.RefreshWarningOverspeed();
            }
        }

        /// <summary>
        /// Same caching as the 0x6080 handler; whichever of the two arrives, the warning is
        /// recomputed from both cached values.
        /// </summary>
        private void parameterValueComponent0x2D44Sub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (!e.ParameterResult.HasError)
            {
                this.parameterValue0x2D44Sub1 = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);
                this.RefreshWarningOverspeed();
            }
        }

        /// <summary>
        /// Both caches start at 0 rather than null, so HasValue is already true and the first
        /// notification compares against 0. For example, 0x2D44:1 = 3000 arriving before 0x6080:0
        /// gives 3000 &gt; 0, which shows the warning until 0x6080 arrives.
        /// </summary>
        private Nullable<UInt32> parameterValue0x2D44Sub1 = 0;
        private Nullable<UInt32> parameterValue0x6080Sub0 = 0;

        /// <summary>
        /// The warning panel is visible only when 0x2D44:1 strictly exceeds 0x6080:0. For example,
        /// 5000 against 4000 shows it, while equal values of 4000 hide it.
        /// </summary>
        private void RefreshWarningOverspeed()
        {
            if (this.parameterValue0x2D44Sub1.HasValue && this.parameterValue0x6080Sub0.HasValue)
            {
                if (this.parameterValue0x2D44Sub1.Value > this.parameterValue0x6080Sub0.Value)
                    this.panelWarningOverspeed.Visible = true;
                else
                    this.panelWarningOverspeed.Visible = false;
            }
        }
    }
}
