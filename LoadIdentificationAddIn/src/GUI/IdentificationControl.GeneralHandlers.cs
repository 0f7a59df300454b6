using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ProjectManager;
using LoadIdentificationAddIn.ContainerClasses;
using LoadIdentificationAddIn.Manager;
using LoadIdentificationAddIn.Properties;
using LoadIdentificationAddIn.Tools;
using Microsoft.Win32;
using System;
using System.Drawing;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using ZedGraph;

namespace LoadIdentificationAddIn.GUI

{
    public partial class IdentificationControl : UserControl, IAddInControl

    {
        #region Inits, Formload und allgemeine Dinge für Control

        public TabPage selectedTab { get; set; }

        #endregion Inits, Formload und allgemeine Dinge für Control

        #region allgemeine Control Funktionen

        // Funktion erledigt den PBoxTausch und GUI Änderungen bei Achswechsel

        private void auswahlAchseB_CheckedChanged(object sender, EventArgs e)
        {
            if (auswahlAchseB.Checked)
            {
                // This only acts when axis B is checked on this device type; unchecking it does
                // nothing here.
                if (DeviceCheck.Isi700DA(DeviceDescription) == true)
                {

                    IdentManager.SetAxis(1);
#if MISSING_DEVICES
                    Resultsi700.SchalteAufAchseB(true);
#endif

                    PdoCheckBox.Text = Properties.Resources.PDO_abschalten;

                    // 12324 is 0x3024, the second axis lock that PdoCheckBox_CheckedChanged uses.
                    // Setting PdoCheckBox.Checked below re-enters that handler, which finds the
                    // box equal to the device value and writes nothing.
                    var pdoY = Convert.ToInt32(IdentManager.GetParam(12324, 0, true).ParameterValue.Value);
                    if (pdoY == 0) // 0 == Y Kanal aktiv
                    {
                        btIdentStart.Enabled = true;
                        PdoCheckBox.Checked = true;
                        pictureBox1.Image = LoadIdentificationAddIn.Properties.Resources.Ok;

                    }
                    else
                    {
                        btIdentStart.Enabled = false;
                        PdoCheckBox.Checked = false;
                        pictureBox1.Image = LoadIdentificationAddIn.Properties.Resources.Achtung;


                    }

                    if (merkerDonePrbsB)
                    {
                        pbDonePrbs.BackColor = Color.LightGreen;
#if MISSING_DEVICES
                        Resultsi700.WerteUbernehmenPRBS(true);
#endif
                        checkStepSettingsNew.Enabled = true;
                    }
                    else
                    {
                        pbDonePrbs.BackColor = Color.LightCoral;
#if MISSING_DEVICES
                        Resultsi700.WerteUbernehmenPRBS(false);
#endif
                        checkStepSettingsNew.Enabled = false;
                        // When PRBS is not done for axis B, the new step settings are also
                        // cleared, not just disabled.
                        checkStepSettingsNew.Checked = false;
                    }

                    if (merkerDoneCCB)
                    {
                        pbDoneCurrentController.BackColor = Color.LightGreen;
#if MISSING_DEVICES
                        Resultsi700.WerteUbernehmenI(true);
#endif
                    }
                    else
                    {
                        pbDoneCurrentController.BackColor = Color.LightCoral;
#if MISSING_DEVICES
                        Resultsi700.WerteUbernehmenI(false);
#endif
                    }

                    if (merkerDoneInertiaB)
                    {
                        pbDoneInertia.BackColor = Color.LightGreen;
#if MISSING_DEVICES
                        Resultsi700.WerteUbernehmenJ(true);
#endif
                    }
                    else
                    {
                        pbDoneInertia.BackColor = Color.LightCoral;
#if MISSING_DEVICES
                        Resultsi700.WerteUbernehmenJ(false);
#endif
                    }

                    if (merkerDoneStepOldB)
                    {
                        pbDoneStepOld.BackColor = Color.LightGreen;
                        WerteUbernehmenStepOld(true);
                    }
                    else
                    {
                        pbDoneStepOld.BackColor = Color.LightCoral;
                        WerteUbernehmenStepOld(false);
                    }

                    if (merkerDoneStepNewB)
                    {
                        pbDoneStepNew.BackColor = Color.LightGreen;
                        WerteUbernehmenStepNew(true);
                    }
                    else
                    {
                        pbDoneStepNew.BackColor = Color.LightCoral;
                        WerteUbernehmenStepNew(false);
                    }


                    if (merkerDoneCurrentB) pbDoneCurrent.BackColor = Color.LightGreen;
                    else
                    {
                        pbDoneCurrent.BackColor = Color.LightCoral;
                    }

                    if (merkerDonePrbs_CurrentB) pbDonePrbs_Current.BackColor = Color.LightGreen;
                    else pbDonePrbs_Current.BackColor = Color.LightCoral;

                    if (merkerDonePrbs_SpeedB) pbDonePrbs_Speed.BackColor = Color.LightGreen;
                    else pbDonePrbs_Speed.BackColor = Color.LightCoral;

                    if (merkerDonePrbs_PositionB) pbDonePrbs_Position.BackColor = Color.LightGreen;
                    else pbDonePrbs_Position.BackColor = Color.LightCoral;
                }
            }
        }

