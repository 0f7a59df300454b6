/*
 * Runs the kinematics parameter page. Initialize sets up navigation, link targets and which panels
 * start hidden; after that the page reacts to ParameterResultNotified events from the value
 * components wired in InitializeComponent. Most handlers drop results that are missing, errored or
 * unverified, store the accepted value in one of the fields below, and rerun the derivation that
 * depends on it. Calculation fills the ratio, total, motor-side and load-factor boxes from the
 * 500A values and 2910:1, then passes totalTransmission to CalculationResolutionTraversingRange.
 * Calculation2 fills the single 500B ratio. ShowTaSymbol and ShowTaSymbol2 choose panels from
 * 4000:0 and the matching :30 selector.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.GuiToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Colors = Lanrovel.Gui.Common.Colors;

namespace Lanrovel.ParameterDialogs.Devicei900.Kinematics
{
    public partial class KinematicsControl : ParameterDialogBase
    {
        /// <summary>
        /// The designer passes components to every ParameterValueComponent it creates, so disposing
        /// this container also disposes those value components; base.Dispose then handles the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Last accepted value of each watched parameter. The values are stored so a derivation can
        /// be redone when only one of its inputs changes. Each field starts at 0 until a verified,
        /// error-free result for it arrives.
        /// </summary>
        private double parameterValue0x500ASub33 = 0;
        private double parameterValue0x500ASub34 = 0;
        private double parameterValue0x500ASub25 = 0;
        private double parameterValue0x500ASub26 = 0;
        private double parameterValue0x2910Sub1 = 0;
        private double parameterValue0x500BSub33 = 0;
        private double parameterValue0x500BSub34 = 0;
        /// <summary>
        /// Written only by Calculation's combined step and read by
        /// CalculationResolutionTraversingRange, so that method multiplies by 0 until Calculation
        /// has completed that step at least once.
        /// </summary>
        private double totalTransmission = 0;
        /// <summary>
        /// These three integers are the selectors read by ShowTaSymbol and ShowTaSymbol2 when they
        /// pick which panel to show.
        /// </summary>
        private int parameterValue0x500ASub30 = 0;
        private int parameterValue0x500BSub30 = 0;
        private int parameterValue0x4000Sub0 = 0;
        /// <summary>
        /// Stored unsigned because its handler converts with Convert.ToUInt32; a negative value
        /// makes that conversion throw out of the handler.
        /// </summary>
        private uint parameterValue0x608FSub1 = 0;
        private int parameterValue0x500ASub32 = 0;
        private int parameterValue0x500ASub37 = 0;

        public KinematicsControl()
        {
            InitializeComponent();
        }

        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            // The navigation bar gets this page's own id, "PdIdKinematics", together with the list
            // of main dialogs for the device.
            navigationControl1.Initialize(device, container, "PdIdKinematics", new Defines().GetMainDialogs(device));
            // Widens the page so the navigation bar fits. For example, a bar 800 wide on a page
            // 600 wide sets the width to 810, and that size also becomes the minimum so the user
            // cannot shrink the page below it.
            if (navigationControl1.Width > this.Width)
            {
                this.Width = navigationControl1.Width + 10;
                this.MinimumSize = this.Size;
            }

            // Each link shows a display name and keeps the matching dialog id in Tag;
            // linkLabel_LinkClicked reads that Tag back to choose the navigation target.
            this.linkLabelMotorFeedback.Text = Defines.GetDisplayName("PdIdMotorFeedback");
            this.linkLabelMotorFeedback.Tag = "PdIdMotorFeedback";

            this.linkLabelMotorBrake.Text = Defines.GetDisplayName("PdIdMotorBrake");
            this.linkLabelMotorBrake.Tag = "PdIdMotorBrake";

            this.linkLabelMotor.Text = Defines.GetDisplayName("PdIdMotor");
            this.linkLabelMotor.Tag = "PdIdMotor";

            this.linkLabelMotorFeedbackB.Text = Defines.GetDisplayName("PdIdApplicationFeedback");
            this.linkLabelMotorFeedbackB.Tag = "PdIdApplicationFeedback";

            // All six limit links (linkLabelLimits1 to 5 and linkLabel1) carry the same id, so
            // whichever panel variant is visible, its link opens the same page.
            this.linkLabelLimits1.Text = Defines.GetDisplayName("PdIdLimits");
            this.linkLabelLimits1.Tag = "PdIdLimits";

            this.linkLabelLimits2.Text = Defines.GetDisplayName("PdIdLimits");
            this.linkLabelLimits2.Tag = "PdIdLimits";

            this.linkLabelLimits3.Text = Defines.GetDisplayName("PdIdLimits");
            this.linkLabelLimits3.Tag = "PdIdLimits";

            this.linkLabelLimits4.Text = Defines.GetDisplayName("PdIdLimits");
            this.linkLabelLimits4.Tag = "PdIdLimits";

            this.linkLabelLimits5.Text = Defines.GetDisplayName("PdIdLimits");
            this.linkLabelLimits5.Tag = "PdIdLimits";

            this.linkLabel1.Text = Defines.GetDisplayName("PdIdLimits");
            this.linkLabel1.Tag = "PdIdLimits";

            // The feedback group starts collapsed, while the own-axis group keeps its designer
            // state.
            this.expandablePanelFeedback.IsExpanded = false;

            // The VM group is hidden when the device has no parameter at IndexId(0x5045, 200);
            // otherwise it keeps the visibility set by the designer.
            if (!Engineering.Device.ControllerPlatform.Gui.Defines.ExistsParameter(device, new Model.Parameter.IndexId(0x5045, 200)))
            {
                this.expandablePanelVM.Visible = false;
            }
        }

        /// <summary>
        /// Shared LinkClicked handler for all ten link labels declared in the designer file. It
        /// navigates the container to the dialog id stored in the clicked link's Tag.
        /// </summary>
        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            LinkLabel label = sender as LinkLabel;
            if (label == null)
            {
                return;
            }

            // A link without a Tag does nothing when clicked, so any new link must also get a Tag
            // in Initialize.
            if (label.Tag == null)
            {
                return;
            }

            ParameterDialogContainer.NavigateTo(label.Tag.ToString());
        }


        /// <summary>
        /// Reacts to 500A:29 in two stages. The first stage sets the look of the seven derived text
        /// boxes from the result's error state and data source. The second stage, only for a
        /// present, error-free, verified value, switches editing of seven 500A parameter controls
        /// on or off. The 500A:29 value itself is not stored in a field.
        /// </summary>
        private void parameterValueComponent0x500ASub29_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e.ParameterResult.HasError)
            {
                // On a read error every derived box is blanked and coloured ReadError, so no stale
                // figure remains next to a failed read.
                this.textBoxOnMotorSide.BackColor = Colors.ReadError;
                this.textBoxOnMotorSide.Text = string.Empty;

                this.textBoxTransmission.BackColor = Colors.ReadError;
                this.textBoxTransmission.Text = string.Empty;

                this.textBoxAddTransmission.BackColor = Colors.ReadError;
                this.textBoxAddTransmission.Text = string.Empty;

                this.textBoxTotalTransmission.BackColor = Colors.ReadError;
                this.textBoxTotalTransmission.Text = string.Empty;

                this.textBoxTransmission2.BackColor = Colors.ReadError;
                this.textBoxTransmission2.Text = string.Empty;

                this.textBoxResolutionTraversingRange.BackColor = Colors.ReadError;
                this.textBoxResolutionTraversingRange.Text = string.Empty;

                this.textBoxLoadFactor.BackColor = Colors.ReadError;
                this.textBoxLoadFactor.Text = string.Empty;
            }
            else if (e.ParameterResult.DataSource == ParameterValueDataSource.XmlDatabase)
            {
                // For values from the XmlDatabase source only the colour changes; the existing
                // text is kept and nothing is recalculated.
                this.textBoxOnMotorSide.BackColor = Colors.DeviceReadOnlyValue;
                this.textBoxTransmission.BackColor = Colors.DeviceReadOnlyValue;
                this.textBoxAddTransmission.BackColor = Colors.DeviceReadOnlyValue;
                this.textBoxTotalTransmission.BackColor = Colors.DeviceReadOnlyValue;
                this.textBoxTransmission2.BackColor = Colors.DeviceReadOnlyValue;
                this.textBoxResolutionTraversingRange.BackColor = Colors.DeviceReadOnlyValue;
                this.textBoxLoadFactor.BackColor = Colors.DeviceReadOnlyValue;
            }
            else
            {
                // Any other source resets the colour, blanks the boxes and then refills them from
                // the stored fields. Both calculations run here because 500A:29 is not an input to
                // either; this is the only place that refreshes the 500A and 500B results
                // together.
                this.textBoxOnMotorSide.BackColor = SystemColors.Control;
                this.textBoxOnMotorSide.Text = string.Empty;

                this.textBoxTransmission.BackColor = SystemColors.Control;
                this.textBoxTransmission.Text = string.Empty;

                this.textBoxAddTransmission.BackColor = SystemColors.Control;
                this.textBoxAddTransmission.Text = string.Empty;

                this.textBoxTotalTransmission.BackColor = SystemColors.Control;
                this.textBoxTotalTransmission.Text = string.Empty;

                this.textBoxTransmission2.BackColor = SystemColors.Control;
                this.textBoxTransmission2.Text = string.Empty;

                this.textBoxResolutionTraversingRange.BackColor = SystemColors.Control;
                this.textBoxResolutionTraversingRange.Text = string.Empty;

                this.textBoxLoadFactor.BackColor = SystemColors.Control;
                this.textBoxLoadFactor.Text = string.Empty;

                this.Calculation();
                this.Calculation2();
            }

            // Second stage: the same present, error-free and verified checks as the other
            // handlers, applied before the value is used to set editing.
            if (e != null && e.ParameterResult != null && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
            {
                if (e.ParameterResult.HasError)
                {
                    return;
                }

                if (e.ParameterResult.ParameterValue.IsVerified == false)
                {
                    return;
                }

                // Only the exact value 1 locks the seven controls (500A:37, 35, 33, 34, 25, 26 and
                // 32); every other value, including 0, unlocks them. Convert.ToInt32 rounds a
                // fractional value first, so 1.4 also counts as 1.
                if (Convert.ToInt32(e.ParameterResult.ParameterValue.Value) == 1) //we are in limited move type
                {
                    this.parameterControl0x500ASub37.AllowEdit = false;
                    this.parameterControl0x500ASub35.AllowEdit = false;
                    this.parameterControl0x500ASub33.AllowEdit = false;
                    this.parameterControl0x500ASub34.AllowEdit = false;
                    this.parameterControl0x500ASub25.AllowEdit = false;
                    this.parameterControl0x500ASub26.AllowEdit = false;

                    this.parameterControl0x500ASub32.AllowEdit = false;
                }
                else
                {
                    this.parameterControl0x500ASub37.AllowEdit = true;
                    this.parameterControl0x500ASub35.AllowEdit = true;
                    this.parameterControl0x500ASub33.AllowEdit = true;
                    this.parameterControl0x500ASub34.AllowEdit = true;
                    this.parameterControl0x500ASub25.AllowEdit = true;
                    this.parameterControl0x500ASub26.AllowEdit = true;

                    this.parameterControl0x500ASub32.AllowEdit = true;
                }
            }
        }

        // 500A-30
        private void parameterValueComponent0x500ASub30_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Same acceptance pattern as every value handler below: a missing event, result, value
            // or inner Value is ignored, and so is a result with HasError or IsVerified false. The
            // stored field then keeps its previous value.
            if (e != null && e.ParameterResult != null && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
            {
                if (e.ParameterResult.HasError)
                {
                    return;
                }

                if (e.ParameterResult.ParameterValue.IsVerified == false)
                {
                    return;
                }

                // Both panel routines run because ShowTaSymbol reads this selector; calling
                // ShowTaSymbol2 as well keeps both groups refreshed whichever selector arrives
                // first.
                parameterValue0x500ASub30 = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);

                this.ShowTaSymbol();
                this.ShowTaSymbol2();
            }
        }

        private void parameterValueComponent0x500ASub33_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e != null && e.ParameterResult != null && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
            {
                if (e.ParameterResult.HasError)
                {
                    return;
                }

                if (e.ParameterResult.ParameterValue.IsVerified == false)
                {
                    return;
                }

                // 500A:33 and 500A:34 are the numerator and denominator of the first ratio and
                // also feed the total in Calculation.
                parameterValue0x500ASub33 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

                this.Calculation();
            }
        }

        private void parameterValueComponent0x500ASub34_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e != null && e.ParameterResult != null && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
            {
                if (e.ParameterResult.HasError)
                {
                    return;
                }

                if (e.ParameterResult.ParameterValue.IsVerified == false)
                {
                    return;
                }

                parameterValue0x500ASub34 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

                this.Calculation();
            }
        }

        private void parameterValueComponent0x500ASub25_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e != null && e.ParameterResult != null && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
            {
                if (e.ParameterResult.HasError)
                {
                    return;
                }

                if (e.ParameterResult.ParameterValue.IsVerified == false)
                {
                    return;
                }

                // 500A:25 and 500A:26 form the additional ratio and are the second factor of the
                // total.
                parameterValue0x500ASub25 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

                this.Calculation();
            }
        }

        private void parameterValueComponent0x500ASub26_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e != null && e.ParameterResult != null && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
            {
                if (e.ParameterResult.HasError)
                {
                    return;
                }

                if (e.ParameterResult.ParameterValue.IsVerified == false)
                {
                    return;
                }

                parameterValue0x500ASub26 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

                this.Calculation();
            }
        }

        private void parameterValueComponent0x2910Sub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e != null && e.ParameterResult != null && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
            {
                if (e.ParameterResult.HasError)
                {
                    return;
                }

                if (e.ParameterResult.ParameterValue.IsVerified == false)
                {
                    return;
                }


                // 2910:1 is only the divisor of the load factor; it is not used in either ratio.
                parameterValue0x2910Sub1 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

                this.Calculation();
            }
        }

        /// <summary>
        /// Derives four figures from the stored 500A values and 2910:1, each rounded to three
        /// decimals. Worked example: 33=3, 34=1, 25=2, 26=1, 37=360, 2910:1=5 gives transmission 3,
        /// additional transmission 2, total 6, motor-side value 360/36=10 and load factor 10/5=2.
        /// Text uses the current culture's number format.
        /// </summary>
        private void Calculation()
        {
            bool error = false;

            try
            {
                // Step 1: ratio of 500A:33 to 500A:34, shown on its own box.
                double transmission = parameterValue0x500ASub33 / parameterValue0x500ASub34;
                this.textBoxTransmission.Text = Math.Round(transmission, 3).ToString();
            }
            catch
            {
                this.textBoxTransmission.Text = string.Empty;
                error = true;
            }

            try
            {
                // Step 2: ratio of 500A:25 to 500A:26. A failure in either step is recorded in
                // error instead of returning at once, so the other ratio still gets shown.
                double addTransmission = parameterValue0x500ASub25 / parameterValue0x500ASub26;
                this.textBoxAddTransmission.Text = Math.Round(addTransmission, 3).ToString();
            }
            catch
            {
                this.textBoxAddTransmission.Text = string.Empty;
                error = true;
            }

            // The combined figures are computed only when both single ratios went through without
            // throwing; otherwise the total and motor-side boxes are blanked.
            if (!error)
            {
                try
                {
                    // The total is the product of both ratios written as one fraction, e.g.
                    // (3*2)/(1*1)=6. Storing it in the field lets the resolution calculation reuse
                    // it later.
                    totalTransmission = (parameterValue0x500ASub33 * parameterValue0x500ASub25) / (parameterValue0x500ASub34 * parameterValue0x500ASub26);
                    // The motor-side value divides 500A:37 by the square of the total, e.g. 360/6²
                    // = 10.
                    double load = this.parameterValue0x500ASub37 / Math.Pow(totalTransmission, 2);
                    // The load factor is that same quotient divided by 2910:1, e.g. 10/5 = 2.
                    double loadFactor = (this.parameterValue0x500ASub37 / Math.Pow(totalTransmission, 2)) / this.parameterValue0x2910Sub1;
                    this.textBoxTotalTransmission.Text = Math.Round(totalTransmission, 3).ToString();
                    this.textBoxOnMotorSide.Text = Math.Round(load, 3).ToString();
                    this.textBoxLoadFactor.Text = Math.Round(loadFactor, 3).ToString();
                    // Runs only after totalTransmission has been updated above, so the resolution
                    // box always uses the total computed in this call.
                    this.CalculationResolutionTraversingRange();
                }
                catch
                {
                    // On a failure in the combined step, only the total and motor-side boxes are
                    // blanked.
                    this.textBoxOnMotorSide.Text = string.Empty;
                    this.textBoxTotalTransmission.Text = string.Empty;
                }
            }
            else
            {
                this.textBoxOnMotorSide.Text = string.Empty;
                this.textBoxTotalTransmission.Text = string.Empty;
            }
        }

        /// <summary>
        /// Stores the 500B selector and refreshes both panel groups, in the same way as the 500A:30
        /// handler.
        /// </summary>
        private void parameterValueComponent0x500BSub30_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e != null && e.ParameterResult != null && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
            {
                if (e.ParameterResult.HasError)
                {
                    return;
                }

                if (e.ParameterResult.ParameterValue.IsVerified == false)
                {
                    return;
                }

                parameterValue0x500BSub30 = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
                this.ShowTaSymbol();
                this.ShowTaSymbol2();
            }
        }

        /// <summary>
        /// Chooses the 500B panel variant. 4000:0 equal to 10 takes priority and shows only
        /// panelActiveTaEqual10a. Otherwise selector 0 shows the Equal0 panel and selector 1 shows
        /// the Equal1 panel. Any other selector hides all three. Example: 500B:30=1 and 4000:0=10
        /// shows only panelActiveTaEqual10a.
        /// </summary>
        private void ShowTaSymbol2()
        {
            if (parameterValue0x500BSub30 == 0 && parameterValue0x4000Sub0 != 10)
            {
                this.panel0x500BSub30Equal0.Visible = true;
                this.panel0x500BSub30Equal1.Visible = false;

                this.panelActiveTaEqual10a.Visible = false;
            }
            else if (parameterValue0x500BSub30 == 1 && parameterValue0x4000Sub0 != 10)
            {
                this.panel0x500BSub30Equal0.Visible = false;
                this.panel0x500BSub30Equal1.Visible = true;

                this.panelActiveTaEqual10a.Visible = false;
            }
            else if (parameterValue0x4000Sub0 == 10)
            {
                this.panel0x500BSub30Equal0.Visible = false;
                this.panel0x500BSub30Equal1.Visible = false;

                this.panelActiveTaEqual10a.Visible = true;
            }
            else
            {
                this.panel0x500BSub30Equal0.Visible = false;
                this.panel0x500BSub30Equal1.Visible = false;

                this.panelActiveTaEqual10a.Visible = false;
            }
        }

        private void parameterValueComponent0x500BSub33_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e != null && e.ParameterResult != null && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
            {
                if (e.ParameterResult.HasError)
                {
                    return;
                }

                if (e.ParameterResult.ParameterValue.IsVerified == false)
                {
                    return;
                }

                // 500B:33 and 500B:34 are the only inputs to Calculation2, so these two handlers
                // rerun only that method.
                parameterValue0x500BSub33 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

                this.Calculation2();
            }
        }

        private void parameterValueComponent0x500BSub34_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e != null && e.ParameterResult != null && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
            {
                if (e.ParameterResult.HasError)
                {
                    return;
                }

                if (e.ParameterResult.ParameterValue.IsVerified == false)
                {
                    return;
                }

                parameterValue0x500BSub34 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

                this.Calculation2();
            }
        }

        /// <summary>
        /// Single rounded ratio of 500B:33 to 500B:34 for textBoxTransmission2; for example 5 and 2
        /// give 2.5. It does not touch totalTransmission.
        /// </summary>
        private void Calculation2()
        {
            try
            {
                double transmission2 = parameterValue0x500BSub33 / parameterValue0x500BSub34;
                this.textBoxTransmission2.Text = Math.Round(transmission2, 3).ToString();
            }
            catch
            {
                this.textBoxTransmission2.Text = string.Empty;
            }
        }

        private void parameterValueComponent0x4000Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e != null && e.ParameterResult != null && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
            {
                if (e.ParameterResult.HasError)
                {
                    return;
                }

                if (e.ParameterResult.ParameterValue.IsVerified == false)
                {
                    return;
                }

                // 4000:0 is read by both panel routines, so both run whenever it changes.
                parameterValue0x4000Sub0 = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);

                this.ShowTaSymbol();
                this.ShowTaSymbol2();
            }
        }

        /// <summary>
        /// Mirror of ShowTaSymbol2 for the 500A group. A 4000:0 value of 10 shows only
        /// panelActiveTaEqual10. Otherwise 500A:30 equal to 1 shows the Equal1 panel, 0 shows the
        /// Equal0 panel, and anything else hides all three.
        /// </summary>
        private void ShowTaSymbol()
        {
            if (parameterValue0x4000Sub0 != 10 && parameterValue0x500ASub30 == 1)
            {
                this.panel0x500ASub30Equal0.Visible = false;
                this.panel0x500ASub30Equal1.Visible = true;

                this.panelActiveTaEqual10.Visible = false;
            }
            else if (parameterValue0x4000Sub0 != 10 && parameterValue0x500ASub30 == 0)
            {
                this.panel0x500ASub30Equal0.Visible = true;
                this.panel0x500ASub30Equal1.Visible = false;

                this.panelActiveTaEqual10.Visible = false;
            }
            else if (parameterValue0x4000Sub0 == 10)
            {
                this.panel0x500ASub30Equal0.Visible = false;
                this.panel0x500ASub30Equal1.Visible = false;

                this.panelActiveTaEqual10.Visible = true;
            }
            else
            {
                this.panel0x500ASub30Equal0.Visible = false;
                this.panel0x500ASub30Equal1.Visible = false;

                this.panelActiveTaEqual10.Visible = false;
            }
        }

        private void parameterValueComponent0x608FSub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e != null && e.ParameterResult != null && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
            {
                if (e.ParameterResult.HasError)
                {
                    return;
                }

                if (e.ParameterResult.ParameterValue.IsVerified == false)
                {
                    return;
                }

                // A new 608F:1 value only affects the resolution figure, which reuses the last
                // stored totalTransmission instead of rerunning Calculation.
                parameterValue0x608FSub1 = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);
                this.CalculationResolutionTraversingRange();
            }
        }

        private void parameterValueComponent0x500ASub32_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e != null && e.ParameterResult != null && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
            {
                if (e.ParameterResult.HasError)
                {
                    return;
                }

                if (e.ParameterResult.ParameterValue.IsVerified == false)
                {
                    return;
                }

                // 500A:32 is the divisor of the resolution figure; here it is stored as an
                // integer, so fractional values are rounded.
                parameterValue0x500ASub32 = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
                this.CalculationResolutionTraversingRange();
            }
        }

        /// <summary>
        /// Resolution figure = totalTransmission × 608F:1 ÷ 500A:32, rounded to three decimals.
        /// Example: total 6, 608F:1 = 1200 and 500A:32 = 360 give 20.
        /// </summary>
        private void CalculationResolutionTraversingRange()
        {
            try
            {
                // A zero 500A:32 shows "0" straight away instead of dividing by it.
                if (parameterValue0x500ASub32 == 0)
                {
                    this.textBoxResolutionTraversingRange.Text = "0";
                    return;
                }

                double res = totalTransmission * (double)parameterValue0x608FSub1 / (double)parameterValue0x500ASub32;
                this.textBoxResolutionTraversingRange.Text = Math.Round(res, 3).ToString();
            }
            catch
            {
                // Any failure also shows "0" rather than blank text, unlike the other derived
                // boxes.
                this.textBoxResolutionTraversingRange.Text = "0";
            }
        }

        private void parameterValueComponent0x500ASub37_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e != null && e.ParameterResult != null && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
            {
                if (e.ParameterResult.HasError)
                {
                    return;
                }

                if (e.ParameterResult.ParameterValue.IsVerified == false)
                {
                    return;
                }

                // Stored as an integer although it is used in floating-point division, so a
                // fractional 500A:37 is rounded before Calculation uses it.
                parameterValue0x500ASub37 = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
                this.Calculation();
            }
        }

        private void parameterValueComponent0x500CSub30_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e != null && e.ParameterResult != null && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
            {
                if (e.ParameterResult.HasError)
                {
                    return;
                }

                if (e.ParameterResult.ParameterValue.IsVerified == false)
                {
                    return;
                }

                // The 500C selector is used at once and not stored, since nothing else reads it.
                int Sub30 = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
                switch (Sub30)
                {
                    case 0:
                        // With selector 0, the 500C:31 control and the modulo picture are both
                        // shown.
                        this.parameterControl0x500CSub31.Visible = true;
                        this.pictureBox0x500CSub30.Visible = true;
                        this.pictureBox0x500CSub30.Image = ParameterDialogs.Devicei900.Resource.modulo_150x100;
                        break;
                    case 1:
                        // With selector 1, the 500C:31 control is hidden and the picture changes
                        // to the limited image.
                        this.parameterControl0x500CSub31.Visible = false;
                        this.pictureBox0x500CSub30.Visible = true;
                        this.pictureBox0x500CSub30.Image = ParameterDialogs.Devicei900.Resource.limited_150x100;
                        break;
                    default:
                        // Any other value hides both the control and the picture; the Image keeps
                        // whatever was last assigned.
                        this.parameterControl0x500CSub31.Visible = false;
                        this.pictureBox0x500CSub30.Visible = false;
                        break;
                }
            }
        }
    }
}
