/*
 * Builds a parameter dialog whose controls are bound by parameter id to the inherited parameter
 * monitor, and lets the device's results drive part of the layout. Three value components report
 * results without showing anything. The Sub31 result picks which one of three panels is shown in
 * the clutching group and also colours the stretch factor box. Verified Sub20 and Sub21 values are
 * kept in fields and divided into a read-only stretch factor. Clicking a parameter link navigates
 * to the target stored in that control's Tag. The constructor can only move and hide the panels
 * after InitializeComponent has created them.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Lanrovel.Gui.ApplicationDialogs;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

#endregion


namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.SyncAndCorrection
{
    using System.Collections.Generic;

    /// <summary>
    /// Clutching
    /// </summary>
    public class Clutching : ParameterDialogBase
    {
        #region Fields

        /// <summary>
        /// Last verified values of Sub20 and Sub21. Both start at 0, so the stretch factor reads 0
        /// until a verified Sub21 has arrived.
        /// </summary>
        double parameterValue0x5041Sub20;
        /// <summary>
        /// Only the Sub21 handler writes this field, and only CalculationUnitCoupling reads it as
        /// the divisor.
        /// </summary>
        double parameterValue0x5041Sub21;
        #endregion
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Clutching" /> class.
        /// </summary>
        public Clutching()
        {
            // This must run first, because the panels used below are only created inside
            // InitializeComponent, so referencing them earlier would throw a
            // NullReferenceException.
            this.InitializeComponent();
            // The three alternative panels share one position. Only the distance panel starts
            // visible, and the Sub31 handler switches between them once the mode is known.
            this.panelVelAcc.Location = this.panelDistance.Location;
            // Point is a value type, so each panel gets its own copy of the position that the
            // resources gave the distance panel.
            this.panelNotSupported.Location = this.panelDistance.Location;

            // All three panels sit in flowLayoutPanel1, where hidden children take no space, so
            // only the visible panel fills the slot.
            this.panelNotSupported.Visible = false;
            this.panelVelAcc.Visible = false;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Initializes the specified device.
        /// </summary>
        /// <param name="device">A device.</param>
        /// <param name="description">The description.</param>
        /// <param name="container">The container.</param>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            // Nothing is added here. The parameter bindings and event wiring are set up in
            // InitializeComponent when the dialog is constructed.
            base.Initialize(device, description, container);
        }

        /// <summary>
        /// Handles the LinkClicked event of a parameter control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void parameterControl_LinkClicked(object sender, EventArgs e)
        {
            // Clicks from a null sender are ignored.
            if (sender == null)
            {
                return;
            }

            // The as cast gives null for any sender that is not a ParameterControl, so such
            // senders are also ignored.
            Lanrovel.Gui.ParameterToolbox.ParameterControl pcControl = sender as Lanrovel.Gui.ParameterToolbox.ParameterControl;
            if (pcControl == null)
            {
                return;
            }

            if (pcControl.Tag == null)
            {
                return;
            }

            // The control's Tag holds the navigation target. Controls without a Tag do nothing
            // when their link is clicked.
            this.ParameterDialogContainer.NavigateTo(pcControl.Tag.ToString());
        }

        private void parameterValueComponent0x5041Sub31_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Update the stretch factor text box background color to "device ReadOnly".
            if (e.ParameterResult.HasError)
            {
                // The colour follows the mode parameter's result, not Sub20 or Sub21, even though
                // the box shows their quotient.
                this.textBoxStretchFactorUnitCoupling.BackColor = Gui.Common.Colors.ReadError;
            }
            else
            {
                // Values that did not come from the device reset the text box to the default
                // control colour.
                switch (e.ParameterResult.DataSource)
                {
                    case ParameterValueDataSource.Device:
                        // A value that came from the device marks the box as a device value, even
                        // though the box only ever shows a computed result.
                        this.textBoxStretchFactorUnitCoupling.BackColor = Gui.Common.Colors.DeviceReadOnlyValue;
                        break;
                    default:
                        this.textBoxStretchFactorUnitCoupling.BackColor = System.Drawing.SystemColors.Control;
                        break;
                }
            }

            // Results that are null, in error or unverified leave the panels as they were. Only
            // the text box colour above reacts to them.
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            // An error result has already changed the colour above, but it never changes which
            // panel is shown.
            if (e.ParameterResult.HasError)
            {
                return;
            }

            // Until a verified mode arrives, the distance panel set up in the constructor stays on
            // screen.
            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            // Parameter and Option are dereferenced without checks. Only the casts after Option
            // are null-conditional.
            var parameterValue = e.ParameterResult.ParameterValue;

            // The mode only counts as supported if it is one of the parameter's allowed values. If
            // the option is not an allowed-value list, or its keys are not an ICollection of
            // IParameterValue, the list is null and the not-supported panel is shown.
            var parameterValueList = (parameterValue.Parameter.Option as IAllowedValueList)?.AllowedValues?.Keys as ICollection<IParameterValue>;

            // The received value itself is looked up, so a mode missing from the allowed list gets
            // the not-supported panel even if the switch has a case for it.
            if (parameterValueList != null &&
                parameterValueList.Contains(parameterValue))
            {
                // Exactly one of the three panels is made visible in every branch. Modes 2, 3 and
                // 5 show the distance settings, and 0, 1 and 4 show velocity and acceleration. Any
                // other allowed value falls to the not-supported notice.
                switch (Convert.ToInt32(parameterValue.Value))
                {
                    // For example, a verified mode 3 that is in the allowed list shows the
                    // distance panel and hides the velocity and not-supported panels.
                    case 2:
                    case 3:
                    case 5:
                        this.panelDistance.Visible = true;
                        this.panelNotSupported.Visible = false;
                        this.panelVelAcc.Visible = false;
                        break;
                    case 0:
                    case 1:
                    case 4:
                        this.panelVelAcc.Visible = true;
                        this.panelDistance.Visible = false;
                        this.panelNotSupported.Visible = false;
                        break;
                    default:
                        this.panelDistance.Visible = false;
                        this.panelNotSupported.Visible = true;
                        this.panelVelAcc.Visible = false;
                        break;
                }
            }
            else
            {
                // This matches the default case, so a mode that is not allowed and a mode that is
                // allowed but unhandled look the same to the user.
                this.panelDistance.Visible = false;
                this.panelNotSupported.Visible = true;
                this.panelVelAcc.Visible = false;
            }
        }

        private void parameterValueComponent0x5041Sub20_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Same guards as for the mode. Only an error-free, verified, non-null value replaces
            // the stored operand.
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

            // Each handler stores only its own value and then recalculates. The other operand
            // keeps its last stored value, so the result is correct whichever of the two arrives
            // first.
            this.parameterValue0x5041Sub20 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

            // This runs on every verified Sub20 update. If no verified Sub21 has arrived yet, the
            // box shows 0.
            this.CalculationUnitCoupling();
        }

        private void parameterValueComponent0x5041Sub21_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // These guards mirror the Sub20 handler, so an error or unverified Sub21 keeps the
            // last stored divisor.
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

            this.parameterValue0x5041Sub21 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

            // For example, with 500 already stored for Sub20, a verified Sub21 of 200 immediately
            // shows 2.5.
            this.CalculationUnitCoupling();
        }

        private void CalculationUnitCoupling()
        {
            // This is always assigned in one of the two branches below before it is used.
            double stretchFaktor;

            // Both 0.0 and -0.0 compare equal to 0 here. Any other non-zero value, however small,
            // is used as the divisor.
            if (this.parameterValue0x5041Sub21 != 0)
            {
                // Stretch factor is Sub20 divided by Sub21, e.g. 500 / 200 = 2.5. A zero Sub21
                // shows 0 instead of dividing, so the text box never displays infinity or NaN.
                stretchFaktor = this.parameterValue0x5041Sub20 / this.parameterValue0x5041Sub21;
            }
            else
            {
                // A zero divisor from the device shows the same 0 as a divisor that has not
                // arrived yet.
                stretchFaktor = 0;
            }

            // Math.Round defaults to round-half-to-even, so 0.125 becomes 0.12, not 0.13. The
            // string uses the UI culture, so the decimal separator follows the user's language.
            this.textBoxStretchFactorUnitCoupling.Text = Math.Round(stretchFaktor, 2).ToString(Thread.CurrentThread.CurrentUICulture);
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The three value components were constructed with this container, so disposing it
            // releases them too.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // The base class is always disposed, whichever way this method is called.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Clutching));
            this.parameterControl0x5041Sub34 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5041Sub32 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5041Sub31 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5041Sub21 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5041Sub33 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5041Sub20 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelDistance = new System.Windows.Forms.Panel();
            this.parameterControl0x5041Sub36 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5041Sub35 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelStretchFactor0x5041 = new System.Windows.Forms.Label();
            this.textBoxStretchFactorUnitCoupling = new System.Windows.Forms.TextBox();
            this.parameterValueComponent0x5041Sub31 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x5041Sub20 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x5041Sub21 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterControl0x5041Sub29 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelNotSupported = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelVelAcc = new System.Windows.Forms.Panel();
            this.parameterControl0x5041Sub42 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5041Sub41 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5041Sub40 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5041Sub39 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelcoupling = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.panelclutching = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.panelDistance.SuspendLayout();
            this.panelNotSupported.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelVelAcc.SuspendLayout();
            this.panelcoupling.SuspendLayout();
            this.panelclutching.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // parameterControl0x5041Sub34
            // 
            resources.ApplyResources(this.parameterControl0x5041Sub34, "parameterControl0x5041Sub34");
            this.parameterControl0x5041Sub34.Name = "parameterControl0x5041Sub34";
            this.parameterControl0x5041Sub34.ParameterId = "I5041:34";
            this.parameterControl0x5041Sub34.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5041Sub32
            // 
            this.parameterControl0x5041Sub32.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.SortingValueUnit;
            resources.ApplyResources(this.parameterControl0x5041Sub32, "parameterControl0x5041Sub32");
            this.parameterControl0x5041Sub32.Name = "parameterControl0x5041Sub32";
            this.parameterControl0x5041Sub32.ParameterId = "I5041:32";
            this.parameterControl0x5041Sub32.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5041Sub31
            // 
            this.parameterControl0x5041Sub31.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.SortingValueUnit;
            resources.ApplyResources(this.parameterControl0x5041Sub31, "parameterControl0x5041Sub31");
            this.parameterControl0x5041Sub31.Name = "parameterControl0x5041Sub31";
            this.parameterControl0x5041Sub31.ParameterId = "I5041:31";
            this.parameterControl0x5041Sub31.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5041Sub21
            // 
            resources.ApplyResources(this.parameterControl0x5041Sub21, "parameterControl0x5041Sub21");
            this.parameterControl0x5041Sub21.Name = "parameterControl0x5041Sub21";
            this.parameterControl0x5041Sub21.ParameterId = "I5041:21";
            this.parameterControl0x5041Sub21.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5041Sub33
            // 
            resources.ApplyResources(this.parameterControl0x5041Sub33, "parameterControl0x5041Sub33");
            this.parameterControl0x5041Sub33.Name = "parameterControl0x5041Sub33";
            this.parameterControl0x5041Sub33.ParameterId = "I5041:33";
            this.parameterControl0x5041Sub33.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5041Sub20
            // 
            resources.ApplyResources(this.parameterControl0x5041Sub20, "parameterControl0x5041Sub20");
            this.parameterControl0x5041Sub20.Name = "parameterControl0x5041Sub20";
            this.parameterControl0x5041Sub20.ParameterId = "I5041:20";
            this.parameterControl0x5041Sub20.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panelDistance
            // 
            this.panelDistance.Controls.Add(this.parameterControl0x5041Sub36);
            this.panelDistance.Controls.Add(this.parameterControl0x5041Sub35);
            resources.ApplyResources(this.panelDistance, "panelDistance");
            this.panelDistance.Name = "panelDistance";
            // 
            // parameterControl0x5041Sub36
            // 
            resources.ApplyResources(this.parameterControl0x5041Sub36, "parameterControl0x5041Sub36");
            this.parameterControl0x5041Sub36.Name = "parameterControl0x5041Sub36";
            this.parameterControl0x5041Sub36.ParameterId = "I5041:36";
            this.parameterControl0x5041Sub36.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5041Sub35
            // 
            resources.ApplyResources(this.parameterControl0x5041Sub35, "parameterControl0x5041Sub35");
            this.parameterControl0x5041Sub35.Name = "parameterControl0x5041Sub35";
            this.parameterControl0x5041Sub35.ParameterId = "I5041:35";
            this.parameterControl0x5041Sub35.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelStretchFactor0x5041
            // 
            resources.ApplyResources(this.labelStretchFactor0x5041, "labelStretchFactor0x5041");
            this.labelStretchFactor0x5041.Name = "labelStretchFactor0x5041";
            // 
            // textBoxStretchFactorUnitCoupling
            // 
            resources.ApplyResources(this.textBoxStretchFactorUnitCoupling, "textBoxStretchFactorUnitCoupling");
            this.textBoxStretchFactorUnitCoupling.Name = "textBoxStretchFactorUnitCoupling";
            this.textBoxStretchFactorUnitCoupling.ReadOnly = true;
            // 
            // parameterValueComponent0x5041Sub31
            // 
            this.parameterValueComponent0x5041Sub31.ParameterId = "I5041:31";
            this.parameterValueComponent0x5041Sub31.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x5041Sub31.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x5041Sub31_ParameterResultNotified);
            // 
            // parameterValueComponent0x5041Sub20
            // 
            this.parameterValueComponent0x5041Sub20.ParameterId = "I5041:20";
            this.parameterValueComponent0x5041Sub20.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x5041Sub20.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x5041Sub20_ParameterResultNotified);
            // 
            // parameterValueComponent0x5041Sub21
            // 
            this.parameterValueComponent0x5041Sub21.ParameterId = "I5041:21";
            this.parameterValueComponent0x5041Sub21.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x5041Sub21.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x5041Sub21_ParameterResultNotified);
            // 
            // parameterControl0x5041Sub29
            // 
            this.parameterControl0x5041Sub29.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.SortingValueUnit;
            resources.ApplyResources(this.parameterControl0x5041Sub29, "parameterControl0x5041Sub29");
            this.parameterControl0x5041Sub29.Name = "parameterControl0x5041Sub29";
            this.parameterControl0x5041Sub29.ParameterId = "I5041:29";
            this.parameterControl0x5041Sub29.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panelNotSupported
            // 
            this.panelNotSupported.Controls.Add(this.label1);
            this.panelNotSupported.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.panelNotSupported, "panelNotSupported");
            this.panelNotSupported.Name = "panelNotSupported";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resource.message_warning_40x40;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // panelVelAcc
            // 
            this.panelVelAcc.Controls.Add(this.parameterControl0x5041Sub42);
            this.panelVelAcc.Controls.Add(this.parameterControl0x5041Sub41);
            this.panelVelAcc.Controls.Add(this.parameterControl0x5041Sub40);
            this.panelVelAcc.Controls.Add(this.parameterControl0x5041Sub39);
            resources.ApplyResources(this.panelVelAcc, "panelVelAcc");
            this.panelVelAcc.Name = "panelVelAcc";
            // 
            // parameterControl0x5041Sub42
            // 
            resources.ApplyResources(this.parameterControl0x5041Sub42, "parameterControl0x5041Sub42");
            this.parameterControl0x5041Sub42.Name = "parameterControl0x5041Sub42";
            this.parameterControl0x5041Sub42.ParameterId = "I5041:42";
            this.parameterControl0x5041Sub42.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5041Sub41
            // 
            resources.ApplyResources(this.parameterControl0x5041Sub41, "parameterControl0x5041Sub41");
            this.parameterControl0x5041Sub41.Name = "parameterControl0x5041Sub41";
            this.parameterControl0x5041Sub41.ParameterId = "I5041:41";
            this.parameterControl0x5041Sub41.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5041Sub40
            // 
            resources.ApplyResources(this.parameterControl0x5041Sub40, "parameterControl0x5041Sub40");
            this.parameterControl0x5041Sub40.Name = "parameterControl0x5041Sub40";
            this.parameterControl0x5041Sub40.ParameterId = "I5041:40";
            this.parameterControl0x5041Sub40.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5041Sub39
            // 
            resources.ApplyResources(this.parameterControl0x5041Sub39, "parameterControl0x5041Sub39");
            this.parameterControl0x5041Sub39.Name = "parameterControl0x5041Sub39";
            this.parameterControl0x5041Sub39.ParameterId = "I5041:39";
            this.parameterControl0x5041Sub39.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panelcoupling
            // 
            this.panelcoupling.Controls.Add(this.parameterControl0x5041Sub21);
            this.panelcoupling.Controls.Add(this.parameterControl0x5041Sub20);
            this.panelcoupling.Controls.Add(this.labelStretchFactor0x5041);
            this.panelcoupling.Controls.Add(this.textBoxStretchFactorUnitCoupling);
            resources.ApplyResources(this.panelcoupling, "panelcoupling");
            this.panelcoupling.ExpandedHeight = 124;
            this.panelcoupling.Name = "panelcoupling";
            // 
            // panelclutching
            // 
            this.panelclutching.Controls.Add(this.flowLayoutPanel2);
            this.panelclutching.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.panelclutching, "panelclutching");
            this.panelclutching.ExpandedHeight = 315;
            this.panelclutching.Name = "panelclutching";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.parameterControl0x5041Sub31);
            this.flowLayoutPanel1.Controls.Add(this.parameterControl0x5041Sub29);
            this.flowLayoutPanel1.Controls.Add(this.panelDistance);
            this.flowLayoutPanel1.Controls.Add(this.panelVelAcc);
            this.flowLayoutPanel1.Controls.Add(this.panelNotSupported);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.parameterControl0x5041Sub32);
            this.flowLayoutPanel2.Controls.Add(this.parameterControl0x5041Sub33);
            this.flowLayoutPanel2.Controls.Add(this.parameterControl0x5041Sub34);
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelclutching);
            this.Controls.Add(this.panelcoupling);
            this.Name = "Clutching";
            this.Controls.SetChildIndex(this.panelcoupling, 0);
            this.Controls.SetChildIndex(this.panelclutching, 0);
            this.panelDistance.ResumeLayout(false);
            this.panelNotSupported.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelVelAcc.ResumeLayout(false);
            this.panelcoupling.ResumeLayout(false);
            this.panelcoupling.PerformLayout();
            this.panelclutching.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// This container is created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5041Sub34;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5041Sub32;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5041Sub31;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5041Sub21;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5041Sub33;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5041Sub20;
        /// <summary>
        /// This panel and the two below share one position, and the Sub31 handler sets exactly one
        /// of them visible.
        /// </summary>
        private System.Windows.Forms.Panel panelDistance;
        private System.Windows.Forms.Label labelStretchFactor0x5041;
        /// <summary>
        /// This box is read-only. CalculationUnitCoupling writes its text and the Sub31 handler
        /// sets its colour.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxStretchFactorUnitCoupling;
        /// <summary>
        /// These three value components show nothing. They only raise the result events handled
        /// above.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x5041Sub31;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x5041Sub20;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x5041Sub21;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5041Sub29;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5041Sub36;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5041Sub35;
        /// <summary>
        /// This panel holds a warning image and a label. It is shown only when the mode is not
        /// allowed or has no case in the switch.
        /// </summary>
        private System.Windows.Forms.Panel panelNotSupported;
        private System.Windows.Forms.Panel panelVelAcc;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5041Sub42;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5041Sub41;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5041Sub40;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5041Sub39;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// This group holds the Sub20 and Sub21 controls together with the stretch factor label and
        /// box.
        /// </summary>
        private Lanrovel.GuiToolbox.ExpandablePanel panelcoupling;
        /// <summary>
        /// This group holds the two flow panels. The first one contains the mode controls and the
        /// three alternative panels.
        /// </summary>
        private Lanrovel.GuiToolbox.ExpandablePanel panelclutching;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        /// <summary>
        /// Children of this flow panel are positioned by the flow layout, and the hidden ones are
        /// skipped.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
