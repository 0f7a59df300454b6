/*
 * Builds a parameter dialog with two expandable panels of parameter and LED controls, all bound to
 * one parameter monitor, plus a navigation bar and links that open other dialogs. Initialize must
 * run after construction: it sets up the navigation control and gives each link its text and a
 * dialog id in Tag, which the click handlers pass to the container's NavigateTo. Two value
 * components watch I500E:33 and I500E:34. Each of their handlers caches its value in a field and
 * then calls Calculation. Calculation shows the ratio of the two values, rounded to three
 * decimals, in a read-only text box.
 */
#region Using directives
using Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation;
using Lanrovel.Gui.ParameterToolbox;
using System;
using System.Globalization;
using System.Windows.Forms;

using Lanrovel.Model.Device;
using Lanrovel.Gui.ParameterDialogs;
using System.ComponentModel;
using Lanrovel.Model.Parameter;

#endregion

namespace Lanrovel.ParameterDialogs.Devicei900.KinematicsCiAAdvanced
{   
    ///<summary> Dialog for visualizing the feedback-Systems.</summary>
    public class KinematicsControl : ParameterDialogBase
    {
        
    #region Fields
        /// <summary>
        /// Last accepted value of I500E:33, used as the numerator in Calculation. It stays 0 until
        /// a valid result arrives.
        /// </summary>
        private double parameterValue0x500ESub33;
        /// <summary>
        /// Last accepted value of I500E:34, used as the divisor in Calculation. While it is 0, the
        /// transmission text stays blank.
        /// </summary>
        private double parameterValue0x500ESub34;

        /// <summary>
        /// Owns the two value components created in InitializeComponent and is disposed with the
        /// dialog.
        /// </summary>
        private IContainer components;
    #endregion

    #region Public construction and destruction
        /// <summary>
        /// Only builds the designer controls. No device data is bound until Initialize is called.
        /// </summary>
        public KinematicsControl()
        {
            InitializeComponent();
        }
    #endregion

    #region Private methods
        /// <summary>
        /// Calls the base first, then gives the navigation control "PdIdKinematics" as the current
        /// dialog id together with the main dialog list. The dialog ids stored in Tag here are what
        /// the click handlers later navigate to.
        /// </summary>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);
            navigationControl1.Initialize(device,
                                        container,
                                        "PdIdKinematics",
                                        new Defines().GetMainDialogs(device));
            
