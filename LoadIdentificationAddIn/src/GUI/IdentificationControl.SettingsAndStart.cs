using System;
using System.Windows.Forms;
using System.Threading;

using Lanrovel.Services.Parameter;
using Lanrovel.Services.Device;

using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.AddInManagement;

using Lanrovel.Engineering;


using Err = LoadIdentificationAddIn.Exceptions;
using LoadIdentificationAddIn.ContainerClasses;
using LoadIdentificationAddIn.Manager;
using LoadIdentificationAddIn.Tools;

namespace LoadIdentificationAddIn.GUI
{
    /// <summary>
    /// The control that will be shown when the user clicks the add-in's button
    /// in the Toolbox
    /// </summary>
    public partial class IdentificationControl : UserControl, IAddInControl
    {
        /// <summary>
        /// --- Methods ---
        /// Fragt den Istgeschwindigkeitswert ab
        /// </summary>
        /// <returns>Spezifische Geschwindigkeit eines bestimmten Gerätes; aktualisierter Wert wird zur Berechnung benutzt</returns>
        private float GetActualTnSpeed()
        {
            Tracer.EnterMethod();
            float speed = 0.0f;

            // get Device description
            IDescriptionManager descriptionManager = SystemManager.GetService<IDescriptionManager>();
            // This also refreshes the DeviceDescription field as a side effect. Later code, such
            // as the i700/i900 branch in GetLoadIdentificationParameters, relies on the value set
            // here.
            this.DeviceDescription = descriptionManager.GetDescription(this.Device);

            try
            {
                #region 84v
                if (DeviceCheck.Is8400TopLine(DeviceDescription))
                {
                    IParameterResult pr = IdentManager.GetParam(71, 2); // 71/2 PID_SpeedActual
                    speed = Convert.ToSingle(pr.ParameterValue.Value);
                }
                #endregion
                #region 94v
                else if (DeviceCheck.Is9400HighLine(DeviceDescription))
                {
                    IParameterResult pr = IdentManager.GetParam(71, 0); // 71/0 PID_SpeedActual
                    speed = Convert.ToSingle(pr.ParameterValue.Value);
                }
                #endregion
                #region i700
                else if (DeviceCheck.Isi700(DeviceDescription))
                {
                    int axis = 0; // is set to Axis A
                    if (this.auswahlAchseB.Checked) { axis = 1; } // set to Axis B, if Radiobutton is checked

                    //10496 (0x2900) (Get_Speed_Actual1_+_Axis_A/B)
                    IParameterResult pr = IdentManager.GetParam(10496 + (axis * 0x800), 2, true);
                    speed = Convert.ToSingle(pr.ParameterValue.Value);
                }
                #endregion
                #region i900
                else if (DeviceCheck.Isi900(DeviceDescription))
                {
                    //10496 (0x2900) (Get_Speed_Actual1_+_Axis_A/B)
                    IParameterResult pr = IdentManager.GetParam(10496, 2, true); // Only read value from AxisA
                    speed = Convert.ToSingle(pr.ParameterValue.Value);
                }
                #endregion
                else
                {
                    // -1 is returned for an unsupported device and for a failed parameter read, so
                    // callers cannot tell the two cases apart by the value.
                    speed = -1.0f;
                }

                return speed;
            }
            catch (Err.ParamReadException ex)
            {
                // Only ParamReadException is caught. Any other exception, for example from
                // Convert.ToSingle, propagates to the caller.
                Tracer.Exception(ex);
                speed = -1.0f;
                return speed;
            }
            finally
            {
                Tracer.LeaveMethod(speed);
            }
        }

        // fragt den berechneten Geschwindigkeitswert ab
        private float GetCalculatedVpSpeed()
        {
            Tracer.EnterMethod();
            float speed = 0.0f;

            // get Device description
            IDescriptionManager descriptionManager = SystemManager.GetService<IDescriptionManager>();
            this.DeviceDescription = descriptionManager.GetDescription(this.Device);

            try
            {
                #region 84v
                if (DeviceCheck.Is8400TopLine(DeviceDescription))
                {
                    float tmp = this.Results8400.GetCalculatedVp();
                    speed = tmp;
                }
                #endregion
                #region 94v
                else if (DeviceCheck.Is9400HighLine(DeviceDescription))
                {
                    float tmp = this.Results9400.GetCalculatedVp();
                    speed = tmp;
                }
                #endregion
                #region i700
                else if (DeviceCheck.Isi700(DeviceDescription))
                {
#if MISSING_DEVICES
                    float tmp = this.Resultsi700.GetCalculatedVp();
                    speed = tmp;
#endif
                }
                #endregion
                #region i900
                else if (DeviceCheck.Isi900(DeviceDescription))
                {
#if MISSING_DEVICES
                    float tmp = this.Resultsi900.GetCalculatedVp();
                    speed = tmp;
#endif
                }
                #endregion
                else
                {
                    // -1 marks an unsupported device here, as it does in GetActualTnSpeed.
                    speed = -1.0f;
                }

                return speed;
            }
            catch (Err.ParamReadException ex)
            {
                Tracer.Exception(ex);
                speed = -1.0f;
                return speed;
            }
            finally
            {
                Tracer.LeaveMethod(speed);
            }
        }