        private void PdoCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // 0x2824 and 0x6041 belong to the first axis; the second axis uses the same parameters
            // 0x800 higher (0x3024, 0x6841). In the lock parameter, 0 means process data are
            // active and 1 means locked.
            int pdoSchrank = 0x2824;  //10276
            int paraBearbeitungsStatus = 0x6041; //24641

            if (auswahlAchseB.Checked)
            {
                pdoSchrank = 0x3024; //12324
                paraBearbeitungsStatus = 0x6841; //26689
            }
            var check2Tess = IdentManager.GetParam(pdoSchrank, 0, true); //Y Kanal
            var PdoSperre = Convert.ToUInt16(check2Tess.ParameterValue.Value);
            if ((PdoCheckBox.Checked && (PdoSperre == 0))   // 0 == aktiv
                || (!PdoCheckBox.Checked && (PdoSperre == 1))
                )
            { }
            else
            {
                var check3Tess = IdentManager.GetParam(paraBearbeitungsStatus, 0, true); //Y Kanal
                var paraBearbeitungsStatusWert = Convert.ToUInt16(check3Tess.ParameterValue.Value);
                // When the three low bits of the status are all set, the lock may not be changed.
                // The box is flipped back instead, which re-enters this handler; that second call
                // then matches the device and does nothing.
                if ((paraBearbeitungsStatusWert & 7) == 7)
                {
                    PdoCheckBox.Checked = !PdoCheckBox.Checked;
                    MessageBox.Show(LoadIdentificationAddIn.Properties.Resources.ParaAenderungHinweis);
                }
                else
                {
                    if (PdoCheckBox.Checked)
                    {
                        var check4Tess = IdentManager.SetParam(pdoSchrank, 0, true, (ushort)0);

                        btIdentStart.Enabled = true;
                        pictureBox1.Image = Resources.Ok;

                    }
                    else
                    {
                        var check4Tess = IdentManager.SetParam(pdoSchrank, 0, true, (ushort)1);

                        btIdentStart.Enabled = false;
                        pictureBox1.Image = Resources.Achtung;
                    }
                }
            }
        }