            linkLabelMotorFeedback.Text = Defines.GetDisplayName("PdIdMotorFeedback");
            linkLabelMotorFeedback.Tag = "PdIdMotorFeedback";
            linkLabelApplicationFeedback.Text = Defines.GetDisplayName("PdIdApplicationFeedback");
            linkLabelApplicationFeedback.Tag = "PdIdApplicationFeedback";
            // This is the only parameter control whose LinkClicked is wired, so its Tag sends a
            // click to the motor dialog.
            parameterControl0x2910Sub1.Tag = "PdIdMotor";         
        }
        // handler the link to get the dialog
        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Senders that are null, are not a LinkLabel, or have no Tag are ignored, so a click
            // before Initialize has set the Tags does nothing.
            if(sender == null)
            {
                return;
            }
            LinkLabel ll = sender as LinkLabel;
            if(ll == null)
            {
                return;
            }
            if(ll.Tag == null)
            {
                return;
            }
            // The Tag string, for example "PdIdApplicationFeedback", is passed unchanged as the
            // dialog id.
            this.ParameterDialogContainer.NavigateTo(ll.Tag.ToString());
        }
        // handler if link clicked
        private void parameterControl_LinkClicked(object sender, EventArgs e)
        {
            if(sender == null)
            {
                return;
            }
            ParameterControl pc = sender as ParameterControl;
            if(pc == null)
            {
                return;
            }
            if(pc.Tag == null)
            {
                return;
            }
            // pc.Tag is "PdIdMotor" for the only wired control.
            this.ParameterDialogContainer.NavigateTo(pc.Tag.ToString());
        }
        private void parameterValueComponent0x500ESub33_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // A result counts as unusable when it has no value, has an error or is unverified. The
            // box is then marked as a read error and blanked, and the field keeps its earlier
            // value, so a later I500E:34 result still divides by that earlier value.
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                this.textBoxTransmission.BackColor = Lanrovel.Gui.Common.Colors.ReadError;
                this.textBoxTransmission.Text = String.Empty;
                return;
            }
            else
            {
                // A value read from the device gets the read-only color. Any other source resets
                // the default color and clears the text, which Calculation below fills again.
                if (e.ParameterResult.DataSource == ParameterValueDataSource.Device)
                {
                    textBoxTransmission.BackColor = Lanrovel.Gui.Common.Colors.DeviceReadOnlyValue;
                }
                else
                {
                    textBoxTransmission.BackColor = System.Drawing.SystemColors.Control;
                    textBoxTransmission.Text = String.Empty;
                }
            }
            // The field is updated before Calculation runs, so the ratio always uses this newest
            // value.
            parameterValue0x500ESub33 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            Calculation();
        }
        /// <summary>
        /// Same checks and coloring as the I500E:33 handler, but stores the divisor.
        /// </summary>
        private void parameterValueComponent0x500ESub34_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                this.textBoxTransmission.BackColor = Lanrovel.Gui.Common.Colors.ReadError;
                this.textBoxTransmission.Text = String.Empty;
                return;
            }
            else
            {
                if (e.ParameterResult.DataSource == ParameterValueDataSource.Device)
                {
                    textBoxTransmission.BackColor = Lanrovel.Gui.Common.Colors.DeviceReadOnlyValue;
                }
                else
                {
                    textBoxTransmission.BackColor = System.Drawing.SystemColors.Control;
                    textBoxTransmission.Text = String.Empty;
                }
            }
            parameterValue0x500ESub34 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            Calculation();
        }
        /// <summary>
        /// Divides the cached I500E:33 by the cached I500E:34 and shows the result rounded to three
        /// decimals in the current culture. For example, 10 / 3 = 3.3333… is shown as "3.333", or
        /// "3,333" under a culture with a decimal comma.
        /// </summary>
        private void Calculation()
        {
            try
            {
                // Double division by zero would give Infinity or NaN rather than throw, so a zero
                // divisor is handled here by blanking the box.
                if (parameterValue0x500ESub34 == 0)
                {
                    this.textBoxTransmission.Text = String.Empty;
                    return;
                }
                double i = parameterValue0x500ESub33 / parameterValue0x500ESub34;
                this.textBoxTransmission.Text = Math.Round(i, 3).ToString(CultureInfo.CurrentCulture);
            }
            catch
            {
                // Any exception while computing or formatting leaves the box empty.
                this.textBoxTransmission.Text = String.Empty;
            }
        }
    #endregion

    #region Protected methods
        ///<summary> Release the used resources. </summary>
        ///<param name="disposing">If true then a user calls easy the method as "Dispose".
        ///If false in the following cases:
        ///- There may be references to unmanaged resources.
        ///- There may be referenced objects in referenced assemblies that implement the <see cref="M:System.IDisposable.Dispose"/> method.
        ///In the second case you would create a memory leak if you destroy your dialog with the "delete" keyword.
        ///If disposing equals false, the method only has to clean up unmanaged resources
        ///([not documented]http://msdn2.microsoft.com/en-us/library/system.idisposable.aspx).</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, and the base class
            // cleanup always runs afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    #endregion

    #region Component Designer generated code
        ///<summary> Required method for designer support.
        ///Do not modify with the code editor the content of this method.
        ///Use the designer to change the content of this method. </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KinematicsControl));
            this.panelTopMenu = new System.Windows.Forms.Panel();
            this.navigationControl1 = new Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation.NavigationControl();
            this.expandablePanelOwnAxis = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.ledControl0x500DSub5Bit3 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x500DSub5Bit4 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x500DSub5Bit5 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x500DSub5Bit22 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterControl0x500DSub11 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500DSub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500DSub37 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelLoadMassMomentOfInertia = new System.Windows.Forms.Label();
            this.parameterControl0x2910Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.ledControl0x500DSub5Bit1 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterControl0x500DSub10 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabelMotorFeedback = new System.Windows.Forms.LinkLabel();
            this.expandablePanelFeedback = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.textBoxTransmission = new System.Windows.Forms.TextBox();
            this.labelTransmission = new System.Windows.Forms.Label();
            this.ledControl0x500ESub5Bit3 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x500ESub5Bit4 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.pictureBox12 = new System.Windows.Forms.PictureBox();
            this.ledControl0x500ESub5Bit5 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x500ESub5Bit22 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterControl0x500ESub11 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500ESub66 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500ESub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500ESub32 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.ledControl0x500ESub5Bit1 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterControl0x500ESub65 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500ESub10 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelIfFeedbackIsToBeUsedAsPosition = new System.Windows.Forms.Label();
            this.linkLabelApplicationFeedback = new System.Windows.Forms.LinkLabel();
            this.parameterControl0x500ESub34 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500ESub33 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500ESub35 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.parameterValueComponent0x500ESub33 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ESub34 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.panelTopMenu.SuspendLayout();
            this.expandablePanelOwnAxis.SuspendLayout();
            this.expandablePanelFeedback.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.SuspendLayout();
            //
            // panelTopMenu
            //
            this.panelTopMenu.Controls.Add(this.navigationControl1);