        // fragt den berechneten Geschwindigkeitswert ab
        private float GetCalculatedTnSpeed()
        {
            Tracer.EnterMethod();
            float speed = 0.0f;

            // get Device description
            IDescriptionManager descriptionManager = SystemManager.GetService<IDescriptionManager>();
            this.DeviceDescription = descriptionManager.GetDescription(this.Device);

            try
            {
                #region 84v
                if (DeviceCheck.Is8400TopLine(DeviceDescription))
                {
                    float tmp = this.Results8400.GetCalculatedTn();
                    speed = tmp;
                }
                #endregion
                #region 94v
                else if (DeviceCheck.Is9400HighLine(DeviceDescription))
                {
                    float tmp = this.Results9400.GetCalculatedTn();
                    speed = tmp;
                }
                #endregion
                #region i700
                else if (DeviceCheck.Isi700(DeviceDescription))
                {
#if MISSING_DEVICES
                    float tmp = this.Resultsi700.GetCalculatedTn();
                    speed = tmp;
#endif
                }
                #endregion
                #region i900
                else if (DeviceCheck.Isi900(DeviceDescription))
                {
#if MISSING_DEVICES
                    float tmp = this.Resultsi900.GetCalculatedTn();
                    speed = tmp;
#endif
                }
                #endregion
                else
                {
                    speed = -1.0f;
                }

                return speed;
            }
            catch (Err.ParamReadException ex)
            {
                Tracer.Exception(ex);
                speed = -1.0f;
                return speed;
            }
            finally
            {
                Tracer.LeaveMethod(speed);
            }
        }

        // Methode zur Abfrage der Sollwertquelle (Meldung bei 8400er bei falscher Auswahl)
        private bool Check_PRBS()
        {
            Tracer.EnterMethod();
            int PRBS_SollwertQuelle;
            bool result = true;

            // get Device description
            IDescriptionManager descriptionManager = SystemManager.GetService<IDescriptionManager>();
            this.DeviceDescription = descriptionManager.GetDescription(this.Device);

            if (DeviceCheck.Is8400TopLine(DeviceDescription))
            {
                // Für den PRBS müssen die Sollwertquelle und der Sollwertkanal auch richtig gesetzt werden
                // Auf der 84er müssen dafür {6/0} 1 oder 2 eingestellt werden (Pfad unter Signalflow_2/Ausgriffe)
                IParameterResult pr = IdentManager.GetParam(6, 0);

                PRBS_SollwertQuelle = Convert.ToInt32(pr.ParameterValue.Value);

                // Only setpoint source 1 or 2 is accepted. Any other value shows the control
                // warning and returns false.
                if ((PRBS_SollwertQuelle != 1) && (PRBS_SollwertQuelle != 2))
                {
                    ShowCtrlWarning();
                    result = false;
                }
            }
            else if (DeviceCheck.Is9400HighLine(DeviceDescription))
            {
                IParameterResult pr = IdentManager.GetParam(6, 0);

                PRBS_SollwertQuelle = Convert.ToInt32(pr.ParameterValue.Value);

                if ((PRBS_SollwertQuelle != 1) && (PRBS_SollwertQuelle != 2))
                {
                    ShowCtrlWarning();
                    result = false;
                }
            }
            else if (DeviceCheck.Isi700(DeviceDescription))
            {
                int axis = 0; // is set to Axis A
                if (this.auswahlAchseB.Checked) { axis = 1; } // set to Axis B, if Radiobutton is checked

                //11264 (0x2C00) (Source_Reference_speed_+_Axis_A/B)
                IParameterResult pr = IdentManager.GetParam(11264 + (axis * 0x800), 0, true);

                PRBS_SollwertQuelle = Convert.ToInt32(pr.ParameterValue.Value);

                if ((PRBS_SollwertQuelle != 1) && (PRBS_SollwertQuelle != 2)) // 1: Fieldbus; 2: OP-Interface
                {
                    ShowCtrlWarning();
                    result = false;
                }
            }
            else if (DeviceCheck.Isi900(DeviceDescription))
            {
                //11264 (0x2C00) (Source_Reference_speed_+_Axis_A/B)
                IParameterResult pr = IdentManager.GetParam(11264, 0, true); // Only read value from AxisA

                PRBS_SollwertQuelle = Convert.ToInt32(pr.ParameterValue.Value);

                if ((PRBS_SollwertQuelle != 1) && (PRBS_SollwertQuelle != 2)) // 1: Fieldbus; 2: OP-Interface
                {
                    ShowCtrlWarning();
                    result = false;
                }
            }
            else
            {
                // An unsupported device always fails the setpoint source check and shows the
                // warning.
                ShowCtrlWarning();
                result = false;
            }

            return result;
        }