        private void btnBodeHelp_Click(object sender, EventArgs e) // Hilfe Einblendung
        {
            FileInfo AssemblyName = new FileInfo(System.Windows.Forms.Application.ExecutablePath);
            DirectoryInfo AssemblyDir = AssemblyName.Directory;
            DirectoryInfo AssemblyDir2 = new DirectoryInfo(System.IO.Path.Combine(AssemblyDir.FullName, "AddIns"));

            bool aenderung = true;
            string ext = "";
            string[] sizeParts = new string[1] { "" };
            string size = "";

            try
            {
                // This reads the file type registered for .pdf. A missing key gives null, and the
                // NullReferenceException is treated as "no viewer".
                ext = Microsoft.Win32.Registry.GetValue("HKEY_CLASSES_ROOT\\.pdf", "", "").ToString();
            }
            catch (NullReferenceException)
            {
                aenderung = false;
            }

            size = "";
            if (!string.IsNullOrEmpty(ext))
            {
                // The default of " " keeps size non-empty when the command value is missing.
                // Splitting " " then gives a single part, so the length check below rejects it.
                size = Convert.ToString(Microsoft.Win32.Registry.GetValue("HKEY_CLASSES_ROOT\\" + ext + "\\SHELL\\Open\\COMMAND", "", " "));
            }

            if (!string.IsNullOrEmpty(size))
            {
                // The open command normally quotes the viewer path. For example,
                // "\"C:\\v\\viewer.exe\" \"%1\"" splits into "", "C:\\v\\viewer.exe", " ", "%1",
                // "", so part 1 is the executable.
                sizeParts = size.Split('"');
            }
            else
            {
                aenderung = false;
            }

            if (aenderung && sizeParts.Length > 1 && File.Exists(sizeParts[1].ToString()))
            {   //Pfad und Dateiname zusammensetzen und Anwendung zuordnen
                // The viewer is only checked for existence; the help file itself opens through its
                // shell association.
                System.Diagnostics.Process.Start(System.IO.Path.Combine(AssemblyDir2.FullName, Resources.Hilfedatei));
            }
            else
            {
                string message = string.Format(Properties.Resources.PdfViewerFehlt, Environment.NewLine);
                MessageBox.Show(message);
            }
        }

        private void Skalierung_aendern(bool inHz)
        {
            //das Chart wirds refreshed
            //die Kurven werden neu berechnet
            GraphPane SpectrumPane1 = chartMotorCurrentFrequency.GraphPane;
            if (inHz) { SpectrumPane1.XAxis.Title.Text = LoadIdentificationAddIn.Properties.Resources.Frequenz + " [Hz]"; }
            else { SpectrumPane1.XAxis.Title.Text = LoadIdentificationAddIn.Properties.Resources.Als_Vielfaches; }

            // Only curves whose cBSpectralHide box is checked are rebuilt; the others keep their
            // old x values. Indices of 10 and above have no box and are always rebuilt.
            for (int k = 0; k < 10; k++)
            {
                if ((k == 0) && (cBSpectralHide1.Checked == false))
                { }
                else if ((k == 1) && (cBSpectralHide2.Checked == false))
                { }
                else if ((k == 2) && (cBSpectralHide3.Checked == false))
                { }
                else if ((k == 3) && (cBSpectralHide4.Checked == false))
                { }
                else if ((k == 4) && (cBSpectralHide5.Checked == false))
                { }
                else if ((k == 5) && (cBSpectralHide6.Checked == false))
                { }
                else if ((k == 6) && (cBSpectralHide7.Checked == false))
                { }
                else if ((k == 7) && (cBSpectralHide8.Checked == false))
                { }
                else if ((k == 8) && (cBSpectralHide9.Checked == false))
                { }
                else if ((k == 9) && (cBSpectralHide10.Checked == false))
                { }
                else
                {
                    var tempTESTStructKurven = CurvesCurrentData[k];
                    // The old curve is removed before the new one is added, so the pane never
                    // holds two copies of curve k.
                    SpectrumPane1.CurveList.Remove(CurvesCurrentSpectral[k]);

                    double[] xValues1;
                    xValues1 = new double[tempTESTStructKurven.FreqDomainFrequency.Length];

                    for (int i = 0; i < tempTESTStructKurven.FreqDomainFrequency.Length; i++)
                    {
                        // The x values follow SA_inHz directly, while the axis title follows the
                        // inHz argument.
                        if (SA_inHz.Checked)
                        {
                            xValues1[i] = tempTESTStructKurven.FreqDomainFrequency[i];
                        }
                        else
                        {
                            // The order view divides by the base frequency, for example 150 Hz /
                            // 50 Hz gives 3. A BaseFrequency of 0 gives infinite or NaN x values.
                            xValues1[i] = (tempTESTStructKurven.FreqDomainFrequency[i]) / (tempTESTStructKurven.BaseFrequency);
                        }
                    }

                    // Colours repeat every 10 curves.
                    CurvesCurrentSpectral[k] = SpectrumPane1.AddCurve(LoadIdentificationAddIn.Properties.Resources.Motorstrom + (k + 1).ToString(), xValues1, tempTESTStructKurven.FreqDomainAmplitude, ChartColours[k % 10]);

                    // The curve was just created, so the symbol shrinks from ZedGraph's default
                    // size and does not shrink again on each rescale.
                    CurvesCurrentSpectral[k].Symbol.Size = CurvesCurrentSpectral[k].Symbol.Size / 10;
                    SpectrumPane1.AxisChange();
                }
            }
            chartMotorCurrentFrequency.Refresh();
        }

