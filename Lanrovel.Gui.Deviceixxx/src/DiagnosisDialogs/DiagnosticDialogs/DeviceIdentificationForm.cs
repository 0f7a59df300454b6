/*
 * Shows read-only identification data for one device: product info text, device type name and
 * region, and for some devices a voltage range and rated power. Initialize reads the device
 * description, decides from the encoded type whether Isi550 holds, then binds and starts the
 * shared parameter monitor. The monitor feeds I2000:5, I2002:5 and I2000:1 results into the three
 * result handlers here. The I2000:5 handler sets the region text and can show the voltage/power
 * panel. Rated power and voltage range come from I2002:5 when Isi550 is true and from I2000:1
 * otherwise, and closing the form stops the monitor.
 */
namespace Lanrovel.Gui.Deviceixxx.DiagnosisDialogs.DiagnosticDialogs
{
    using System;
    using System.Globalization;
    using System.Windows.Forms;

    using Lanrovel.Engineering;
    using Lanrovel.Gui.CommonDialogs;
    using Lanrovel.Gui.Common;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.ApplicationLogic;
    using Lanrovel.Services.Device;
    using Strings = Lanrovel.Gui.Deviceixxx.DiagnosisDialogs.Strings;

    public partial class DeviceIdentificationForm : Form
    {
        #region Constructor