        /// <summary>
        /// --- Time Line codes ---
        /// Extrahiert den Wert aus string
        /// Beispiel: line = "t = 6.25"; return value 6.25
        /// </summary>
        /// <param name="line">ZedGraph-Format</param>
        /// <returns>Wert im double-Format</returns>
        private double ExtractDoubleValue(string line)
        {
            string valueString = line.Replace(" ", string.Empty);
            double valueInDouble;

            // I need to chop the time value out of zcTimeText.Text "t = x.xx"
            // set the start index to the first character after the "= "
            int startIndex = line.IndexOf("=") + 1;
            int endIndex = line.Length;

            // The text after the first '=' is passed on, spaces included. For example, "t = 6.25"
            // gives " 6.25" and then 6.25. Without an '=', IndexOf returns -1 and the whole line
            // is parsed. Non-numeric text makes Convert throw.
            valueString = line.Substring(startIndex, endIndex - startIndex);

            valueInDouble = Convert.ToDouble(valueString);

            return valueInDouble;
        }
        private int ExtractInt32Value(string line)
        {
            string valueString = line.Replace(" ", string.Empty);
            int valueInInt32;

            // I need to chop the time value out of zcTimeText.Text "t = x.xx"
            // set the start index to the first character after the "= "
            int startIndex = line.IndexOf("=") + 1;
            int endIndex = line.Length;

            valueString = line.Substring(startIndex, endIndex - startIndex);

            // Convert.ToInt32 accepts whole numbers only. Text such as " 6.25" throws a
            // FormatException.
            valueInInt32 = Convert.ToInt32(valueString);

            return valueInInt32;
        }

        // Event rechnete man zum Hauptfenster um
        private void btContinue_Click(object sender, EventArgs e) { this.IdentTabControl.SelectedTab = this.PageMain; }

        // Einstellungstabs bei Customer-Auswahl werden auf default-Settings zurückgesetzt
        private void btSettingsDefault_Click(object sender, EventArgs e)
        {
            // The child controls for the i700 and i900 are reset as well, so all settings tabs
            // return to their defaults together.
            this.SetDefaultSettings();

#if MISSING_DEVICES
            this.Controli700.SetDefaultSettings();
            this.Controli900.SetDefaultSettings();
#endif
        }

        // Spezifische default-Settings werden übergeben
        private void SetDefaultSettings()
        {
            // Index 0 is treated as rpm everywhere else in this control, so the defaults select
            // rpm.
            this.cbUnitInertia.SelectedIndex = 0;
            this.cbUnitCurrent.SelectedIndex = 0;
            this.cbUnitStep.SelectedIndex = 0;

            this.txtPrbsAmplitude.Text = "5";

            this.txtSpeedInertia1.Text = "2000";
            this.txtSpeedInertia2.Text = "10";

            this.txtSpeedCurrent1.Text = "2000";
            this.txtSpeedCurrent2.Text = "10";

            this.txtSpeedStep1.Text = "100";
            this.txtSpeedStep2.Text = "2";
            this.txtToleranceStep.Text = "3";

            Strecke_Dreieck.Text = Properties.Resources.InitialeMotorumdrehungen_333; // angelehnt an automatische Strecken-Berechnung
            Strecke_Trapez.Text = Properties.Resources.InitialeMotorumdrehungen_500; // angelehnt an automatische Strecken-Berechnung
        }

        // Daten holen für Messungen
        private StageParameters GetLoadIdentificationParameters(Stages stagesToExecute)
        {
            StageParameters ldIdentParams;

            // The box holds a percentage and the stage expects a fraction of 0 to 1. For example,
            // "5" gives 0.05.
            float prbsAmplitude = Convert.ToSingle(this.txtPrbsAmplitude.Text) / 100.0f; // Division by 100.0, because of conversion
            // from percentage to range of 0...1

            double speedInertiaCalc = Convert.ToDouble(this.txtSpeedInertia1.Text);
            // Speed boxes are parsed as plain numbers, while time boxes go through ValueParser.
            double timeInertiaCalc = ValueParser.ReturnTimeBoxValue2(this.txtSpeedInertia2.Text);

            double speedCurrentCalc = Convert.ToDouble(this.txtSpeedCurrent1.Text);
            double timeCurrentCalc = ValueParser.ReturnTimeBoxValue2(this.txtSpeedCurrent2.Text);

            // No uint64 boxes, only double boxes
            double speedStep1 = Convert.ToDouble(this.txtSpeedStep1.Text);
            double speedStep2 = Convert.ToDouble(this.txtSpeedStep2.Text);
            int toleranceStep = Convert.ToInt32(this.txtToleranceStep.Text);

            bool inertiaSpeedRpm = true;
            bool currentSpeedRpm = true;
            bool stepSpeedRpm = true;

            float vpActual = GetActualVpSpeed();
            float tnActual = GetActualTnSpeed();
            float vpCalculated = GetCalculatedVpSpeed();
            float tnCalculated = GetCalculatedTnSpeed();

            // These stay 0 on devices other than the i700 and i900.
            float vpActualForPRBS = 0f;
            float tnActualForPRBS = 0f;
            // DeviceDescription was refreshed by the speed getters just above, so this check sees
            // the current device.
            if (DeviceCheck.Isi900(DeviceDescription))
            {
#if MISSING_DEVICES
                vpActualForPRBS = Controli900.GetPrbsAmplitudeDrz();
                tnActualForPRBS = Controli900.GetPrbsAmplitudePos();
#endif
            }
            else if (DeviceCheck.Isi700(DeviceDescription))
            {
#if MISSING_DEVICES
                vpActualForPRBS = Controli700.GetPrbsAmplitudeDrz();
                tnActualForPRBS = Controli700.GetPrbsAmplitudePos();
#endif
            }

            // Combo index 0 means rpm. Any other index sends the speed as non-rpm units.
            if (this.cbUnitInertia.SelectedIndex == 0)
                inertiaSpeedRpm = true;
            else
                inertiaSpeedRpm = false;

            if (cbUnitCurrent.SelectedIndex == 0)
                currentSpeedRpm = true;
            else
                currentSpeedRpm = false;

            if (this.cbUnitStep.SelectedIndex == 0)
                stepSpeedRpm = true;
            else
                stepSpeedRpm = false;

            ldIdentParams = new StageParameters()
            {
                PrbsAmplitude = prbsAmplitude,

                InertiaSpeed = speedInertiaCalc,
                InertiaTime = timeInertiaCalc,

                CurrentSpeed = speedCurrentCalc,
                CurrentTime = timeCurrentCalc,

                StepSpeed = speedStep1,

                InertiaSpeedIsRpm = inertiaSpeedRpm,
                CurrentSpeedIsRpm = currentSpeedRpm,
                StepSpeedIsRpm = stepSpeedRpm,

                StepTolerance = toleranceStep,

                StagesToExecute = stagesToExecute,

                StepVpActual = vpActual,
                StepTnActual = tnActual,

                StepVpCalculated = vpCalculated,
                StepTnCalculated = tnCalculated,

                BrakeTime = speedStep2,

                PrbsAmplitudeDrz = vpActualForPRBS,
                PrbsAmplitudePos = tnActualForPRBS,

            };

            return ldIdentParams;
        }

