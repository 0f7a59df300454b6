/*
 * Shows a picture of an identified transfer function together with its identified time constants,
 * resonance frequencies, coefficients and two sets of notch filter values, and lets the user write
 * the notch filter values to the device. The constructor formats every value into a label once.
 * Later, the notch filter labels are the only source the button handler reads back: it strips
 * their text down to digits and separators. DeviceDescription and IdentManager must be set before
 * AchsenAuswahl is called or the button is clicked, since both read them. The handler picks
 * parameter addresses and limits by device family, clamps the six values, then writes them through
 * IdentManager.
 */
namespace LoadIdentificationAddIn.GUI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Lanrovel.Model.Device;
    using LoadIdentificationAddIn.Manager;
    using LoadIdentificationAddIn.Tools;

    /// <summary>
    /// Provides formular for the formula.
    /// </summary>
    public class FormelFormDMS : Form
    {
      /// <summary>
      /// Container for the two axis radio buttons. AchsenAuswahl makes it visible for i700 DA
      /// devices; otherwise it keeps the visibility the resources give it.
      /// </summary>
      private System.Windows.Forms.Panel panel1;
      /// <summary>
      /// Checked by default in the designer code and again by AchsenAuswahl. While axis B is
      /// unchecked, the i700 writes use an index offset of zero.
      /// </summary>
      private System.Windows.Forms.RadioButton auswahlAchseA;
      /// <summary>
      /// Only its Checked state is read: in the i700 write branch, checked means an index offset of
      /// 2048.
      /// </summary>
      private System.Windows.Forms.RadioButton auswahlAchseB;
      /// <summary>
      /// The three filter 1 labels hold both the text shown and the values bt_Para1_Click writes,
      /// because the handler parses them back; changing their format changes what gets written.
      /// </summary>
      private System.Windows.Forms.Label lb_Kerbtiefe1;
      private System.Windows.Forms.Label lb_Kerbbreite1;
      private System.Windows.Forms.Label lb_Kerbfrequenz1;
      private System.Windows.Forms.Label label9;
      /// <summary>
      /// Enabled by the constructor only when valid is true, the transfer function is
      /// DMS_und_PT2_mTz and both notch filters have a frequency other than -1. Its Click event
      /// runs bt_Para1_Click.
      /// </summary>
      private System.Windows.Forms.Button bt_Para1;
      /// <summary>
      /// Made visible only when the constructor receives no image.
      /// </summary>
      private System.Windows.Forms.Label lbPictureNotFoundFormel;
      private System.Windows.Forms.Label label7;
      private System.Windows.Forms.Label label8;
      private System.Windows.Forms.Label label5;
      private System.Windows.Forms.Label label6;
      /// <summary>
      /// Each value label that gets shown hides this label, and the end of the constructor shows it
      /// again when valid is false.
      /// </summary>
      private System.Windows.Forms.Label lbNoValidValues;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label1;
      /// <summary>
      /// Displays the formula bitmap passed to the constructor.
      /// </summary>
      private System.Windows.Forms.PictureBox DMS_PictureBox1;
      /// <summary>
      /// Filter 2 counterparts of the filter 1 labels, parsed back the same way by bt_Para1_Click.
      /// </summary>
      private System.Windows.Forms.Label lb_Kerbtiefe2;
      private System.Windows.Forms.Label lb_Kerbbreite2;
      private System.Windows.Forms.Label lb_Kerbfrequenz2;
      private System.Windows.Forms.Label label14;
      private System.Windows.Forms.Label label10;
      private System.Windows.Forms.Label label11;
      private System.Windows.Forms.Label label12;
      private System.Windows.Forms.Label label13;
      /// <summary>
      /// Disposed in Dispose when not null; the InitializeComponent shown never assigns it.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="FormelFormDMS" /> class.
        /// </summary>
        /// <param name="image">Formula in picture format.</param>
        /// <param name="name">Name of the formular.</param>
        /// <param name="valid">Indicator wether or not the formular is valid.</param>
        /// <param name="ue">Transfer function.</param>
        /// <param name="T1">First time constant of transfer function.</param>
        /// <param name="T2">Second time constant of transfer function.</param>
        /// <param name="Th">Time constant of high pass.</param>
        /// <param name="Ttot">Time constant of PT2.</param>
        /// <param name="reso">Resonance.</param>
        /// <param name="koef">Koefficients mass and damper.</param>
        public FormelFormDMS(Bitmap image, string name, bool valid, Constants.Uebertragungsfunktion ue, double T1, double T2, double Th, double Ttot, Resonanzstellen reso, Koeffizienten koef, Kerbfilter kerbfilter1, Kerbfilter kerbfilter2)
        {
            // Reused: these first hold the first set's angular frequencies and are then
            // overwritten with the second set's values. They only feed label text.
            double w1F = 0;
            double w01 = 0;
            
            
            // The six notch filter values are copied before any control exists. A frequency of -1
            // marks a filter with no identified values, and every check below uses only the
            // frequency for that test.
            double kerbfrequenzF1, kerbbreiteF1, kerbtiefeF1, kerbfrequenzF2, kerbbreiteF2, kerbtiefeF2;
            kerbfrequenzF1 = kerbfilter1.Kerbfrequenz;
            kerbbreiteF1 = kerbfilter1.Kerbbreite;
            kerbtiefeF1 = kerbfilter1.Kerbtiefe;
            kerbfrequenzF2 = kerbfilter2.Kerbfrequenz;
            kerbbreiteF2 = kerbfilter2.Kerbbreite;
            kerbtiefeF2 = kerbfilter2.Kerbtiefe;

            // Creates every control, so all label and button access below has to come after this
            // call.
            this.InitializeComponent();

            // Without an image nothing else is set up: only the picture-not-found label is made
            // visible, and every other control keeps its designer state.
            if (image != null)
            {
                // Form.Size is the outer size including border and title bar, so the client area
                // is somewhat smaller than the bitmap.
                this.Size = image.Size;
                this.DMS_PictureBox1.Image = image;
                this.Text = name;

               
                // Only DMS_und_PT2_mTz fills the value labels; any other transfer function falls
                // to default, which hides them.
                switch (ue)
                {
                    case Constants.Uebertragungsfunktion.DMS_und_PT2_mTz:

                        // Frequency and width use one decimal in a field at least three wide, and
                        // depth uses none. For example, a frequency of 50 gives the resource text
                        // followed by 50.0Hz, and a depth of 6 gives the resource text followed by
                        // two spaces and 6dB. The decimal separator follows the current culture.
                        if (kerbfrequenzF1 != -1)
                        {
                            bt_Para1.Enabled = true;
                            string kerbfreqLabel1 = string.Format(LoadIdentificationAddIn.Properties.Resources.Kerbfrequenz + "{0,3:F1}" + "Hz", kerbfrequenzF1);
                            lb_Kerbfrequenz1.Text = kerbfreqLabel1;
                            string kerbbreitLabel1 = string.Format(LoadIdentificationAddIn.Properties.Resources.Kerbbreite + "{0,3:F1}" + "Hz", kerbbreiteF1);
                            lb_Kerbbreite1.Text = kerbbreitLabel1;
                            string kerbtiefeLabel1 = string.Format(LoadIdentificationAddIn.Properties.Resources.Kerbtiefe + "{0,3:F0}" + "dB", kerbtiefeF1);
                            lb_Kerbtiefe1.Text = kerbtiefeLabel1;
                        }
                        else
                        {
                            // With no identified filter 1, the labels show dashes and the button
                            // is disabled. A disabled button raises no Click, so bt_Para1_Click
                            // never tries to parse the dashes.
                            bt_Para1.Enabled = false;
                            lb_Kerbfrequenz1.Text = LoadIdentificationAddIn.Properties.Resources.Kerbfrequenz + "---";
                            lb_Kerbbreite1.Text = LoadIdentificationAddIn.Properties.Resources.Kerbbreite + "---";
                            lb_Kerbtiefe1.Text = LoadIdentificationAddIn.Properties.Resources.Kerbtiefe + "---";
                        }

                        // The button stays enabled only when both filters were identified.
                        if (kerbfrequenzF2 != -1)
                        {
                            bt_Para1.Enabled = (kerbfrequenzF1 != -1);
                            string kerbfreqLabel2 = string.Format(LoadIdentificationAddIn.Properties.Resources.Kerbfrequenz + "{0,3:F1}" + "Hz", kerbfrequenzF2);
                            lb_Kerbfrequenz2.Text = kerbfreqLabel2;
                            string kerbbreitLabel2 = string.Format(LoadIdentificationAddIn.Properties.Resources.Kerbbreite + "{0,3:F1}" + "Hz", kerbbreiteF2);
                            lb_Kerbbreite2.Text = kerbbreitLabel2;
                            string kerbtiefeLabel2 = string.Format(LoadIdentificationAddIn.Properties.Resources.Kerbtiefe + "{0,3:F0}" + "dB", kerbtiefeF2);
                            lb_Kerbtiefe2.Text = kerbtiefeLabel2;
                        }
                        else
                        {
                            bt_Para1.Enabled = false;
                            lb_Kerbfrequenz2.Text = LoadIdentificationAddIn.Properties.Resources.Kerbfrequenz + "---";
                            lb_Kerbbreite2.Text = LoadIdentificationAddIn.Properties.Resources.Kerbbreite + "---";
                            lb_Kerbtiefe2.Text = LoadIdentificationAddIn.Properties.Resources.Kerbtiefe + "---";
                        }

                        // T1
                        if (true == valid)
                        {
                            // The custom format 000e+0 keeps three significant digits as an
                            // integer mantissa with a signed exponent. So 0.0123 is shown as T1 =
                            // 123e-4s, and 1.5 is shown as T1 = 150e-2s.
                            string labelContentT1 = string.Format("T1 = {0:000e+0}s", T1);
                            this.label1.Text = labelContentT1;
                            this.label1.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label1.Visible = false;
                        }

                        // T2
                        if (true == valid)
                        {
                            string labelContentT2 = string.Format("T2 = {0:000e+0}s", T2);
                            this.label2.Text = labelContentT2;
                            this.label2.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label2.Visible = false;
                        }

                        // Ttot
                        if ((0 != Ttot) && (true == valid))
                        {
                            string labelContentTtot = string.Format("Ttot = {0:000e+0}s", Ttot);
                            this.label3.Text = labelContentTtot;
                            this.label3.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label3.Visible = false;
                        }

                        // Th
                        if (true == valid)
                        {
                            string labelContentTh = string.Format("Th = {0:000e+0}s", Th);
                            this.label4.Text = labelContentTh;
                            this.label4.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label4.Visible = false;
                        }

                        // w1F
                        if (true == valid)
                        {
                            // Converts the resonance frequency from Hz to an angular frequency in
                            // 1/s and rounds it to a whole number for display. For example, 50 Hz
                            // gives 2π·50 ≈ 314.16, shown as w1f = 314 1/s. Freq_min1 feeds w1f
                            // and Freq_max1 feeds w01.
                            w1F = (2 * Math.PI) * reso.Freq_min1;
                            string labelContentw1F = string.Format("w1f = {0:0} 1/s", w1F);
                            this.label5.Text = labelContentw1F;
                            this.label5.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label5.Visible = false;
                        }

                        // w01
                        if (true == valid)
                        {
                            w01 = (2 * Math.PI) * reso.Freq_max1;
                            string labelContentw01 = string.Format("w01 = {0:0} 1/s", w01);
                            this.label6.Text = labelContentw01;
                            this.label6.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label6.Visible = false;
                        }

                        // DF
                        if (true == valid)
                        {
                            // Coefficients are shown without a unit, in the same three-digit
                            // exponent format as the time constants.
                            string labelContentDF = string.Format("df1 = {0:000e+0}", koef.DF1);
                            this.label7.Text = labelContentDF;
                            this.label7.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label7.Visible = false;
                        }

                        // D
                        if (true == valid)
                        {
                            string labelContentD = string.Format("d1 = {0:000e+0}", koef.D1);
                            this.label8.Text = labelContentD;
                            this.label8.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label8.Visible = false;
                        }

                        //DMS 2
                        // w2F
                        if (true == valid)
                        {
                            // Second set: Freq_min2, Freq_max2, DF2 and D2 fill label10 to
                            // label13, just as the first set fills label5 to label8.
                            w1F = (2 * Math.PI) * reso.Freq_min2;
                            string labelContentw1F = string.Format("w2f = {0:0} 1/s", w1F);
                            this.label10.Text = labelContentw1F;
                            this.label10.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label10.Visible = false;
                        }

                        // w02
                        if (true == valid)
                        {
                            w01 = (2 * Math.PI) * reso.Freq_max2;
                            string labelContentw01 = string.Format("w02 = {0:0} 1/s", w01);
                            this.label11.Text = labelContentw01;
                            this.label11.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label11.Visible = false;
                        }

                        // DF2
                        if (true == valid)
                        {
                            string labelContentDF = string.Format("df2 = {0:000e+0}", koef.DF2);
                            this.label12.Text = labelContentDF;
                            this.label12.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label12.Visible = false;
                        }

                        // D2
                        if (true == valid)
                        {
                            string labelContentD = string.Format("d2 = {0:000e+0}", koef.D2);
                            this.label13.Text = labelContentD;
                            this.label13.Visible = true;
                            this.lbNoValidValues.Visible = false;
                        }
                        else
                        {
                            this.label13.Visible = false;
                        }

                        break;

                    // Hides the twelve value labels. The notch filter labels, label9, label14 and
                    // the button keep the state the designer code gave them.
                    default:
                        this.label1.Visible = false;
                        this.label2.Visible = false;
                        this.label3.Visible = false;
                        this.label4.Visible = false;
                        this.label5.Visible = false;
                        this.label6.Visible = false;
                        this.label7.Visible = false;
                        this.label8.Visible = false;
                        this.label10.Visible = false;
                        this.label11.Visible = false;
                        this.label12.Visible = false;
                        this.label13.Visible = false;
                        break;
                }

                // Runs for every transfer function once an image exists. An invalid result
                // therefore always shows the warning and disables the button, overriding the notch
                // filter checks above.
                if (false == valid)
                {
                    this.lbNoValidValues.Visible = true;
                    this.bt_Para1.Enabled = false;
                }
            }
            else
            {
                this.lbPictureNotFoundFormel.Visible = true;
            }
        }

        /// <summary>
        /// Gets or sets the description of the device.
        /// </summary>
        /// <value>Description of the device.</value>
        public IDeviceDescription DeviceDescription { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="IdentificationManager" />.
        /// </summary>
        /// <value>The <see cref="IdentificationManager" />.</value>
        public IdentificationManager IdentManager { get; set; }

        /// <summary>
        /// Shows the axis panel with axis A selected, but only when the device passes both the i700
        /// and the i700 DA checks; for any other device nothing changes. It reads
        /// DeviceDescription, so that property must be set first.
        /// </summary>
        public void AchsenAuswahl()
        {
            if (DeviceCheck.Isi700(this.DeviceDescription))
            {
                if (DeviceCheck.Isi700DA(this.DeviceDescription))
                {
                    this.panel1.Visible = true;

                    auswahlAchseA.Visible = true;
                    auswahlAchseA.Enabled = true;
                    auswahlAchseA.Checked = true;

                    auswahlAchseB.Visible = true;
                    auswahlAchseB.Enabled = true;
                    auswahlAchseB.Checked = false;
                }
            }
        }
        /// <summary>
        /// Event method for parameterization.
        /// </summary>
        /// <param name="sender">Sending object.</param>
        /// <param name="e">Event arguments.</param>
        private void bt_Para1_Click(object sender, EventArgs e)
        {
            // Axis offset factor. It stays 0 until the i700 write branch, where a checked axis B
            // makes it 1 and shifts each write index by 2048. The i700 limit reads further down
            // run while it is still 0.
            int aNumber = 0;
            int kf, kB, kD;
            int kf2, kB2, kD2; //Letztes Kerbfilter

            string result = string.Empty;
            for (int i = 0; i < lb_Kerbfrequenz1.Text.Length; i++)
            {
                char c = lb_Kerbfrequenz1.Text[i];
                if ((c >= '0' && c <= '9') || (c == ' ') || (c == '-') || (c == '.') || (c == ','))
                {
                    result += c;
                }
            }
            // Convert.ToInt32 rounds a double to the nearest integer, with ties going to the even
            // value, so 50.5 becomes 50 and 51.5 becomes 52. A value outside the int range throws
            // OverflowException.
            double tempDouble = Convert.ToDouble(result);
            kf = Convert.ToInt32(tempDouble);

            result = string.Empty;
            for (int i = 0; i < lb_Kerbbreite1.Text.Length; i++)
            {
                char c = lb_Kerbbreite1.Text[i];
                if ((c >= '0' && c <= '9') || (c == ' ') || (c == '-') || (c == '.') || (c == ','))
                {
                    result += c;
                }
            }
            tempDouble = Convert.ToDouble(result);
            kB = Convert.ToInt32(tempDouble);

            result = string.Empty;
            for (int i = 0; i < lb_Kerbtiefe1.Text.Length; i++)
            {
                char c = lb_Kerbtiefe1.Text[i];
                if ((c >= '0' && c <= '9') || (c == ' ') || (c == '-') || (c == '.') || (c == ','))
                {
                    result += c;
                }
            }
            tempDouble = Convert.ToDouble(result);
            kD = Convert.ToInt32(tempDouble);

            result = string.Empty;
            for (int i = 0; i < lb_Kerbfrequenz2.Text.Length; i++)
            {
                char c = lb_Kerbfrequenz2.Text[i];
                if ((c >= '0' && c <= '9') || (c == ' ') || (c == '-') || (c == '.') || (c == ','))
                {
                    result += c;
                }
            }
            tempDouble = Convert.ToDouble(result);
            kf2 = Convert.ToInt32(tempDouble);

            result = string.Empty;
            for (int i = 0; i < lb_Kerbbreite2.Text.Length; i++)
            {
                char c = lb_Kerbbreite2.Text[i];
                if ((c >= '0' && c <= '9') || (c == ' ') || (c == '-') || (c == '.') || (c == ','))
                {
                    result += c;
                }
            }
            tempDouble = Convert.ToDouble(result);
            kB2 = Convert.ToInt32(tempDouble);

            result = string.Empty;
            for (int i = 0; i < lb_Kerbtiefe2.Text.Length; i++)
            {
                char c = lb_Kerbtiefe2.Text[i];
                if ((c >= '0' && c <= '9') || (c == ' ') || (c == '-') || (c == '.') || (c == ','))
                {
                    result += c;
                }
            }
            tempDouble = Convert.ToDouble(result);
            kD2 = Convert.ToInt32(tempDouble);

            // Fallback limits apply when the device matches none of the families below, or when a
            // parameter's option is not an ILinearValue. One set of limits is applied to the
            // values of both filters.
            int _highLimitKerbfreqie1, _lowLimitKerbfreqie1, _highLimitKerbbreiteie1;
            int _lowLimitKerbbreiteie1, _highLimitKerbtiefeie1, _lowLimitKerbtiefeie1;
            _highLimitKerbfreqie1 = 1000;
            _lowLimitKerbfreqie1 = 1;
            _highLimitKerbbreiteie1 = 500;
            _lowLimitKerbbreiteie1 = 0;
            _highLimitKerbtiefeie1 = 100;
            _lowLimitKerbtiefeie1 = 0;

            // The families are tested in this order and the first match wins. The write section
            // repeats the same order, so limits and writes come from the matching branch.
            if (DeviceCheck.Is8400TopLine(this.DeviceDescription))
            {
                Lanrovel.Model.Parameter.IParameterResult paramResult;

                // Each read takes the high and low limit of the parameter's linear option and
                // converts them to int. If the option is of another type, the defaults stay for
                // that value. The three reads cover frequency, width and depth, in that order.
                paramResult = this.IdentManager.GetParam(270, 0, false);
                var param = paramResult.Parameter;
                var pvFoldMax = param.Option as Lanrovel.Model.Parameter.ILinearValue;

                if (pvFoldMax != null)
                {
                    var pvFoldMaxHighLimit = pvFoldMax.HighLimit;
                    var pvFoldMaxLowLimit = pvFoldMax.LowLimit;
                    _highLimitKerbfreqie1 = Convert.ToInt32(pvFoldMaxHighLimit.Value);
                    _lowLimitKerbfreqie1 = Convert.ToInt32(pvFoldMaxLowLimit.Value);
                }

                paramResult = this.IdentManager.GetParam(271, 0, false);
                param = paramResult.Parameter;
                pvFoldMax = param.Option as Lanrovel.Model.Parameter.ILinearValue;

                if (pvFoldMax != null)
                {
                    var pvFoldMaxHighLimit = pvFoldMax.HighLimit;
                    var pvFoldMaxLowLimit = pvFoldMax.LowLimit;
                    _highLimitKerbbreiteie1 = Convert.ToInt32(pvFoldMaxHighLimit.Value);
                    _lowLimitKerbbreiteie1 = Convert.ToInt32(pvFoldMaxLowLimit.Value);
                }

                paramResult = this.IdentManager.GetParam(272, 0, false);
                param = paramResult.Parameter;
                pvFoldMax = param.Option as Lanrovel.Model.Parameter.ILinearValue;

                if (pvFoldMax != null)
                {
                    var pvFoldMaxHighLimit = pvFoldMax.HighLimit;
                    var pvFoldMaxLowLimit = pvFoldMax.LowLimit;
                    _highLimitKerbtiefeie1 = Convert.ToInt32(pvFoldMaxHighLimit.Value);
                    _lowLimitKerbtiefeie1 = Convert.ToInt32(pvFoldMaxLowLimit.Value);
                }
            }
            else if (DeviceCheck.Is9400HighLine(this.DeviceDescription))
            {
                Lanrovel.Model.Parameter.IParameterResult paramResult;

                // Reads the same three parameter numbers as the 8400 TopLine branch, with the
                // second argument 1 instead of 0.
                paramResult = this.IdentManager.GetParam(270, 1, false);
                var param = paramResult.Parameter;
                var pvFoldMax = param.Option as Lanrovel.Model.Parameter.ILinearValue;

                if (pvFoldMax != null)
                {
                    var pvFoldMaxHighLimit = pvFoldMax.HighLimit;
                    var pvFoldMaxLowLimit = pvFoldMax.LowLimit;
                    _highLimitKerbfreqie1 = Convert.ToInt32(pvFoldMaxHighLimit.Value);
                    _lowLimitKerbfreqie1 = Convert.ToInt32(pvFoldMaxLowLimit.Value);
                }

                paramResult = this.IdentManager.GetParam(271, 1, false);
                param = paramResult.Parameter;
                pvFoldMax = param.Option as Lanrovel.Model.Parameter.ILinearValue;

                if (pvFoldMax != null)
                {
                    var pvFoldMaxHighLimit = pvFoldMax.HighLimit;
                    var pvFoldMaxLowLimit = pvFoldMax.LowLimit;
                    _highLimitKerbbreiteie1 = Convert.ToInt32(pvFoldMaxHighLimit.Value);
                    _lowLimitKerbbreiteie1 = Convert.ToInt32(pvFoldMaxLowLimit.Value);
                }

                paramResult = this.IdentManager.GetParam(272, 1, false);
                param = paramResult.Parameter;
                pvFoldMax = param.Option as Lanrovel.Model.Parameter.ILinearValue;

                if (pvFoldMax != null)
                {
                    var pvFoldMaxHighLimit = pvFoldMax.HighLimit;
                    var pvFoldMaxLowLimit = pvFoldMax.LowLimit;
                    _highLimitKerbtiefeie1 = Convert.ToInt32(pvFoldMaxHighLimit.Value);
                    _lowLimitKerbtiefeie1 = Convert.ToInt32(pvFoldMaxLowLimit.Value);
                }
            }
            else if (Tools.DeviceCheck.Isi900(DeviceDescription))
            {
                Lanrovel.Model.Parameter.IParameterResult paramResult;
                // Reads all three limits from parameter 10564 at second arguments 1, 2 and 3, with
                // the last argument true.
                paramResult = IdentManager.GetParam(10564, 1, true);
                var param = paramResult.Parameter;
                var pvFoldMax = param.Option as Lanrovel.Model.Parameter.ILinearValue;

                if (pvFoldMax != null)
                {
                    var pvFoldMaxHighLimit = pvFoldMax.HighLimit;
                    var pvFoldMaxLowLimit = pvFoldMax.LowLimit;
                    _highLimitKerbfreqie1 = Convert.ToInt32(pvFoldMaxHighLimit.Value);
                    _lowLimitKerbfreqie1 = Convert.ToInt32(pvFoldMaxLowLimit.Value);
                }

                paramResult = IdentManager.GetParam(10564, 2, true);
                param = paramResult.Parameter;
                pvFoldMax = param.Option as Lanrovel.Model.Parameter.ILinearValue;

                if (pvFoldMax != null)
                {
                    var pvFoldMaxHighLimit = pvFoldMax.HighLimit;
                    var pvFoldMaxLowLimit = pvFoldMax.LowLimit;
                    _highLimitKerbbreiteie1 = Convert.ToInt32(pvFoldMaxHighLimit.Value);
                    _lowLimitKerbbreiteie1 = Convert.ToInt32(pvFoldMaxLowLimit.Value);
                }

                paramResult = IdentManager.GetParam(10564, 3, true);
                param = paramResult.Parameter;
                pvFoldMax = param.Option as Lanrovel.Model.Parameter.ILinearValue;

                if (pvFoldMax != null)
                {
                    var pvFoldMaxHighLimit = pvFoldMax.HighLimit;
                    var pvFoldMaxLowLimit = pvFoldMax.LowLimit;
                    _highLimitKerbtiefeie1 = Convert.ToInt32(pvFoldMaxHighLimit.Value);
                    _lowLimitKerbtiefeie1 = Convert.ToInt32(pvFoldMaxLowLimit.Value);
                }
            }
            else if (DeviceCheck.Isi700(this.DeviceDescription))
            {
                Lanrovel.Model.Parameter.IParameterResult paramResult;
                // Same reads as for i900; aNumber is still 0 here, so the index stays 10564.
                paramResult = IdentManager.GetParam(10564 + (aNumber * 2048), 1, true);
                var param = paramResult.Parameter;
                var pvFoldMax = param.Option as Lanrovel.Model.Parameter.ILinearValue;

                if (pvFoldMax != null)
                {
                    var pvFoldMaxHighLimit = pvFoldMax.HighLimit;
                    var pvFoldMaxLowLimit = pvFoldMax.LowLimit;
                    _highLimitKerbfreqie1 = Convert.ToInt32(pvFoldMaxHighLimit.Value);
                    _lowLimitKerbfreqie1 = Convert.ToInt32(pvFoldMaxLowLimit.Value);
                }

                paramResult = IdentManager.GetParam(10564 + (aNumber * 2048), 2, true);
                param = paramResult.Parameter;
                pvFoldMax = param.Option as Lanrovel.Model.Parameter.ILinearValue;

                if (pvFoldMax != null)
                {
                    var pvFoldMaxHighLimit = pvFoldMax.HighLimit;
                    var pvFoldMaxLowLimit = pvFoldMax.LowLimit;
                    _highLimitKerbbreiteie1 = Convert.ToInt32(pvFoldMaxHighLimit.Value);
                    _lowLimitKerbbreiteie1 = Convert.ToInt32(pvFoldMaxLowLimit.Value);
                }

                paramResult = IdentManager.GetParam(10564 + (aNumber * 2048), 3, true);
                param = paramResult.Parameter;
                pvFoldMax = param.Option as Lanrovel.Model.Parameter.ILinearValue;

                if (pvFoldMax != null)
                {
                    var pvFoldMaxHighLimit = pvFoldMax.HighLimit;
                    var pvFoldMaxLowLimit = pvFoldMax.LowLimit;
                    _highLimitKerbtiefeie1 = Convert.ToInt32(pvFoldMaxHighLimit.Value);
                    _lowLimitKerbtiefeie1 = Convert.ToInt32(pvFoldMaxLowLimit.Value);
                }
            }

            //------------------------------

            if (kf < _lowLimitKerbfreqie1)
                kf = _lowLimitKerbfreqie1;

            // For each value, the low limit is applied first and the high limit second. If a
            // device reports a low limit above its high limit, the high limit wins because it
            // comes last. With the defaults, a frequency of 1500 becomes 1000 and a frequency of 0
            // becomes 1.
            if (kf > _highLimitKerbfreqie1)
                kf = _highLimitKerbfreqie1;

            if (kB < _lowLimitKerbbreiteie1)
                kB = _lowLimitKerbbreiteie1;

            if (kB > _highLimitKerbbreiteie1)
                kB = _highLimitKerbbreiteie1;

            if (kD < _lowLimitKerbtiefeie1)
                kD = _lowLimitKerbtiefeie1;

            if (kD > _highLimitKerbtiefeie1)
                kD = _highLimitKerbtiefeie1;

            // Filter 2 values are clamped against the same limits as filter 1.
            if (kf2 < _lowLimitKerbfreqie1)
                kf2 = _lowLimitKerbfreqie1;

            if (kf2 > _highLimitKerbfreqie1)
                kf2 = _highLimitKerbfreqie1;

            if (kB2 < _lowLimitKerbbreiteie1)
                kB2 = _lowLimitKerbbreiteie1;

            if (kB2 > _highLimitKerbbreiteie1)
                kB2 = _highLimitKerbbreiteie1;

            if (kD2 < _lowLimitKerbtiefeie1)
                kD2 = _lowLimitKerbtiefeie1;

            if (kD2 > _highLimitKerbtiefeie1)
                kD2 = _highLimitKerbtiefeie1;


            //--------------------------------
            if (DeviceCheck.Is8400TopLine(this.DeviceDescription))
            {
                // Writes only the filter 1 values; the parsed and clamped filter 2 values are not
                // sent for this family.
                IdentManager.SetParam(270, 0, false, kf);
                IdentManager.SetParam(271, 0, false, kB);
                IdentManager.SetParam(272, 0, false, kD);
            }
            else if (DeviceCheck.Is9400HighLine(this.DeviceDescription))
            {
                IdentManager.SetParam(270, 1, false, kf);
                IdentManager.SetParam(271, 1, false, kB);
                IdentManager.SetParam(272, 1, false, kD);

                // Filter 2 uses the same three parameter numbers with the second argument 2.
                IdentManager.SetParam(270, 2, false, kf2);
                IdentManager.SetParam(271, 2, false, kB2);
                IdentManager.SetParam(272, 2, false, kD2);
            }
            else if (Tools.DeviceCheck.Isi900(DeviceDescription))
            {
                IdentManager.SetParam(10564, 1, true, kf);
                IdentManager.SetParam(10564, 2, true, kB);
                IdentManager.SetParam(10564, 3, true, kD);

                // Filter 2 takes second arguments 4 to 6 of the same parameter number.
                IdentManager.SetParam(10564, 4, true, kf2);
                IdentManager.SetParam(10564, 5, true, kB2);
                IdentManager.SetParam(10564, 6, true, kD2);
            }
            else if (DeviceCheck.Isi700(this.DeviceDescription))
            {
                // A checked axis B moves all six writes from index 10564 to 12612 (10564 + 2048).
                if(auswahlAchseB.Checked)
                {
                    aNumber = 1;
                }

                IdentManager.SetParam(10564 + (aNumber * 2048), 1, true, kf);
                IdentManager.SetParam(10564 + (aNumber * 2048), 2, true, kB);
                IdentManager.SetParam(10564 + (aNumber * 2048), 3, true, kD);

                IdentManager.SetParam(10564 + (aNumber * 2048), 4, true, kf2);
                IdentManager.SetParam(10564 + (aNumber * 2048), 5, true, kB2);
                IdentManager.SetParam(10564 + (aNumber * 2048), 6, true, kD2);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are disposed only on an explicit Dispose call, not when called from
            // a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // The base call always runs, so the form's own window resources are released in both
            // cases.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormelFormDMS));
            this.panel1 = new System.Windows.Forms.Panel();
            this.auswahlAchseA = new System.Windows.Forms.RadioButton();
            this.auswahlAchseB = new System.Windows.Forms.RadioButton();
            this.lb_Kerbtiefe1 = new System.Windows.Forms.Label();
            this.lb_Kerbbreite1 = new System.Windows.Forms.Label();
            this.lb_Kerbfrequenz1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.bt_Para1 = new System.Windows.Forms.Button();
            this.lbPictureNotFoundFormel = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lbNoValidValues = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.DMS_PictureBox1 = new System.Windows.Forms.PictureBox();
            this.lb_Kerbtiefe2 = new System.Windows.Forms.Label();
            this.lb_Kerbbreite2 = new System.Windows.Forms.Label();
            this.lb_Kerbfrequenz2 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DMS_PictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.auswahlAchseA);
            this.panel1.Controls.Add(this.auswahlAchseB);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // auswahlAchseA
            // 
            resources.ApplyResources(this.auswahlAchseA, "auswahlAchseA");
            this.auswahlAchseA.Checked = true;
            this.auswahlAchseA.Name = "auswahlAchseA";
            this.auswahlAchseA.TabStop = true;
            this.auswahlAchseA.UseVisualStyleBackColor = true;
            // 
            // auswahlAchseB
            // 
            resources.ApplyResources(this.auswahlAchseB, "auswahlAchseB");
            this.auswahlAchseB.Name = "auswahlAchseB";
            this.auswahlAchseB.UseVisualStyleBackColor = true;
            // 
            // lb_Kerbtiefe1
            // 
            resources.ApplyResources(this.lb_Kerbtiefe1, "lb_Kerbtiefe1");
            this.lb_Kerbtiefe1.Name = "lb_Kerbtiefe1";
            // 
            // lb_Kerbbreite1
            // 
            resources.ApplyResources(this.lb_Kerbbreite1, "lb_Kerbbreite1");
            this.lb_Kerbbreite1.Name = "lb_Kerbbreite1";
            // 
            // lb_Kerbfrequenz1
            // 
            resources.ApplyResources(this.lb_Kerbfrequenz1, "lb_Kerbfrequenz1");
            this.lb_Kerbfrequenz1.Name = "lb_Kerbfrequenz1";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // bt_Para1
            // 
            resources.ApplyResources(this.bt_Para1, "bt_Para1");
            this.bt_Para1.Name = "bt_Para1";
            this.bt_Para1.UseVisualStyleBackColor = true;
            this.bt_Para1.Click += new System.EventHandler(this.bt_Para1_Click);
            // 
            // lbPictureNotFoundFormel
            // 
            resources.ApplyResources(this.lbPictureNotFoundFormel, "lbPictureNotFoundFormel");
            this.lbPictureNotFoundFormel.Name = "lbPictureNotFoundFormel";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // lbNoValidValues
            // 
            resources.ApplyResources(this.lbNoValidValues, "lbNoValidValues");
            this.lbNoValidValues.ForeColor = System.Drawing.Color.Red;
            this.lbNoValidValues.Name = "lbNoValidValues";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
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
            // DMS_PictureBox1
            // 
            resources.ApplyResources(this.DMS_PictureBox1, "DMS_PictureBox1");
            this.DMS_PictureBox1.Name = "DMS_PictureBox1";
            this.DMS_PictureBox1.TabStop = false;
            // 
            // lb_Kerbtiefe2
            // 
            resources.ApplyResources(this.lb_Kerbtiefe2, "lb_Kerbtiefe2");
            this.lb_Kerbtiefe2.Name = "lb_Kerbtiefe2";
            // 
            // lb_Kerbbreite2
            // 
            resources.ApplyResources(this.lb_Kerbbreite2, "lb_Kerbbreite2");
            this.lb_Kerbbreite2.Name = "lb_Kerbbreite2";
            // 
            // lb_Kerbfrequenz2
            // 
            resources.ApplyResources(this.lb_Kerbfrequenz2, "lb_Kerbfrequenz2");
            this.lb_Kerbfrequenz2.Name = "lb_Kerbfrequenz2";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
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
            // FormelFormDMS
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.lb_Kerbtiefe2);
            this.Controls.Add(this.lb_Kerbbreite2);
            this.Controls.Add(this.lb_Kerbfrequenz2);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lb_Kerbtiefe1);
            this.Controls.Add(this.lb_Kerbbreite1);
            this.Controls.Add(this.lb_Kerbfrequenz1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.bt_Para1);
            this.Controls.Add(this.lbPictureNotFoundFormel);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lbNoValidValues);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.DMS_PictureBox1);
            this.Name = "FormelFormDMS";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DMS_PictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
      }
}