resources.ApplyResources(this.panelTopMenu, "panelTopMenu");
            this.panelTopMenu.Name = "panelTopMenu";
            //
            // navigationControl1
            //
resources.ApplyResources(this.navigationControl1, "navigationControl1");
            this.navigationControl1.Name = "navigationControl1";
            //
            // expandablePanelOwnAxis
            //
            this.expandablePanelOwnAxis.Controls.Add(this.ledControl0x500DSub5Bit3);
            this.expandablePanelOwnAxis.Controls.Add(this.ledControl0x500DSub5Bit4);
            this.expandablePanelOwnAxis.Controls.Add(this.ledControl0x500DSub5Bit5);
            this.expandablePanelOwnAxis.Controls.Add(this.ledControl0x500DSub5Bit22);
            this.expandablePanelOwnAxis.Controls.Add(this.parameterControl0x500DSub11);
            this.expandablePanelOwnAxis.Controls.Add(this.parameterControl0x500DSub5);
            this.expandablePanelOwnAxis.Controls.Add(this.parameterControl0x500DSub37);
            this.expandablePanelOwnAxis.Controls.Add(this.labelLoadMassMomentOfInertia);
            this.expandablePanelOwnAxis.Controls.Add(this.parameterControl0x2910Sub1);
            this.expandablePanelOwnAxis.Controls.Add(this.ledControl0x500DSub5Bit1);
            this.expandablePanelOwnAxis.Controls.Add(this.parameterControl0x500DSub10);
            this.expandablePanelOwnAxis.Controls.Add(this.linkLabelMotorFeedback);
resources.ApplyResources(this.expandablePanelOwnAxis, "expandablePanelOwnAxis");
            this.expandablePanelOwnAxis.ExpandedHeight = 278;
            this.expandablePanelOwnAxis.Name = "expandablePanelOwnAxis";
            //
            // ledControl0x500DSub5Bit3
            //
            this.ledControl0x500DSub5Bit3.BitExpression = null;
            this.ledControl0x500DSub5Bit3.BitIndex = 3;
            this.ledControl0x500DSub5Bit3.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Yellow;
resources.ApplyResources(this.ledControl0x500DSub5Bit3, "ledControl0x500DSub5Bit3");
            this.ledControl0x500DSub5Bit3.Name = "ledControl0x500DSub5Bit3";
            this.ledControl0x500DSub5Bit3.ParameterId = "I500D:5";
            this.ledControl0x500DSub5Bit3.ParameterMonitor = this.parameterMonitorComponent;
            //
            // ledControl0x500DSub5Bit4
            //
            this.ledControl0x500DSub5Bit4.BitExpression = null;
            this.ledControl0x500DSub5Bit4.BitIndex = 4;
            this.ledControl0x500DSub5Bit4.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Orange;