        /// <summary>
        /// Valid range 0 to 100 percent.
        /// </summary>
        private void txtPrbsAmplitude_TextChanged(object sender, EventArgs e) { PrbsAmplitude_InputIsValid = ValueParser.UpdateValueBox(sender, 0, 100); }
        /// <summary>
        /// Valid range 3 to 20.
        /// </summary>
        private void txtPrbsDuration_TextChanged(object sender, EventArgs e) { PrbsDuration_InputIsValid = ValueParser.UpdateValueBox(sender, 3, 20); }

        // Strecke wird in der MotorUmdrehungseinheit für Trägheitsmessung angezeigt
        private void txtSpeedInertia1_TextChanged(object sender, EventArgs e)
        {
            SpeedInertia1_InputIsValid = ValueParser.UpdateSpeedBox(sender, this.cbUnitInertia, GetRatedRPM(), GetUPSMax());

            #region Horizontale Achsenbeschriftung
            // The label is refreshed only when both the speed box and the time box are valid, so
            // parsing the other box here does not see invalid text.
            if (SpeedInertia1_InputIsValid && SpeedInertia2_InputIsValid)
            {
                string stringValue;

                // Parsing der Werte
                int inertiaSpeedInt32 = ValueParser.ReturnSpeedBoxValue(sender, this.cbUnitInertia, GetRatedRPM(), GetUPSMax());
                float inertiaTimeSingle = ValueParser.ReturnTimeBoxValue(this.txtSpeedInertia2);

                // Distance = speed * time. For example, 2000 rpm * 10 s / 60 = 333.3 motor
                // revolutions, the same as the defaults set in SetDefaultSettings.
                float wegInertia = Convert.ToSingle(inertiaSpeedInt32) * inertiaTimeSingle;

                if (this.cbUnitInertia.SelectedIndex == 0) // RPM selected
                {
                    // Dividing by 60 turns rpm times seconds into revolutions. Other units are
                    // shown without conversion.
                    wegInertia = wegInertia / 60.0f;
                    stringValue = Math.Round(wegInertia, 1).ToString() + " " + Properties.Resources.Motorumdrehungen;
                }
                else
                {
                    stringValue = Math.Round(wegInertia, 1).ToString() + " Units";
                }

                this.Strecke_Dreieck.Text = stringValue; // Text mit aktuellem Wert
            }
            #endregion
        }

        // Strecke wird in der MotorUmdrehungseinheit für Trägheitsmessung angezeigt
        private void txtSpeedInertia2_TextChanged(object sender, EventArgs e)
        {
            SpeedInertia2_InputIsValid = ValueParser.UpdateTimeBox(sender);

            #region Horizontale Achsenbeschriftung
            if (SpeedInertia1_InputIsValid && SpeedInertia2_InputIsValid)
            {
                string stringValue;

                // Parsing der Werte
                float inertiaSpeedSingle = Convert.ToSingle(this.txtSpeedInertia1.Text);
                float inertiaTimeSingle = ValueParser.ReturnTimeBoxValue(sender);

                float wegInertia = inertiaSpeedSingle * inertiaTimeSingle;

                if (this.cbUnitInertia.SelectedIndex == 0) // RPM selected
                {
                    wegInertia = wegInertia / 60.0f;
                    stringValue = Math.Round(wegInertia, 1).ToString() + " " + Properties.Resources.Motorumdrehungen;
                }
                else
                {
                    stringValue = Math.Round(wegInertia, 1).ToString() + " Units";
                }

                this.Strecke_Dreieck.Text = stringValue; // Text mit aktuellem Wert
            }
            #endregion
        }