        /// <summary>
        /// Both panels start hidden. Initialize and the I2000:5 handler are the only places that
        /// make them visible again, so for a device that matches neither condition they stay
        /// hidden.
        /// </summary>
        public DeviceIdentificationForm()
        {
            this.InitializeComponent();

            this.panelControlUnitPowerUnit.Visible = false;
            panelVoltageRangeRatedPower.Visible = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// False until Initialize finds '1' at index 5 of the encoded type, and Initialize only
        /// ever sets it to true. The result handlers branch on it to pick which parameter supplies
        /// rated power and voltage range.
        /// </summary>
        bool Isi550 { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// This is the only place the monitor is bound to a device and started. Until it is called,
        /// no result handler fires and every value box stays empty.
        /// </summary>
        public void Initialize(IDevice device)
        {
            var lxdDevice = SystemManager.GetService<ILxdDescriptionManager>().GetLxd(device);

            #region RegionVersion

            // The product info text is set once here from the device description. The result
            // handlers later change only this box's colour, never its text.
            textBoxFirmwareName.Text = lxdDevice.Identity.ProductInfoText;

            // The encoded type decides Isi550, and index 5 is its sixth character, so the length
            // check of 6 guards that index. Example: an encoded type whose sixth character is '1'
            // sets Isi550 and shows the control/power unit panel; any other character leaves both
            // unchanged.
            var encodedType = lxdDevice.Identity.LanrovelSoftwareIdentification.EncodedType;

            if (!string.IsNullOrEmpty(encodedType) && encodedType.Length >= 6)
            {
                encodeType6thChar = encodedType[5];
                if (encodeType6thChar == '1')//550x
                {
                    Isi550 = true;
                    panelControlUnitPowerUnit.Visible = true;
                }
            }
            else
            {
                // A null, empty or too-short encoded type stores '\0' and leaves Isi550 false.
                encodeType6thChar = '\0';
            }

            #endregion

            var deviceDisplayInfoProvider = SystemManager.GetService<IDeviceDisplayInfoProvider>();
            // The type label is set only when the service is registered; otherwise it keeps its
            // resource text.
            if (deviceDisplayInfoProvider != null)
            {
                this.parameterDialogLabelType.Text = deviceDisplayInfoProvider.GetDeviceDisplayInfo(device).DeviceProductName;
            }
            //start monitor component
            this.parameterMonitorComponent.Initialize(device);
            // Isi550 is decided above before the monitor starts, so the first notifications
            // already take the right branch in each handler.
            this.parameterMonitorComponent.Start();
        }

        /// <summary>
        /// Stops the monitor started in Initialize, so no more results arrive for a closed form.
        /// </summary>
        private void DeviceIdentificationForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            //stop monitor component
            this.parameterMonitorComponent.Stop();
        }

        /// <summary>
        /// Handles I2000:5 results. On error it marks the region and product info boxes and
        /// returns. Otherwise it colours both boxes by data source, and for non-Isi550 devices it
        /// also colours the voltage range and rated power boxes, whose text comes from the I2000:1
        /// handler.
        /// </summary>
        private void parameterValue_2000_5_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            #region RegionVersion
            if (e.ParameterResult.HasError)
            {
                this.textBoxRegion.Text = "?";
                this.textBoxRegion.BackColor = this.textBoxFirmwareName.BackColor = Colors.ReadError;
                return;
            }

            // Any source other than the device itself gets the offline colour.
            if (e.ParameterResult.DataSource == ParameterValueDataSource.Device)
            {
                this.textBoxRegion.BackColor = this.textBoxFirmwareName.BackColor = Colors.DeviceReadOnlyValue;
            }
            else
            {
                this.textBoxRegion.BackColor = this.textBoxFirmwareName.BackColor = Colors.OfflineReadOnlyValue;
            }
            #endregion

            #region VoltageRange
            // For Isi550 devices these two boxes are coloured by the I2002:5 handler and
            // SetRatedPower instead.
            if (Isi550 == false)
            {
                if (e.ParameterResult.DataSource == ParameterValueDataSource.Device)
                {
                    this.textBoxVoltageRange.BackColor = Colors.DeviceReadOnlyValue;
                    this.textBoxRatedPower.BackColor = Colors.DeviceReadOnlyValue;
                }
                else
                {
                    this.textBoxVoltageRange.BackColor = Colors.OfflineReadOnlyValue;
                    this.textBoxRatedPower.BackColor = Colors.OfflineReadOnlyValue;
                }
            }
            #endregion

            // An unverified value clears the region and rated power text but keeps the colours set
            // above.
            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                this.textBoxRegion.Text = string.Empty;
                this.textBoxRatedPower.Text =  string.Empty;
                return;
            }
            {
                string externalDesign = string.Empty;
                try
                {
                    // Index 6 of the value string decides whether the voltage range and rated
                    // power panel is shown. A non-string value, or one shorter than 7 characters,
                    // throws; the design then stays empty and the panel stays as it was.
                    externalDesign = ((string)e.ParameterResult.ParameterValue.Value)[6].ToString(System.Globalization.CultureInfo.InvariantCulture);
                }

                    catch (Exception ex)
                {

                    externalDesign = "";
                }


                // The check ignores case, so 'a' and 'A' both show the panel; nothing here hides
                // it again.
                if (externalDesign.ToLowerInvariant() == "a")
                {
                    panelVoltageRangeRatedPower.Visible = true;
                }

                char chRegion;
                string regionDesign = string.Empty;

                try
                {
                    var strValue = (string)e.ParameterResult.ParameterValue.Value;
                    // Index 9 is read before index 6. A string of 7 to 9 characters therefore
                    // throws here, leaving regionDesign empty and chRegion a space, which shows
                    // '?'.
                    chRegion = strValue[9];
                    regionDesign = strValue[6].ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (Exception ex)
                {
                    chRegion = ' ';
                }


                // When index 6 is 'c' or 'C', the region text is left as it was. Example: a value
                // with 'B' at index 6 and '0' at index 9 shows Strings.Region_0; 'B' with '7' at
                // index 9 shows '?'.
                if (regionDesign.ToLowerInvariant() != "c")
                {

                    if (chRegion == '0')
                    {
                        this.textBoxRegion.Text = Strings.Region_0;
                    }
                    else if (chRegion == '1')
                    {
                        this.textBoxRegion.Text = Strings.Region_1;
                    }
                    else
                    {
                        this.textBoxRegion.Text = "?";
                    }
                }
            }

        }

        /// <summary>
        /// Handles I2002:5 results, for Isi550 devices only. The same value feeds both rated power,
        /// through SetRatedPower, and voltage range.
        /// </summary>
        private void parameterValue_2002_5_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if(Isi550 == false)
            {
                return;
            }
            #region RatedPower
            //单位功率
            SetRatedPower(e);
            #endregion

            #region RegionVersion