resources.ApplyResources(this.ledControl0x500DSub5Bit4, "ledControl0x500DSub5Bit4");
            this.ledControl0x500DSub5Bit4.Name = "ledControl0x500DSub5Bit4";
            this.ledControl0x500DSub5Bit4.ParameterId = "I500D:5";
            this.ledControl0x500DSub5Bit4.ParameterMonitor = this.parameterMonitorComponent;
            //
            // ledControl0x500DSub5Bit5
            //
            this.ledControl0x500DSub5Bit5.BitExpression = null;
            this.ledControl0x500DSub5Bit5.BitIndex = 5;
resources.ApplyResources(this.ledControl0x500DSub5Bit5, "ledControl0x500DSub5Bit5");
            this.ledControl0x500DSub5Bit5.Name = "ledControl0x500DSub5Bit5";
            this.ledControl0x500DSub5Bit5.ParameterId = "I500D:5";
            this.ledControl0x500DSub5Bit5.ParameterMonitor = this.parameterMonitorComponent;
            //
            // ledControl0x500DSub5Bit22
            //
            this.ledControl0x500DSub5Bit22.BitExpression = null;
            this.ledControl0x500DSub5Bit22.BitIndex = 22;
resources.ApplyResources(this.ledControl0x500DSub5Bit22, "ledControl0x500DSub5Bit22");
            this.ledControl0x500DSub5Bit22.Name = "ledControl0x500DSub5Bit22";
            this.ledControl0x500DSub5Bit22.ParameterId = "I500D:5";
            this.ledControl0x500DSub5Bit22.ParameterMonitor = this.parameterMonitorComponent;
            //
            // parameterControl0x500DSub11
            //
resources.ApplyResources(this.parameterControl0x500DSub11, "parameterControl0x500DSub11");
            this.parameterControl0x500DSub11.Name = "parameterControl0x500DSub11";
            this.parameterControl0x500DSub11.ParameterId = "I500D:11";
            this.parameterControl0x500DSub11.ParameterMonitor = this.parameterMonitorComponent;
            //
            // parameterControl0x500DSub5
            //
            this.parameterControl0x500DSub5.LanrovelLayout = 17;
resources.ApplyResources(this.parameterControl0x500DSub5, "parameterControl0x500DSub5");
            this.parameterControl0x500DSub5.Name = "parameterControl0x500DSub5";
            this.parameterControl0x500DSub5.ParameterId = "I500D:5";
            this.parameterControl0x500DSub5.ParameterMonitor = this.parameterMonitorComponent;
            //
            // parameterControl0x500DSub37
            //
resources.ApplyResources(this.parameterControl0x500DSub37, "parameterControl0x500DSub37");
            this.parameterControl0x500DSub37.Name = "parameterControl0x500DSub37";
            this.parameterControl0x500DSub37.ParameterId = "I500D:37";
            this.parameterControl0x500DSub37.ParameterMonitor = this.parameterMonitorComponent;
            //
            // labelLoadMassMomentOfInertia
            //
resources.ApplyResources(this.labelLoadMassMomentOfInertia, "labelLoadMassMomentOfInertia");
            this.labelLoadMassMomentOfInertia.Name = "labelLoadMassMomentOfInertia";
            //
            // parameterControl0x2910Sub1
            //
            this.parameterControl0x2910Sub1.LinkEnabled = true;
resources.ApplyResources(this.parameterControl0x2910Sub1, "parameterControl0x2910Sub1");
            this.parameterControl0x2910Sub1.Name = "parameterControl0x2910Sub1";
            this.parameterControl0x2910Sub1.ParameterId = "I2910:1";
            this.parameterControl0x2910Sub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x2910Sub1.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            //
            // ledControl0x500DSub5Bit1
            //
            this.ledControl0x500DSub5Bit1.BitExpression = null;
            this.ledControl0x500DSub5Bit1.BitIndex = 1;