        // Strecke wird in der MotorUmdrehungseinheit für Stromanalyse angezeigt
        private void txtSpeedCurrent1_TextChanged(object sender, EventArgs e)
        {
            SpeedCurrent1_InputIsValid = ValueParser.UpdateSpeedBox(sender, this.cbUnitCurrent, GetRatedRPM(), GetUPSMax());

            #region Horizontale Achsenbeschriftung
            if (SpeedCurrent1_InputIsValid && SpeedCurrent2_InputIsValid)
            {
                string stringValue;

                // Parsing der Werte
                int currentSpeedInt32 = ValueParser.ReturnSpeedBoxValue(sender, this.cbUnitCurrent, GetRatedRPM(), GetUPSMax());
                // The current-analysis distance adds 5 s to the entered time. For example, 2000
                // rpm * (10 + 5) s / 60 = 500 revolutions.
                float currentTimeSingle = ValueParser.ReturnTimeBoxValue(this.txtSpeedCurrent2) + Convert.ToSingle(5d);

                float wegCurrent = Convert.ToSingle(currentSpeedInt32) * currentTimeSingle;

                if (this.cbUnitCurrent.SelectedIndex == 0) // RPM selected
                {
                    wegCurrent = wegCurrent / 60.0f;
                    stringValue = Math.Round(wegCurrent, 1).ToString() + " " + Properties.Resources.Motorumdrehungen;
                }
                else
                {
                    stringValue = Math.Round(wegCurrent, 1).ToString() + " Units";
                }

                this.Strecke_Trapez.Text = stringValue; // Text mit aktuellem Wert
            }
            #endregion
        }

        // Strecke wird in der MotorUmdrehungseinheit für Stromanalyse angezeigt
        private void txtSpeedCurrent2_TextChanged(object sender, EventArgs e)
        {
            SpeedCurrent2_InputIsValid = ValueParser.UpdateTimeBox(sender);

            #region Horizonatale Achsenbeschriftung
            if (SpeedCurrent1_InputIsValid && SpeedCurrent2_InputIsValid)
            {
                string stringValue;

                // Parsing der Werte
                float currentSpeedSingle = Convert.ToSingle(this.txtSpeedCurrent1.Text);
                // The same 5 s is added here as in the other current-analysis handlers.
                float currentTimeSingle = ValueParser.ReturnTimeBoxValue(sender) + Convert.ToSingle(5d);

                float wegCurrent = currentSpeedSingle * currentTimeSingle;

                if (this.cbUnitCurrent.SelectedIndex == 0) // RPM selected
                {
                    wegCurrent = wegCurrent / 60.0f;
                    stringValue = Math.Round(wegCurrent, 1).ToString() + " " + Properties.Resources.Motorumdrehungen;
                }
                else
                {
                    stringValue = Math.Round(wegCurrent, 1).ToString() + " Units";
                }

                this.Strecke_Trapez.Text = stringValue; // Text with actual value
            }
            #endregion
        }

        private void txtSpeedStep1_TextChanged(object sender, EventArgs e) { SpeedStep1_InputIsValid = ValueParser.UpdateSpeedBox(sender, this.cbUnitStep, GetRatedRPM(), GetUPSMax()); }
        private void txtSpeedStep2_TextChanged_1(object sender, EventArgs e) { SpeedStep2_InputIsValid = ValueParser.UpdateTimeBox(sender); }
        /// <summary>
        /// Valid tolerance range 1 to 100.
        /// </summary>
        private void txtToleranceStep_TextChanged(object sender, EventArgs e) { ToleranceStep_InputIsValid = ValueParser.UpdateValueBox(sender, 1, 100); }

        // Strecke wird in der MotorUmdrehungseinheit für Trägheitsmessung angezeigt
        private void cbUnitInertia_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the unit re-validates the speed box, because its limits depend on the rated
            // rpm or the UPS maximum.
            SpeedInertia1_InputIsValid = ValueParser.UpdateSpeedBox(this.txtSpeedInertia1, this.cbUnitInertia, GetRatedRPM(), GetUPSMax());

            #region Horizontale Achsenbeschriftung
            if (SpeedInertia1_InputIsValid && SpeedInertia2_InputIsValid)
            {
                string stringValue;

                // Parsing der Werte
                float inertiaSpeedSingle = Convert.ToSingle(this.txtSpeedInertia1.Text);
                float inertiaTimeSingle = ValueParser.ReturnTimeBoxValue(this.txtSpeedInertia2);

                float wegInertia = inertiaSpeedSingle * inertiaTimeSingle;

                if (this.cbUnitInertia.SelectedIndex == 0) // RPM selected
                {
                    wegInertia = wegInertia / 60.0f;
                    stringValue = Math.Round(wegInertia, 1).ToString() + " " + Properties.Resources.Motorumdrehungen;
                }
                else
                {
                    stringValue = Math.Round(wegInertia, 1).ToString() + " Units";
                }

                this.Strecke_Dreieck.Text = stringValue; // Text with actual value
            }
            #endregion
        }

        // Strecke wird in der MotorUmdrehungseinheit für Stromanalyse angezeigt
        private void cbUnitCurrent_SelectedIndexChanged(object sender, EventArgs e)
        {
            SpeedCurrent1_InputIsValid = ValueParser.UpdateSpeedBox(this.txtSpeedCurrent1, this.cbUnitCurrent, GetRatedRPM(), GetUPSMax());

            #region Horizontale Achsenbeschriftung
            if (SpeedCurrent1_InputIsValid && SpeedCurrent2_InputIsValid)
            {
                string stringValue;

                // Parsing der Werte
                float currentSpeedSingle = Convert.ToSingle(this.txtSpeedCurrent1.Text);
                float currentTimeSingle = ValueParser.ReturnTimeBoxValue(this.txtSpeedCurrent2) + Convert.ToSingle(5d);

                float wegCurrent = currentSpeedSingle * currentTimeSingle;

                if (this.cbUnitCurrent.SelectedIndex == 0) // RPM selected
                {
                    wegCurrent = wegCurrent / 60.0f;
                    stringValue = Math.Round(wegCurrent, 1).ToString() + " " + Properties.Resources.Motorumdrehungen;
                }
                else
                {
                    stringValue = Math.Round(wegCurrent, 1).ToString() + " Units";
                }

                this.Strecke_Trapez.Text = stringValue; // Text with actual value
            }
            #endregion
        }