            // SetRatedPower has already marked the rated power box on error; this marks the
            // voltage range box the same way.
            if (e.ParameterResult.HasError)
            {
                this.textBoxVoltageRange.Text = "?";
                this.textBoxVoltageRange.BackColor = Colors.ReadError;
                return;
            }

            if (e.ParameterResult.DataSource == ParameterValueDataSource.Device)
            {
                this.textBoxVoltageRange.BackColor= Colors.DeviceReadOnlyValue;
            }
            else
            {
                this.textBoxVoltageRange.BackColor = Colors.OfflineReadOnlyValue;
            }
            #endregion

            #region VoltageRange

            // An unverified value clears the voltage range text but keeps the data-source colour.
            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                this.textBoxVoltageRange.Text = string.Empty;
                return;
            }

            char chVoltageRange;

            try
            {
                // Index 8 of the value string holds the voltage range code. A non-string value, or
                // a string shorter than 9 characters, falls back to a space, which maps to '-'.
                chVoltageRange = ((string)e.ParameterResult.ParameterValue.Value)[8];
            }
            catch (Exception ex)
            {
                chVoltageRange = ' ';
            }

            string strVoltageRange = string.Empty;

            // Matching is case-sensitive and covers '1', '2', '5' to '9' and 'A' to 'F'; for
            // example 'a', '3' or '4' all display '-'.
            switch (chVoltageRange)
            {
                case '1':
                    strVoltageRange = Strings.VoltageRange_1;
                    break;
                case '2':
                    strVoltageRange = Strings.VoltageRange_2;
                    break;
                case '5':
                    strVoltageRange = Strings.VoltageRange_5;
                    break;
                case '6':
                    strVoltageRange = Strings.VoltageRange_6;
                    break;
                case '7':
                    strVoltageRange = Strings.VoltageRange_7;
                    break;
                case '8':
                    strVoltageRange = Strings.VoltageRange_8;
                    break;
                case '9':
                    strVoltageRange = Strings.VoltageRange_9;
                    break;
                case 'A':
                    strVoltageRange = Strings.VoltageRange_A;
                    break;
                case 'B':
                    strVoltageRange = Strings.VoltageRange_B;
                    break;
                case 'C':
                    strVoltageRange = Strings.VoltageRange_C;
                    break;
                case 'D':
                    strVoltageRange = Strings.VoltageRange_D;
                    break;
                case 'E':
                    strVoltageRange = Strings.VoltageRange_E;
                    break;
                case 'F':
                    strVoltageRange = Strings.VoltageRange_F;
                    break;
                default:
                    strVoltageRange = "-";
                    break;
            }

            this.textBoxVoltageRange.Text = strVoltageRange;