resources.ApplyResources(this.ledControl0x500DSub5Bit1, "ledControl0x500DSub5Bit1");
            this.ledControl0x500DSub5Bit1.Name = "ledControl0x500DSub5Bit1";
            this.ledControl0x500DSub5Bit1.ParameterId = "I500D:5";
            this.ledControl0x500DSub5Bit1.ParameterMonitor = this.parameterMonitorComponent;
            //
            // parameterControl0x500DSub10
            //
            this.parameterControl0x500DSub10.AllowEdit = false;
resources.ApplyResources(this.parameterControl0x500DSub10, "parameterControl0x500DSub10");
            this.parameterControl0x500DSub10.Name = "parameterControl0x500DSub10";
            this.parameterControl0x500DSub10.ParameterId = "I500D:10";
            this.parameterControl0x500DSub10.ParameterMonitor = this.parameterMonitorComponent;
            //
            // linkLabelMotorFeedback
            //
resources.ApplyResources(this.linkLabelMotorFeedback, "linkLabelMotorFeedback");
            this.linkLabelMotorFeedback.Name = "linkLabelMotorFeedback";
            this.linkLabelMotorFeedback.TabStop = true;
            this.linkLabelMotorFeedback.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            //
            // expandablePanelFeedback
            //
            this.expandablePanelFeedback.Controls.Add(this.textBoxTransmission);
            this.expandablePanelFeedback.Controls.Add(this.labelTransmission);
            this.expandablePanelFeedback.Controls.Add(this.ledControl0x500ESub5Bit3);
            this.expandablePanelFeedback.Controls.Add(this.ledControl0x500ESub5Bit4);
            this.expandablePanelFeedback.Controls.Add(this.pictureBox12);
            this.expandablePanelFeedback.Controls.Add(this.ledControl0x500ESub5Bit5);
            this.expandablePanelFeedback.Controls.Add(this.ledControl0x500ESub5Bit22);
            this.expandablePanelFeedback.Controls.Add(this.parameterControl0x500ESub11);
            this.expandablePanelFeedback.Controls.Add(this.parameterControl0x500ESub66);
            this.expandablePanelFeedback.Controls.Add(this.parameterControl0x500ESub5);
            this.expandablePanelFeedback.Controls.Add(this.parameterControl0x500ESub32);
            this.expandablePanelFeedback.Controls.Add(this.ledControl0x500ESub5Bit1);
            this.expandablePanelFeedback.Controls.Add(this.parameterControl0x500ESub65);
            this.expandablePanelFeedback.Controls.Add(this.parameterControl0x500ESub10);
            this.expandablePanelFeedback.Controls.Add(this.labelIfFeedbackIsToBeUsedAsPosition);
            this.expandablePanelFeedback.Controls.Add(this.linkLabelApplicationFeedback);
            this.expandablePanelFeedback.Controls.Add(this.parameterControl0x500ESub34);
            this.expandablePanelFeedback.Controls.Add(this.parameterControl0x500ESub33);
            this.expandablePanelFeedback.Controls.Add(this.parameterControl0x500ESub35);
            this.expandablePanelFeedback.Controls.Add(this.pictureBox4);
resources.ApplyResources(this.expandablePanelFeedback, "expandablePanelFeedback");
            this.expandablePanelFeedback.ExpandedHeight = 460;
            this.expandablePanelFeedback.Name = "expandablePanelFeedback";
            //
            // textBoxTransmission
            //
resources.ApplyResources(this.textBoxTransmission, "textBoxTransmission");
            this.textBoxTransmission.Name = "textBoxTransmission";
            this.textBoxTransmission.ReadOnly = true;
            //
            // labelTransmission
            //