        private void SA_inHz_CheckedChanged(object sender, EventArgs e)
        {
            Skalierung_aendern(SA_inHz.Checked);
        }

        private void SA_alsOrdnung_CheckedChanged(object sender, EventArgs e)
        {
            // This passes the inverse, so true always means Hz for both handlers.
            Skalierung_aendern(!SA_alsOrdnung.Checked);
        }

        #endregion allgemeine Control Funktionen

        #region Funktionen Textbox Eingabeprüfung

        private void GrenzwertCheck()
        {

            SpeedInertia1_InputIsValid = ValueParser.UpdateSpeedBox(txtSpeedInertia1, cbUnitInertia, GetRatedRPM(), GetUPSMax());
            SpeedInertia2_InputIsValid = ValueParser.UpdateTimeBox(txtSpeedInertia2);
            SpeedCurrent1_InputIsValid = ValueParser.UpdateSpeedBox(txtSpeedCurrent1, cbUnitCurrent, GetRatedRPM(), GetUPSMax());
            SpeedCurrent2_InputIsValid = ValueParser.UpdateTimeBox(txtSpeedCurrent2);
            SpeedStep1_InputIsValid = ValueParser.UpdateSpeedBox(txtSpeedStep1, cbUnitStep, GetRatedRPM(), GetUPSMax());
            SpeedStep2_InputIsValid = ValueParser.UpdateTimeBox(txtSpeedStep2);
            // The tolerance is accepted only between 1 and 100.
            ToleranceStep_InputIsValid = ValueParser.UpdateValueBox(txtToleranceStep, 1, 100);
        }


        #endregion Funktionen Textbox Eingabeprüfung

        #region Aktion nach Tabwechsel

        private void IdentTabControl_Click(object sender, EventArgs e)
        {
            selectedTab = IdentTabControl.SelectedTab;

            // The tab is matched by its German or English caption. Renaming the tab text stops the
            // limit check from running.
            if (selectedTab.Text == "Einstellungen" | selectedTab.Text == "Settings") { GrenzwertCheck(); }
        }

        #endregion Aktion nach Tabwechsel

        #region Autosave

        private void AutosavePfad_TextChanged(object sender, EventArgs e)
        {
            // Editing the path unchecks autosave. If it was checked, this fires
            // checkBoxAutoSave_CheckedChanged, which writes the new path.
            checkBoxAutoSave.Checked = false;
        }

        private void checkBoxAutoSave_CheckedChanged(object sender, EventArgs e)
        {
            StreamWriter s = new StreamWriter(GetIniFilePath);
            s.WriteLine("V02");
            s.WriteLine(AutosavePfad.Text);
            s.Close();
        }


        private static string GetIniFilePath
        {
            get { return System.IO.Path.Combine(Lanrovel.Engineering.OEMManagement.OEMSettings.CommonApplicationDataPath, "AddInLoadIdentification.ini"); }
        }

        #endregion Autosave

        #region Fitting biquad

        private void fitChooseSTR_CheckedChanged_1(object sender, EventArgs e)
        {
            this.btnBodeFit.Enabled = true;
        }

        private void fitChooseEMS_CheckedChanged(object sender, EventArgs e)
        {
            this.btnBodeFit.Enabled = true;
        }

        private void fitChooseZMS_CheckedChanged(object sender, EventArgs e)
        {
            this.btnBodeFit.Enabled = true;
        }

        private void fitChooseDMS_CheckedChanged(object sender, EventArgs e)
        {
            this.btnBodeFit.Enabled = true;
        }

        private void fitChooseKA_CheckedChanged(object sender, EventArgs e)
        {
            // The KA choice turns the fit button off; every other model turns it on.
            this.btnBodeFit.Enabled = false;
        }

        #endregion Fitting biquad
    }
}
