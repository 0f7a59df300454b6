using LoadIdentificationAddIn.ContainerClasses;
using LoadIdentificationAddIn.Devices;
using LoadIdentificationAddIn.Manager;
using LoadIdentificationAddIn.Properties;
using LoadIdentificationAddIn.Tools;
using Lanrovel.Engineering;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ZedGraph;
using AxisType = ZedGraph.AxisType;
using Color = System.Drawing.Color;
using PictureBox = System.Windows.Forms.PictureBox;

namespace LoadIdentificationAddIn.GUI
{
    public partial class IdentificationControl : UserControl, IAddInControl
    {
        private void OnIdentProgressChanged(object sender, ProgressReportEventArgs e)
        {
            // Progress events can arrive on a worker thread. Invoke runs this handler again on the
            // UI thread and waits for it before touching any control.
            if (this.InvokeRequired)
            {
                OnIdentProgressChangedCallback d = new OnIdentProgressChangedCallback(OnIdentProgressChanged);
                this.Invoke(d, new object[] { sender, e });
            }
            else
            {
                switch (e.ActiveStage)
                {
                    case Stages.None:
                        lblActiveStage.Text = "-";
                        break;
                    case Stages.CurrentController:
                        lblActiveStage.Text = Resources.Identschritt_SO;
                        pBarStage.Value = e.StageCompletion;
                        if (e.StageCompletion == 100)
                        {
                            pbDoneCurrentController.BackColor = Color.LightGreen;
                            // Each axis has its own done flags. The choice between them follows
                            // the axis B option at the time of the update, so changing the axis
                            // during a run moves later flags to the other axis.
                            if (auswahlAchseB.Checked) merkerDoneCCB = true; else merkerDoneCCA = true;
                        }
                        break;

                    case Stages.Prbs:
                        lblActiveStage.Text = Resources.Identschritt_DO;
                        pBarStage.Value = e.StageCompletion;
                        if (e.StageCompletion == 100)
                        {
                            pbDonePrbs.BackColor = Color.LightGreen;
                            if (auswahlAchseB.Checked) merkerDonePrbsB = true; else merkerDonePrbsA = true;
                        }
                        break;
                    case Stages.Inertia:
                        lblActiveStage.Text = Resources.Identschritt_RK;
                        pBarStage.Value = e.StageCompletion;
                        if (e.StageCompletion == 100)
                        {
                            pbDoneInertia.BackColor = Color.LightGreen;
                            if (auswahlAchseB.Checked) merkerDoneInertiaB = true; else merkerDoneInertiaA = true;
                        }
                        break;
                    case Stages.CurrentAnalysis:
                        lblActiveStage.Text = Resources.Identschritt_SA;
                        pBarStage.Value = e.StageCompletion;
                        if (e.StageCompletion == 100)
                        {
                            pbDoneCurrent.BackColor = Color.LightGreen;
                            if (auswahlAchseB.Checked) merkerDoneCurrentB = true; else merkerDoneCurrentA = true;
                        }
                        break;
                    case Stages.Step:
                        lblActiveStage.Text = Resources.Identschritt_SP;
                        pBarStage.Value = e.StageCompletion;
                        // The step stage counts as half done at 50 percent, when the first step is
                        // finished. From then on every update keeps marking it done, not only the
                        // first one.
                        if (e.StageCompletion >= 50)
                        {
                            pbDoneStepOld.BackColor = Color.LightGreen;
                            if (auswahlAchseB.Checked) merkerDoneStepOldB = true; else merkerDoneStepOldA = true;
                        }
                        // The second step is marked done only if its setting box is enabled. That
                        // box is enabled once results from the Prbs or CurrentController stages
                        // have been shown.
                        if (e.StageCompletion == 100)
                        {
                            if (checkStepSettingsNew.Enabled == true)
                            {
                                pbDoneStepNew.BackColor = Color.LightGreen;
                                if (auswahlAchseB.Checked) merkerDoneStepNewB = true; else merkerDoneStepNewA = true;
                            }
                        }
                        break;
                    case Stages.ProcessResults:
                        lblActiveStage.Text = Resources.ErgebnisseBestimmen;
                        pBarStage.Value = e.StageCompletion;
                        break;

                    // >>>Bodeplot

                    case Stages.Prbs_Current:
                        lblActiveStage.Text = Resources.Bodeplot_StromRK;
                        pBarStage.Value = e.StageCompletion;
                        if (e.StageCompletion == 100)
                        {
                            pbDonePrbs_Current.BackColor = Color.LightGreen;
                            if (auswahlAchseB.Checked) merkerDonePrbs_CurrentB = true; else merkerDonePrbs_CurrentA = true;
                        }
                        break;
                    case Stages.Prbs_Speed:
                        lblActiveStage.Text = Resources.Bodeplot_DrehzahlRK;
                        pBarStage.Value = e.StageCompletion;
                        if (e.StageCompletion == 100)
                        {
                            pbDonePrbs_Speed.BackColor = Color.LightGreen;
                            if (auswahlAchseB.Checked) merkerDonePrbs_SpeedB = true; else merkerDonePrbs_SpeedA = true;
                        }
                        break;
                    case Stages.Prbs_Position:
                        lblActiveStage.Text = Resources.Bodeplot_PositionRK;
                        pBarStage.Value = e.StageCompletion;
                        if (e.StageCompletion == 100)
                        {
                            pbDonePrbs_Position.BackColor = Color.LightGreen;
                            if (auswahlAchseB.Checked) merkerDonePrbs_PositionB = true; else merkerDonePrbs_PositionA = true;
                        }
                        break;

                        // <<<Bodeplot
                }
            }
        }