resources.ApplyResources(this.labelTransmission, "labelTransmission");
            this.labelTransmission.Name = "labelTransmission";
            //
            // ledControl0x500ESub5Bit3
            //
            this.ledControl0x500ESub5Bit3.BitExpression = null;
            this.ledControl0x500ESub5Bit3.BitIndex = 3;
            this.ledControl0x500ESub5Bit3.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Yellow;
resources.ApplyResources(this.ledControl0x500ESub5Bit3, "ledControl0x500ESub5Bit3");
            this.ledControl0x500ESub5Bit3.Name = "ledControl0x500ESub5Bit3";
            this.ledControl0x500ESub5Bit3.ParameterId = "I500E:5";
            this.ledControl0x500ESub5Bit3.ParameterMonitor = this.parameterMonitorComponent;
            //
            // ledControl0x500ESub5Bit4
            //
            this.ledControl0x500ESub5Bit4.BitExpression = null;
            this.ledControl0x500ESub5Bit4.BitIndex = 4;
            this.ledControl0x500ESub5Bit4.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Orange;
resources.ApplyResources(this.ledControl0x500ESub5Bit4, "ledControl0x500ESub5Bit4");
            this.ledControl0x500ESub5Bit4.Name = "ledControl0x500ESub5Bit4";
            this.ledControl0x500ESub5Bit4.ParameterId = "I500E:5";
            this.ledControl0x500ESub5Bit4.ParameterMonitor = this.parameterMonitorComponent;
            //
            // pictureBox12
            //
            this.pictureBox12.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Kinematic_2_50x70;
resources.ApplyResources(this.pictureBox12, "pictureBox12");
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.TabStop = false;
            //
            // ledControl0x500ESub5Bit5
            //
            this.ledControl0x500ESub5Bit5.BitExpression = null;
            this.ledControl0x500ESub5Bit5.BitIndex = 5;
resources.ApplyResources(this.ledControl0x500ESub5Bit5, "ledControl0x500ESub5Bit5");
            this.ledControl0x500ESub5Bit5.Name = "ledControl0x500ESub5Bit5";
            this.ledControl0x500ESub5Bit5.ParameterId = "I500E:5";
            this.ledControl0x500ESub5Bit5.ParameterMonitor = this.parameterMonitorComponent;
            //
            // ledControl0x500ESub5Bit22
            //
            this.ledControl0x500ESub5Bit22.BitExpression = null;
            this.ledControl0x500ESub5Bit22.BitIndex = 22;
resources.ApplyResources(this.ledControl0x500ESub5Bit22, "ledControl0x500ESub5Bit22");
            this.ledControl0x500ESub5Bit22.Name = "ledControl0x500ESub5Bit22";
            this.ledControl0x500ESub5Bit22.ParameterId = "I500E:5";
            this.ledControl0x500ESub5Bit22.ParameterMonitor = this.parameterMonitorComponent;
            //
            // parameterControl0x500ESub11
            //
resources.ApplyResources(this.parameterControl0x500ESub11, "parameterControl0x500ESub11");
            this.parameterControl0x500ESub11.Name = "parameterControl0x500ESub11";
            this.parameterControl0x500ESub11.ParameterId = "I500E:11";
            this.parameterControl0x500ESub11.ParameterMonitor = this.parameterMonitorComponent;
            //
            // parameterControl0x500ESub66
            //
resources.ApplyResources(this.parameterControl0x500ESub66, "parameterControl0x500ESub66");
            this.parameterControl0x500ESub66.Name = "parameterControl0x500ESub66";
            this.parameterControl0x500ESub66.ParameterId = "I500E:66";
            this.parameterControl0x500ESub66.ParameterMonitor = this.parameterMonitorComponent;
            //
            // parameterControl0x500ESub5
            //
            this.parameterControl0x500ESub5.LanrovelLayout = 17;
resources.ApplyResources(this.parameterControl0x500ESub5, "parameterControl0x500ESub5");
            this.parameterControl0x500ESub5.Name = "parameterControl0x500ESub5";
            this.parameterControl0x500ESub5.ParameterId = "I500E:5";
            this.parameterControl0x500ESub5.ParameterMonitor = this.parameterMonitorComponent;
            //
            // parameterControl0x500ESub32
            //