            #endregion
        }

        /// <summary>
        /// Shared by the I2002:5 and I2000:1 handlers, so rated power is read from whichever
        /// parameter the Isi550 flag selects. It also recolours the product info box by data
        /// source.
        /// </summary>
        private void SetRatedPower(ParameterResultEventArgs e)
        {
            // On error it returns before touching the product info box, so that box keeps its
            // previous colour.
            if (e.ParameterResult.HasError)
            {
                this.textBoxRatedPower.Text = "?";
                this.textBoxRatedPower.BackColor = Colors.ReadError;
                return;
            }

            if (e.ParameterResult.DataSource == ParameterValueDataSource.Device)
            {
                this.textBoxRatedPower.BackColor = this.textBoxFirmwareName.BackColor = Colors.DeviceReadOnlyValue;
            }
            else
            {
                this.textBoxRatedPower.BackColor = this.textBoxFirmwareName.BackColor = Colors.OfflineReadOnlyValue;
            }

            // An unverified value clears the text but keeps the colour set above.
            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                this.textBoxRatedPower.Text = string.Empty;
                return;
            }

            char ch6_7;
            char ch8;
            char ch9;

            // Reads the characters at indexes 5, 6 and 7. Any failure, such as a non-string value
            // or one with fewer than 8 characters, sets all three to spaces, which matches no
            // pattern and shows '-'.
            try
            {
                var strRatedCurrent = (string)e.ParameterResult.ParameterValue.Value;

                ch6_7 = strRatedCurrent[5];
                ch8 = strRatedCurrent[6];
                ch9 = strRatedCurrent[7];

            }
            catch (Exception ex)
            {
                ch6_7 = ' ';
                ch8 = ' ';
                ch9 = ' ';
            }
            // Each check compares the three characters as one code and returns on the first match.
            // Example: '2', '3', '0' at indexes 5 to 7 shows Strings.RatedPower_230, while '2',
            // '3', '5' matches nothing and shows '-'.
            if (ch6_7 == '1' && ch8 == '2' && ch9 == '5')
            {
                this.textBoxRatedPower.Text = Strings.RatedPower_125;
                return;
            }
            if (ch6_7 == '1' && ch8 == '3' && ch9 == '7')
            {
                this.textBoxRatedPower.Text = Strings.RatedPower_137;
                return;
            }

            if (ch6_7 == '1' && ch8 == '5' && ch9 == '5')
            {
                this.textBoxRatedPower.Text = Strings.RatedPower_155;
                return;
            }

            if (ch6_7 == '1' && ch8 == '7' && ch9 == '5')
            {
                this.textBoxRatedPower.Text = Strings.RatedPower_175;
                return;
            }


            if (ch6_7 == '2' && ch8 == '1' && ch9 == '1')
            {
                this.textBoxRatedPower.Text = Strings.RatedPower_211;
                return;
            }
            if (ch6_7 == '2' && ch8 == '1' && ch9 == '5')
            {
                this.textBoxRatedPower.Text = Strings.RatedPower_215;
                return;
            }
            if (ch6_7 == '2' && ch8 == '2' && ch9 == '2')
            {
                this.textBoxRatedPower.Text = Strings.RatedPower_222;
                return;
            }
            
            if (ch6_7 == '2' && ch8 == '3' && ch9 == '0')
            {
                this.textBoxRatedPower.Text = Strings.RatedPower_230;
                return;
            }
            if (ch6_7 == '2' && ch8 == '4' && ch9 == '0')
            {
                this.textBoxRatedPower.Text = Strings.RatedPower_240;
                return;
            }
            if (ch6_7 == '2' && ch8 == '5' && ch9 == '5')
            {
                this.textBoxRatedPower.Text = Strings.RatedPower_255;
                return;
            }

            if (ch6_7 == '2' && ch8 == '7' && ch9 == '5')
            {
                this.textBoxRatedPower.Text = Strings.RatedPower_275;
                return;
            }


            if (ch6_7 == '2' && ch8 == '8' && ch9 == '0')
            {
                this.textBoxRatedPower.Text = Strings.RatedPower_280;
                return;
            }
            if (ch6_7 == '3' && ch8 == '1' && ch9 == '1')
            {
                this.textBoxRatedPower.Text = Strings.RatedPower_311;
                return;
            }

            if (ch6_7 == '3' && ch8 == '1' && ch9 == '5')
            {
                this.textBoxRatedPower.Text = Strings.RatedPower_315;
                return;
            }
           
            if (ch6_7 == '3' && ch8 == '1' && ch9 == '6')
            {
                this.textBoxRatedPower.Text = Strings.RatedPower_316;
                return;
            }
            if (ch6_7 == '3' && ch8 == '1' && ch9 == '8')
            {
                this.textBoxRatedPower.Text = Strings.RatedPower_318;
                return;
            }
            if (ch6_7 == '3' && ch8 == '2' && ch9 == '2')
            {
                this.textBoxRatedPower.Text = Strings.RatedPower_322;
                return;
            }
            
            if (ch6_7 == '3' && ch8 == '3' && ch9 == '0')
            {
                this.textBoxRatedPower.Text = Strings.RatedPower_330;
                return;
            }
            if (ch6_7 == '3' && ch8 == '3' && ch9 == '7')
            {
                this.textBoxRatedPower.Text = Strings.RatedPower_337;
                return;
            }

            if (ch6_7 == '3' && ch8 == '4' && ch9 == '5')
            {
                this.textBoxRatedPower.Text = Strings.RatedPower_345;
                return;
            }
           
            if (ch6_7 == '3' && ch8 == '5' && ch9 == '5')
            {
                this.textBoxRatedPower.Text = Strings.RatedPower_355;
                return;
            }
            
            if (ch6_7 == '3' && ch8 == '7' && ch9 == '5')
            {
                this.textBoxRatedPower.Text = Strings.RatedPower_375;
                return;
            }
           
            if (ch6_7 == '3' && ch8 == '9' && ch9 == '0')
            {
                this.textBoxRatedPower.Text = Strings.RatedPower_390;
                return;
            }
            if (ch6_7 == '4' && ch8 == '1' && ch9 == '1')
            {
                this.textBoxRatedPower.Text = Strings.RatedPower_411;
                return;
            }
            // Reached when no listed code matches, including the all-space fallback.
            this.textBoxRatedPower.Text = "-";

        }

        /// <summary>
        /// Handles I2000:1 results, for devices where Isi550 is false only. It does the work the
        /// I2002:5 handler does for Isi550 devices, and for Isi550 devices it does nothing.
        /// </summary>
        private void parameterValueComponent0x2000Sub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if(Isi550 == false)
            {
                SetRatedPower(e);
                #region RegionVersion
                // After SetRatedPower has handled the rated power box, an error also marks the
                // voltage range box and returns.
                if (e.ParameterResult.HasError)
                {
                    this.textBoxVoltageRange.Text = "?";
                    this.textBoxVoltageRange.BackColor = Colors.ReadError;
                    return;
                }

                if (e.ParameterResult.DataSource == ParameterValueDataSource.Device)
                {
                    this.textBoxVoltageRange.BackColor = Colors.DeviceReadOnlyValue;
                }
                else
                {
                    this.textBoxVoltageRange.BackColor = Colors.OfflineReadOnlyValue;
                }
                #endregion

                #region VoltageRange

                if (e.ParameterResult.ParameterValue.IsVerified == false)
                {
                    this.textBoxVoltageRange.Text = string.Empty;
                    return;
                }

                char chVoltageRange;

                try
                {
                    // Uses the same index 8 lookup as the I2002:5 handler, so the same fallback to
                    // a space and '-' applies.
                    chVoltageRange = ((string)e.ParameterResult.ParameterValue.Value)[8];
                }
                catch (Exception ex)
                {
                    chVoltageRange = ' ';
                }

                string strVoltageRange = string.Empty;

                switch (chVoltageRange)
                {
                    case '1':
                        strVoltageRange = Strings.VoltageRange_1;
                        break;
                    case '2':
                        strVoltageRange = Strings.VoltageRange_2;
                        break;
                    case '5':
                        strVoltageRange = Strings.VoltageRange_5;
                        break;
                    case '6':
                        strVoltageRange = Strings.VoltageRange_6;
                        break;
                    case '7':
                        strVoltageRange = Strings.VoltageRange_7;
                        break;
                    case '8':
                        strVoltageRange = Strings.VoltageRange_8;
                        break;
                    case '9':
                        strVoltageRange = Strings.VoltageRange_9;
                        break;
                    case 'A':
                        strVoltageRange = Strings.VoltageRange_A;
                        break;
                    case 'B':
                        strVoltageRange = Strings.VoltageRange_B;
                        break;
                    case 'C':
                        strVoltageRange = Strings.VoltageRange_C;
                        break;
                    case 'D':
                        strVoltageRange = Strings.VoltageRange_D;
                        break;
                    case 'E':
                        strVoltageRange = Strings.VoltageRange_E;
                        break;
                    case 'F':
                        strVoltageRange = Strings.VoltageRange_F;
                        break;
                    // This mapping also accepts 'G', which the I2002:5 handler shows as '-'.
                    case 'G':
                        strVoltageRange = Strings.VoltageRange_G;
                        break;
                    default:
                        strVoltageRange = "-";
                        break;
                }

                this.textBoxVoltageRange.Text = strVoltageRange;

                #endregion
            }
           
        }

        #endregion

        /// <summary>
        /// Set only by Initialize: the sixth character of the encoded type, or '\0' when that
        /// string is null, empty or shorter than six characters.
        /// </summary>
        private char encodeType6thChar;
    }
}
