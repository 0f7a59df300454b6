/*
 * Shows a device parameter page for winder tension friction compensation, with parameter controls,
 * LED bit indicators and switch images that all read through the page's monitor component. Three
 * value components raise notifications, and each handler drops null, failed or unverified results
 * before converting the value to uint. The I5052:34 handler sets one switch image directly. The
 * two I5050 handlers each cache their status word in a field and then call SetSwitchState, which
 * redraws two switch images from both cached words together. Two link labels hold a target page id
 * in Tag, which Initialize sets, and a click passes that id to the container's NavigateTo.
 */
#region Using

using System;
using System.Collections;
using System.Windows.Forms;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using BitConverter = System.BitConverter;
using Drawing = System.Drawing;
#endregion Using

namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.WinderTension
{
    /// <summary>
    /// Switch images start from the designer defaults and change only once a verified notification
    /// arrives for the matching parameter.
    /// </summary>
    public class FrictionCompensation : ParameterDialogBase
    {
        #region private fields

        /// <summary>
        /// Last verified I5050:10 word. It stays 0 until the first notification, so SetSwitchState
        /// reads its bits as clear when only I5050:110 has arrived.
        /// </summary>
        private uint parameterValue0x5050Sub10;
        /// <summary>
        /// Last verified I5050:110 word, read by SetSwitchState together with the I5050:10 word.
        /// </summary>
        private uint parameterValue0x5050Sub110;

        #endregion private fields

        #region public methods

        public FrictionCompensation()
        {
            // Link label tags are still empty after this, so clicks do nothing until Initialize
            // sets them.
            InitializeComponent();
        }

        #region Initialization

        /// <summary>
        /// Initializes the parameter dialog and its navigation links
        /// </summary>
        public override void Initialize(IDevice device,
            IParameterDialogDescription description,
            IParameterDialogContainer container)
        {
            // The base setup runs before the link labels get their text and navigation targets.
            base.Initialize(device, description, container);
            linkLabelFrictionCurve.Text = Defines.GetDisplayName("PdIdWinderTensionFrictionCurve");
            // Text and Tag use the same key, so the shown name matches the page that a click
            // opens.
            linkLabelFrictionCurve.Tag = "PdIdWinderTensionFrictionCurve";
            linkLabelFrictionIdent.Text = Defines.GetDisplayName("PdIdWinderTensionFrictionIdentification");
            linkLabelFrictionIdent.Tag = "PdIdWinderTensionFrictionIdentification";
        }

        #endregion Initialization

        #endregion public methods

        #region private methods

        #region PSTL

        /// <summary>
        /// Both link labels use this handler. A sender that is not a LinkLabel, or a label with no
        /// Tag, is ignored without any error.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // if sender is null
            if (sender == null)
            {
                return;
            }

            // if the sender is not a link label
            var linkLabel = sender as LinkLabel;
            if (linkLabel == null)
            {
                return;
            }

            // if the tag is null
            if (linkLabel.Tag == null)
            {
                return;
            }

            // navigate to the target page
            ParameterDialogContainer.NavigateTo(linkLabel.Tag.ToString());
        }

        /// <summary>
        /// Works like the link label handler, but takes the target page id from the Tag of a
        /// ParameterControl sender.
        /// </summary>
        private void parameterControl_LinkClicked(object sender, EventArgs e)
        {
            // if sender is null
            if (sender == null)
            {
                return;
            }

            // if the sender is not a parameter control
            var control = sender as ParameterControl;
            if (control == null)
            {
                return;
            }

            // if the tag is null
            if (control.Tag == null)
            {
                return;
            }

            // navigate to the target page
            ParameterDialogContainer.NavigateTo(control.Tag.ToString());
        }

        #endregion PSTL

        #region Notification

        /// <summary>
        /// Maps I5052:34 onto pictureBox3: 0 shows the Lb switch image and 1 shows the La image.
        /// Any other value leaves the current image as it is.
        /// </summary>
        private void parameterValueComponent0x5052Sub34_ParameterResultNotified(object sender,
            ParameterResultEventArgs e)
        {
            // if the result is null
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                // Any missing link in the result chain ends the handler, so the image is never
                // cleared.
                return;
            }

            // if there is an error
            if (e.ParameterResult.HasError)
            {
                return;
            }

            // if the value is not verified yet
            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                // Unverified values are skipped, so the image only reflects a confirmed device
                // value.
                return;
            }

            // convert the value to UInt32
            uint value = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);

            if (value == 0)
            {
                pictureBox3.Image = Resource.Signal_flow_switch_Lb_70x55;
            }
            else if (value == 1)
            {
                pictureBox3.Image = Resource.Signal_flow_switch_La_70x55;
            }
        }

        /// <summary>
        /// Both I5050 words feed the same images, so each update must redraw using the other word's
        /// cached value too.
        /// </summary>
        private void parameterValueComponent0x5050Sub10_ParameterResultNotified(object sender,
            ParameterResultEventArgs e)
        {
            // if the result is null
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            // if there is an error
            if (e.ParameterResult.HasError)
            {
                return;
            }

            // if the value is not verified yet
            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }

            // convert the value to UInt32
            uint value = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);

            parameterValue0x5050Sub10 = value;
            // The field must be stored before this call, because SetSwitchState reads only the
            // fields.
            SetSwitchState();
        }

        private void parameterValueComponent0x5050Sub110_ParameterResultNotified(object sender,
            ParameterResultEventArgs e)
        {
            // if the result is null
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            // if there is an error
            if (e.ParameterResult.HasError)
            {
                return;
            }

            // if the value is not verified yet
            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }

            // convert the value to UInt32
            uint value = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);

            parameterValue0x5050Sub110 = value;
            // Updates the cached I5050:110 word and redraws both switch images, the same way as
            // the I5050:10 handler.
            SetSwitchState();
        }

        #endregion Notification

        /// <summary>
        /// Sets pictureBox4 and pictureBox2 from the stored status words. The bit positions match the LED controls
        /// for I5050:10 bits 25 and 27 and I5050:110 bit 17.
        /// </summary>
        private void SetSwitchState()
        {
            // BitConverter gives the four bytes in machine byte order, which is little-endian on
            // usual platforms, so BitArray index n is bit n of the word. For example, 0x02000000
            // sets index 25.
            var bitArray0X2000_0031 = new BitArray(BitConverter.GetBytes(parameterValue0x5050Sub10));
            var bitArray0X2000_0713 = new BitArray(BitConverter.GetBytes(parameterValue0x5050Sub110));
            bool bit0X2000_0720 = bitArray0X2000_0031.Get(27);
            bool bit0X2000_0721 = bitArray0X2000_0031.Get(25);
            // This is bit 17 of I5050:110, the same bit that ledControl0x5050Sub110Bit17 shows.
            bool bit0X2000_0723 = bitArray0X2000_0713.Get(17);

            // Bit 25 of I5050:10 set gives the Lb image. Clear gives La, which matches the
            // designer default for pictureBox4.
            if (bit0X2000_0721 == true)
            {
                pictureBox4.Image = Resource.Signal_flow_switch_Lb_70x55;
            }
            else
            {
                pictureBox4.Image = Resource.Signal_flow_switch_La_70x55;
            }

            // This is an OR of two status bits. For example, I5050:10 = 0x08000000 sets bit 27 and
            // shows La even when I5050:110 is 0. Only when both bits are clear does pictureBox2
            // stay Lb.
            if (bit0X2000_0720 == true || bit0X2000_0723 == true)
            {
                pictureBox2.Image = Resource.Signal_flow_switch_La_70x55;
            }
            else
            {
                pictureBox2.Image = Resource.Signal_flow_switch_Lb_70x55;
            }
        }

        #endregion private methods

        #region designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The components container owns the three value components, because they were built
            // with it, so disposing it also releases their notification sources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(FrictionCompensation));
            pictureBox1 = new System.Windows.Forms.PictureBox();
            pictureBox2 = new System.Windows.Forms.PictureBox();
            parameterControl0x5052Sub35 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterControl0x5052Sub120 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterControl0x5052Sub36 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterControl0x5051Sub37 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            ledControl0x5050Sub110Bit17 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            ledControl0x5050Sub10Bit27 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            parameterControl0x5052Sub121 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterControl0x5052sub34 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterControl0x5051sub25 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            linkLabelFrictionCurve = new System.Windows.Forms.LinkLabel();
            parameterValueComponent0x5052Sub34 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(components);
            parameterValueComponent0x5050Sub10 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(components);
            parameterValueComponent0x5050Sub110 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(components);
            pictureBox3 = new System.Windows.Forms.PictureBox();
            linkLabelFrictionIdent = new System.Windows.Forms.LinkLabel();
            ledControl0x5050Sub10bit25 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            pictureBox4 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox4)).BeginInit();
            SuspendLayout();
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Lanrovel.ParameterDialogs.Devicei900.Resource.Friction_compensation_1450x350;
            resources.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Lanrovel.ParameterDialogs.Devicei900.Resource.Signal_flow_switch_Lb_70x55;
            resources.ApplyResources(pictureBox2, "pictureBox2");
            pictureBox2.Name = "pictureBox2";
            pictureBox2.TabStop = false;
            // 
            // parameterControl0x5052Sub35
            // 
            parameterControl0x5052Sub35.LanrovelLayout = 11;
            resources.ApplyResources(parameterControl0x5052Sub35, "parameterControl0x5052Sub35");
            parameterControl0x5052Sub35.Name = "parameterControl0x5052Sub35";
            parameterControl0x5052Sub35.ParameterId = "I5052:35";
            parameterControl0x5052Sub35.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5052Sub120
            // 
            parameterControl0x5052Sub120.LanrovelLayout = 11;
            resources.ApplyResources(parameterControl0x5052Sub120, "parameterControl0x5052Sub120");
            parameterControl0x5052Sub120.Name = "parameterControl0x5052Sub120";
            parameterControl0x5052Sub120.ParameterId = "I5052:120";
            parameterControl0x5052Sub120.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5052Sub36
            // 
            parameterControl0x5052Sub36.LanrovelLayout = 11;
            resources.ApplyResources(parameterControl0x5052Sub36, "parameterControl0x5052Sub36");
            parameterControl0x5052Sub36.Name = "parameterControl0x5052Sub36";
            parameterControl0x5052Sub36.ParameterId = "I5052:36";
            parameterControl0x5052Sub36.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051Sub37
            // 
            parameterControl0x5051Sub37.AllowEdit = false;
            parameterControl0x5051Sub37.LanrovelLayout = 11;
            resources.ApplyResources(parameterControl0x5051Sub37, "parameterControl0x5051Sub37");
            parameterControl0x5051Sub37.Name = "parameterControl0x5051Sub37";
            parameterControl0x5051Sub37.ParameterId = "I5051:37";
            parameterControl0x5051Sub37.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl0x5050Sub110Bit17
            // 
            ledControl0x5050Sub110Bit17.BitExpression = null;
            ledControl0x5050Sub110Bit17.BitIndex = 17;
            resources.ApplyResources(ledControl0x5050Sub110Bit17, "ledControl0x5050Sub110Bit17");
            ledControl0x5050Sub110Bit17.Name = "ledControl0x5050Sub110Bit17";
            ledControl0x5050Sub110Bit17.ParameterId = "I5050:110";
            ledControl0x5050Sub110Bit17.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl0x5050Sub10Bit27
            // 
            ledControl0x5050Sub10Bit27.BitExpression = null;
            ledControl0x5050Sub10Bit27.BitIndex = 27;
            resources.ApplyResources(ledControl0x5050Sub10Bit27, "ledControl0x5050Sub10Bit27");
            ledControl0x5050Sub10Bit27.Name = "ledControl0x5050Sub10Bit27";
            ledControl0x5050Sub10Bit27.ParameterId = "I5050:10";
            ledControl0x5050Sub10Bit27.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5052Sub121
            // 
            parameterControl0x5052Sub121.AllowEdit = false;
            parameterControl0x5052Sub121.LanrovelLayout = 11;
            resources.ApplyResources(parameterControl0x5052Sub121, "parameterControl0x5052Sub121");
            parameterControl0x5052Sub121.Name = "parameterControl0x5052Sub121";
            parameterControl0x5052Sub121.ParameterId = "I5052:121";
            parameterControl0x5052Sub121.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5052sub34
            // 
            parameterControl0x5052sub34.LanrovelLayout = 9;
            resources.ApplyResources(parameterControl0x5052sub34, "parameterControl0x5052sub34");
            parameterControl0x5052sub34.Name = "parameterControl0x5052sub34";
            parameterControl0x5052sub34.ParameterId = "I5052:034";
            parameterControl0x5052sub34.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5051sub25
            // 
            parameterControl0x5051sub25.LanrovelLayout = 11;
            resources.ApplyResources(parameterControl0x5051sub25, "parameterControl0x5051sub25");
            parameterControl0x5051sub25.Name = "parameterControl0x5051sub25";
            parameterControl0x5051sub25.ParameterId = "I5051:25";
            parameterControl0x5051sub25.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabelFrictionCurve
            // 
            resources.ApplyResources(linkLabelFrictionCurve, "linkLabelFrictionCurve");
            linkLabelFrictionCurve.Name = "linkLabelFrictionCurve";
            linkLabelFrictionCurve.TabStop = true;
            this.linkLabelFrictionCurve.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // parameterValueComponent0x5052Sub34
            // 
            this.parameterValueComponent0x5052Sub34.ParameterId = "I5052:34";
            this.parameterValueComponent0x5052Sub34.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x5052Sub34.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x5052Sub34_ParameterResultNotified);
            // 
            // parameterValueComponent0x5050Sub10
            // 
            this.parameterValueComponent0x5050Sub10.ParameterId = "I5050:10";
            this.parameterValueComponent0x5050Sub10.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x5050Sub10.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x5050Sub10_ParameterResultNotified);
            // 
            // parameterValueComponent0x5050Sub110
            // 
            this.parameterValueComponent0x5050Sub110.ParameterId = "I5050:110";
            this.parameterValueComponent0x5050Sub110.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x5050Sub110.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x5050Sub110_ParameterResultNotified);
            // 
            // pictureBox3
            // 
            pictureBox3.Image = Lanrovel.ParameterDialogs.Devicei900.Resource.Signal_flow_switch_Lb_70x55;
            resources.ApplyResources(pictureBox3, "pictureBox3");
            pictureBox3.Name = "pictureBox3";
            pictureBox3.TabStop = false;
            // 
            // linkLabelFrictionIdent
            // 
            resources.ApplyResources(linkLabelFrictionIdent, "linkLabelFrictionIdent");
            linkLabelFrictionIdent.Name = "linkLabelFrictionIdent";
            linkLabelFrictionIdent.TabStop = true;
            this.linkLabelFrictionIdent.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // ledControl0x5050Sub10bit25
            // 
            ledControl0x5050Sub10bit25.BitExpression = null;
            ledControl0x5050Sub10bit25.BitIndex = 25;
            resources.ApplyResources(ledControl0x5050Sub10bit25, "ledControl0x5050Sub10bit25");
            ledControl0x5050Sub10bit25.Name = "ledControl0x5050Sub10bit25";
            ledControl0x5050Sub10bit25.ParameterId = "I5050:10";
            ledControl0x5050Sub10bit25.ParameterMonitor = this.parameterMonitorComponent;
            ledControl0x5050Sub10bit25.TextAlignment = Lanrovel.Gui.ParameterToolbox.Alignment.MiddleLeft;
            // 
            // pictureBox4
            // 
            pictureBox4.Image = Lanrovel.ParameterDialogs.Devicei900.Resource.Signal_flow_switch_La_70x55;
            resources.ApplyResources(pictureBox4, "pictureBox4");
            pictureBox4.Name = "pictureBox4";
            pictureBox4.TabStop = false;
            // 
            // FrictionCompensation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.ledControl0x5050Sub10bit25);
            this.Controls.Add(linkLabelFrictionIdent);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.linkLabelFrictionCurve);
            this.Controls.Add(this.parameterControl0x5051sub25);
            this.Controls.Add(this.parameterControl0x5052sub34);
            this.Controls.Add(this.ledControl0x5050Sub110Bit17);
            this.Controls.Add(this.ledControl0x5050Sub10Bit27);
            this.Controls.Add(this.parameterControl0x5052Sub121);
            this.Controls.Add(this.parameterControl0x5051Sub37);
            this.Controls.Add(this.parameterControl0x5052Sub36);
            this.Controls.Add(this.parameterControl0x5052Sub35);
            this.Controls.Add(this.parameterControl0x5052Sub120);
            this.Controls.Add(pictureBox2);
            this.Controls.Add(pictureBox1);
            this.Name = "FrictionCompensation";
            this.Controls.SetChildIndex(pictureBox1, 0);
            this.Controls.SetChildIndex(pictureBox2, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5052Sub120, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5052Sub35, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5052Sub36, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5051Sub37, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5052Sub121, 0);
            this.Controls.SetChildIndex(this.ledControl0x5050Sub10Bit27, 0);
            this.Controls.SetChildIndex(this.ledControl0x5050Sub110Bit17, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5052sub34, 0);
            this.Controls.SetChildIndex(this.parameterControl0x5051sub25, 0);
            this.Controls.SetChildIndex(this.linkLabelFrictionCurve, 0);
            this.Controls.SetChildIndex(this.pictureBox3, 0);
            this.Controls.SetChildIndex(linkLabelFrictionIdent, 0);
            this.Controls.SetChildIndex(this.ledControl0x5050Sub10bit25, 0);
            this.Controls.SetChildIndex(this.pictureBox4, 0);
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Passed to each ParameterValueComponent constructor so that Dispose can release all three
        /// in one call.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private ParameterControl parameterControl0x5052Sub35;
        private ParameterControl parameterControl0x5052Sub120;
        private ParameterControl parameterControl0x5052Sub36;
        private ParameterControl parameterControl0x5051Sub37;
        private LedControl ledControl0x5050Sub110Bit17;
        private LedControl ledControl0x5050Sub10Bit27;
        private ParameterControl parameterControl0x5052Sub121;
        private ParameterControl parameterControl0x5052sub34;
        private ParameterControl parameterControl0x5051sub25;
        private LinkLabel linkLabelFrictionCurve;
        private ParameterValueComponent parameterValueComponent0x5052Sub34;
        private ParameterValueComponent parameterValueComponent0x5050Sub10;
        private ParameterValueComponent parameterValueComponent0x5050Sub110;
        private PictureBox pictureBox3;
        private LinkLabel linkLabelFrictionIdent;
        private LedControl ledControl0x5050Sub10bit25;
        private PictureBox pictureBox4;
        #endregion
    }
}
