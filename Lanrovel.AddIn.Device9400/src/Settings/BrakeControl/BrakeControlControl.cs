/*
 * Builds a brake control parameter page as a WinForms control. InitializeComponent creates panel1
 * and six expandable panels, then binds each ParameterControl and LedControl to a ParameterId and
 * to the parameterMonitorComponent inherited from ParameterDialogBase. Many IDs appear on more
 * than one control, for example C2609:2, C2608:0, C2580:0 and C2607:0. Three
 * ParameterValueComponents, for C2585:0, C2609:2 and C2588:0, raise ParameterResultNotified into
 * the three handlers. Each handler swaps one switch picture between the on and off images. The
 * constructor must run InitializeComponent before any notification can reach a handler, because
 * that method both creates the picture boxes and subscribes the handlers.
 */
namespace Lanrovel.AddIn.Device9400.Settings.BrakeControl
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Lanrovel.Gui.GraphicsToolbox;
    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Gui.ParameterToolbox;
    using Lanrovel.Gui.SignalflowToolbox;
    using Lanrovel.GuiToolbox;
    using Lanrovel.Model.Parameter;

    /// <summary>The parameter dialog control for the brake control function.</summary>
    [System.CLSCompliant(false)]
    public class BrakeControlControl : ParameterDialogBase
    {
        /// <summary>Initializes a new instance of the <see cref="BrakeControlControl"/> class.</summary>
        public BrakeControlControl()
        {
            // Mandatory call for the initialisation of all controls
            this.InitializeComponent();
        }

        /// <summary>Updates the switch picture of the brake monitoring signal configuration.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ParameterResultEventArgs"/> instance containing the event data.</param>
        private void parameterValueComponent_2585_000_ParameterResultNotified(
            object sender,
            ParameterResultEventArgs e)
        {
            // A notification can arrive without a value. Returning here keeps the current picture,
            // which is the off switch set in InitializeComponent until the first usable value has
            // come in.
            if ((e == null) || (e.ParameterResult == null) || (e.ParameterResult.ParameterValue == null)
                || (e.ParameterResult.ParameterValue.Value == null))
            {
                // Without this guard, a null Value would reach Convert.ToInt32, which returns 0
                // for null. An empty notification would then force the off picture even when the
                // switch had last been shown closed.
                return;
            }

            // A failed read keeps the last picture rather than showing a switch position the drive
            // did not report.
            if (e.ParameterResult.HasError)
            {
                // This test is reached only after the null checks, so ParameterResult is known to
                // be non-null when HasError is read.
                return;
            }

            // Only a value that converts to exactly 1 shows the closed switch; 0, 2 or -1 all show
            // it open. Convert.ToInt32 rounds fractions to the nearest even integer, so 1.4 gives
            // 1 (on) and 1.5 gives 2 (off). A value outside the Int32 range throws
            // OverflowException and a non-numeric string throws FormatException; neither is caught
            // here.
            if (Convert.ToInt32(e.ParameterResult.ParameterValue.Value) == 1)
            {
                // Nothing records the previous state. Each notification decides the picture from
                // its own value alone, so a repeated value of 1 simply sets the on image again.
                this.pictureBox6.Image = Images.Switch_2_on_50x75;
            }
            else
            {
                // Every value other than 1 lands here, including 0.
                this.pictureBox6.Image = Images.Switch_2_off_50x75;
            }
        }

        /// <summary>Updates ramp generator picture of structure D.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ParameterResultEventArgs"/> instance containing the event data.</param>
        private void parameterValueComponent_2609_002_D_ParameterResultNotified(
            object sender,
            ParameterResultEventArgs e)
        {
            // Same guards as the C2585:0 handler. This one is wired to the C2609:2 value component
            // and drives pictureBox16 in the torque feedforward panel, whose start image is the
            // off switch.
            if ((e == null) || (e.ParameterResult == null) || (e.ParameterResult.ParameterValue == null)
                || (e.ParameterResult.ParameterValue.Value == null))
            {
                // As in the C2585:0 handler, leaving here keeps whatever pictureBox16 last showed,
                // including the initial off image.
                return;
            }

            // The null checks must stay ahead of this line; reordering them would read HasError on
            // a possibly null ParameterResult.
            if (e.ParameterResult.HasError)
            {
                // An error result leaves pictureBox16 unchanged, even if the last good value was
                // 1.
                return;
            }

            // Only 1 shows the closed switch; the rounding and exception rules of the C2585:0
            // handler apply here too.
            if (Convert.ToInt32(e.ParameterResult.ParameterValue.Value) == 1)
            {
                // Both 1.0 and the string "1" convert to 1 and reach this branch; "1.0" as a
                // string does not parse as an Int32 and throws FormatException.
                this.pictureBox16.Image = Images.Switch_2_on_50x75;
            }
            else
            {
                // An error-free 0 lands here and turns a previously closed pictureBox16 back to
                // the off image.
                this.pictureBox16.Image = Images.Switch_2_off_50x75;
            }
        }

        /// <summary>Updates speed controller picture of structure D.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ParameterResultEventArgs"/> instance containing the event data.</param>
        private void parameterValueComponent_2588_000_D_ParameterResultNotified(
            object sender,
            ParameterResultEventArgs e)
        {
            // Same guards again. This one is wired to the C2588:0 value component and drives
            // pictureBox17 in the torque feedforward panel, whose start image is the off switch.
            if ((e == null) || (e.ParameterResult == null) || (e.ParameterResult.ParameterValue == null)
                || (e.ParameterResult.ParameterValue.Value == null))
            {
                // Returning keeps pictureBox17 as it was; its initial image is the off switch set
                // in InitializeComponent.
                return;
            }

            // The same ordering rule applies: HasError is only safe to read after the null checks
            // above.
            if (e.ParameterResult.HasError)
            {
                // A failed read leaves pictureBox17 showing the last good value.
                return;
            }

            // Only 1 shows the closed switch; the rounding and exception rules of the C2585:0
            // handler apply here too.
            if (Convert.ToInt32(e.ParameterResult.ParameterValue.Value) == 1)
            {
                // Rounding example: 0.6 rounds to 1 and shows the on image here, while 0.5 rounds
                // to the even integer 0 and does not.
                this.pictureBox17.Image = Images.Switch_2_on_50x75;
            }
            else
            {
                // Values such as 0.5 (rounds to 0) and 2.5 (rounds to 2) both end here, as do
                // negative values.
                this.pictureBox17.Image = Images.Switch_2_off_50x75;
            }
        }

        #region "Component Designer generated code"

        /// <summary>Cleans up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed children are released only on an explicit Dispose; the finalizer path passes
            // false and must not touch other managed objects. The container holds the three
            // parameter value components that InitializeComponent creates with it.
            if (disposing && (this.components != null))
            {
                // The container disposes the components added to it, which are the three
                // ParameterValueComponents. The child controls live in the Controls collections,
                // not in this container, and are released through base.Dispose.
                this.components.Dispose();
            }
            // Called even when components is null, so the base class always gets to release its
            // own resources.
            base.Dispose(disposing);
        }

        /// <summary>Required method for Designer support - do not modify
        /// the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrakeControlControl));
            this.lineControl56 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl1 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl2 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.parameterControl_2609_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2609_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2608_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2609_003 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2609_004 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2609_005 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2580_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2581_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2582_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0974_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2590_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2589_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.lineControl3 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl4 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lineControl11 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl12 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl9 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl10 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl8 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl7 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl6 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.ledControl_2609_007 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl_2609_008 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.lineControl5 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.parameterControl_2607_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.expandablePanelSignalConfigurationOfBrakeMonitoring = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.referenceNumberControl5 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl4 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl3 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.referenceNumberControl2 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl1 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_2595_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2591_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox11 = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lineControl38 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl37 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl36 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.ledControl_2607_000_1_a = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.lineControl21 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl35 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl34 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.parameterControl_2585_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.lineControl33 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl32 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.lineControl31 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.lineControl30 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.ledControl_2609_006 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.lineControl29 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl28 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl27 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lineControl23 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl24 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl25 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl26 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl22 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lineControl20 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl19 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl16 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl17 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl18 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl15 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl14 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl13 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.parameterControl_2609_003_a = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2583_000_a = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2609_001_a = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2580_000_a = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterValueComponent_2585_000 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.expandableBrakeActivationInAutoOp = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.referenceNumberControl9 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl8 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.pictureBox14 = new System.Windows.Forms.PictureBox();
            this.referenceNumberControl6 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl7 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_2593_000_b = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2581_000_b = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.pictureBox13 = new System.Windows.Forms.PictureBox();
            this.pictureBox12 = new System.Windows.Forms.PictureBox();
            this.expandablePanelBrakeTimeResponse = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.referenceNumberControl18 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl17 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl16 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl15 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl14 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl13 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl12 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_2591_000_C = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl11 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_2590_000_C = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl10 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_2589_000_C = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox15 = new System.Windows.Forms.PictureBox();
            this.expandablePanelTorqueFeedforwardControl = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label35 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.pictureBox20 = new System.Windows.Forms.PictureBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pictureBox19 = new System.Windows.Forms.PictureBox();
            this.lineControl50 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl49 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl48 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl47 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl46 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.pictureBox18 = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label25 = new System.Windows.Forms.Label();
            this.lineControl45 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl44 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl43 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.label24 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label23 = new System.Windows.Forms.Label();
            this.lineControl41 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl42 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.pictureBox17 = new System.Windows.Forms.PictureBox();
            this.lineControl40 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl39 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.pictureBox16 = new System.Windows.Forms.PictureBox();
            this.parameterControl_0057_002_D = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2588_000_D = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2587_000_D = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2586_000_D = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2608_000_D = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2609_002_D = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.expandablePanelBrakeTest = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.lineControl51 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.ledControl_2607_000_22_E = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.referenceNumberControl23 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl22 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl21 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.label43 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.pictureBox21 = new System.Windows.Forms.PictureBox();
            this.referenceNumberControl20 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_2595_000_E = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2609_004_E = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl19 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_2594_000_E = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.expandablePanelGrindBrake = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.label49 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.referenceNumberControl32 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl31 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl30 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl29 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.label45 = new System.Windows.Forms.Label();
            this.referenceNumberControl28 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.label44 = new System.Windows.Forms.Label();
            this.referenceNumberControl26 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_2599_000_F = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl27 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_2598_000_F = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.lineControl52 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.pictureBox22 = new System.Windows.Forms.PictureBox();
            this.referenceNumberControl24 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_2597_000_F = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2609_005_F = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl25 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_2596_000_F = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterValueComponent_2609_002_D = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent_2588_000_D = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.expandableBrakeActivationInAutoOp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
            this.expandablePanelBrakeTimeResponse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).BeginInit();
            this.expandablePanelTorqueFeedforwardControl.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox20)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox18)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).BeginInit();
            this.expandablePanelBrakeTest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox21)).BeginInit();
            this.expandablePanelGrindBrake.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox22)).BeginInit();
            this.SuspendLayout();
            // 
            // lineControl56
            // 
            this.lineControl56.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl56.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl56.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.SingleArrow;
            this.lineControl56.BackColor = System.Drawing.Color.Transparent;
            this.lineControl56.HintText = null;
            this.lineControl56.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl56, "lineControl56");
            this.lineControl56.Name = "lineControl56";
            this.lineControl56.ParameterId = "";
            // 
            // lineControl1
            // 
            this.lineControl1.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointLeft;
            this.lineControl1.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Start;
            this.lineControl1.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl1.BackColor = System.Drawing.Color.Transparent;
            this.lineControl1.HintText = null;
            this.lineControl1.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl1, "lineControl1");
            this.lineControl1.Name = "lineControl1";
            this.lineControl1.ParameterId = "";
            // 
            // lineControl2
            // 
            this.lineControl2.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointUp;
            this.lineControl2.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Middle;
            this.lineControl2.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl2.BackColor = System.Drawing.Color.Transparent;
            this.lineControl2.HintText = null;
            this.lineControl2.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl2, "lineControl2");
            this.lineControl2.Name = "lineControl2";
            this.lineControl2.ParameterId = "";
            // 
            // parameterControl_2609_001
            // 
            this.parameterControl_2609_001.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Check;
            resources.ApplyResources(this.parameterControl_2609_001, "parameterControl_2609_001");
            this.parameterControl_2609_001.Name = "parameterControl_2609_001";
            this.parameterControl_2609_001.ParameterId = "C2609:1";
            this.parameterControl_2609_001.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2609_002
            // 
            this.parameterControl_2609_002.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Check;
            resources.ApplyResources(this.parameterControl_2609_002, "parameterControl_2609_002");
            this.parameterControl_2609_002.Name = "parameterControl_2609_002";
            this.parameterControl_2609_002.ParameterId = "C2609:2";
            this.parameterControl_2609_002.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2608_000
            // 
            this.parameterControl_2608_000.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Check;
            resources.ApplyResources(this.parameterControl_2608_000, "parameterControl_2608_000");
            this.parameterControl_2608_000.Name = "parameterControl_2608_000";
            this.parameterControl_2608_000.ParameterId = "C2608:0";
            this.parameterControl_2608_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2609_003
            // 
            this.parameterControl_2609_003.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Check;
            resources.ApplyResources(this.parameterControl_2609_003, "parameterControl_2609_003");
            this.parameterControl_2609_003.Name = "parameterControl_2609_003";
            this.parameterControl_2609_003.ParameterId = "C2609:3";
            this.parameterControl_2609_003.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2609_004
            // 
            this.parameterControl_2609_004.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Check;
            resources.ApplyResources(this.parameterControl_2609_004, "parameterControl_2609_004");
            this.parameterControl_2609_004.Name = "parameterControl_2609_004";
            this.parameterControl_2609_004.ParameterId = "C2609:4";
            this.parameterControl_2609_004.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2609_005
            // 
            this.parameterControl_2609_005.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Check;
            resources.ApplyResources(this.parameterControl_2609_005, "parameterControl_2609_005");
            this.parameterControl_2609_005.Name = "parameterControl_2609_005";
            this.parameterControl_2609_005.ParameterId = "C2609:5";
            this.parameterControl_2609_005.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2580_000
            // 
            this.parameterControl_2580_000.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.PageNumberCombo;
            resources.ApplyResources(this.parameterControl_2580_000, "parameterControl_2580_000");
            this.parameterControl_2580_000.Name = "parameterControl_2580_000";
            this.parameterControl_2580_000.ParameterId = "C2580:0";
            this.parameterControl_2580_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2581_000
            // 
            this.parameterControl_2581_000.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.PageNumberCombo2;
            resources.ApplyResources(this.parameterControl_2581_000, "parameterControl_2581_000");
            this.parameterControl_2581_000.Name = "parameterControl_2581_000";
            this.parameterControl_2581_000.ParameterId = "C2581:0";
            this.parameterControl_2581_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2582_000
            // 
            this.parameterControl_2582_000.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.PageNumberCombo;
            resources.ApplyResources(this.parameterControl_2582_000, "parameterControl_2582_000");
            this.parameterControl_2582_000.Name = "parameterControl_2582_000";
            this.parameterControl_2582_000.ParameterId = "C2582:0";
            this.parameterControl_2582_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_0974_000
            // 
            this.parameterControl_0974_000.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.PageNumberCombo2;
            resources.ApplyResources(this.parameterControl_0974_000, "parameterControl_0974_000");
            this.parameterControl_0974_000.Name = "parameterControl_0974_000";
            this.parameterControl_0974_000.ParameterId = "C0974:0";
            this.parameterControl_0974_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2590_000
            // 
            this.parameterControl_2590_000.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.PageNumberCombo2;
            resources.ApplyResources(this.parameterControl_2590_000, "parameterControl_2590_000");
            this.parameterControl_2590_000.Name = "parameterControl_2590_000";
            this.parameterControl_2590_000.ParameterId = "C2590:0";
            this.parameterControl_2590_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2589_000
            // 
            this.parameterControl_2589_000.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.PageNumberCombo2;
            resources.ApplyResources(this.parameterControl_2589_000, "parameterControl_2589_000");
            this.parameterControl_2589_000.Name = "parameterControl_2589_000";
            this.parameterControl_2589_000.ParameterId = "C2589:0";
            this.parameterControl_2589_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // lineControl3
            // 
            this.lineControl3.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointDown;
            this.lineControl3.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Start;
            this.lineControl3.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl3.BackColor = System.Drawing.Color.Transparent;
            this.lineControl3.HintText = null;
            this.lineControl3.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl3, "lineControl3");
            this.lineControl3.Name = "lineControl3";
            this.lineControl3.ParameterId = "";
            // 
            // lineControl4
            // 
            this.lineControl4.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl4.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Middle;
            this.lineControl4.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl4.BackColor = System.Drawing.Color.Transparent;
            this.lineControl4.HintText = null;
            this.lineControl4.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl4, "lineControl4");
            this.lineControl4.Name = "lineControl4";
            this.lineControl4.ParameterId = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lineControl11);
            this.panel1.Controls.Add(this.lineControl12);
            this.panel1.Controls.Add(this.lineControl9);
            this.panel1.Controls.Add(this.lineControl10);
            this.panel1.Controls.Add(this.lineControl8);
            this.panel1.Controls.Add(this.lineControl7);
            this.panel1.Controls.Add(this.lineControl6);
            this.panel1.Controls.Add(this.ledControl_2609_007);
            this.panel1.Controls.Add(this.ledControl_2609_008);
            this.panel1.Controls.Add(this.lineControl5);
            this.panel1.Controls.Add(this.parameterControl_2607_000);
            this.panel1.Controls.Add(this.lineControl56);
            this.panel1.Controls.Add(this.parameterControl_2609_001);
            this.panel1.Controls.Add(this.lineControl4);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.lineControl3);
            this.panel1.Controls.Add(this.lineControl2);
            this.panel1.Controls.Add(this.parameterControl_0974_000);
            this.panel1.Controls.Add(this.lineControl1);
            this.panel1.Controls.Add(this.parameterControl_2590_000);
            this.panel1.Controls.Add(this.parameterControl_2589_000);
            this.panel1.Controls.Add(this.parameterControl_2609_002);
            this.panel1.Controls.Add(this.parameterControl_2582_000);
            this.panel1.Controls.Add(this.parameterControl_2608_000);
            this.panel1.Controls.Add(this.parameterControl_2581_000);
            this.panel1.Controls.Add(this.parameterControl_2609_003);
            this.panel1.Controls.Add(this.parameterControl_2580_000);
            this.panel1.Controls.Add(this.parameterControl_2609_004);
            this.panel1.Controls.Add(this.parameterControl_2609_005);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lineControl11
            // 
            this.lineControl11.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl11.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl11.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.SingleArrow;
            this.lineControl11.BackColor = System.Drawing.Color.Transparent;
            this.lineControl11.HintText = null;
            this.lineControl11.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl11, "lineControl11");
            this.lineControl11.Name = "lineControl11";
            this.lineControl11.ParameterId = "";
            // 
            // lineControl12
            // 
            this.lineControl12.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl12.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl12.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.SingleArrow;
            this.lineControl12.BackColor = System.Drawing.Color.Transparent;
            this.lineControl12.HintText = null;
            this.lineControl12.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl12, "lineControl12");
            this.lineControl12.Name = "lineControl12";
            this.lineControl12.ParameterId = "";
            // 
            // lineControl9
            // 
            this.lineControl9.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl9.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl9.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.SingleArrow;
            this.lineControl9.BackColor = System.Drawing.Color.Transparent;
            this.lineControl9.HintText = null;
            this.lineControl9.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl9, "lineControl9");
            this.lineControl9.Name = "lineControl9";
            this.lineControl9.ParameterId = "";
            // 
            // lineControl10
            // 
            this.lineControl10.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl10.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl10.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.SingleArrow;
            this.lineControl10.BackColor = System.Drawing.Color.Transparent;
            this.lineControl10.HintText = null;
            this.lineControl10.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl10, "lineControl10");
            this.lineControl10.Name = "lineControl10";
            this.lineControl10.ParameterId = "";
            // 
            // lineControl8
            // 
            this.lineControl8.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl8.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl8.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.SingleArrow;
            this.lineControl8.BackColor = System.Drawing.Color.Transparent;
            this.lineControl8.HintText = null;
            this.lineControl8.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl8, "lineControl8");
            this.lineControl8.Name = "lineControl8";
            this.lineControl8.ParameterId = "";
            // 
            // lineControl7
            // 
            this.lineControl7.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl7.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl7.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.SingleArrow;
            this.lineControl7.BackColor = System.Drawing.Color.Transparent;
            this.lineControl7.HintText = null;
            this.lineControl7.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl7, "lineControl7");
            this.lineControl7.Name = "lineControl7";
            this.lineControl7.ParameterId = "";
            // 
            // lineControl6
            // 
            this.lineControl6.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl6.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl6.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.SingleArrow;
            this.lineControl6.BackColor = System.Drawing.Color.Transparent;
            this.lineControl6.HintText = null;
            this.lineControl6.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl6, "lineControl6");
            this.lineControl6.Name = "lineControl6";
            this.lineControl6.ParameterId = "";
            // 
            // ledControl_2609_007
            // 
            this.ledControl_2609_007.BitExpression = null;
            resources.ApplyResources(this.ledControl_2609_007, "ledControl_2609_007");
            this.ledControl_2609_007.Name = "ledControl_2609_007";
            this.ledControl_2609_007.ParameterId = "C2609:7";
            this.ledControl_2609_007.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl_2609_007.TextAlignment = Lanrovel.Gui.ParameterToolbox.Alignment.Right;
            // 
            // ledControl_2609_008
            // 
            this.ledControl_2609_008.BitExpression = null;
            resources.ApplyResources(this.ledControl_2609_008, "ledControl_2609_008");
            this.ledControl_2609_008.Name = "ledControl_2609_008";
            this.ledControl_2609_008.ParameterId = "C2609:8";
            this.ledControl_2609_008.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl_2609_008.TextAlignment = Lanrovel.Gui.ParameterToolbox.Alignment.Right;
            // 
            // lineControl5
            // 
            this.lineControl5.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl5.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl5.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.SingleArrow;
            this.lineControl5.BackColor = System.Drawing.Color.Transparent;
            this.lineControl5.HintText = null;
            this.lineControl5.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl5, "lineControl5");
            this.lineControl5.Name = "lineControl5";
            this.lineControl5.ParameterId = "";
            // 
            // parameterControl_2607_000
            // 
            this.parameterControl_2607_000.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.PageNumberCombo2;
            resources.ApplyResources(this.parameterControl_2607_000, "parameterControl_2607_000");
            this.parameterControl_2607_000.Name = "parameterControl_2607_000";
            this.parameterControl_2607_000.ParameterId = "C2607:0";
            this.parameterControl_2607_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Lanrovel.AddIn.Device9400.Settings.BrakeControl.Images.Brake;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // expandablePanelSignalConfigurationOfBrakeMonitoring
            // 
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.referenceNumberControl5);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.referenceNumberControl4);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.referenceNumberControl3);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.label9);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.label8);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.label7);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.label6);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.referenceNumberControl2);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.referenceNumberControl1);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.parameterControl_2595_000);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.parameterControl_2591_000);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.pictureBox11);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.label5);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.label4);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.label3);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl38);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl37);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl36);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.ledControl_2607_000_1_a);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl21);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl35);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl34);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.parameterControl_2585_000);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl33);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl32);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.pictureBox9);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.pictureBox10);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl31);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.pictureBox8);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl30);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.ledControl_2609_006);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.pictureBox7);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.pictureBox6);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl29);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl28);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl27);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.pictureBox5);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.pictureBox4);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.pictureBox3);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl23);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl24);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl25);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl26);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl22);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.label2);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.label1);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl20);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl19);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl16);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl17);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl18);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl15);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl14);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.lineControl13);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.pictureBox2);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.parameterControl_2609_003_a);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.parameterControl_2583_000_a);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.parameterControl_2609_001_a);
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Controls.Add(this.parameterControl_2580_000_a);
            resources.ApplyResources(this.expandablePanelSignalConfigurationOfBrakeMonitoring, "expandablePanelSignalConfigurationOfBrakeMonitoring");
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.ExpandedHeight = 595;
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.Name = "expandablePanelSignalConfigurationOfBrakeMonitoring";
            // 
            // referenceNumberControl5
            // 
            resources.ApplyResources(this.referenceNumberControl5, "referenceNumberControl5");
            this.referenceNumberControl5.Name = "referenceNumberControl5";
            this.referenceNumberControl5.ReferenceNumber = 2;
            // 
            // referenceNumberControl4
            // 
            resources.ApplyResources(this.referenceNumberControl4, "referenceNumberControl4");
            this.referenceNumberControl4.Name = "referenceNumberControl4";
            this.referenceNumberControl4.ReferenceNumber = 2;
            // 
            // referenceNumberControl3
            // 
            resources.ApplyResources(this.referenceNumberControl3, "referenceNumberControl3");
            this.referenceNumberControl3.Name = "referenceNumberControl3";
            this.referenceNumberControl3.ReferenceNumber = 1;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // referenceNumberControl2
            // 
            resources.ApplyResources(this.referenceNumberControl2, "referenceNumberControl2");
            this.referenceNumberControl2.Name = "referenceNumberControl2";
            this.referenceNumberControl2.ReferenceNumber = 2;
            // 
            // referenceNumberControl1
            // 
            resources.ApplyResources(this.referenceNumberControl1, "referenceNumberControl1");
            this.referenceNumberControl1.Name = "referenceNumberControl1";
            this.referenceNumberControl1.ReferenceNumber = 1;
            // 
            // parameterControl_2595_000
            // 
            resources.ApplyResources(this.parameterControl_2595_000, "parameterControl_2595_000");
            this.parameterControl_2595_000.Name = "parameterControl_2595_000";
            this.parameterControl_2595_000.ParameterId = "C2595:0";
            this.parameterControl_2595_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2591_000
            // 
            resources.ApplyResources(this.parameterControl_2591_000, "parameterControl_2591_000");
            this.parameterControl_2591_000.Name = "parameterControl_2591_000";
            this.parameterControl_2591_000.ParameterId = "C2591:0";
            this.parameterControl_2591_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBox11
            // 
            this.pictureBox11.Image = global::Lanrovel.AddIn.Device9400.Settings.BrakeControl.Images.brakeDiagram;
            resources.ApplyResources(this.pictureBox11, "pictureBox11");
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lineControl38
            // 
            this.lineControl38.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointDown;
            this.lineControl38.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Start;
            this.lineControl38.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl38.BackColor = System.Drawing.Color.Transparent;
            this.lineControl38.HintText = null;
            this.lineControl38.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl38, "lineControl38");
            this.lineControl38.Name = "lineControl38";
            this.lineControl38.ParameterId = "";
            // 
            // lineControl37
            // 
            this.lineControl37.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointLeft;
            this.lineControl37.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Start;
            this.lineControl37.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl37.BackColor = System.Drawing.Color.Transparent;
            this.lineControl37.HintText = null;
            this.lineControl37.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl37, "lineControl37");
            this.lineControl37.Name = "lineControl37";
            this.lineControl37.ParameterId = "";
            // 
            // lineControl36
            // 
            this.lineControl36.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointLeft;
            this.lineControl36.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl36.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl36.BackColor = System.Drawing.Color.Transparent;
            this.lineControl36.HintText = null;
            this.lineControl36.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl36, "lineControl36");
            this.lineControl36.Name = "lineControl36";
            this.lineControl36.ParameterId = "";
            // 
            // ledControl_2607_000_1_a
            // 
            this.ledControl_2607_000_1_a.BitExpression = null;
            this.ledControl_2607_000_1_a.BitIndex = 1;
            resources.ApplyResources(this.ledControl_2607_000_1_a, "ledControl_2607_000_1_a");
            this.ledControl_2607_000_1_a.Name = "ledControl_2607_000_1_a";
            this.ledControl_2607_000_1_a.ParameterId = "C2607:0";
            this.ledControl_2607_000_1_a.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl_2607_000_1_a.TextAlignment = Lanrovel.Gui.ParameterToolbox.Alignment.Right;
            this.ledControl_2607_000_1_a.TextRequired = false;
            // 
            // lineControl21
            // 
            this.lineControl21.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointUp;
            this.lineControl21.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl21.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl21.BackColor = System.Drawing.Color.Transparent;
            this.lineControl21.HintText = null;
            this.lineControl21.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl21, "lineControl21");
            this.lineControl21.Name = "lineControl21";
            this.lineControl21.ParameterId = "";
            // 
            // lineControl35
            // 
            this.lineControl35.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl35.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl35.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl35.BackColor = System.Drawing.Color.Transparent;
            this.lineControl35.HintText = null;
            this.lineControl35.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl35, "lineControl35");
            this.lineControl35.Name = "lineControl35";
            this.lineControl35.ParameterId = "";
            // 
            // lineControl34
            // 
            this.lineControl34.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl34.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl34.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl34.BackColor = System.Drawing.Color.Transparent;
            this.lineControl34.HintText = null;
            this.lineControl34.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl34, "lineControl34");
            this.lineControl34.Name = "lineControl34";
            this.lineControl34.ParameterId = "";
            // 
            // parameterControl_2585_000
            // 
            this.parameterControl_2585_000.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.CheckSquared;
            resources.ApplyResources(this.parameterControl_2585_000, "parameterControl_2585_000");
            this.parameterControl_2585_000.Name = "parameterControl_2585_000";
            this.parameterControl_2585_000.ParameterId = "C2585:0";
            this.parameterControl_2585_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // lineControl33
            // 
            this.lineControl33.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointDown;
            this.lineControl33.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Middle;
            this.lineControl33.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl33.BackColor = System.Drawing.Color.Transparent;
            this.lineControl33.HintText = null;
            this.lineControl33.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl33, "lineControl33");
            this.lineControl33.Name = "lineControl33";
            this.lineControl33.ParameterId = "";
            // 
            // lineControl32
            // 
            this.lineControl32.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl32.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl32.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl32.BackColor = System.Drawing.Color.Transparent;
            this.lineControl32.HintText = null;
            this.lineControl32.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl32, "lineControl32");
            this.lineControl32.Name = "lineControl32";
            this.lineControl32.ParameterId = "";
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = global::Lanrovel.AddIn.Device9400.Settings.BrakeControl.Images.NOT_42x13;
            resources.ApplyResources(this.pictureBox9, "pictureBox9");
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.TabStop = false;
            // 
            // pictureBox10
            // 
            this.pictureBox10.Image = global::Lanrovel.AddIn.Device9400.Settings.BrakeControl.Images.Cross_123_;
            resources.ApplyResources(this.pictureBox10, "pictureBox10");
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.TabStop = false;
            // 
            // lineControl31
            // 
            this.lineControl31.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl31.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl31.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl31.BackColor = System.Drawing.Color.Transparent;
            this.lineControl31.HintText = null;
            this.lineControl31.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl31, "lineControl31");
            this.lineControl31.Name = "lineControl31";
            this.lineControl31.ParameterId = "";
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = global::Lanrovel.AddIn.Device9400.Settings.BrakeControl.Images.Point_1_left;
            resources.ApplyResources(this.pictureBox8, "pictureBox8");
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.TabStop = false;
            // 
            // lineControl30
            // 
            this.lineControl30.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointDown;
            this.lineControl30.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl30.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.SingleArrow;
            this.lineControl30.BackColor = System.Drawing.Color.Transparent;
            this.lineControl30.HintText = null;
            this.lineControl30.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl30, "lineControl30");
            this.lineControl30.Name = "lineControl30";
            this.lineControl30.ParameterId = "";
            // 
            // ledControl_2609_006
            // 
            this.ledControl_2609_006.BitExpression = null;
            resources.ApplyResources(this.ledControl_2609_006, "ledControl_2609_006");
            this.ledControl_2609_006.Name = "ledControl_2609_006";
            this.ledControl_2609_006.ParameterId = "C2609:6";
            this.ledControl_2609_006.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl_2609_006.TextAlignment = Lanrovel.Gui.ParameterToolbox.Alignment.Right;
            this.ledControl_2609_006.TextRequired = false;
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = global::Lanrovel.AddIn.Device9400.Settings.BrakeControl.Images.Cross_1234;
            resources.ApplyResources(this.pictureBox7, "pictureBox7");
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = global::Lanrovel.AddIn.Device9400.Settings.BrakeControl.Images.Switch_2_off_50x75;
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.TabStop = false;
            // 
            // lineControl29
            // 
            this.lineControl29.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl29.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl29.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl29.BackColor = System.Drawing.Color.Transparent;
            this.lineControl29.HintText = null;
            this.lineControl29.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl29, "lineControl29");
            this.lineControl29.Name = "lineControl29";
            this.lineControl29.ParameterId = "";
            // 
            // lineControl28
            // 
            this.lineControl28.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl28.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl28.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl28.BackColor = System.Drawing.Color.Transparent;
            this.lineControl28.HintText = null;
            this.lineControl28.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl28, "lineControl28");
            this.lineControl28.Name = "lineControl28";
            this.lineControl28.ParameterId = "";
            // 
            // lineControl27
            // 
            this.lineControl27.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl27.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl27.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl27.BackColor = System.Drawing.Color.Transparent;
            this.lineControl27.HintText = null;
            this.lineControl27.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl27, "lineControl27");
            this.lineControl27.Name = "lineControl27";
            this.lineControl27.ParameterId = "";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::Lanrovel.AddIn.Device9400.Settings.BrakeControl.Images.Switch_2_unknown_50x75_160301;
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::Lanrovel.AddIn.Device9400.Settings.BrakeControl.Images.Point_1_right;
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::Lanrovel.AddIn.Device9400.Settings.BrakeControl.Images.Point_1_right;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // lineControl23
            // 
            this.lineControl23.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl23.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Middle;
            this.lineControl23.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl23.BackColor = System.Drawing.Color.Transparent;
            this.lineControl23.HintText = null;
            this.lineControl23.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl23, "lineControl23");
            this.lineControl23.Name = "lineControl23";
            this.lineControl23.ParameterId = "";
            // 
            // lineControl24
            // 
            this.lineControl24.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointDown;
            this.lineControl24.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Start;
            this.lineControl24.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl24.BackColor = System.Drawing.Color.Transparent;
            this.lineControl24.HintText = null;
            this.lineControl24.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl24, "lineControl24");
            this.lineControl24.Name = "lineControl24";
            this.lineControl24.ParameterId = "";
            // 
            // lineControl25
            // 
            this.lineControl25.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointUp;
            this.lineControl25.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Middle;
            this.lineControl25.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl25.BackColor = System.Drawing.Color.Transparent;
            this.lineControl25.HintText = null;
            this.lineControl25.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl25, "lineControl25");
            this.lineControl25.Name = "lineControl25";
            this.lineControl25.ParameterId = "";
            // 
            // lineControl26
            // 
            this.lineControl26.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointLeft;
            this.lineControl26.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Start;
            this.lineControl26.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl26.BackColor = System.Drawing.Color.Transparent;
            this.lineControl26.HintText = null;
            this.lineControl26.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl26, "lineControl26");
            this.lineControl26.Name = "lineControl26";
            this.lineControl26.ParameterId = "";
            // 
            // lineControl22
            // 
            this.lineControl22.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl22.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl22.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl22.BackColor = System.Drawing.Color.Transparent;
            this.lineControl22.HintText = null;
            this.lineControl22.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl22, "lineControl22");
            this.lineControl22.Name = "lineControl22";
            this.lineControl22.ParameterId = "";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lineControl20
            // 
            this.lineControl20.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl20.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl20.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl20.BackColor = System.Drawing.Color.Transparent;
            this.lineControl20.HintText = null;
            this.lineControl20.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl20, "lineControl20");
            this.lineControl20.Name = "lineControl20";
            this.lineControl20.ParameterId = "";
            // 
            // lineControl19
            // 
            this.lineControl19.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl19.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl19.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl19.BackColor = System.Drawing.Color.Transparent;
            this.lineControl19.HintText = null;
            this.lineControl19.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl19, "lineControl19");
            this.lineControl19.Name = "lineControl19";
            this.lineControl19.ParameterId = "";
            // 
            // lineControl16
            // 
            this.lineControl16.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl16.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Middle;
            this.lineControl16.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl16.BackColor = System.Drawing.Color.Transparent;
            this.lineControl16.HintText = null;
            this.lineControl16.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl16, "lineControl16");
            this.lineControl16.Name = "lineControl16";
            this.lineControl16.ParameterId = "";
            // 
            // lineControl17
            // 
            this.lineControl17.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointDown;
            this.lineControl17.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Start;
            this.lineControl17.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl17.BackColor = System.Drawing.Color.Transparent;
            this.lineControl17.HintText = null;
            this.lineControl17.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl17, "lineControl17");
            this.lineControl17.Name = "lineControl17";
            this.lineControl17.ParameterId = "";
            // 
            // lineControl18
            // 
            this.lineControl18.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointUp;
            this.lineControl18.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Middle;
            this.lineControl18.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl18.BackColor = System.Drawing.Color.Transparent;
            this.lineControl18.HintText = null;
            this.lineControl18.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl18, "lineControl18");
            this.lineControl18.Name = "lineControl18";
            this.lineControl18.ParameterId = "";
            // 
            // lineControl15
            // 
            this.lineControl15.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointLeft;
            this.lineControl15.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Start;
            this.lineControl15.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl15.BackColor = System.Drawing.Color.Transparent;
            this.lineControl15.HintText = null;
            this.lineControl15.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl15, "lineControl15");
            this.lineControl15.Name = "lineControl15";
            this.lineControl15.ParameterId = "";
            // 
            // lineControl14
            // 
            this.lineControl14.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl14.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl14.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl14.BackColor = System.Drawing.Color.Transparent;
            this.lineControl14.HintText = null;
            this.lineControl14.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl14, "lineControl14");
            this.lineControl14.Name = "lineControl14";
            this.lineControl14.ParameterId = "";
            // 
            // lineControl13
            // 
            this.lineControl13.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointUp;
            this.lineControl13.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl13.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl13.BackColor = System.Drawing.Color.Transparent;
            this.lineControl13.HintText = null;
            this.lineControl13.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl13, "lineControl13");
            this.lineControl13.Name = "lineControl13";
            this.lineControl13.ParameterId = "";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Lanrovel.AddIn.Device9400.Settings.BrakeControl.Images.BrakeMotor;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // parameterControl_2609_003_a
            // 
            this.parameterControl_2609_003_a.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.CheckSquared;
            resources.ApplyResources(this.parameterControl_2609_003_a, "parameterControl_2609_003_a");
            this.parameterControl_2609_003_a.Name = "parameterControl_2609_003_a";
            this.parameterControl_2609_003_a.ParameterId = "C2609:3";
            this.parameterControl_2609_003_a.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2583_000_a
            // 
            this.parameterControl_2583_000_a.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.CheckSquared;
            resources.ApplyResources(this.parameterControl_2583_000_a, "parameterControl_2583_000_a");
            this.parameterControl_2583_000_a.Name = "parameterControl_2583_000_a";
            this.parameterControl_2583_000_a.ParameterId = "C2583:0";
            this.parameterControl_2583_000_a.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2609_001_a
            // 
            this.parameterControl_2609_001_a.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.CheckSquared;
            resources.ApplyResources(this.parameterControl_2609_001_a, "parameterControl_2609_001_a");
            this.parameterControl_2609_001_a.Name = "parameterControl_2609_001_a";
            this.parameterControl_2609_001_a.ParameterId = "C2609:1";
            this.parameterControl_2609_001_a.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2580_000_a
            // 
            this.parameterControl_2580_000_a.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.CheckSquared;
            resources.ApplyResources(this.parameterControl_2580_000_a, "parameterControl_2580_000_a");
            this.parameterControl_2580_000_a.Name = "parameterControl_2580_000_a";
            this.parameterControl_2580_000_a.ParameterId = "C2580:0";
            this.parameterControl_2580_000_a.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterValueComponent_2585_000
            // 
            this.parameterValueComponent_2585_000.ParameterId = "C2585:0";
            this.parameterValueComponent_2585_000.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_2585_000.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_2585_000_ParameterResultNotified);
            // 
            // expandableBrakeActivationInAutoOp
            // 
            this.expandableBrakeActivationInAutoOp.Controls.Add(this.referenceNumberControl9);
            this.expandableBrakeActivationInAutoOp.Controls.Add(this.referenceNumberControl8);
            this.expandableBrakeActivationInAutoOp.Controls.Add(this.label12);
            this.expandableBrakeActivationInAutoOp.Controls.Add(this.label13);
            this.expandableBrakeActivationInAutoOp.Controls.Add(this.label14);
            this.expandableBrakeActivationInAutoOp.Controls.Add(this.label15);
            this.expandableBrakeActivationInAutoOp.Controls.Add(this.pictureBox14);
            this.expandableBrakeActivationInAutoOp.Controls.Add(this.referenceNumberControl6);
            this.expandableBrakeActivationInAutoOp.Controls.Add(this.referenceNumberControl7);
            this.expandableBrakeActivationInAutoOp.Controls.Add(this.parameterControl_2593_000_b);
            this.expandableBrakeActivationInAutoOp.Controls.Add(this.parameterControl_2581_000_b);
            this.expandableBrakeActivationInAutoOp.Controls.Add(this.label11);
            this.expandableBrakeActivationInAutoOp.Controls.Add(this.label10);
            this.expandableBrakeActivationInAutoOp.Controls.Add(this.pictureBox13);
            this.expandableBrakeActivationInAutoOp.Controls.Add(this.pictureBox12);
            resources.ApplyResources(this.expandableBrakeActivationInAutoOp, "expandableBrakeActivationInAutoOp");
            this.expandableBrakeActivationInAutoOp.ExpandedHeight = 315;
            this.expandableBrakeActivationInAutoOp.Name = "expandableBrakeActivationInAutoOp";
            // 
            // referenceNumberControl9
            // 
            resources.ApplyResources(this.referenceNumberControl9, "referenceNumberControl9");
            this.referenceNumberControl9.Name = "referenceNumberControl9";
            this.referenceNumberControl9.ReferenceNumber = 2;
            // 
            // referenceNumberControl8
            // 
            resources.ApplyResources(this.referenceNumberControl8, "referenceNumberControl8");
            this.referenceNumberControl8.Name = "referenceNumberControl8";
            this.referenceNumberControl8.ReferenceNumber = 1;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // pictureBox14
            // 
            this.pictureBox14.Image = global::Lanrovel.AddIn.Device9400.Settings.BrakeControl.Images.brakeActivationInAutoMode;
            resources.ApplyResources(this.pictureBox14, "pictureBox14");
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.TabStop = false;
            // 
            // referenceNumberControl6
            // 
            resources.ApplyResources(this.referenceNumberControl6, "referenceNumberControl6");
            this.referenceNumberControl6.Name = "referenceNumberControl6";
            this.referenceNumberControl6.ReferenceNumber = 2;
            // 
            // referenceNumberControl7
            // 
            resources.ApplyResources(this.referenceNumberControl7, "referenceNumberControl7");
            this.referenceNumberControl7.Name = "referenceNumberControl7";
            this.referenceNumberControl7.ReferenceNumber = 1;
            // 
            // parameterControl_2593_000_b
            // 
            resources.ApplyResources(this.parameterControl_2593_000_b, "parameterControl_2593_000_b");
            this.parameterControl_2593_000_b.Name = "parameterControl_2593_000_b";
            this.parameterControl_2593_000_b.ParameterId = "C2593:0";
            this.parameterControl_2593_000_b.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2581_000_b
            // 
            resources.ApplyResources(this.parameterControl_2581_000_b, "parameterControl_2581_000_b");
            this.parameterControl_2581_000_b.Name = "parameterControl_2581_000_b";
            this.parameterControl_2581_000_b.ParameterId = "C2581:0";
            this.parameterControl_2581_000_b.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // pictureBox13
            // 
            this.pictureBox13.Image = global::Lanrovel.AddIn.Device9400.Settings.BrakeControl.Images.line2;
            resources.ApplyResources(this.pictureBox13, "pictureBox13");
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.TabStop = false;
            // 
            // pictureBox12
            // 
            this.pictureBox12.Image = global::Lanrovel.AddIn.Device9400.Settings.BrakeControl.Images.line1;
            resources.ApplyResources(this.pictureBox12, "pictureBox12");
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.TabStop = false;
            // 
            // expandablePanelBrakeTimeResponse
            // 
            this.expandablePanelBrakeTimeResponse.Controls.Add(this.label22);
            this.expandablePanelBrakeTimeResponse.Controls.Add(this.label21);
            this.expandablePanelBrakeTimeResponse.Controls.Add(this.label20);
            this.expandablePanelBrakeTimeResponse.Controls.Add(this.label19);
            this.expandablePanelBrakeTimeResponse.Controls.Add(this.label18);
            this.expandablePanelBrakeTimeResponse.Controls.Add(this.label16);
            this.expandablePanelBrakeTimeResponse.Controls.Add(this.label17);
            this.expandablePanelBrakeTimeResponse.Controls.Add(this.referenceNumberControl18);
            this.expandablePanelBrakeTimeResponse.Controls.Add(this.referenceNumberControl17);
            this.expandablePanelBrakeTimeResponse.Controls.Add(this.referenceNumberControl16);
            this.expandablePanelBrakeTimeResponse.Controls.Add(this.referenceNumberControl15);
            this.expandablePanelBrakeTimeResponse.Controls.Add(this.referenceNumberControl14);
            this.expandablePanelBrakeTimeResponse.Controls.Add(this.referenceNumberControl13);
            this.expandablePanelBrakeTimeResponse.Controls.Add(this.referenceNumberControl12);
            this.expandablePanelBrakeTimeResponse.Controls.Add(this.parameterControl_2591_000_C);
            this.expandablePanelBrakeTimeResponse.Controls.Add(this.referenceNumberControl11);
            this.expandablePanelBrakeTimeResponse.Controls.Add(this.parameterControl_2590_000_C);
            this.expandablePanelBrakeTimeResponse.Controls.Add(this.referenceNumberControl10);
            this.expandablePanelBrakeTimeResponse.Controls.Add(this.parameterControl_2589_000_C);
            this.expandablePanelBrakeTimeResponse.Controls.Add(this.pictureBox15);
            resources.ApplyResources(this.expandablePanelBrakeTimeResponse, "expandablePanelBrakeTimeResponse");
            this.expandablePanelBrakeTimeResponse.ExpandedHeight = 370;
            this.expandablePanelBrakeTimeResponse.Name = "expandablePanelBrakeTimeResponse";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // referenceNumberControl18
            // 
            resources.ApplyResources(this.referenceNumberControl18, "referenceNumberControl18");
            this.referenceNumberControl18.Name = "referenceNumberControl18";
            this.referenceNumberControl18.ReferenceNumber = 4;
            // 
            // referenceNumberControl17
            // 
            resources.ApplyResources(this.referenceNumberControl17, "referenceNumberControl17");
            this.referenceNumberControl17.Name = "referenceNumberControl17";
            this.referenceNumberControl17.ReferenceNumber = 4;
            // 
            // referenceNumberControl16
            // 
            resources.ApplyResources(this.referenceNumberControl16, "referenceNumberControl16");
            this.referenceNumberControl16.Name = "referenceNumberControl16";
            this.referenceNumberControl16.ReferenceNumber = 3;
            // 
            // referenceNumberControl15
            // 
            resources.ApplyResources(this.referenceNumberControl15, "referenceNumberControl15");
            this.referenceNumberControl15.Name = "referenceNumberControl15";
            this.referenceNumberControl15.ReferenceNumber = 2;
            // 
            // referenceNumberControl14
            // 
            resources.ApplyResources(this.referenceNumberControl14, "referenceNumberControl14");
            this.referenceNumberControl14.Name = "referenceNumberControl14";
            this.referenceNumberControl14.ReferenceNumber = 1;
            // 
            // referenceNumberControl13
            // 
            resources.ApplyResources(this.referenceNumberControl13, "referenceNumberControl13");
            this.referenceNumberControl13.Name = "referenceNumberControl13";
            this.referenceNumberControl13.ReferenceNumber = 4;
            // 
            // referenceNumberControl12
            // 
            resources.ApplyResources(this.referenceNumberControl12, "referenceNumberControl12");
            this.referenceNumberControl12.Name = "referenceNumberControl12";
            this.referenceNumberControl12.ReferenceNumber = 3;
            // 
            // parameterControl_2591_000_C
            // 
            resources.ApplyResources(this.parameterControl_2591_000_C, "parameterControl_2591_000_C");
            this.parameterControl_2591_000_C.Name = "parameterControl_2591_000_C";
            this.parameterControl_2591_000_C.ParameterId = "C2591:0";
            this.parameterControl_2591_000_C.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // referenceNumberControl11
            // 
            resources.ApplyResources(this.referenceNumberControl11, "referenceNumberControl11");
            this.referenceNumberControl11.Name = "referenceNumberControl11";
            this.referenceNumberControl11.ReferenceNumber = 2;
            // 
            // parameterControl_2590_000_C
            // 
            resources.ApplyResources(this.parameterControl_2590_000_C, "parameterControl_2590_000_C");
            this.parameterControl_2590_000_C.Name = "parameterControl_2590_000_C";
            this.parameterControl_2590_000_C.ParameterId = "C2590:0";
            this.parameterControl_2590_000_C.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // referenceNumberControl10
            // 
            resources.ApplyResources(this.referenceNumberControl10, "referenceNumberControl10");
            this.referenceNumberControl10.Name = "referenceNumberControl10";
            this.referenceNumberControl10.ReferenceNumber = 1;
            // 
            // parameterControl_2589_000_C
            // 
            resources.ApplyResources(this.parameterControl_2589_000_C, "parameterControl_2589_000_C");
            this.parameterControl_2589_000_C.Name = "parameterControl_2589_000_C";
            this.parameterControl_2589_000_C.ParameterId = "C2589:0";
            this.parameterControl_2589_000_C.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBox15
            // 
            this.pictureBox15.Image = global::Lanrovel.AddIn.Device9400.Settings.BrakeControl.Images.BrakeTimeResponse;
            resources.ApplyResources(this.pictureBox15, "pictureBox15");
            this.pictureBox15.Name = "pictureBox15";
            this.pictureBox15.TabStop = false;
            // 
            // expandablePanelTorqueFeedforwardControl
            // 
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.panel5);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.label34);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.label33);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.label32);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.label31);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.label30);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.label29);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.label28);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.label27);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.label26);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.pictureBox20);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.panel4);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.lineControl50);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.lineControl49);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.lineControl48);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.lineControl47);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.lineControl46);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.pictureBox18);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.panel3);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.lineControl45);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.lineControl44);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.lineControl43);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.label24);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.panel2);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.lineControl41);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.lineControl42);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.pictureBox17);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.lineControl40);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.lineControl39);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.pictureBox16);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.parameterControl_0057_002_D);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.parameterControl_2588_000_D);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.parameterControl_2587_000_D);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.parameterControl_2586_000_D);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.parameterControl_2608_000_D);
            this.expandablePanelTorqueFeedforwardControl.Controls.Add(this.parameterControl_2609_002_D);
            resources.ApplyResources(this.expandablePanelTorqueFeedforwardControl, "expandablePanelTorqueFeedforwardControl");
            this.expandablePanelTorqueFeedforwardControl.ExpandedHeight = 545;
            this.expandablePanelTorqueFeedforwardControl.Name = "expandablePanelTorqueFeedforwardControl";
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.label35);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            this.label35.UseMnemonic = false;
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // pictureBox20
            // 
            this.pictureBox20.Image = global::Lanrovel.AddIn.Device9400.Settings.BrakeControl.Images.ToraueFeedforwardControlDiagram;
            resources.ApplyResources(this.pictureBox20, "pictureBox20");
            this.pictureBox20.Name = "pictureBox20";
            this.pictureBox20.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.pictureBox19);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // pictureBox19
            // 
            this.pictureBox19.Image = global::Lanrovel.AddIn.Device9400.Settings.BrakeControl.Images.ToraueFeedforwardControl;
            resources.ApplyResources(this.pictureBox19, "pictureBox19");
            this.pictureBox19.Name = "pictureBox19";
            this.pictureBox19.TabStop = false;
            // 
            // lineControl50
            // 
            this.lineControl50.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl50.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl50.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.SingleArrow;
            this.lineControl50.BackColor = System.Drawing.Color.Transparent;
            this.lineControl50.HintText = null;
            this.lineControl50.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl50, "lineControl50");
            this.lineControl50.Name = "lineControl50";
            this.lineControl50.ParameterId = "";
            // 
            // lineControl49
            // 
            this.lineControl49.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl49.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl49.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.SingleArrow;
            this.lineControl49.BackColor = System.Drawing.Color.Transparent;
            this.lineControl49.HintText = null;
            this.lineControl49.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl49, "lineControl49");
            this.lineControl49.Name = "lineControl49";
            this.lineControl49.ParameterId = "";
            // 
            // lineControl48
            // 
            this.lineControl48.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointDown;
            this.lineControl48.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl48.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.SingleArrow;
            this.lineControl48.BackColor = System.Drawing.Color.Transparent;
            this.lineControl48.HintText = null;
            this.lineControl48.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl48, "lineControl48");
            this.lineControl48.Name = "lineControl48";
            this.lineControl48.ParameterId = "";
            // 
            // lineControl47
            // 
            this.lineControl47.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointLeft;
            this.lineControl47.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Middle;
            this.lineControl47.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl47.BackColor = System.Drawing.Color.Transparent;
            this.lineControl47.HintText = null;
            this.lineControl47.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl47, "lineControl47");
            this.lineControl47.Name = "lineControl47";
            this.lineControl47.ParameterId = "";
            // 
            // lineControl46
            // 
            this.lineControl46.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl46.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl46.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.SingleArrow;
            this.lineControl46.BackColor = System.Drawing.Color.Transparent;
            this.lineControl46.HintText = null;
            this.lineControl46.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl46, "lineControl46");
            this.lineControl46.Name = "lineControl46";
            this.lineControl46.ParameterId = "";
            // 
            // pictureBox18
            // 
            this.pictureBox18.Image = global::Lanrovel.AddIn.Device9400.Settings.BrakeControl.Images.AddPoint;
            resources.ApplyResources(this.pictureBox18, "pictureBox18");
            this.pictureBox18.Name = "pictureBox18";
            this.pictureBox18.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.label25);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            this.label25.UseMnemonic = false;
            // 
            // lineControl45
            // 
            this.lineControl45.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointUp;
            this.lineControl45.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl45.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl45.BackColor = System.Drawing.Color.Transparent;
            this.lineControl45.HintText = null;
            this.lineControl45.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl45, "lineControl45");
            this.lineControl45.Name = "lineControl45";
            this.lineControl45.ParameterId = "";
            // 
            // lineControl44
            // 
            this.lineControl44.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointLeft;
            this.lineControl44.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Middle;
            this.lineControl44.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl44.BackColor = System.Drawing.Color.Transparent;
            this.lineControl44.HintText = null;
            this.lineControl44.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl44, "lineControl44");
            this.lineControl44.Name = "lineControl44";
            this.lineControl44.ParameterId = "";
            // 
            // lineControl43
            // 
            this.lineControl43.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl43.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl43.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl43.BackColor = System.Drawing.Color.Transparent;
            this.lineControl43.HintText = null;
            this.lineControl43.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl43, "lineControl43");
            this.lineControl43.Name = "lineControl43";
            this.lineControl43.ParameterId = "";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label23);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            this.label23.UseMnemonic = false;
            // 
            // lineControl41
            // 
            this.lineControl41.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl41.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Start;
            this.lineControl41.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl41.BackColor = System.Drawing.Color.Transparent;
            this.lineControl41.HintText = null;
            this.lineControl41.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl41, "lineControl41");
            this.lineControl41.Name = "lineControl41";
            this.lineControl41.ParameterId = "";
            // 
            // lineControl42
            // 
            this.lineControl42.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl42.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl42.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl42.BackColor = System.Drawing.Color.Transparent;
            this.lineControl42.HintText = null;
            this.lineControl42.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl42, "lineControl42");
            this.lineControl42.Name = "lineControl42";
            this.lineControl42.ParameterId = "";
            // 
            // pictureBox17
            // 
            this.pictureBox17.Image = global::Lanrovel.AddIn.Device9400.Settings.BrakeControl.Images.Switch_2_off_50x75;
            resources.ApplyResources(this.pictureBox17, "pictureBox17");
            this.pictureBox17.Name = "pictureBox17";
            this.pictureBox17.TabStop = false;
            // 
            // lineControl40
            // 
            this.lineControl40.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl40.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl40.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl40.BackColor = System.Drawing.Color.Transparent;
            this.lineControl40.HintText = null;
            this.lineControl40.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl40, "lineControl40");
            this.lineControl40.Name = "lineControl40";
            this.lineControl40.ParameterId = "";
            // 
            // lineControl39
            // 
            this.lineControl39.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl39.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl39.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Circle;
            this.lineControl39.BackColor = System.Drawing.Color.Transparent;
            this.lineControl39.HintText = null;
            this.lineControl39.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl39, "lineControl39");
            this.lineControl39.Name = "lineControl39";
            this.lineControl39.ParameterId = "";
            // 
            // pictureBox16
            // 
            this.pictureBox16.Image = global::Lanrovel.AddIn.Device9400.Settings.BrakeControl.Images.Switch_2_off_50x75;
            resources.ApplyResources(this.pictureBox16, "pictureBox16");
            this.pictureBox16.Name = "pictureBox16";
            this.pictureBox16.TabStop = false;
            // 
            // parameterControl_0057_002_D
            // 
            resources.ApplyResources(this.parameterControl_0057_002_D, "parameterControl_0057_002_D");
            this.parameterControl_0057_002_D.Name = "parameterControl_0057_002_D";
            this.parameterControl_0057_002_D.ParameterId = "C0057:2";
            this.parameterControl_0057_002_D.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2588_000_D
            // 
            this.parameterControl_2588_000_D.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.PageNumberCombo;
            resources.ApplyResources(this.parameterControl_2588_000_D, "parameterControl_2588_000_D");
            this.parameterControl_2588_000_D.Name = "parameterControl_2588_000_D";
            this.parameterControl_2588_000_D.ParameterId = "C2588:0";
            this.parameterControl_2588_000_D.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2587_000_D
            // 
            resources.ApplyResources(this.parameterControl_2587_000_D, "parameterControl_2587_000_D");
            this.parameterControl_2587_000_D.Name = "parameterControl_2587_000_D";
            this.parameterControl_2587_000_D.ParameterId = "C2587:0";
            this.parameterControl_2587_000_D.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2586_000_D
            // 
            resources.ApplyResources(this.parameterControl_2586_000_D, "parameterControl_2586_000_D");
            this.parameterControl_2586_000_D.Name = "parameterControl_2586_000_D";
            this.parameterControl_2586_000_D.ParameterId = "C2586:0";
            this.parameterControl_2586_000_D.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2608_000_D
            // 
            this.parameterControl_2608_000_D.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.PageNumberCombo;
            resources.ApplyResources(this.parameterControl_2608_000_D, "parameterControl_2608_000_D");
            this.parameterControl_2608_000_D.Name = "parameterControl_2608_000_D";
            this.parameterControl_2608_000_D.ParameterId = "C2608:0";
            this.parameterControl_2608_000_D.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2609_002_D
            // 
            this.parameterControl_2609_002_D.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.PageNumberCombo;
            resources.ApplyResources(this.parameterControl_2609_002_D, "parameterControl_2609_002_D");
            this.parameterControl_2609_002_D.Name = "parameterControl_2609_002_D";
            this.parameterControl_2609_002_D.ParameterId = "C2609:2";
            this.parameterControl_2609_002_D.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // expandablePanelBrakeTest
            // 
            this.expandablePanelBrakeTest.Controls.Add(this.lineControl51);
            this.expandablePanelBrakeTest.Controls.Add(this.ledControl_2607_000_22_E);
            this.expandablePanelBrakeTest.Controls.Add(this.referenceNumberControl23);
            this.expandablePanelBrakeTest.Controls.Add(this.referenceNumberControl22);
            this.expandablePanelBrakeTest.Controls.Add(this.referenceNumberControl21);
            this.expandablePanelBrakeTest.Controls.Add(this.label43);
            this.expandablePanelBrakeTest.Controls.Add(this.label42);
            this.expandablePanelBrakeTest.Controls.Add(this.label41);
            this.expandablePanelBrakeTest.Controls.Add(this.label40);
            this.expandablePanelBrakeTest.Controls.Add(this.label39);
            this.expandablePanelBrakeTest.Controls.Add(this.label38);
            this.expandablePanelBrakeTest.Controls.Add(this.label37);
            this.expandablePanelBrakeTest.Controls.Add(this.label36);
            this.expandablePanelBrakeTest.Controls.Add(this.pictureBox21);
            this.expandablePanelBrakeTest.Controls.Add(this.referenceNumberControl20);
            this.expandablePanelBrakeTest.Controls.Add(this.parameterControl_2595_000_E);
            this.expandablePanelBrakeTest.Controls.Add(this.parameterControl_2609_004_E);
            this.expandablePanelBrakeTest.Controls.Add(this.referenceNumberControl19);
            this.expandablePanelBrakeTest.Controls.Add(this.parameterControl_2594_000_E);
            resources.ApplyResources(this.expandablePanelBrakeTest, "expandablePanelBrakeTest");
            this.expandablePanelBrakeTest.ExpandedHeight = 410;
            this.expandablePanelBrakeTest.Name = "expandablePanelBrakeTest";
            // 
            // lineControl51
            // 
            this.lineControl51.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl51.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl51.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.SingleArrow;
            this.lineControl51.BackColor = System.Drawing.Color.Transparent;
            this.lineControl51.HintText = null;
            this.lineControl51.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl51, "lineControl51");
            this.lineControl51.Name = "lineControl51";
            this.lineControl51.ParameterId = "";
            // 
            // ledControl_2607_000_22_E
            // 
            this.ledControl_2607_000_22_E.BitExpression = null;
            this.ledControl_2607_000_22_E.BitIndex = 22;
            this.ledControl_2607_000_22_E.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.PurpleRound;
            resources.ApplyResources(this.ledControl_2607_000_22_E, "ledControl_2607_000_22_E");
            this.ledControl_2607_000_22_E.Name = "ledControl_2607_000_22_E";
            this.ledControl_2607_000_22_E.ParameterId = "C2607:0";
            this.ledControl_2607_000_22_E.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // referenceNumberControl23
            // 
            resources.ApplyResources(this.referenceNumberControl23, "referenceNumberControl23");
            this.referenceNumberControl23.Name = "referenceNumberControl23";
            this.referenceNumberControl23.ReferenceNumber = 2;
            // 
            // referenceNumberControl22
            // 
            resources.ApplyResources(this.referenceNumberControl22, "referenceNumberControl22");
            this.referenceNumberControl22.Name = "referenceNumberControl22";
            this.referenceNumberControl22.ReferenceNumber = 2;
            // 
            // referenceNumberControl21
            // 
            resources.ApplyResources(this.referenceNumberControl21, "referenceNumberControl21");
            this.referenceNumberControl21.Name = "referenceNumberControl21";
            this.referenceNumberControl21.ReferenceNumber = 1;
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // pictureBox21
            // 
            this.pictureBox21.Image = global::Lanrovel.AddIn.Device9400.Settings.BrakeControl.Images.BrakeTestDiagram;
            resources.ApplyResources(this.pictureBox21, "pictureBox21");
            this.pictureBox21.Name = "pictureBox21";
            this.pictureBox21.TabStop = false;
            // 
            // referenceNumberControl20
            // 
            resources.ApplyResources(this.referenceNumberControl20, "referenceNumberControl20");
            this.referenceNumberControl20.Name = "referenceNumberControl20";
            this.referenceNumberControl20.ReferenceNumber = 2;
            // 
            // parameterControl_2595_000_E
            // 
            resources.ApplyResources(this.parameterControl_2595_000_E, "parameterControl_2595_000_E");
            this.parameterControl_2595_000_E.Name = "parameterControl_2595_000_E";
            this.parameterControl_2595_000_E.ParameterId = "C2595:0";
            this.parameterControl_2595_000_E.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2609_004_E
            // 
            this.parameterControl_2609_004_E.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.CheckSquared;
            resources.ApplyResources(this.parameterControl_2609_004_E, "parameterControl_2609_004_E");
            this.parameterControl_2609_004_E.Name = "parameterControl_2609_004_E";
            this.parameterControl_2609_004_E.ParameterId = "C2609:4";
            this.parameterControl_2609_004_E.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // referenceNumberControl19
            // 
            resources.ApplyResources(this.referenceNumberControl19, "referenceNumberControl19");
            this.referenceNumberControl19.Name = "referenceNumberControl19";
            this.referenceNumberControl19.ReferenceNumber = 1;
            // 
            // parameterControl_2594_000_E
            // 
            resources.ApplyResources(this.parameterControl_2594_000_E, "parameterControl_2594_000_E");
            this.parameterControl_2594_000_E.Name = "parameterControl_2594_000_E";
            this.parameterControl_2594_000_E.ParameterId = "C2594:0";
            this.parameterControl_2594_000_E.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // expandablePanelGrindBrake
            // 
            this.expandablePanelGrindBrake.Controls.Add(this.label49);
            this.expandablePanelGrindBrake.Controls.Add(this.label48);
            this.expandablePanelGrindBrake.Controls.Add(this.label47);
            this.expandablePanelGrindBrake.Controls.Add(this.label46);
            this.expandablePanelGrindBrake.Controls.Add(this.referenceNumberControl32);
            this.expandablePanelGrindBrake.Controls.Add(this.referenceNumberControl31);
            this.expandablePanelGrindBrake.Controls.Add(this.referenceNumberControl30);
            this.expandablePanelGrindBrake.Controls.Add(this.referenceNumberControl29);
            this.expandablePanelGrindBrake.Controls.Add(this.label45);
            this.expandablePanelGrindBrake.Controls.Add(this.referenceNumberControl28);
            this.expandablePanelGrindBrake.Controls.Add(this.label44);
            this.expandablePanelGrindBrake.Controls.Add(this.referenceNumberControl26);
            this.expandablePanelGrindBrake.Controls.Add(this.parameterControl_2599_000_F);
            this.expandablePanelGrindBrake.Controls.Add(this.referenceNumberControl27);
            this.expandablePanelGrindBrake.Controls.Add(this.parameterControl_2598_000_F);
            this.expandablePanelGrindBrake.Controls.Add(this.lineControl52);
            this.expandablePanelGrindBrake.Controls.Add(this.pictureBox22);
            this.expandablePanelGrindBrake.Controls.Add(this.referenceNumberControl24);
            this.expandablePanelGrindBrake.Controls.Add(this.parameterControl_2597_000_F);
            this.expandablePanelGrindBrake.Controls.Add(this.parameterControl_2609_005_F);
            this.expandablePanelGrindBrake.Controls.Add(this.referenceNumberControl25);
            this.expandablePanelGrindBrake.Controls.Add(this.parameterControl_2596_000_F);
            resources.ApplyResources(this.expandablePanelGrindBrake, "expandablePanelGrindBrake");
            this.expandablePanelGrindBrake.ExpandedHeight = 335;
            this.expandablePanelGrindBrake.Name = "expandablePanelGrindBrake";
            // 
            // label49
            // 
            resources.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            // 
            // referenceNumberControl32
            // 
            resources.ApplyResources(this.referenceNumberControl32, "referenceNumberControl32");
            this.referenceNumberControl32.Name = "referenceNumberControl32";
            this.referenceNumberControl32.ReferenceNumber = 4;
            // 
            // referenceNumberControl31
            // 
            resources.ApplyResources(this.referenceNumberControl31, "referenceNumberControl31");
            this.referenceNumberControl31.Name = "referenceNumberControl31";
            this.referenceNumberControl31.ReferenceNumber = 3;
            // 
            // referenceNumberControl30
            // 
            resources.ApplyResources(this.referenceNumberControl30, "referenceNumberControl30");
            this.referenceNumberControl30.Name = "referenceNumberControl30";
            this.referenceNumberControl30.ReferenceNumber = 2;
            // 
            // referenceNumberControl29
            // 
            resources.ApplyResources(this.referenceNumberControl29, "referenceNumberControl29");
            this.referenceNumberControl29.Name = "referenceNumberControl29";
            this.referenceNumberControl29.ReferenceNumber = 2;
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // referenceNumberControl28
            // 
            resources.ApplyResources(this.referenceNumberControl28, "referenceNumberControl28");
            this.referenceNumberControl28.Name = "referenceNumberControl28";
            this.referenceNumberControl28.ReferenceNumber = 1;
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            // 
            // referenceNumberControl26
            // 
            resources.ApplyResources(this.referenceNumberControl26, "referenceNumberControl26");
            this.referenceNumberControl26.Name = "referenceNumberControl26";
            this.referenceNumberControl26.ReferenceNumber = 4;
            // 
            // parameterControl_2599_000_F
            // 
            resources.ApplyResources(this.parameterControl_2599_000_F, "parameterControl_2599_000_F");
            this.parameterControl_2599_000_F.Name = "parameterControl_2599_000_F";
            this.parameterControl_2599_000_F.ParameterId = "C2599:0";
            this.parameterControl_2599_000_F.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // referenceNumberControl27
            // 
            resources.ApplyResources(this.referenceNumberControl27, "referenceNumberControl27");
            this.referenceNumberControl27.Name = "referenceNumberControl27";
            this.referenceNumberControl27.ReferenceNumber = 3;
            // 
            // parameterControl_2598_000_F
            // 
            resources.ApplyResources(this.parameterControl_2598_000_F, "parameterControl_2598_000_F");
            this.parameterControl_2598_000_F.Name = "parameterControl_2598_000_F";
            this.parameterControl_2598_000_F.ParameterId = "C2598:0";
            this.parameterControl_2598_000_F.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // lineControl52
            // 
            this.lineControl52.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.PointRight;
            this.lineControl52.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Default;
            this.lineControl52.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.SingleArrow;
            this.lineControl52.BackColor = System.Drawing.Color.Transparent;
            this.lineControl52.HintText = null;
            this.lineControl52.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl52, "lineControl52");
            this.lineControl52.Name = "lineControl52";
            this.lineControl52.ParameterId = "";
            // 
            // pictureBox22
            // 
            this.pictureBox22.Image = global::Lanrovel.AddIn.Device9400.Settings.BrakeControl.Images.GrindBrakeDiagram;
            resources.ApplyResources(this.pictureBox22, "pictureBox22");
            this.pictureBox22.Name = "pictureBox22";
            this.pictureBox22.TabStop = false;
            // 
            // referenceNumberControl24
            // 
            resources.ApplyResources(this.referenceNumberControl24, "referenceNumberControl24");
            this.referenceNumberControl24.Name = "referenceNumberControl24";
            this.referenceNumberControl24.ReferenceNumber = 2;
            // 
            // parameterControl_2597_000_F
            // 
            resources.ApplyResources(this.parameterControl_2597_000_F, "parameterControl_2597_000_F");
            this.parameterControl_2597_000_F.Name = "parameterControl_2597_000_F";
            this.parameterControl_2597_000_F.ParameterId = "C2597:0";
            this.parameterControl_2597_000_F.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2609_005_F
            // 
            this.parameterControl_2609_005_F.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.CheckSquared;
            resources.ApplyResources(this.parameterControl_2609_005_F, "parameterControl_2609_005_F");
            this.parameterControl_2609_005_F.Name = "parameterControl_2609_005_F";
            this.parameterControl_2609_005_F.ParameterId = "C2609:5";
            this.parameterControl_2609_005_F.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // referenceNumberControl25
            // 
            resources.ApplyResources(this.referenceNumberControl25, "referenceNumberControl25");
            this.referenceNumberControl25.Name = "referenceNumberControl25";
            this.referenceNumberControl25.ReferenceNumber = 1;
            // 
            // parameterControl_2596_000_F
            // 
            resources.ApplyResources(this.parameterControl_2596_000_F, "parameterControl_2596_000_F");
            this.parameterControl_2596_000_F.Name = "parameterControl_2596_000_F";
            this.parameterControl_2596_000_F.ParameterId = "C2596:0";
            this.parameterControl_2596_000_F.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterValueComponent_2609_002_D
            // 
            this.parameterValueComponent_2609_002_D.ParameterId = "C2609:2";
            this.parameterValueComponent_2609_002_D.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_2609_002_D.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_2609_002_D_ParameterResultNotified);
            // 
            // parameterValueComponent_2588_000_D
            // 
            this.parameterValueComponent_2588_000_D.ParameterId = "C2588:0";
            this.parameterValueComponent_2588_000_D.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_2588_000_D.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_2588_000_D_ParameterResultNotified);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expandablePanelGrindBrake);
            this.Controls.Add(this.expandablePanelBrakeTest);
            this.Controls.Add(this.expandablePanelTorqueFeedforwardControl);
            this.Controls.Add(this.expandablePanelBrakeTimeResponse);
            this.Controls.Add(this.expandableBrakeActivationInAutoOp);
            this.Controls.Add(this.expandablePanelSignalConfigurationOfBrakeMonitoring);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(1250, 2975);
            this.Name = "BrakeControlControl";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.expandablePanelSignalConfigurationOfBrakeMonitoring.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.expandableBrakeActivationInAutoOp.ResumeLayout(false);
            this.expandableBrakeActivationInAutoOp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
            this.expandablePanelBrakeTimeResponse.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).EndInit();
            this.expandablePanelTorqueFeedforwardControl.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox20)).EndInit();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox18)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).EndInit();
            this.expandablePanelBrakeTest.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox21)).EndInit();
            this.expandablePanelGrindBrake.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox22)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Created in InitializeComponent. The three ParameterValueComponents are constructed with
        /// it, which ties their lifetime to this control's Dispose.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Holds a fixed brake image set once in InitializeComponent; no handler in this class
        /// changes it.
        /// </summary>
        private PictureBox pictureBox1;
        private LineControl lineControl56;
        private LineControl lineControl1;
        private LineControl lineControl2;
        /// <summary>
        /// Controls in panel1 have no suffix. Controls in the expandable panels that are bound to
        /// the same ParameterId carry a suffix naming their panel: _a signal configuration, _b
        /// automatic activation, _C timing, _D torque feedforward, _E brake test, _F grinding.
        /// </summary>
        private ParameterControl parameterControl_2609_001;
        /// <summary>
        /// This is the Check layout view of C2609:2 in panel1. parameterControl_2609_002_D shows
        /// the same parameter in the PageNumberCombo layout, and parameterValueComponent_2609_002_D
        /// watches it for the switch picture.
        /// </summary>
        private ParameterControl parameterControl_2609_002;
        /// <summary>
        /// C2608:0 is also shown by parameterControl_2608_000_D in the torque feedforward panel,
        /// with the PageNumberCombo layout.
        /// </summary>
        private ParameterControl parameterControl_2608_000;
        private ParameterControl parameterControl_2609_003;
        private ParameterControl parameterControl_2609_004;
        private ParameterControl parameterControl_2609_005;
        /// <summary>
        /// C2580:0 appears again as parameterControl_2580_000_a in the CheckSquared layout inside
        /// the brake monitoring panel.
        /// </summary>
        private ParameterControl parameterControl_2580_000;
        private ParameterControl parameterControl_2581_000;
        private ParameterControl parameterControl_2582_000;
        private ParameterControl parameterControl_0974_000;
        private ParameterControl parameterControl_2590_000;
        private ParameterControl parameterControl_2589_000;
        private LineControl lineControl3;
        private LineControl lineControl4;
        private System.Windows.Forms.Panel panel1;
        private LineControl lineControl5;
        /// <summary>
        /// C2607:0 also feeds two LedControls: bit 1 in the monitoring panel and bit 22 in the
        /// brake test panel.
        /// </summary>
        private ParameterControl parameterControl_2607_000;
        private LineControl lineControl11;
        private LineControl lineControl12;
        private LineControl lineControl9;
        private LineControl lineControl10;
        private LineControl lineControl8;
        private LineControl lineControl7;
        private LineControl lineControl6;
        /// <summary>
        /// This LED is bound to C2609:7 with BitExpression null and no BitIndex assigned in
        /// InitializeComponent; ledControl_2609_008 is configured the same way for C2609:8.
        /// </summary>
        private LedControl ledControl_2609_007;
        private LedControl ledControl_2609_008;
        /// <summary>
        /// Its ExpandedHeight is 595, the largest of the six expandable panels. It contains
        /// pictureBox6, the only switch picture here outside the torque feedforward panel that a
        /// handler updates.
        /// </summary>
        private ExpandablePanel expandablePanelSignalConfigurationOfBrakeMonitoring;
        private PictureBox pictureBox2;
        private ParameterControl parameterControl_2609_003_a;
        private ParameterControl parameterControl_2583_000_a;
        private ParameterControl parameterControl_2609_001_a;
        private ParameterControl parameterControl_2580_000_a;
        private LineControl lineControl14;
        private LineControl lineControl13;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private LineControl lineControl20;
        private LineControl lineControl19;
        private LineControl lineControl16;
        private LineControl lineControl17;
        private LineControl lineControl18;
        private LineControl lineControl15;
        private LineControl lineControl22;
        private LineControl lineControl21;
        private LineControl lineControl23;
        private LineControl lineControl24;
        private LineControl lineControl25;
        private LineControl lineControl26;
        private PictureBox pictureBox3;
        private LineControl lineControl29;
        private LineControl lineControl28;
        private LineControl lineControl27;
        /// <summary>
        /// Shows the unknown switch image from start to finish, because no handler in this class
        /// assigns to it.
        /// </summary>
        private PictureBox pictureBox5;
        private PictureBox pictureBox4;
        private LineControl lineControl30;
        private LedControl ledControl_2609_006;
        private PictureBox pictureBox7;
        /// <summary>
        /// Starts with the off switch image; only the C2585:0 handler replaces it at run time.
        /// </summary>
        private PictureBox pictureBox6;
        private PictureBox pictureBox9;
        private LineControl lineControl31;
        private PictureBox pictureBox8;
        private LineControl lineControl38;
        private LineControl lineControl37;
        private LineControl lineControl36;
        /// <summary>
        /// Reads only bit 1 of C2607:0 and sets TextRequired to false, unlike the panel1 LEDs,
        /// which leave it unset.
        /// </summary>
        private LedControl ledControl_2607_000_1_a;
        private LineControl lineControl35;
        private LineControl lineControl34;
        /// <summary>
        /// This CheckSquared control edits C2585:0, the same parameter whose notifications drive
        /// pictureBox6 through parameterValueComponent_2585_000.
        /// </summary>
        private ParameterControl parameterControl_2585_000;
        private LineControl lineControl33;
        private LineControl lineControl32;
        private PictureBox pictureBox10;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Raises ParameterResultNotified for C2585:0, the only route by which pictureBox6 changes.
        /// </summary>
        private ParameterValueComponent parameterValueComponent_2585_000;
        private System.Windows.Forms.Label label5;
        private ParameterControl parameterControl_2595_000;
        private ParameterControl parameterControl_2591_000;
        private PictureBox pictureBox11;
        private ReferenceNumberControl referenceNumberControl5;
        private ReferenceNumberControl referenceNumberControl4;
        private ReferenceNumberControl referenceNumberControl3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private ReferenceNumberControl referenceNumberControl2;
        private ReferenceNumberControl referenceNumberControl1;
        /// <summary>
        /// Its ExpandedHeight is 315. The suffix _b marks the controls that belong to this panel.
        /// </summary>
        private ExpandablePanel expandableBrakeActivationInAutoOp;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.PictureBox pictureBox13;
        private System.Windows.Forms.PictureBox pictureBox12;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.PictureBox pictureBox14;
        private ReferenceNumberControl referenceNumberControl6;
        private ReferenceNumberControl referenceNumberControl7;
        private ParameterControl parameterControl_2593_000_b;
        private ParameterControl parameterControl_2581_000_b;
        private ReferenceNumberControl referenceNumberControl9;
        private ReferenceNumberControl referenceNumberControl8;
        /// <summary>
        /// Its ExpandedHeight is 370. It repeats C2589:0, C2590:0 and C2591:0 with the _C suffix,
        /// which panel1 and the monitoring panel also show.
        /// </summary>
        private ExpandablePanel expandablePanelBrakeTimeResponse;
        private System.Windows.Forms.PictureBox pictureBox15;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private ReferenceNumberControl referenceNumberControl18;
        private ReferenceNumberControl referenceNumberControl17;
        private ReferenceNumberControl referenceNumberControl16;
        private ReferenceNumberControl referenceNumberControl15;
        private ReferenceNumberControl referenceNumberControl14;
        private ReferenceNumberControl referenceNumberControl13;
        private ReferenceNumberControl referenceNumberControl12;
        private ParameterControl parameterControl_2591_000_C;
        private ReferenceNumberControl referenceNumberControl11;
        private ParameterControl parameterControl_2590_000_C;
        private ReferenceNumberControl referenceNumberControl10;
        private ParameterControl parameterControl_2589_000_C;
        /// <summary>
        /// Its ExpandedHeight is 545. It holds both runtime switch pictures, pictureBox16 and
        /// pictureBox17.
        /// </summary>
        private ExpandablePanel expandablePanelTorqueFeedforwardControl;
        /// <summary>
        /// Its ExpandedHeight is 410. It repeats C2595:0 and C2609:4 with the _E suffix.
        /// </summary>
        private ExpandablePanel expandablePanelBrakeTest;
        /// <summary>
        /// Its ExpandedHeight is 335. It repeats C2609:5 with the _F suffix, in the CheckSquared
        /// layout.
        /// </summary>
        private ExpandablePanel expandablePanelGrindBrake;
        private LineControl lineControl45;
        private LineControl lineControl44;
        private LineControl lineControl43;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label23;
        private LineControl lineControl41;
        private LineControl lineControl42;
        /// <summary>
        /// Starts with the off switch image; only the C2588:0 handler replaces it at run time.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox17;
        private LineControl lineControl40;
        private LineControl lineControl39;
        /// <summary>
        /// Starts with the off switch image; only the C2609:2 handler replaces it at run time.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox16;
        private ParameterControl parameterControl_0057_002_D;
        /// <summary>
        /// This PageNumberCombo control edits C2588:0, the parameter that
        /// parameterValueComponent_2588_000_D watches to switch pictureBox17.
        /// </summary>
        private ParameterControl parameterControl_2588_000_D;
        private ParameterControl parameterControl_2587_000_D;
        private ParameterControl parameterControl_2586_000_D;
        private ParameterControl parameterControl_2608_000_D;
        /// <summary>
        /// This control uses the PageNumberCombo layout, whereas parameterControl_2609_002 in
        /// panel1 shows the same C2609:2 with the Check layout.
        /// </summary>
        private ParameterControl parameterControl_2609_002_D;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.PictureBox pictureBox19;
        private System.Windows.Forms.Panel panel4;
        private LineControl lineControl50;
        private LineControl lineControl49;
        private LineControl lineControl48;
        private LineControl lineControl47;
        private LineControl lineControl46;
        private PictureBox pictureBox18;
        private PictureBox pictureBox20;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        /// <summary>
        /// Raises ParameterResultNotified for C2609:2, the only route by which pictureBox16
        /// changes.
        /// </summary>
        private ParameterValueComponent parameterValueComponent_2609_002_D;
        /// <summary>
        /// Raises ParameterResultNotified for C2588:0, the only route by which pictureBox17
        /// changes.
        /// </summary>
        private ParameterValueComponent parameterValueComponent_2588_000_D;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private PictureBox pictureBox21;
        private ReferenceNumberControl referenceNumberControl20;
        private ParameterControl parameterControl_2595_000_E;
        private ParameterControl parameterControl_2609_004_E;
        private ReferenceNumberControl referenceNumberControl19;
        private ParameterControl parameterControl_2594_000_E;
        private ReferenceNumberControl referenceNumberControl23;
        private ReferenceNumberControl referenceNumberControl22;
        private ReferenceNumberControl referenceNumberControl21;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label36;
        private LineControl lineControl51;
        /// <summary>
        /// Reads bit 22 of C2607:0 and is drawn with the PurpleRound LED style, the only LED here
        /// with a colour set.
        /// </summary>
        private LedControl ledControl_2607_000_22_E;
        private ReferenceNumberControl referenceNumberControl26;
        private ParameterControl parameterControl_2599_000_F;
        private ReferenceNumberControl referenceNumberControl27;
        private ParameterControl parameterControl_2598_000_F;
        private LineControl lineControl52;
        private PictureBox pictureBox22;
        private ReferenceNumberControl referenceNumberControl24;
        private ParameterControl parameterControl_2597_000_F;
        /// <summary>
        /// C2609:5 is also shown in panel1 by parameterControl_2609_005, there in the Check layout.
        /// </summary>
        private ParameterControl parameterControl_2609_005_F;
        private ReferenceNumberControl referenceNumberControl25;
        private ParameterControl parameterControl_2596_000_F;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label46;
        private ReferenceNumberControl referenceNumberControl32;
        private ReferenceNumberControl referenceNumberControl31;
        private ReferenceNumberControl referenceNumberControl30;
        private ReferenceNumberControl referenceNumberControl29;
        private System.Windows.Forms.Label label45;
        private ReferenceNumberControl referenceNumberControl28;
        /// <summary>
        /// This is the last designer field. Adding a control means declaring a field here and
        /// creating and configuring it in InitializeComponent; if it is a component that needs
        /// disposing, it should be constructed with the components container.
        /// </summary>
        private System.Windows.Forms.Label label44;
    }
}