        private void OnIdentFinished(object sender, FinishedEventArgs e)
        {
            // Same marshalling as for progress. Results are drawn and shown only on the UI thread.
            if (this.InvokeRequired)
            {
                OnIdentFinishedCallback d = new OnIdentFinishedCallback(OnIdentFinished);
                this.Invoke(d, new object[] { sender, e });
            }
            else
            {
                // Kept so the last run's results are still there after this handler returns.
                LatestResults = e.ResultData;

                // Charts are drawn first and the result panels are filled after, so any auto-save
                // happens before the result labels change.
                DrawCharts(LatestResults);

                ShowResults(LatestResults);
            }
        }

        /// <summary>
        /// Draws one chart group for each stage flag set in ExecutedStages. Groups whose flag is
        /// not set keep what they showed before.
        /// </summary>
        private void DrawCharts(AnalysisResult data)
        {
            // >>>Bodeplot
            // Bodeplot
            if ((data.ExecutedStages & Stages.Prbs) == Stages.Prbs || (data.ExecutedStages & Stages.Prbs_Current) == Stages.Prbs_Current || (data.ExecutedStages & Stages.Prbs_Speed) == Stages.Prbs_Speed || (data.ExecutedStages & Stages.Prbs_Position) == Stages.Prbs_Position)
            {
                if ((data.ExecutedStages & Stages.Prbs) == Stages.Prbs)
                {
                    DrawBodeChart(data.PrbsData);
                    // Bode-Drehzahl-Plot initialisieren und mit Daten befüllen
                    MasterPane mpbodedrz = chartBodeDrz.MasterPane;
                    // Both panes of the speed Bode chart are emptied and the counter is reset, so
                    // each run shows only its own passes.
                    mpbodedrz[0].CurveList.Clear();
                    mpbodedrz[1].CurveList.Clear();
                    CurvesBodeDrzCounter = 0;
                    // One speed curve for each pass. The time and value arrays must hold the same
                    // number of passes.
                    for (int j = 0; j < data.PrbsData.ScopeDataValue.Passes.Length; j++)
                    {
                        DrawBodeDrzChart(data.PrbsData.ScopeDataTime.Passes[j].TorqueSetpoint, data.PrbsData.ScopeDataValue.Passes[j].TorqueSetpoint,
                                          data.PrbsData.ScopeDataTime.Passes[j].MotorSpeedActual, data.PrbsData.ScopeDataValue.Passes[j].MotorSpeedActual);
                    }
                    MessungAktivierenPrbsDrz(CurvesBodeCounter - 1);
                }
                // Bode-koerper
                if ((data.ExecutedStages & Stages.Prbs_Current) == Stages.Prbs_Current)
                {
                    DrawBodeChart(data.PrbsDataCurrent);
                }
                // Bode-koerper
                if ((data.ExecutedStages & Stages.Prbs_Speed) == Stages.Prbs_Speed)
                {
                    DrawBodeChart(data.PrbsDataSpeed);
                }
                // Bode-koerper
                if ((data.ExecutedStages & Stages.Prbs_Position) == Stages.Prbs_Position)
                {
                    DrawBodeChart(data.PrbsDataPosition);
                }

                // Auto-save enables the save button first, then calls its click handler as if the
                // user had pressed it.
                if (checkBoxAutoSave.Checked == true)
                {
                    btnBodeSave.Enabled = true;
                    this.btnBodeSave_Click(this, EventArgs.Empty);
                }

            }
            // <<<Bodeplot
            // Reibkopf
            if ((data.ExecutedStages & Stages.Inertia) == Stages.Inertia)
            {

                  //>>>LADEAUSWERTUNG
                {
                    // Zeitstempel für Reibkopf hinzufügen - Bodeplot - 06/2014
                    double[] ZeitwertInkrement_BP = new double[data.InertiaData.TimeForward.Length + data.InertiaData.TimeBackward.Length];
                    // The speed and torque arrays are joined in the same way as the time array,
                    // forward first, so index i refers to the same sample in all three.
                    double[] IstwertInkrement_BP = new double[data.InertiaData.MotorSpeedActualForward.Length + data.InertiaData.MotorSpeedActualBackward.Length];
                    // Reibkopf-Drehmoment_BP
                    double[] IstwertreibInkrement_BP = new double[data.InertiaData.MotorTorqueActualBackward.Length + data.InertiaData.MotorTorqueActualForward.Length];

                    double Zeitstempel_BP;

                    // The last forward time stamp is the offset for the backward samples. An empty
                    // forward array throws here.
                    Zeitstempel_BP = data.InertiaData.TimeForward[data.InertiaData.TimeForward.Length - 1];

                    data.InertiaData.TimeForward.CopyTo(ZeitwertInkrement_BP, 0);
                    data.InertiaData.TimeBackward.CopyTo(ZeitwertInkrement_BP, data.InertiaData.TimeForward.Length);
                    for (int i = data.InertiaData.TimeForward.Length; i < ZeitwertInkrement_BP.Length; i++)
                    {
                        // The backward run's time stamps are shifted by the last forward time so
                        // the joined series keeps running on. Example: forward ends at 2.0 s and a
                        // backward sample at 0.5 s is placed at 2.5 s.
                        ZeitwertInkrement_BP[i] = ZeitwertInkrement_BP[i] + Zeitstempel_BP; // Zeit richtig setzen wegen dem Backward
                    }

                    data.InertiaData.MotorSpeedActualForward.CopyTo(IstwertInkrement_BP, 0);
                    data.InertiaData.MotorSpeedActualBackward.CopyTo(IstwertInkrement_BP, data.InertiaData.MotorSpeedActualForward.Length);
                    data.InertiaData.MotorTorqueActualForward.CopyTo(IstwertreibInkrement_BP, 0);
                    data.InertiaData.MotorTorqueActualBackward.CopyTo(IstwertreibInkrement_BP, data.InertiaData.MotorTorqueActualForward.Length);

                    // Reibkopf endet hiermit
                    DrawFrictionChart(data.InertiaData);
                    // Motordrehzahl - Bodeplot verwendet
                    DrawMotorSpeedChart(ZeitwertInkrement_BP, IstwertInkrement_BP);
                    // Motormoment - Bodeplot verwendet
                    DrawMotorTorqueChart(ZeitwertInkrement_BP, IstwertreibInkrement_BP);

                    if (checkBoxAutoSave.Checked == true)
                    {
                        btnFrictionSave.Enabled = true;
                        this.btnFrictionSave_Click(this, EventArgs.Empty);
                    }
                }
            }
            // <<<LADEAUSWERTUNG
            // Stromspektrum
            if ((data.ExecutedStages & Stages.CurrentAnalysis) == Stages.CurrentAnalysis)
            {
                DrawMotorCurrentTimeChart(data.CurrentData);
                DrawMotorCurrentFrequencyChart(data.CurrentData);

                if (checkBoxAutoSave.Checked == true)
                {
                    btnSpectralSave.Enabled = true;
                    this.btnSpectralSave_Click(this, EventArgs.Empty);
                }
            }
            // Sprungantwort
            if ((data.ExecutedStages & Stages.Step) == Stages.Step)
            {
                DrawMotorSpeedStepChart(data.StepResponseData_0);

                if (checkBoxAutoSave.Checked == true)
                {
                    btnStepSave.Enabled = true;
                    // Started right after the first step chart is drawn, before the second step
                    // response is handled below.
                    this.btnStepSave_Click(this, EventArgs.Empty); // wartet nicht bis der Step2 durch ist
                }

                // evtl.zweite Sprungantwort

                if (data.StepResponseData_1 != null)
                {
                    DrawMotorSpeedStepChart(data.StepResponseData_1);

                    int JJ = 0;
                    // Waits while the save button's Tag reads "1", checking once a second, and
                    // gives up after about eleven checks so the first save can finish before the
                    // second chart is saved.
                    while (Convert.ToString(btnStepSave.Tag) == "1")
                    {
                        System.Threading.Thread.Sleep(1000);
                        JJ++;
                        if (JJ > 10) { break; }
                    }

                    if (checkBoxAutoSave.Checked == true)
                    {
                        btnStepSave.Enabled = true;
                        this.btnStepSave_Click(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the inertia panel of every drive family the description matches. The description
        /// is read again here, not taken from the earlier value.
        /// </summary>
        private void UpdateInertiaResults(AnalysisResultInertia data)
        {
            //auslesen DeviceDescription
            IDescriptionManager Desc = SystemManager.GetService<IDescriptionManager>();
            DeviceDescription = Desc.GetDescription(Device);
            if (DeviceCheck.Is8400TopLine(DeviceDescription)) //falls ein 8400 TL angeklemmt wurde
            {
                // InertiaTotal times 10000 converts kg·m² to kg·cm², rounded to 3 decimals.
                // Example: 0.00012345 kg·m² is shown as 1.235 kg*cm².
                Results8400.lblInertiaTotalResult.Text = Math.Round(data.InertiaTotal * 10000, 3) + " kg*cm²";
                Results8400.lblInertiaTotalResult.Visible = true;
                Results8400.uebernehmen_J.Enabled = true; //"Übernehmen-Button" für Gesamtträgheit wird freigegeben
                Results8400.lblAccelerationResult.Text = data.AccMax + " 1/s²";
                Results8400.lblAccelerationResult.Visible = true;
            }
            if (DeviceCheck.Is9400HighLine(DeviceDescription)) //falls ein 9400 HL angeklemmt wurde
            {
                Results9400.lblInertiaTotalResult.Text = Math.Round(data.InertiaTotal * 10000, 3) + " kg*cm²";
                Results9400.lblInertiaTotalResult.Visible = true;
                Results9400.uebernehmen_J.Enabled = true; //"Übernehmen-Button" für Gesamtträgheit wird freigegeben
                Results9400.lblAccelerationResult.Text = data.AccMax + " 1/s²";
                Results9400.lblAccelerationResult.Visible = true;
            }
            if (DeviceCheck.Isi700(DeviceDescription)) //falls ein i700 angeklemmt wurde
            {
#if MISSING_DEVICES
                Resultsi700.lblInertiaTotalResult.Text = Math.Round(data.InertiaTotal * 10000, 3) + " kg*cm²";
                Resultsi700.lblInertiaTotalResult.Visible = true;
                Resultsi700.uebernehmen_J.Enabled = true; //"Übernehmen-Button" für Gesamtträgheit wird freigegeben
                Resultsi700.lblAccelerationResult.Text = data.AccMax + " 1/s²";
                Resultsi700.lblAccelerationResult.Visible = true;
#endif
                // >>>Strom-Inkrement
                if (auswahlAchseB.Checked)
                {
#if MISSING_DEVICES
                    Resultsi700.J_ErgebnisB = Resultsi700.lblInertiaTotalResult.Text;
                    Resultsi700.Acc_ErgebnisB = Resultsi700.lblAccelerationResult.Text;
#endif
                }
                else
                {
#if MISSING_DEVICES
                    Resultsi700.J_ErgebnisA = Resultsi700.lblInertiaTotalResult.Text;
                    Resultsi700.Acc_ErgebnisA = Resultsi700.lblAccelerationResult.Text;
#endif
                }
                // <<<Strom-Inkrement
            }

            if (DeviceCheck.Isi900(DeviceDescription)) //falls ein i900 angeklemmt wurde
            {
#if MISSING_DEVICES
                Resultsi900.lblInertiaTotalResult.Text = Math.Round(data.InertiaTotal * 10000, 3) + " kg*cm²";
                Resultsi900.lblInertiaTotalResult.Visible = true;
                Resultsi900.uebernehmen_J.Enabled = true; //"Übernehmen-Button" für Gesamtträgheit wird freigegeben
                Resultsi900.lblAccelerationResult.Text = data.AccMax + " 1/s²";
                Resultsi900.lblAccelerationResult.Visible = true;
#endif
            }
        }
        /// <summary>
        /// pass 0 fills the labels for the first step and any other value fills those for the
        /// second. For i700 the text is also stored for the checked axis.
        /// </summary>
        private void UpdateStepResults(AnalysisResultStep data, int pass)
        {
            if (pass == 0) //erster Sprung
            {
                lblOvershootOld.Text = Math.Round(data.PercentageOvershoot, 3).ToString();
                lblRiseTimeOld.Text = data.RiseTime.ToString();
                // A step that never settled shows "-" and not a settling time.
                if (data.NeverSettled) lblSettlingTimeOld.Text = "-"; else lblSettlingTimeOld.Text = data.SettlingTime.ToString();
                lblOvershootOld.Visible = true;
                lblRiseTimeOld.Visible = true;
                lblSettlingTimeOld.Visible = true;
                if (DeviceCheck.Isi700(DeviceDescription))
                {
                    // The axis is chosen here by axis A, but in the progress handler by axis B.
                    // Both give the same result only while exactly one of the two is checked.
                    if (auswahlAchseA.Checked)
                    {
#if MISSING_DEVICES
                        Resultsi700.OverShootOld_ErgebnisA = lblOvershootOld.Text;
                        Resultsi700.TanOld_ErgebnisA = lblRiseTimeOld.Text;
                        Resultsi700.TausOld_ErgebnisA = lblSettlingTimeOld.Text;
#endif
                    }
                    else
                    {
#if MISSING_DEVICES
                        Resultsi700.OverShootOld_ErgebnisB = lblOvershootOld.Text;
                        Resultsi700.TanOld_ErgebnisB = lblRiseTimeOld.Text;
                        Resultsi700.TausOld_ErgebnisB = lblSettlingTimeOld.Text;
#endif
                    }
                }
            }
            else //zweiter Sprung (letzten Werte überschreiben)
            {
                lblOvershootNew.Text = Math.Round(data.PercentageOvershoot, 3).ToString();
                lblRiseTimeNew.Text = data.RiseTime.ToString();
                if (data.NeverSettled) lblSettlingTimeNew.Text = "-"; else lblSettlingTimeNew.Text = data.SettlingTime.ToString();
                lblOvershootNew.Visible = true;
                lblRiseTimeNew.Visible = true;
                lblSettlingTimeNew.Visible = true;
                if (DeviceCheck.Isi700(DeviceDescription))
                {
                    if (auswahlAchseA.Checked)
                    {
#if MISSING_DEVICES
                        Resultsi700.OverShootNew_ErgebnisA = lblOvershootNew.Text;
                        Resultsi700.TanNew_ErgebnisA = lblRiseTimeNew.Text;
                        Resultsi700.TausNew_ErgebnisA = lblSettlingTimeNew.Text;
#endif
                    }
                    else
                    {
#if MISSING_DEVICES
                        Resultsi700.OverShootNew_ErgebnisB = lblOvershootNew.Text;
                        Resultsi700.TanNew_ErgebnisB = lblRiseTimeNew.Text;
                        Resultsi700.TausNew_ErgebnisB = lblSettlingTimeNew.Text;
#endif
                    }
                }
            }
        }
        /// <summary>
        /// Sends the stage results to the result panel of the connected drive family. The
        /// description is read again in case the device has changed.
        /// </summary>
        private void ShowResults(AnalysisResult data)
        {
            //auslesen DeviceDescription
            IDescriptionManager Desc = SystemManager.GetService<IDescriptionManager>();
            DeviceDescription = Desc.GetDescription(Device);

            if ((data.ExecutedStages & Stages.Prbs) == Stages.Prbs)
            {
                if (DeviceCheck.Is8400TopLine(DeviceDescription)) //falls ein 8400 TL angeklemmt wurde
                {
                   Results8400.SetPrbsData(data.PrbsData);
                }
                if (DeviceCheck.Is9400HighLine(DeviceDescription)) //falls ein 9400 HL angeklemmt wurde
                {
                    Results9400.SetPrbsData(data.PrbsData);
                }
                if (DeviceCheck.Isi700(DeviceDescription)) //falls ein i700 angeklemmt wurde
                {
#if MISSING_DEVICES
                   Resultsi700.SetPrbsData(data.PrbsData);
#endif
                }
                if (DeviceCheck.Isi900(DeviceDescription)) //falls ein i900 angeklemmt wurde
                {
#if MISSING_DEVICES
                   Resultsi900.SetPrbsData(data.PrbsData);
#endif
                }
                // The option for a second step is enabled only after Prbs or current controller
                // results exist.
                checkStepSettingsNew.Enabled = true;
            }
            if ((data.ExecutedStages & Stages.Inertia) == Stages.Inertia)
            {
                UpdateInertiaResults(data.InertiaData);
            }
            if ((data.ExecutedStages & Stages.Step) == Stages.Step)
            {
                UpdateStepResults(data.StepResponseData_0,0);
                // StepResponseData_1 is used only when the Step2 flag is set as well.
                if ((data.ExecutedStages & Stages.Step2) == Stages.Step2) //wenn letzter Sprung gemacht wurde
                {
                    UpdateStepResults(data.StepResponseData_1,1);
                }
            }
            if ((data.ExecutedStages & Stages.CurrentController) == Stages.CurrentController)
            {
                if (DeviceCheck.Is8400TopLine(DeviceDescription)) //falls ein 8400 TL angeklemmt wurde
                {
                   Results8400.SetICtrlData(data.CurrentCtrlData);
                }
                if (DeviceCheck.Is9400HighLine(DeviceDescription)) //falls ein 9400 HL angeklemmt wurde
                {
                   Results9400.SetICtrlData(data.CurrentCtrlData);
                }
                if (DeviceCheck.Isi700(DeviceDescription)) //falls ein i700 angeklemmt wurde
                {
#if MISSING_DEVICES
                   Resultsi700.SetICtrlData(data.CurrentCtrlData);
#endif
                }
                if (DeviceCheck.Isi900(DeviceDescription)) //falls ein i900 angeklemmt wurde
                {
#if MISSING_DEVICES
                   Resultsi900.SetICtrlData(data.CurrentCtrlData);
#endif
                }
                checkStepSettingsNew.Enabled = true;
            }
        }

        /// <summary>
        /// Turning a stage on runs the application check first. If it fails, the box is set back to
        /// unchecked, which raises this handler again with Checked false.
        /// </summary>
        private void checkDoStage_Inertia_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox tmp = sender as CheckBox;
            if (tmp.Checked) //wird aktiviert
            {
                if (ApplicationCheck() == false)
                {
                    (sender as CheckBox).Checked = false;
                    return;
                }
            }
        }
        private void checkDoStage_Current_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox tmp = sender as CheckBox;
            if (tmp.Checked) //wird aktiviert
            {
                if (ApplicationCheck() == false)
                {
                    (sender as CheckBox).Checked = false;
                    return;
                }
            }
        }
        /// <summary>
        /// Keeps the step stage in step with its two setting boxes. Turning it on selects the old
        /// setting, and also the new one if that is enabled, when neither is chosen yet. Turning it
        /// off clears both.
        /// </summary>
        private void checkDoStage_StepResponse_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox tmp = sender as CheckBox;
            if (tmp.Checked) //wird aktiviert
            {
                if (ApplicationCheck() == false)
                {
                    (sender as CheckBox).Checked = false;
                }
            }
            //>>>ADD 
            if ((sender as CheckBox).Checked == true) // falls man diese aktiviert hat -> setze 2:D
            {
                // Only fills in settings when none is chosen yet, so a choice the user already
                // made is left as it is.
                if (checkStepSettingsNew.Checked == false && checkStepSettingsOld.Checked == false)
                {
                    checkStepSettingsOld.Checked = true;
                    if (checkStepSettingsNew.Enabled == true) checkStepSettingsNew.Checked = true;
                }
            }
            else
            {
                checkStepSettingsOld.Checked = false;
                checkStepSettingsNew.Checked = false;
            }
            //<<<ADD
        }
        /// <summary>
        /// When the new setting is not available, the old setting and the step stage stay equal.
        /// Otherwise the stage is on while at least one setting is checked.
        /// </summary>
        private void checkStepSettingsOld_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox tmp = sender as CheckBox;
            if (tmp.Checked) //wird aktiviert
            {
                if (ApplicationCheck() == false)
                {
                    (sender as CheckBox).Checked = false;
                }
            }
            if (!checkStepSettingsNew.Enabled) //ADD
            {
                checkDoStage_StepResponse.Checked = (sender as CheckBox).Checked;
            }
            else
            {
                if ((sender as CheckBox).Checked == false && checkStepSettingsNew.Checked == false) checkDoStage_StepResponse.Checked = false;
                if ((sender as CheckBox).Checked == true) checkDoStage_StepResponse.Checked = true; //ADD                
            }

        }
        /// <summary>
        /// The step stage is on while at least one of the old and new settings is checked.
        /// </summary>
        private void checkStepSettingsNew_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox tmp = sender as CheckBox;
            if (tmp.Checked) //wird aktiviert
            {
                if (ApplicationCheck() == false)
                {
                    (sender as CheckBox).Checked = false;
                }
            }
            if ((sender as CheckBox).Checked == false && checkStepSettingsOld.Checked == false) checkDoStage_StepResponse.Checked = false;
            if ((sender as CheckBox).Checked == true) checkDoStage_StepResponse.Checked = true; //ADD
        }

