using System;
using System.IO;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using Lanrovel.Services.Parameter;
using Lanrovel.Services.GciManager;
using Lanrovel.Services.Device;

using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Model.GciManager;
using Lanrovel.Model.ProjectManager;

using LoadIdentificationAddIn.Tools;
using LoadIdentificationAddIn.ContainerClasses;


using System.Runtime.InteropServices;

using ZedGraph;


namespace LoadIdentificationAddIn.GUI
{
    public partial class IdentificationControl : UserControl, IAddInControl
    {

        #region STEP-Methoden

        /// <summary>
        /// Shared by the manual save button and automatic saving. The sender decides the path.
        /// Manual saves take the slot from textBox1 and ask for a file name. Automatic saves take
        /// the most recently filled slot and write without a dialog.
        /// </summary>
        private void btnStepSave_Click(object sender, EventArgs e)
        {
            //sind genügend Datensätze bereitgestellt
            AnalysisResultStep[] CurvesSpeedStepData = this.CurvesSpeedStepData;
            int CurvesCounter;
            string dateiname;
            string dateiname2 = "SP_";
            string dateiname3;
            bool Hand;

            if (sender == btnStepSave)
            {
                // The tag is "1" only while an automatic save runs and is set back to "0" at the
                // end.
                btnStepSave.Tag = "0";
                Hand = true;
                // textBox1 holds 1-10 and slots are 0-9, so "3" selects slot 2.
                short slotNr;
                if (!short.TryParse(textBox1.Text, out slotNr)) { MessageBox.Show(Properties.Resources.FalscheZeichenFehler); return; }
                CurvesCounter = slotNr - 1; // textBox1 gibt die Struct-Nr 1-10 an
            }
            else
            {
                btnStepSave.Tag = "1";
                Hand = false;

                // CurvesSpeedStepCounter points at the next slot to fill. After the tenth
                // measurement DrawMotorSpeedStepChart wraps it to 0, so the latest measurement
                // then sits in slot 9.
                if (CurvesSpeedStepCounter == 0)
                { // automatisches Speichern nach der letzten Messung (struct 0-9)
                    CurvesCounter = 9;
                }
                else
                {
                    CurvesCounter = CurvesSpeedStepCounter - 1;
                }

            }

            // A slot holds data only if its index is below the counter, unless all ten slots have
            // been filled once. For example, with counter 3 and not all filled, slots 0-2 are
            // valid, and asking for measurement 4 (index 3) shows the error.
            if (CurvesCounter < 0 | CurvesCounter > 9 | (CurvesCounter > CurvesSpeedStepCounter - 1 & CurvesSpeedStepAlleGefuellt == false))
            {
                MessageBox.Show(Properties.Resources.BelegterMessplatzFehler);
            }

            else
            {

                //SaveFilePath zum Speichern definieren

                DialogResult result;

                // Dateiname festlegen
                SaveFileDialog Savestep = new SaveFileDialog();
                // The de-DE general format is dd.MM.yyyy HH:mm:ss. With the dots and colons
                // removed and the space turned into an underscore, it becomes ddMMyyyy_HHmmss,
                // which is free of characters Windows forbids in file names.
                DateTime Now = DateTime.Now;

                CultureInfo culture = new CultureInfo("de-DE");
                String SaveTime = Now.ToString(culture);
                SaveTime = SaveTime.Replace(' ', '_');
                SaveTime = SaveTime.Replace(".", string.Empty);
                SaveTime = SaveTime.Replace(":", string.Empty);

                /* Filterung der Grafen */
                dateiname = (dateiname2 + SaveTime + "_Step.txt");
                Savestep.FileName = dateiname;
                // The filter shows only step files, matching the preset name's "_Step.txt" ending.
                Savestep.Filter = "Step Files|*_Step.txt";
                Savestep.Title = "Select a File";

                // Fenster zum Einstellen des Dateinamens/Speicherpfades öffnen
                if (Hand)
                {
                    // Cancel leaves result other than OK, and nothing is written.
                    result = Savestep.ShowDialog();
                }
                else
                {
                    //Ordner erstellen (optional)

                    String SavePfad2 = AutosavePfad.Text;

                    // Optional subfolder per device name, created on first use.
                    if (checkBoxFolders.Checked == true)
                    {
                        SavePfad2 = (SavePfad2 + "\\" + Geraetename);// für Massenmessung

                        if (!Directory.Exists(SavePfad2))
                        {
                            Directory.CreateDirectory(SavePfad2);
                        }
                    }

                    // Adds the separator only if it is missing, so "C:\Data" and "C:\Data\" give
                    // the same file path.
                    String testback = SavePfad2.Length > 0 ? SavePfad2.Substring(SavePfad2.Length - 1) : @"\";
                    if (testback != @"\") { SavePfad2 = SavePfad2 + @"\"; }

                    dateiname3 = (SavePfad2 + dateiname);
                    Savestep.FileName = dateiname3;
                    // Names only resolve to whole seconds. If the file already exists, wait in
                    // one-second steps until the timestamp changes so the new name differs. This
                    // blocks the UI thread for up to about a second.
                    bool flag = File.Exists(dateiname3);
                    if (flag) //wenn Datei exitiert, dann Daei umbenennen
                    {
                        string SaveTimeB;
                        do
                        {
                            Thread.Sleep(1000);

                            Now = DateTime.Now;

                            SaveTimeB = Now.ToString(culture);
                            SaveTimeB = SaveTimeB.Replace(' ', '_');
                            SaveTimeB = SaveTimeB.Replace(".", string.Empty);
                            SaveTimeB = SaveTimeB.Replace(":", string.Empty);
                        } while (SaveTime == SaveTimeB);

                        // Only the timestamp changes; the prefix and suffix stay the same.
                        dateiname3 = (SavePfad2 + dateiname2 + SaveTimeB + "_Step.txt");
                        Savestep.FileName = dateiname3;

                    }
                    // Automatic saves have no dialog, so the write always goes ahead.
                    result = DialogResult.OK;
                }


                if (result == DialogResult.OK) // wurde im Fenster auf OK geklickt?
                {
                    // Write errors are shown to the user, not passed on to the caller.
                    try
                    {

                        // Datei mit gewähltem Dateiname im Schreibmodus öffnen
                        StreamWriter writer = new StreamWriter(Savestep.FileName);
                        if (writer != null)
                        {
                            // daten in die Datei schreiben
                            writer.WriteLine("V02");
                            // File layout: a "V02" line, then "key = value" lines, a dashed
                            // separator, the sample count, then one "time<TAB>speed" line per
                            // sample. Numbers use the current culture's decimal separator.
                            writer.WriteLine("RiseTime [ms] = {0}", CurvesSpeedStepData[CurvesCounter].RiseTime);
                            writer.WriteLine("SettlingTime [ms] = {0}", CurvesSpeedStepData[CurvesCounter].SettlingTime);
                            writer.WriteLine("Overshoot [%] = {0}", CurvesSpeedStepData[CurvesCounter].PercentageOvershoot);
                            writer.WriteLine("NeverSettled = {0}", CurvesSpeedStepData[CurvesCounter].NeverSettled);

                            //neu
                            writer.WriteLine("Vp_Drz [Nm/rpm] = {0}", CurvesSpeedStepData[CurvesCounter].Vp);
                            writer.WriteLine("Tn_Drz [ms] = {0}", CurvesSpeedStepData[CurvesCounter].Tn);
                            writer.WriteLine("Tv_Drz [ms] = {0}", CurvesSpeedStepData[CurvesCounter].Tv);
                            writer.WriteLine("Tfilt_Drz [ms] = {0}", CurvesSpeedStepData[CurvesCounter].Tfilt);
                            writer.WriteLine("ChopFrequency = " + CurvesSpeedStepData[CurvesCounter].Fchop);
                            string SwVersion = IdentManager.GetSwVersion(); //SW-Version holen aus IdentManager
                            //SW-Version in die Datei schreiben
                            writer.WriteLine("SW-Version = " + SwVersion);

                            writer.WriteLine("---------------------------------------------------------------------------------");
                            // The count comes before the samples so a reader knows how many lines
                            // follow. The speed array is read with the time array's length, so
                            // both must be the same length.
                            writer.WriteLine("{0}", this.CurvesSpeedStepTime[CurvesCounter].Length);
                            int loops = this.CurvesSpeedStepTime[CurvesCounter].Length;
                            for (int i = 0; i < loops; i++)
                            {
                                writer.WriteLine("{0}\t{1}",
                                    this.CurvesSpeedStepTime[CurvesCounter][i],
                                    this.CurvesSpeedStepSpeed[CurvesCounter][i]);
                            }
                        }
                        // Datei schließen
                        writer.Close();

                        //Tooltip ändern
                        SetzeToolTipStep(CurvesCounter, Savestep.FileName);
                    }
                    // wenn ein Fehler aufkommt: Fehlermeldung ausgeben
                    catch (Exception ex)
                    {
                        string ausgabe = string.Format(Properties.Resources.DateiSpeichernFehler, ex.Message);
                        MessageBox.Show(ausgabe);
                    }

                }
                // Reset on every path that passed the occupancy check, including Cancel and write
                // errors.
                btnStepSave.Tag = "0"; //Wenn der Button wieder vom User angesteuert wird ist ein Handbetrieb ja wieder aktiviert.
            }
        }

        /// <summary>
        /// Returns the step view to its empty state. The stored arrays are not cleared; they are
        /// overwritten as slots fill again, and the zero counter keeps them from being read
        /// meanwhile.
        /// </summary>
        private void btnStepDelAll_Click(object sender, EventArgs e)
        {
            GraphPane myPane = this.chartMotorSpeedTime.GraphPane;
            // falls was im Diagramm angezeigt wird dieses zu löschen
            myPane.CurveList.Clear();
            // The chart is cleared before the checkboxes are unchecked, so the CheckedChanged
            // handlers that fire find nothing left to remove.
            CurvesSpeedStepCounter = 0;
            CurvesSpeedStepAlleGefuellt = false;
            cBSpeedStepHide1.Enabled = false;
            cBSpeedStepHide2.Enabled = false;
            cBSpeedStepHide3.Enabled = false;
            cBSpeedStepHide4.Enabled = false;
            cBSpeedStepHide5.Enabled = false;
            cBSpeedStepHide6.Enabled = false;
            cBSpeedStepHide7.Enabled = false;
            cBSpeedStepHide8.Enabled = false;
            cBSpeedStepHide9.Enabled = false;
            cBSpeedStepHide10.Enabled = false;

            cBSpeedStepHide1.Checked = false;
            cBSpeedStepHide2.Checked = false;
            cBSpeedStepHide3.Checked = false;
            cBSpeedStepHide4.Checked = false;
            cBSpeedStepHide5.Checked = false;
            cBSpeedStepHide6.Checked = false;
            cBSpeedStepHide7.Checked = false;
            cBSpeedStepHide8.Checked = false;
            cBSpeedStepHide9.Checked = false;
            cBSpeedStepHide10.Checked = false;

            // Exactly one marker is visible: the slot the next measurement will go into.
            SP_NextFill1.Visible = true;
            SP_NextFill2.Visible = false;
            SP_NextFill3.Visible = false;
            SP_NextFill4.Visible = false;
            SP_NextFill5.Visible = false;
            SP_NextFill6.Visible = false;
            SP_NextFill7.Visible = false;
            SP_NextFill8.Visible = false;
            SP_NextFill9.Visible = false;
            SP_NextFill10.Visible = false;
            textBox1.Text = "1";

            Step_toolTip01.SetToolTip(this.cBSpeedStepHide1, Properties.Resources.Messung01);
            Step_toolTip02.SetToolTip(this.cBSpeedStepHide2, Properties.Resources.Messung02);
            Step_toolTip03.SetToolTip(this.cBSpeedStepHide3, Properties.Resources.Messung03);
            Step_toolTip04.SetToolTip(this.cBSpeedStepHide4, Properties.Resources.Messung04);
            Step_toolTip05.SetToolTip(this.cBSpeedStepHide5, Properties.Resources.Messung05);
            Step_toolTip06.SetToolTip(this.cBSpeedStepHide6, Properties.Resources.Messung06);
            Step_toolTip07.SetToolTip(this.cBSpeedStepHide7, Properties.Resources.Messung07);
            Step_toolTip08.SetToolTip(this.cBSpeedStepHide8, Properties.Resources.Messung08);
            Step_toolTip09.SetToolTip(this.cBSpeedStepHide9, Properties.Resources.Messung09);
            Step_toolTip10.SetToolTip(this.cBSpeedStepHide10, Properties.Resources.Messung10);

            // Smoothing starts from 0 again for the next measurements.
            tBarStep.Enabled = false;
            tBarStep.Value = 0;

            btnStepDelAll.Enabled = false;
            btnStepHideAll.Enabled = false;
            btnStepSave.Enabled = false;

            myPane.AxisChange();
            chartMotorSpeedTime.Refresh();
        }

        /// <summary>
        /// Marks a slot as occupied: its checkbox becomes usable and checked, and the "next fill"
        /// marker moves on. After slot 10 the marker wraps back to slot 1.
        /// </summary>
        private void MessungAktivierenStep(int CurvesCounter, String dateiname)
        {
            switch (CurvesCounter)
            {
                case 0:
                    Step_toolTip01.SetToolTip(this.cBSpeedStepHide1, dateiname);
                    cBSpeedStepHide1.Enabled = true;
                    // If the checkbox was unchecked, checking it fires cBStepHide. The curve is
                    // already in the list, so nothing is added twice. When a slot is reused while
                    // still checked, no event fires at all.
                    cBSpeedStepHide1.Checked = true;
                    SP_NextFill1.Visible = false;
                    SP_NextFill2.Visible = true;
                    break;
                case 1:
                    Step_toolTip02.SetToolTip(this.cBSpeedStepHide2, dateiname);
                    cBSpeedStepHide2.Enabled = true;
                    cBSpeedStepHide2.Checked = true;
                    SP_NextFill2.Visible = false;
                    SP_NextFill3.Visible = true;
                    break;
                case 2:
                    Step_toolTip03.SetToolTip(this.cBSpeedStepHide3, dateiname);
                    cBSpeedStepHide3.Enabled = true;
                    cBSpeedStepHide3.Checked = true;
                    SP_NextFill3.Visible = false;
                    SP_NextFill4.Visible = true;
                    break;
                case 3:
                    Step_toolTip04.SetToolTip(this.cBSpeedStepHide4, dateiname);
                    cBSpeedStepHide4.Enabled = true;
                    cBSpeedStepHide4.Checked = true;
                    SP_NextFill4.Visible = false;
                    SP_NextFill5.Visible = true;
                    break;
                case 4:
                    Step_toolTip05.SetToolTip(this.cBSpeedStepHide5, dateiname);
                    cBSpeedStepHide5.Enabled = true;
                    cBSpeedStepHide5.Checked = true;
                    SP_NextFill5.Visible = false;
                    SP_NextFill6.Visible = true;
                    break;
                case 5:
                    Step_toolTip06.SetToolTip(this.cBSpeedStepHide6, dateiname);
                    cBSpeedStepHide6.Enabled = true;
                    cBSpeedStepHide6.Checked = true;
                    SP_NextFill6.Visible = false;
                    SP_NextFill7.Visible = true;
                    break;
                case 6:
                    Step_toolTip07.SetToolTip(this.cBSpeedStepHide7, dateiname);
                    cBSpeedStepHide7.Enabled = true;
                    cBSpeedStepHide7.Checked = true;
                    SP_NextFill7.Visible = false;
                    SP_NextFill8.Visible = true;
                    break;
                case 7:
                    Step_toolTip08.SetToolTip(this.cBSpeedStepHide8, dateiname);
                    cBSpeedStepHide8.Enabled = true;
                    cBSpeedStepHide8.Checked = true;
                    SP_NextFill8.Visible = false;
                    SP_NextFill9.Visible = true;
                    break;
                case 8:
                    Step_toolTip09.SetToolTip(this.cBSpeedStepHide9, dateiname);
                    cBSpeedStepHide9.Enabled = true;
                    cBSpeedStepHide9.Checked = true;
                    SP_NextFill9.Visible = false;
                    SP_NextFill10.Visible = true;
                    break;
                case 9:
                    Step_toolTip10.SetToolTip(this.cBSpeedStepHide10, dateiname);
                    cBSpeedStepHide10.Enabled = true;
                    cBSpeedStepHide10.Checked = true;
                    SP_NextFill10.Visible = false;
                    SP_NextFill1.Visible = true;
                    break;
            }
        }
        /// <summary>
        /// Changes only the tooltip text. Indices outside 0-9 are ignored.
        /// </summary>
        private void SetzeToolTipStep(int CurvesCounter, String dateiname)
        {
            switch (CurvesCounter)
            {
                case 0:
                    Step_toolTip01.SetToolTip(this.cBSpeedStepHide1, dateiname);
                    break;
                case 1:
                    Step_toolTip02.SetToolTip(this.cBSpeedStepHide2, dateiname);
                    break;
                case 2:
                    Step_toolTip03.SetToolTip(this.cBSpeedStepHide3, dateiname);
                    break;
                case 3:
                    Step_toolTip04.SetToolTip(this.cBSpeedStepHide4, dateiname);
                    break;
                case 4:
                    Step_toolTip05.SetToolTip(this.cBSpeedStepHide5, dateiname);
                    break;
                case 5:
                    Step_toolTip06.SetToolTip(this.cBSpeedStepHide6, dateiname);
                    break;
                case 6:
                    Step_toolTip07.SetToolTip(this.cBSpeedStepHide7, dateiname);
                    break;
                case 7:
                    Step_toolTip08.SetToolTip(this.cBSpeedStepHide8, dateiname);
                    break;
                case 8:
                    Step_toolTip09.SetToolTip(this.cBSpeedStepHide9, dateiname);
                    break;
                case 9:
                    Step_toolTip10.SetToolTip(this.cBSpeedStepHide10, dateiname);
                    break;
            }
        }

        /// <summary>
        /// Stores a new measurement in the slot the counter points at. The ten slots form a ring,
        /// so once all are filled each new measurement replaces the oldest.
        /// </summary>
        private void DrawMotorSpeedStepChart(AnalysisResultStep data)
        {
            this.btnStepDelAll.Enabled = true;
            this.btnStepHideAll.Enabled = true;
            this.btnStepSave.Enabled = true;

            this.tBarStep.Enabled = true;

            // Get a reference to the GraphPane instance in the ZedGraphControl
            GraphPane myPane = this.chartMotorSpeedTime.GraphPane;
            // When a slot is reused, this removes its previous curve. On first use the entry is
            // null and nothing is removed.
            myPane.CurveList.Remove(CurvesSpeedStep[CurvesSpeedStepCounter]);

            // The label is 1-based to match the checkboxes. The colour index equals the slot,
            // because the counter is always below 10 here.
            CurvesSpeedStep[CurvesSpeedStepCounter] = myPane.AddCurve(Properties.Resources.Motordrehzahl + (this.CurvesSpeedStepCounter + 1).ToString(), data.Time, data.MotorSpeedActual, this.ChartColours[this.CurvesSpeedStepCounter % 10]);
            // Shrinks the point symbols to a tenth so dense samples don't hide the line.
            CurvesSpeedStep[CurvesSpeedStepCounter].Symbol.Size /= 10;

            // The raw time and speed arrays are kept apart from the chart, so smoothing always
            // starts from the unsmoothed data and never compounds.
            CurvesSpeedStepTime[CurvesSpeedStepCounter] = data.Time;
            CurvesSpeedStepSpeed[CurvesSpeedStepCounter] = data.MotorSpeedActual;
            CurvesSpeedStepData[CurvesSpeedStepCounter] = new AnalysisResultStep(data);

            // Name fürDateisuche generieren
            string dateiname = Properties.Resources.MessungXX + " " + Convert.ToString(CurvesSpeedStepCounter + 1);

            MessungAktivierenStep(CurvesSpeedStepCounter, dateiname);

            // After slot 9 the counter wraps to 0 and the all-filled flag is set. From then on
            // every slot counts as occupied when saving.
            CurvesSpeedStepCounter++;
            if (CurvesSpeedStepCounter > 9)
            {
                CurvesSpeedStepCounter = 0;
                CurvesSpeedStepAlleGefuellt = true;
            }

            myPane.AxisChange();
        }

        private void tBarStep_Scroll(object sender, EventArgs e)
        {
            SmoothCurveStep();
        }

        /// <summary>
        /// Rebuilds every checked curve from its stored raw data at the current slider level.
        /// Unchecked slots are skipped so hidden curves are not put back on the chart.
        /// </summary>
        private void SmoothCurveStep()
        {
            int CurvesCounter;
            // Get a reference to the GraphPane instance in the ZedGraphControl
            GraphPane myPane = this.chartMotorSpeedTime.GraphPane;

            for (CurvesCounter = 0; CurvesCounter < (CurvesSpeedStepAlleGefuellt ? 10 : this.CurvesSpeedStepCounter); CurvesCounter++)
            {
                if (CurvesCounter == 0 && cBSpeedStepHide1.Checked == false) { }
                else if (CurvesCounter == 1 && cBSpeedStepHide2.Checked == false) { }
                else if (CurvesCounter == 2 && cBSpeedStepHide3.Checked == false) { }
                else if (CurvesCounter == 3 && cBSpeedStepHide4.Checked == false) { }
                else if (CurvesCounter == 4 && cBSpeedStepHide5.Checked == false) { }
                else if (CurvesCounter == 5 && cBSpeedStepHide6.Checked == false) { }
                else if (CurvesCounter == 6 && cBSpeedStepHide7.Checked == false) { }
                else if (CurvesCounter == 7 && cBSpeedStepHide8.Checked == false) { }
                else if (CurvesCounter == 8 && cBSpeedStepHide9.Checked == false) { }
                else if (CurvesCounter == 9 && cBSpeedStepHide10.Checked == false) { }
                else
                {

                    double[] Time = this.CurvesSpeedStepTime[CurvesCounter];
                    double[] Speedstep = this.CurvesSpeedStepSpeed[CurvesCounter];

                    // Each pass smooths the stored raw array, so moving the slider back gives the
                    // less smoothed curve again.
                    Speedstep = SignalTransformation.Smooth(Speedstep, tBarStep.Value);

                    myPane.CurveList.Remove(CurvesSpeedStep[CurvesCounter]);
                    // Add a curve to the graph
                    CurvesSpeedStep[CurvesCounter] = myPane.AddCurve(Properties.Resources.Motordrehzahl + (CurvesCounter + 1).ToString(), Time, Speedstep, this.ChartColours[CurvesCounter % 10]);
                    // Make its symbols visually smaller
                    CurvesSpeedStep[CurvesCounter].Symbol.Size /= 10;

                    myPane.AxisChange();
                    this.chartMotorSpeedTime.Refresh();
                }
            }


        }

        /// <summary>
        /// Shows or hides one slot's curve. A curve shown again is drawn from the raw data, and the
        /// slider goes back to 0.
        /// </summary>
        private void cBStepHide(object sender, EventArgs e, int position, bool check)
        {
            // Get a reference to the GraphPane instance in the ZedGraphControl
            GraphPane myPane = this.chartMotorSpeedTime.GraphPane;
            if (check == true)
            {
                if (!myPane.CurveList.Contains(CurvesSpeedStep[position]))
                {
                    this.tBarStep.Value = 0;
                    // Stays null for a slot that has never been measured, so checking it adds
                    // nothing.
                    if (CurvesSpeedStep[position] != null)
                    {
                        double[] Time = this.CurvesSpeedStepTime[position];
                        double[] Speedstep = this.CurvesSpeedStepSpeed[position];

                        CurvesSpeedStep[position] = myPane.AddCurve(Properties.Resources.Motordrehzahl + (position + 1).ToString(), Time, Speedstep, this.ChartColours[position % 10]);
                        CurvesSpeedStep[position].Symbol.Size /= 10;
                        myPane.AxisChange();
                        this.chartMotorSpeedTime.Refresh();
                    }

                }
            }
            else
            {
                // Removing a curve that is not in the list does nothing, so unchecking twice does
                // no harm.
                myPane.CurveList.Remove(CurvesSpeedStep[position]);
                myPane.AxisChange();
                this.chartMotorSpeedTime.Refresh();
            }
        }

        private void cBSpeedStepHide1_CheckedChanged(object sender, EventArgs e)
        {
            bool check = this.cBSpeedStepHide1.Checked;
            cBStepHide(sender, e, 0, check);
        }

        private void cBSpeedStepHide2_CheckedChanged(object sender, EventArgs e)
        {
            bool check = this.cBSpeedStepHide2.Checked;
            cBStepHide(sender, e, 1, check);
        }

        private void cBSpeedStepHide3_CheckedChanged(object sender, EventArgs e)
        {
            bool check = this.cBSpeedStepHide3.Checked;
            cBStepHide(sender, e, 2, check);
        }

        private void cBSpeedStepHide4_CheckedChanged(object sender, EventArgs e)
        {
            bool check = this.cBSpeedStepHide4.Checked;
            cBStepHide(sender, e, 3, check);
        }

        private void cBSpeedStepHide5_CheckedChanged(object sender, EventArgs e)
        {
            bool check = this.cBSpeedStepHide5.Checked;
            cBStepHide(sender, e, 4, check);
        }

        private void cBSpeedStepHide6_CheckedChanged(object sender, EventArgs e)
        {
            bool check = this.cBSpeedStepHide6.Checked;
            cBStepHide(sender, e, 5, check);
        }

        private void cBSpeedStepHide7_CheckedChanged(object sender, EventArgs e)
        {
            bool check = this.cBSpeedStepHide7.Checked;
            cBStepHide(sender, e, 6, check);
        }

        private void cBSpeedStepHide8_CheckedChanged(object sender, EventArgs e)
        {
            bool check = this.cBSpeedStepHide8.Checked;
            cBStepHide(sender, e, 7, check);
        }

        private void cBSpeedStepHide9_CheckedChanged(object sender, EventArgs e)
        {
            bool check = this.cBSpeedStepHide9.Checked;
            cBStepHide(sender, e, 8, check);
        }

        private void cBSpeedStepHide10_CheckedChanged(object sender, EventArgs e)
        {
            bool check = this.cBSpeedStepHide10.Checked;
            cBStepHide(sender, e, 9, check);
        }

        /// <summary>
        /// Each uncheck fires its handler, which removes the curve. The stored data stays, so
        /// checking a box again brings the curve back.
        /// </summary>
        private void btnStepHideAll_Click(object sender, EventArgs e)
        {
            cBSpeedStepHide1.Checked = false;
            cBSpeedStepHide2.Checked = false;
            cBSpeedStepHide3.Checked = false;
            cBSpeedStepHide4.Checked = false;
            cBSpeedStepHide5.Checked = false;
            cBSpeedStepHide6.Checked = false;
            cBSpeedStepHide7.Checked = false;
            cBSpeedStepHide8.Checked = false;
            cBSpeedStepHide9.Checked = false;
            cBSpeedStepHide10.Checked = false;
        }

        #endregion

        //Helpbilder anzeigen

        private void btHelpPRBS_Click(object sender, EventArgs e)
        {
            ImageForm image = new ImageForm(Properties.Resources.PRBS);
            image.Show();
        }

        private void btHelpMasse_Click(object sender, EventArgs e)
        {
            ImageForm image = new ImageForm(Properties.Resources.Dreieck);
            image.Show();
        }

        private void btHelpStrom_Click(object sender, EventArgs e)
        {
            ImageForm image = new ImageForm(Properties.Resources.Trapez);
            image.Show();
        }

        private void btHelpSprung_Click(object sender, EventArgs e)
        {
            ImageForm image = new ImageForm(Properties.Resources.Sprung);
            image.Show();
        }

        //Checkbox Kontrollmechanismus -> PRBS RMS

        private void checkDoStage_PRBS_CheckedChanged(object sender, EventArgs e)
        {
            // Reverts the check when the PRBS settings fail. The revert fires this handler again
            // with Checked false, which does nothing.
            CheckBox check = sender as CheckBox;
            bool OnOff = false;
            if (check.Checked == true) OnOff = Check_PRBS();
            if (check.Checked == true && OnOff == false) (sender as CheckBox).Checked = false;
        }

        //Checkbox Kontrollmechanismus -> Sprungantwort + RA-Test

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            // The step/RA option may only be checked if the PRBS settings pass. For speed or
            // position control the application check must pass too. Checking it with none of the
            // three controller options selected selects every enabled one, and unchecking clears
            // all three.
            CheckBox check = sender as CheckBox;
            bool OnOff = false;
            if (check.Checked == true) OnOff = Check_PRBS();    //prüfen ob PRBS-Param. korrekt
            if (check.Checked == true && OnOff == false)
            {
                (sender as CheckBox).Checked = false;
            }
            else
            {
                if (checkRA_Speed.Enabled == true || checkRA_Position.Enabled == true) //Drehzahl- bzw. Posregelung?
                {
                    // Unchecking here fires this handler again, which clears the three controller
                    // options before this call continues.
                    if (check.Checked == true && ApplicationCheck() == false)
                        check.Checked = false;
                }
                if (check.Checked == true)
                {
                    //Standard: Aktuellere Standardeinstellung ist Sprungparameter
                    if (checkRA_Current.Checked == false && checkRA_Speed.Checked == false &&
                        checkRA_Position.Checked == false)   //default: alle drei BDs aktiv
                    {
                        checkRA_Current.Checked = true;
                        if (checkRA_Speed.Enabled == true) checkRA_Speed.Checked = true;
                        if (checkRA_Position.Enabled == true) checkRA_Position.Checked = true;
                    }
                }
                else
                {
                    checkRA_Current.Checked = false;
                    checkRA_Speed.Checked = false;
                    checkRA_Position.Checked = false;
                }
            }
        }
        //Checkbox Kontrollmechanismus -> Sprungantwort + RA-Test -Ende