        // Strecke wird in der MotorUmdrehungseinheit für Step Response angezeigt
        private void cbUnitStep_SelectedIndexChanged(object sender, EventArgs e) { SpeedStep1_InputIsValid = ValueParser.UpdateSpeedBox(this.txtSpeedStep1, this.cbUnitStep, GetRatedRPM(), GetUPSMax()); }

        // Event rechnete man zur Handgeschwindigkeitseinheit
        private void btManJogPos_Click(object sender, EventArgs e) { this.IdentManager.ManJogStart(true); }
        private void btManJogNeg_Click(object sender, EventArgs e) { this.IdentManager.ManJogStart(false); }

        // Event rechnete man zur Handgeschwindigkeitseinheit
        private void btManJogStop_Click(object sender, EventArgs e)
        {
            // The trackbar and the jog speed are zeroed before stopping, so a later jog start does
            // not pick up the old speed.
            this.trackManJogSpeed.Value = 0;
            this.IdentManager.SetManJogSpeed(0.0f);
            this.IdentManager.ManJogStop();
        }

        // Setzt (z.b. bei 84) die aktuele Position als neue Referenzposition
        private void btManJogSetRef_Click(object sender, EventArgs e) { this.IdentManager.SetRefPos(); }

        // Manuelle Geschwindigkeitssteuerung
        private void trackManJogSpeed_Scroll(object sender, EventArgs e)
        {
            // Scrollbar {-1000 ... +1000} --> abhängig von customerParameters.rpmMax
            // Needs to match to manualDrive UI of i700
            float manJogSpeed = ((sender as TrackBar).Value) / 10.0f;

            // Geschwindigkeitswert übergeben
            this.IdentManager.SetManJogSpeed(manJogSpeed);
        }

        // Methode zum Starten der Identifizierung
        private Stages GetStagesToExecute()
        {
            // Stages is built as a flag set. Each selected option ORs in its bits, and nothing
            // selected leaves None.
            Stages stagesToExecute = Stages.None;

            // Welche Teilmessungen werden ausgeführt werden sollen

            #region Option 1
            if (this.checkDoStage_CurrentController.Checked)
            {
                stagesToExecute |= Stages.CurrentController;
            }
            if (this.checkDoStage_PRBS.Checked)
            {
                if (this.radioBtnDo_PRBS.Checked)
                {
                    stagesToExecute |= Stages.Prbs;
                }
                // Each radio option adds everything the simpler option adds: LowMFE adds Prbs and
                // Prbs_Mfe_Do as well as Prbs_Mfe_LowFreq.
                if (this.radioBtnDo_MFE.Checked)
                {
                    stagesToExecute |= Stages.Prbs;
                    stagesToExecute |= Stages.Prbs_Mfe_Do;
                }
                if (this.radioBtnDo_LowMFE.Checked)
                {
                    stagesToExecute |= Stages.Prbs;
                    stagesToExecute |= Stages.Prbs_Mfe_Do;
                    stagesToExecute |= Stages.Prbs_Mfe_LowFreq;
                }
                // The DC brake flag is added only inside the PRBS stage, whatever excitation type
                // is chosen.
                if (this.checkBox_DC_Brake.Checked)
                {
                    stagesToExecute |= Stages.Prbs_Mfe_DCBrake;
                }
            }
            if (this.checkDoStage_Inertia.Checked)
            {
                stagesToExecute |= Stages.Inertia;
            }
            if (this.checkDoStage_Current.Checked)
            {
                stagesToExecute |= Stages.CurrentAnalysis;
            }
            if (this.checkDoStage_StepResponse.Checked)
            {
                stagesToExecute |= Stages.Step;
                // Old and new step settings together add Step2. New alone adds Step_neu. Old alone
                // leaves only Step.
                if (this.checkStepSettingsOld.Checked && this.checkStepSettingsNew.Checked)
                {
                    stagesToExecute |= Stages.Step2; // "Step" & "Step2"
                }
                else if (!this.checkStepSettingsOld.Checked && this.checkStepSettingsNew.Checked)
                {
                    stagesToExecute |= Stages.Step_neu;
                }
            }
            #endregion

            #region Option 2
            #region Current Ripple
            // The current, speed and position ripple checks share one set of radio buttons, so all
            // the ripple measurements use the same excitation type.
            if (this.checkRA_Current.Checked)
            {
                if (this.radioBtnRa_PRBS.Checked)
                {
                    // Prbs_Mfe_Ra and Prbs_Mfe_LowFreq are shared bits, so setting them again from
                    // another ripple channel has no further effect.
                    stagesToExecute |= Stages.Prbs_Current;
                }
                if (this.radioBtnRa_MFE.Checked)
                {
                    stagesToExecute |= Stages.Prbs_Current;
                    stagesToExecute |= Stages.Prbs_Mfe_Ra;
                }
                if (this.radioBtnRa_LowMFE.Checked)
                {
                    stagesToExecute |= Stages.Prbs_Current;
                    stagesToExecute |= Stages.Prbs_Mfe_Ra;
                    stagesToExecute |= Stages.Prbs_Mfe_LowFreq;
                }
            }
            #endregion
            #region Speed Ripple
            if (this.checkRA_Speed.Checked)
            {
                if (this.radioBtnRa_PRBS.Checked)
                {
                    stagesToExecute |= Stages.Prbs_Speed;
                }
                if (this.radioBtnRa_MFE.Checked)
                {
                    stagesToExecute |= Stages.Prbs_Speed;
                    stagesToExecute |= Stages.Prbs_Mfe_Ra;
                }
                if (this.radioBtnRa_LowMFE.Checked)
                {
                    stagesToExecute |= Stages.Prbs_Speed;
                    stagesToExecute |= Stages.Prbs_Mfe_Ra;
                    stagesToExecute |= Stages.Prbs_Mfe_LowFreq;
                }
            }
            #endregion
            #region Position Ripple
            if (this.checkRA_Position.Checked)
            {
                if (this.radioBtnRa_PRBS.Checked)
                {
                    stagesToExecute |= Stages.Prbs_Position;
                }
                if (this.radioBtnRa_MFE.Checked)
                {
                    stagesToExecute |= Stages.Prbs_Position;
                    stagesToExecute |= Stages.Prbs_Mfe_Ra;
                }
                if (this.radioBtnRa_LowMFE.Checked)
                {
                    stagesToExecute |= Stages.Prbs_Position;
                    stagesToExecute |= Stages.Prbs_Mfe_Ra;
                    stagesToExecute |= Stages.Prbs_Mfe_LowFreq;
                }
            }
            #endregion
            #endregion

            return stagesToExecute;
        }