resources.ApplyResources(this.parameterControl0x500ESub32, "parameterControl0x500ESub32");
            this.parameterControl0x500ESub32.Name = "parameterControl0x500ESub32";
            this.parameterControl0x500ESub32.ParameterId = "I500E:32";
            this.parameterControl0x500ESub32.ParameterMonitor = this.parameterMonitorComponent;
            //
            // ledControl0x500ESub5Bit1
            //
            this.ledControl0x500ESub5Bit1.BitExpression = null;
            this.ledControl0x500ESub5Bit1.BitIndex = 1;
resources.ApplyResources(this.ledControl0x500ESub5Bit1, "ledControl0x500ESub5Bit1");
            this.ledControl0x500ESub5Bit1.Name = "ledControl0x500ESub5Bit1";
            this.ledControl0x500ESub5Bit1.ParameterId = "I500E:5";
            this.ledControl0x500ESub5Bit1.ParameterMonitor = this.parameterMonitorComponent;
            //
            // parameterControl0x500ESub65
            //
resources.ApplyResources(this.parameterControl0x500ESub65, "parameterControl0x500ESub65");
            this.parameterControl0x500ESub65.Name = "parameterControl0x500ESub65";
            this.parameterControl0x500ESub65.ParameterId = "I500E:65";
            this.parameterControl0x500ESub65.ParameterMonitor = this.parameterMonitorComponent;
            //
            // parameterControl0x500ESub10
            //
            this.parameterControl0x500ESub10.AllowEdit = false;
resources.ApplyResources(this.parameterControl0x500ESub10, "parameterControl0x500ESub10");
            this.parameterControl0x500ESub10.Name = "parameterControl0x500ESub10";
            this.parameterControl0x500ESub10.ParameterId = "I500E:10";
            this.parameterControl0x500ESub10.ParameterMonitor = this.parameterMonitorComponent;
            //
            // labelIfFeedbackIsToBeUsedAsPosition
            //
resources.ApplyResources(this.labelIfFeedbackIsToBeUsedAsPosition, "labelIfFeedbackIsToBeUsedAsPosition");
            this.labelIfFeedbackIsToBeUsedAsPosition.Name = "labelIfFeedbackIsToBeUsedAsPosition";
            //
            // linkLabelApplicationFeedback
            //
resources.ApplyResources(this.linkLabelApplicationFeedback, "linkLabelApplicationFeedback");
            this.linkLabelApplicationFeedback.Name = "linkLabelApplicationFeedback";
            this.linkLabelApplicationFeedback.TabStop = true;
            this.linkLabelApplicationFeedback.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            //
            // parameterControl0x500ESub34
            //
resources.ApplyResources(this.parameterControl0x500ESub34, "parameterControl0x500ESub34");
            this.parameterControl0x500ESub34.Name = "parameterControl0x500ESub34";
            this.parameterControl0x500ESub34.ParameterId = "I500E:34";
            this.parameterControl0x500ESub34.ParameterMonitor = this.parameterMonitorComponent;
            //
            // parameterControl0x500ESub33
            //
resources.ApplyResources(this.parameterControl0x500ESub33, "parameterControl0x500ESub33");
            this.parameterControl0x500ESub33.Name = "parameterControl0x500ESub33";
            this.parameterControl0x500ESub33.ParameterId = "I500E:33";
            this.parameterControl0x500ESub33.ParameterMonitor = this.parameterMonitorComponent;
            //
            // parameterControl0x500ESub35
            //
            this.parameterControl0x500ESub35.LanrovelLayout = 1;
resources.ApplyResources(this.parameterControl0x500ESub35, "parameterControl0x500ESub35");
            this.parameterControl0x500ESub35.Name = "parameterControl0x500ESub35";
            this.parameterControl0x500ESub35.ParameterId = "I500E:35";
            this.parameterControl0x500ESub35.ParameterMonitor = this.parameterMonitorComponent;
            //
            // pictureBox4
            //
            this.pictureBox4.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Kinematic_1_100x350;
resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            //
            // parameterValueComponent0x500ESub33
            //
            this.parameterValueComponent0x500ESub33.ParameterId = "I500E:33";
            this.parameterValueComponent0x500ESub33.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ESub33.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ESub33_ParameterResultNotified);
            //
            // parameterValueComponent0x500ESub34
            //
            this.parameterValueComponent0x500ESub34.ParameterId = "I500E:34";
            this.parameterValueComponent0x500ESub34.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ESub34.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ESub34_ParameterResultNotified);
resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expandablePanelFeedback);
            this.Controls.Add(this.expandablePanelOwnAxis);
            this.Controls.Add(this.panelTopMenu);
            this.Name = "KinematicsControl";
            this.Controls.SetChildIndex(this.panelTopMenu, 0);
            this.Controls.SetChildIndex(this.expandablePanelOwnAxis, 0);
            this.Controls.SetChildIndex(this.expandablePanelFeedback, 0);
            this.panelTopMenu.ResumeLayout(false);
            this.expandablePanelOwnAxis.ResumeLayout(false);
            this.expandablePanelOwnAxis.PerformLayout();
            this.expandablePanelFeedback.ResumeLayout(false);
            this.expandablePanelFeedback.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.ResumeLayout(false);
}
        /// <summary>
        /// Hosts navigationControl1, which Initialize sets up.
        /// </summary>
        private System.Windows.Forms.Panel panelTopMenu;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelOwnAxis;
        private System.Windows.Forms.LinkLabel linkLabelMotorFeedback;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500DSub10;
        private LedControl ledControl0x500DSub5Bit1;
        private ParameterControl parameterControl0x2910Sub1;
        private System.Windows.Forms.Label labelLoadMassMomentOfInertia;
        private ParameterControl parameterControl0x500DSub11;
        private ParameterControl parameterControl0x500DSub5;
        private ParameterControl parameterControl0x500DSub37;
        private GuiToolbox.ExpandablePanel expandablePanelFeedback;
        private System.Windows.Forms.PictureBox pictureBox4;
        private ParameterControl parameterControl0x500ESub32;
        private ParameterControl parameterControl0x500ESub65;
        private System.Windows.Forms.Label labelIfFeedbackIsToBeUsedAsPosition;
        private ParameterControl parameterControl0x500ESub34;
        private ParameterControl parameterControl0x500ESub33;
        private ParameterControl parameterControl0x500ESub35;
        private NavigationControl navigationControl1;
        private System.Windows.Forms.PictureBox pictureBox12;
        private LedControl ledControl0x500DSub5Bit3;
        private LedControl ledControl0x500DSub5Bit4;
        private LedControl ledControl0x500DSub5Bit5;
        private LedControl ledControl0x500DSub5Bit22;
        private ParameterControl parameterControl0x500ESub66;
        private LedControl ledControl0x500ESub5Bit3;
        private LedControl ledControl0x500ESub5Bit4;
        private LedControl ledControl0x500ESub5Bit5;
        private LedControl ledControl0x500ESub5Bit22;
        private ParameterControl parameterControl0x500ESub11;
        private ParameterControl parameterControl0x500ESub5;
        private LedControl ledControl0x500ESub5Bit1;
        private ParameterControl parameterControl0x500ESub10;
        private LinkLabel linkLabelApplicationFeedback;
        private System.Windows.Forms.Label labelTransmission;
        /// <summary>
        /// Read-only box written only by the value handlers and Calculation.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxTransmission;
        /// <summary>
        /// These value components read the same ids as parameterControl0x500ESub33 and
        /// parameterControl0x500ESub34, but they exist only to feed the transmission calculation.
        /// </summary>
        private ParameterValueComponent parameterValueComponent0x500ESub33;
        private ParameterValueComponent parameterValueComponent0x500ESub34;
        #endregion
}   
}