        /// <summary>
        /// Returns true for any device that is not an IdentificationDevice9400, because only there
        /// can the application be checked. False means the caller has to undo the user's choice.
        /// </summary>
        private bool ApplicationCheck()
        {
            //nur wenn 9400, weil nur da ein Check gemacht werden kann (außer man möchte von Inertia, etc.). 
            if (!(IdentManager.Device is IdentificationDevice9400))
            {
                return true;
            }
            else
            {
                IDescriptionManager Desc = SystemManager.GetService<IDescriptionManager>();
                IApplicationManager application_mgr = SystemManager.GetService<IApplicationManager>();
                IApplication application = application_mgr.GetApplication(Device);
                // With no known application the check fails after a warning.
                if (application == null)
                {
                    ShowApplicationUnknownWarning();
                    return false;
                }
                else
                {
                    // Reads parameter 3333, subindex 0. The value must equal the expected constant
                    // and the description must have a checksum entry, or the user gets a warning
                    // and the check fails.
                    IParameterResult paramRead = IdentManager.GetParam(3333, 0, false);
                    long ApplParDesc1 = Convert.ToInt32(paramRead.ParameterValue.Value);

                    IApplicationDescription applDesc = Desc.GetDescription(application);

                    string ApplHashValue = "";
                    if ((!applDesc.PropertyBag.TryGetValue("ApplParDescCheckSum", out ApplHashValue)) || ApplParDesc1 != -1342263298)
                    {
                        ShowApplicationWarning(ApplHashValue);
                        return false;
                    }
                    else
                    {

                        // With a different checksum the user gets a second warning and can still
                        // go on. Only a refusal there makes the check fail.
                        if (ApplHashValue != "5EF5CE7756A561AC3307D1DB3F45FBD5")
                        {
                            bool ansApp2 = ShowApplicationWarning2();
                            if (!ansApp2)
                            {
                                return false;
                            }
                        }

                        //<<< Application Check

                        return true;
                    }
                }
            }
        }