        // start identification: first pop-up occurs at "Automatische Pruefung nicht aktiv"
        // second pop-up at "Antrieb wird jetzt freigegeben" with 3 seconds delay for "Regelglied freigeben"
        private void btIdentStart_Click(object sender, EventArgs e)
        {
            bool resultCanStart = true;

            // Only one worker may exist at a time. A click while the previous run is still alive
            // is ignored, so no second identification starts in parallel.
            if(this.WorkerThread != null)
            if (this.WorkerThread.IsAlive) { return; } // Worker ist noch aktiv

            // Order of the checks: an active device error first, then an active scope, then the
            // ready-for-run check, then input validity. Only the first failing check shows a
            // message.
            if (this.ErrorActiveCheck())
            {
                MessageBox.Show(Properties.Resources.ZustandWarnung);
            }
            else if (this.OsziActiveCheck())
            {
                MessageBox.Show(Properties.Resources.OsziWirdBenutzt);
            }
            else
            {
                #region Reglerfreigabe!
                // for an 9400 (high line) and 8400 (top line):
                // need to check if device can be enabled in the first place
                // e.g.: RFR (Parameter: 443 Option 9) for 9400 / 8400
                // in 8400 case this can be done through the Device view, but
                // its necessary that this window is broken off from it

                #region Check if Reglerfreigabe is allowed by the "Ready For Run" parameter
                if (DeviceCheck.Is9400HighLine(this.DeviceDescription)) { resultCanStart = this.RFR(); }
                else if (DeviceCheck.Is8400TopLine(this.DeviceDescription)) { resultCanStart = this.RFR(); }
                #endregion

                // These flags are set by the TextChanged and SelectedIndexChanged handlers. A box
                // that has never raised its event keeps whatever value its flag had before.
                bool inputsAreValid =
                    this.PrbsAmplitude_InputIsValid &&
                    this.SpeedInertia1_InputIsValid && this.SpeedInertia2_InputIsValid &&
                    this.SpeedCurrent1_InputIsValid && this.SpeedCurrent2_InputIsValid &&
                    this.ToleranceStep_InputIsValid &&
                    this.SpeedStep1_InputIsValid && this.SpeedStep2_InputIsValid;

                // A refused enable takes priority over invalid inputs. Each case returns without
                // starting a worker.
                if (!resultCanStart)
                {
                    MessageBox.Show(Properties.Resources.FreigabeNichtMoeglich);
                    return;
                }
                else if (!inputsAreValid)
                {
                    MessageBox.Show(Properties.Resources.KonfigurationFehlerhaftWarnung);
                    return;
                }
                else
                {
                    // Bit-Vergleichung (welche Teilmessungen werden ausgeführt werden sollen)
                    Stages stagesToExecute = GetStagesToExecute();

                    // Vor dem Starten der Identifizierung, die folgende Daten werden an Plugin übertragen
                    StageParameters ldIdentParams = GetLoadIdentificationParameters(stagesToExecute);

                    // Starts Worker (Testablauf & Timeline)
                    this.WorkerThread = new Thread(new ParameterizedThreadStart(StartIdentification));
                    this.WorkerThread.Start(ldIdentParams);
                }
                #endregion
            }
        }

        // abfragen, ob Fehler anliegen
        private bool ErrorActiveCheck()
        {
            bool controlError;

            controlError = this.IdentManager.ErrorActive();

            return controlError;
        }

        // abfragen, ob der PC-Oszi aktiv ist
        private bool OsziActiveCheck()
        {
            bool controlError;

            controlError = this.IdentManager.ScopeActive();

            return controlError;
        }