        //nur Ziffern ohne führende Null zulassen
        private void check_string(object sender, EventArgs e)
        {
            // Only warns. The text is left unchanged, so the caller still sees the invalid value.
            TextBox check = sender as TextBox;
            string buffer;
            int index;
            bool NotNull = false;
            buffer = check.Text;
            if (buffer != "")
            {
                for (int i = 0; i < buffer.Length; i++)
                {
                    index = buffer[i];
                    // Character codes 48-57 are the digits '0'-'9', and a first character of 48 is
                    // a leading zero. For example "10" passes, while "012" and "1a" warn.
                    if (index < 48 || index > 57 || Convert.ToInt16(buffer[0]) == 48) { NotNull = true; }
                }
                if (NotNull)
                {
                    MessageBox.Show(Properties.Resources.FalscheZeichenFehler);
                    NotNull = false;
                }
            }
        }

        #region Anzeige Ergebnisse Achse A/B umschalten + Ident.tab Buttons aktivieren

        /// <summary>
        /// Texts are filled only on dual-axis i700 devices. They come from axis A when it is
        /// selected, otherwise from axis B. On other devices only the visibility changes.
        /// </summary>
        public void WerteUbernehmenStepOld(Boolean OnOff) //macht alle Ergebnisse sichtbar, wenn Flag auf true gesetzt wird
        {
            lblOvershootOld.Visible = OnOff;
            lblRiseTimeOld.Visible = OnOff;
            lblSettlingTimeOld.Visible = OnOff;
            if (DeviceCheck.Isi700DA(this.DeviceDescription))
            {
                if (auswahlAchseA.Checked == true)
                {
#if MISSING_DEVICES
                    lblOvershootOld.Text = Resultsi700.OverShootOld_ErgebnisA;
                    lblRiseTimeOld.Text = Resultsi700.TanOld_ErgebnisA;
                    lblSettlingTimeOld.Text = Resultsi700.TausOld_ErgebnisA;
#endif
                }
                else
                {
#if MISSING_DEVICES
                    lblOvershootOld.Text = Resultsi700.OverShootOld_ErgebnisB;
                    lblRiseTimeOld.Text = Resultsi700.TanOld_ErgebnisB;
                    lblSettlingTimeOld.Text = Resultsi700.TausOld_ErgebnisB;
#endif
                }
            }
        }