        //ADD - Reset Bodeplot
        private void InitialiseBodeChart()
        {
            btnBodeDel.Enabled = false;
            btnBodeDelAll.Enabled = false;
            btnBodeSave.Enabled = false;
            btnBodeFit.Enabled = false;
            fitChooseKA.Checked = true;
            fitChooseSTR.Enabled = false;
            fitChooseEMS.Enabled = false;
            fitChooseZMS.Enabled = false;
            fitChooseDMS.Enabled = false;

            MasterPane mpbode = chartBode.MasterPane;

            // Panes are removed and built again, so the amplitude pane is always index 0 and the
            // phase pane index 1.
            mpbode.PaneList.Clear();

            // Titel einblenden
            mpbode.Title.IsVisible = true;
            mpbode.Title.Text = Resources.Ueberschrift_Bode;
            // Halves the title gap that is set at this point. Calling this again halves it once
            // more each time.
            mpbode.TitleGap = mpbode.TitleGap / 2.0f;

            // Sets the margins of the MasterPane to 3.
            mpbode.Margin.All = 3;

            // Gap between the individual Graphpanes
            mpbode.InnerPaneGap = 5f;
            // Both panes use one common scale factor so their axes line up.
            mpbode.IsCommonScaleFactor = true;

            GraphPane pane = this.CreateAmplitudeChart();
            mpbode.Add(pane);

            GraphPane pane2 = this.CreatePhaseChart();
            mpbode.Add(pane2);

            // Layout and axis scaling need a Graphics object from this control. It is disposed
            // once the layout is done.
            using (Graphics g = this.CreateGraphics())
            {
                mpbode.SetLayout(g, ZedGraph.PaneLayout.ExplicitCol12);
                mpbode.AxisChange(g);
            }
        }
    }
}