        // bei applizierten Geräten muss die PC-Reglerfreigabe beschalten sein, dann muss {6:3} auf 1 gesetzt werden
        // bei Auslieferungszustand erfolgt nur eine Warnung
        private bool RFR()
        {
            // Bei i700 / i900 wird eine RFR-Warnung =true übergeben (für Überprüfung Bits fehlen)
            if (DeviceCheck.Isi700(this.DeviceDescription) || DeviceCheck.Isi900(this.DeviceDescription))
            {
                // The i700 and i900 always pass this check.
                return true;
            }
            else // bei 94v & 84v
            {
                // The default of 1 is overwritten on both supported device branches. Any other
                // device returns true before the value is used.
                int bit = 1;

                // get "Ready For Run" parameter value
                if (DeviceCheck.Is9400HighLine(this.DeviceDescription))
                { bit = Convert.ToInt32(this.IdentManager.GetParam(443, 9).ParameterValue.Value); }
                else if (DeviceCheck.Is8400TopLine(this.DeviceDescription))
                {
                    bit = Convert.ToInt32(this.IdentManager.GetParam(443, 1).ParameterValue.Value);
                    // Only bit 15 of parameter 443/1 is used here. For a 16-bit value the result
                    // is 0 or 1, for example 0x8000 >> 15 = 1.
                    bit = bit >> 15;
                }
                else { return true; }

                // Device is built but not yet controller enabled: Aktion erforderlich/
                // ask for confirmation
                // 0: Device Built
                // 1: configuration required; do nothing; CAN NOT activate ctrl enable
                if (bit == 0) { return true; }

                // ShowDialog is modal, so Result is read only after the user has closed the
                // dialog.
                Reglerfreigabe reglerfreigabe = new Reglerfreigabe();
                reglerfreigabe.DeviceDescription = this.DeviceDescription;
                reglerfreigabe.IdentManager = this.IdentManager;
                reglerfreigabe.Rfr = bit;
                reglerfreigabe.ShowDialog();
                return reglerfreigabe.Result;
            }
        }

        // Starting process of MotionFyn
        private void StartIdentification(object data)
        {
            #region Disable [AxisA or AxisB]
            // Axis selection applies only to an i700 that also passes Isi700DA. Other devices
            // never call SetAxis here.
            if (DeviceCheck.Isi700(this.DeviceDescription) && DeviceCheck.Isi700DA(this.DeviceDescription))
            {
                // Invoke marshals the call to the UI thread and blocks the worker until it
                // completes. The axis choice is therefore locked before AxisChoice is read and
                // before SetAxis is called.
                this.Invoke(new AxisChoiceOnOffInvoker(this.AxisChoiceOnOff), false);

                bool selectAxisB = AxisChoice();
                if (selectAxisB)
                    IdentManager.SetAxis(Axis.AxisB);
                else
                    IdentManager.SetAxis(Axis.AxisA);
            }
            #endregion
            #region Disable [Petzeit And Anbremszeit]
            // The i700 and i900 both lock the excitation settings for the duration of the run. The
            // matching enable steps below must use the same condition so that nothing stays
            // locked.
            if (DeviceCheck.Isi700(this.DeviceDescription) || DeviceCheck.Isi900(this.DeviceDescription))
            {
                this.Invoke(new ExcitationChoiceOnOffInvoker(this.ExcitationChoiceOnOff), false);
            }
            #endregion

            // This call runs synchronously on the worker thread. The axis and excitation controls
            // stay disabled until it returns, and are re-enabled only after a normal return.
            this.IdentManager.IdentificationStart(data as StageParameters);

            #region Enable [AxisA or AxisB]
            if (DeviceCheck.Isi700(this.DeviceDescription) && DeviceCheck.Isi700DA(this.DeviceDescription))
            {
                this.Invoke(new AxisChoiceOnOffInvoker(this.AxisChoiceOnOff), true);
            }
            #endregion
            #region Enable [Petzeit And Anbremszeit]
            if (DeviceCheck.Isi700(this.DeviceDescription) || DeviceCheck.Isi900(this.DeviceDescription))
            {
                this.Invoke(new ExcitationChoiceOnOffInvoker(this.ExcitationChoiceOnOff), true);
            }
            #endregion
        }

        // Abbrechen des Identifizierungsprozesses: Worker wird abgebrochen
        private void btIdentAbort_Click(object sender, EventArgs e)
        {
            if (this.WorkerThread == null) return; // Worker ist nicht aktiv
            if (!this.WorkerThread.IsAlive) return; // Worker ist nicht aktiv

            // Abort raises a ThreadAbortException in the worker, so the re-enable steps after
            // IdentificationStart in StartIdentification do not run. That is why this handler
            // re-enables the axis and excitation controls itself, straight after the abort.
            this.WorkerThread.Abort();

            #region Enable [AxisA or AxisB]
            if (DeviceCheck.Isi700(this.DeviceDescription) && DeviceCheck.Isi700DA(this.DeviceDescription))
            {
                this.Invoke(new AxisChoiceOnOffInvoker(this.AxisChoiceOnOff), true);
            }
            #endregion
            #region Enable [Petzeit And Anbremszeit]
            if (DeviceCheck.Isi700(this.DeviceDescription) || DeviceCheck.Isi900(this.DeviceDescription))
            {
                this.Invoke(new ExcitationChoiceOnOffInvoker(this.ExcitationChoiceOnOff), true);
            }
            #endregion
        }
    }
}