        public void WerteUbernehmenStepNew(Boolean OnOff) //macht alle Ergebnisse sichtbar, wenn Flag auf true gesetzt wird
        {
            lblOvershootNew.Visible = OnOff;
            lblRiseTimeNew.Visible = OnOff;
            lblSettlingTimeNew.Visible = OnOff;

            if (DeviceCheck.Isi700DA(this.DeviceDescription))
            {
                if (auswahlAchseA.Checked == true)
                {
#if MISSING_DEVICES
                    lblOvershootNew.Text = Resultsi700.OverShootNew_ErgebnisA;
                    lblRiseTimeNew.Text = Resultsi700.TanNew_ErgebnisA;
                    lblSettlingTimeNew.Text = Resultsi700.TausNew_ErgebnisA;
#endif
                }
                else
                {
#if MISSING_DEVICES
                    lblOvershootNew.Text = Resultsi700.OverShootNew_ErgebnisB;
                    lblRiseTimeNew.Text = Resultsi700.TanNew_ErgebnisB;
                    lblSettlingTimeNew.Text = Resultsi700.TausNew_ErgebnisB;
#endif
                }
            }
        }

        /// <summary>
        /// Bei Auswahl von "Achse A" an einem Doppelachs-Gerät wird auf Achse A umgeschaltet,
        /// der Start-Button abhängig vom Parameter 10276 freigegeben und die Statusanzeigen
        /// sowie Ergebnisse der Achse A aktualisiert.
        /// </summary>
        /// <param name="sender">Aufrufendes Objekt</param>
        /// <param name="e">Aufrufparameter</param>
        private void auswahlAchseA_CheckedChanged(object sender, EventArgs e) // Routine überwacht alle Wechsel der Option "Achse A" 
        {
            // Acts only when axis A becomes selected. Unchecking it does nothing here.
            if (auswahlAchseA.Checked && DeviceCheck.Isi700DA(this.DeviceDescription))
            {
                // The axis is switched before parameter 10276 is read and the result labels are
                // refreshed.
                IdentManager.SetAxis(0);

#if MISSING_DEVICES
                Resultsi700.SchalteAufAchseB(false);
#endif

                PdoCheckBox.Text = Properties.Resources.PDO_abschalten;
                Int32 LAF = Convert.ToInt32(IdentManager.GetParam(10276, 0, true).ParameterValue.Value); // Achtung Funktionbaustein
                if (LAF == 0)  // Wird Laststöranalyse durchgeführt  ? (LAF=0 Komplett aus) 
                {
                    btIdentStart.Enabled = true;
                    // The PDO checkbox mirrors the start button: on only when the analysis is
                    // fully off.
                    PdoCheckBox.Checked = true;
                    pictureBox1.Image = Properties.Resources.Ok;
                }
                else   // Laststöranalyse wird durchgeführt  -> abschalten, sonst kein Antreiben der Achse
                {
                    btIdentStart.Enabled = false;
                    PdoCheckBox.Checked = false;
                    pictureBox1.Image = Properties.Resources.Achtung;
                }
                //---------Ad-Statusmerkungen aktualisieren

#if MISSING_DEVICES
                if (merkerDonePrbsA) { this.pbDonePrbs.BackColor = Color.LightGreen; Resultsi700.WerteUbernehmenPRBS(true); checkStepSettingsNew.Enabled = true; } else { this.pbDonePrbs.BackColor = Color.LightCoral; Resultsi700.WerteUbernehmenPRBS(false); checkStepSettingsNew.Enabled = false; checkStepSettingsNew.Checked = false; }
                if (merkerDoneCCA) { this.pbDoneCurrentController.BackColor = Color.LightGreen; Resultsi700.WerteUbernehmenI(true); } else { this.pbDoneCurrentController.BackColor = Color.LightCoral; Resultsi700.WerteUbernehmenI(false); }
                if (merkerDoneInertiaA) { this.pbDoneInertia.BackColor = Color.LightGreen; Resultsi700.WerteUbernehmenJ(true); } else { this.pbDoneInertia.BackColor = Color.LightCoral; Resultsi700.WerteUbernehmenJ(false); }
#endif
                // Green means the step test is marked done for axis A, and then its results are
                // shown.
                if (merkerDoneStepOldA) { this.pbDoneStepOld.BackColor = Color.LightGreen; WerteUbernehmenStepOld(true); } else { this.pbDoneStepOld.BackColor = Color.LightCoral; WerteUbernehmenStepOld(false); }
                if (merkerDoneStepNewA) { this.pbDoneStepNew.BackColor = Color.LightGreen; WerteUbernehmenStepNew(true); } else { this.pbDoneStepNew.BackColor = Color.LightCoral; WerteUbernehmenStepNew(false); }
                if (merkerDoneCurrentA) { this.pbDoneCurrent.BackColor = Color.LightGreen; } else { this.pbDoneCurrent.BackColor = Color.LightCoral; }
                if (merkerDonePrbs_CurrentA) { this.pbDonePrbs_Current.BackColor = Color.LightGreen; } else { this.pbDonePrbs_Current.BackColor = Color.LightCoral; }
                if (merkerDonePrbs_SpeedA) { this.pbDonePrbs_Speed.BackColor = Color.LightGreen; } else { this.pbDonePrbs_Speed.BackColor = Color.LightCoral; }
                if (merkerDonePrbs_PositionA) { this.pbDonePrbs_Position.BackColor = Color.LightGreen; } else { this.pbDonePrbs_Position.BackColor = Color.LightCoral; }
            }
        }

        #endregion -Anzeige Ergebnisse Achse A/B umschalten

    }
}
