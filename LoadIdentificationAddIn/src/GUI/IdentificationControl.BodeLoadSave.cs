/// IdentificationControl.cs
/// <summary>
/// GUI für IdentAddIn
/// </summary>

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.GciManager;
using Lanrovel.Services.GciManager;
using LoadIdentificationAddIn.ContainerClasses;
using LoadIdentificationAddIn.Properties;
using Unity;
using ZedGraph;
using Timer = System.Windows.Forms.Timer;
using System.Globalization;

namespace LoadIdentificationAddIn.GUI
{
    public partial class IdentificationControl : UserControl, IAddInControl
    {
        /// <summary>
        /// Message Flächenoptimierung
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBodeLoad_Click(object sender, EventArgs e)
        {
            // Loads a tab-separated Bode file into one of the ten measurement slots of the shared
            // CurvesPrbsData array, then redraws that slot's amplitude and phase curves and its
            // five scope passes. The slot number typed by the user is 1-based, so it is turned
            // into a 0-based index here.
            AnalysisResultPrbs[] analysisResultArray = CurvesPrbsData;
            MasterPane bodePlot = this.chartBode.MasterPane;
            MasterPane bodePlotDrz = this.chartBodeDrz.MasterPane;
            short slotNr;
            // A text that does not parse as a short, and the entry "0", both give index -1, which
            // the range check below treats as invalid. For example, "4" gives index 3.
            int ActualCurveNr = (short.TryParse(this.txtBode.Text, out slotNr) ? slotNr : 0) - 1;
            char[] separator = { '\t' };
            int kindofExcitation;
            int kindofPlant;
            double nratedValue;
            double mratedValue;
            double mexiValue;
            double moffsetValue;
            double tsamValue;
            double vpDrzValue;
            double tnDrzValue;
            double tvDrzValue;
            double tfiltDrzValue;
            double vpCurValue;
            double tnCurValue;
            double vpPosValue;
            bool v01 = true;
            // VerNr takes the number after the leading "V" of the first file line. It stays 0 when
            // the file starts directly with the row count.
            int VerNr = 0; // 0: keine Bode-Datei; 1: Bode-Datei mit V01; 2: Bode-Datei mit V02
            int anzSendePak;
            string chopFreqValue;

            // A valid target is any index from 0 to 9 that is either already filled or is the next
            // free slot. While not all slots have been filled, CurvesBodeCounter is that next free
            // slot. Example: counter 3, not all filled, the user enters 7, giving index 6. Since 6
            // > 3, the load is redirected to index 3 and the message names slot 4. Index 3 itself
            // is allowed without a message.
            if ((ActualCurveNr < 0) || (ActualCurveNr > 9) || ((ActualCurveNr > this.CurvesBodeCounter) && (!CurvesBodeAlleGefuellt)))
            {
                ActualCurveNr = this.CurvesBodeCounter;
                string message = string.Format(Resources.FreierMessplatzFehler, Convert.ToString(ActualCurveNr + 1));
                MessageBox.Show(message);
            }

            // open the bode file and set the values
            OpenFileDialog saveFileDialog = new OpenFileDialog();
            // The dialog starts with the filter pattern as its file name. The test below checks
            // whether that pattern is still there to decide whether a real file was picked.
            saveFileDialog.FileName = "*_Bode.txt";
            saveFileDialog.Filter = "Bode Files|*_Bode.txt";
            // Sets the current file name filter string, which determines the choices that appear in the "Save as file type" or "Files of type" box in the dialog box.
            saveFileDialog.Title = "Select a File";
            // Gets or sets the file dialog box title.
            saveFileDialog.ShowDialog();
            // Value returned by the ShowDialog method
            // Either DialogResult.OK, DialogResult.Cancel.

            if (saveFileDialog.FileName != "*_Bode.txt")
            {
                // These three snapshots capture the slot content and the fill counters before the
                // file is read. The catch block restores them, so a file that breaks halfway does
                // not leave a half-filled slot or an advanced counter behind.
                AnalysisResultPrbs previousResult = analysisResultArray[ActualCurveNr];
                int previousCounter = this.CurvesBodeCounter;
                bool previousAlleGefuellt = CurvesBodeAlleGefuellt;
                try
                {
                    // iLine -1 marks the header. The header branch reads all of its own lines
                    // itself. The iLine++ at the end of the loop then makes the next line read by
                    // the loop frequency row 0.
                    int iLine = -1;
                    // count is the number of scope rows announced in the file. j indexes the scope
                    // row being filled, separately from iLine.
                    int count = 0; //Anzahl der Scope-Doppelzeilen in Bode-Datei
                    int j = 0;

                    StreamReader myFile = new StreamReader(saveFileDialog.FileName); // Instanciation of the StreamReader class

                    if (myFile != null)
                    {
                        while (!myFile.EndOfStream)
                        {
                            // read current line
                            string line = myFile.ReadLine();

                            // A split with a maximum of 1 part does not split at all, so wordsR[0]
                            // is always the whole line. wordsR3 keeps at most three fields and
                            // wordsR20 at most twenty, and any extra tabs stay inside the last
                            // field.
                            string[] wordsR = line.Split(separator, 1);

                            string[] wordsR3 = line.Split(separator, 3);

                            string[] wordsR20 = line.Split(separator, 20);

                            // get the values
                            if (iLine == -1) //Steht in erster Zeile der Bode-Datei
                            {
                                // Kennung V02?
                                if (line == "V01" || line == "V02")
                                {
                                    // Versioned files have the V01/V02 marker line, and their
                                    // sample time is in the header. v01 stays true only for files
                                    // without a marker, whose sample time comes after the
                                    // frequency rows instead.
                                    v01 = false;

                                    // "V02" becomes "02" and then 2, and "V01" becomes 1. Only
                                    // those two exact strings reach this point.
                                    line = line.Substring(1);
                                    VerNr = Convert.ToInt32(line); // 1: V01; 2: V02

                                    line = myFile.ReadLine(); // Anlage
                                    // These names are the same ones that btnBodeSave_Click writes
                                    // for plant codes 0 to 3. An unknown name leaves -1, which the
                                    // save method writes back as MechPlant.
                                    kindofPlant = -1;
                                    if (line == "MechPlant")
                                    {
                                        kindofPlant = 0;
                                    }
                                    else if (line == "CurrentLoop")
                                    {
                                        kindofPlant = 1;
                                    }
                                    else if (line == "SpeedLoop")
                                    {
                                        kindofPlant = 2;
                                    }
                                    else if (line == "PositionLoop")
                                    {
                                        kindofPlant = 3;
                                    }

                                    line = myFile.ReadLine();
                                    // HFMFE and LFMFE both load as excitation 1. The save method
                                    // tells them apart again only by sample time, writing HFMFE
                                    // below 1000 and LFMFE otherwise. An unknown name counts as
                                    // PRBS (0).
                                    kindofExcitation = 0;
                                    if (line == "HFMFE")
                                    {
                                        kindofExcitation = 1;
                                    }
                                    else if (line == "LFMFE")
                                    {
                                        kindofExcitation = 1;
                                    }
                                    else if (line == "PRBS")
                                    {
                                        kindofExcitation = 0;
                                    }

                                    // Regelung und Anregung
                                    line = myFile.ReadLine();
                                    nratedValue = ExtractDoubleValue(line);
                                    line = myFile.ReadLine();
                                    mratedValue = ExtractDoubleValue(line);
                                    line = myFile.ReadLine();
                                    mexiValue = ExtractDoubleValue(line);
                                    line = myFile.ReadLine();
                                    moffsetValue = ExtractDoubleValue(line);

                                    line = myFile.ReadLine();
                                    tsamValue = ExtractDoubleValue(line);

                                    line = myFile.ReadLine();
                                    vpDrzValue = ExtractDoubleValue(line);
                                    line = myFile.ReadLine();
                                    tnDrzValue = ExtractDoubleValue(line);
                                    line = myFile.ReadLine();
                                    tvDrzValue = ExtractDoubleValue(line);
                                    line = myFile.ReadLine();
                                    tfiltDrzValue = ExtractDoubleValue(line);

                                    line = myFile.ReadLine();
                                    vpCurValue = ExtractDoubleValue(line);
                                    line = myFile.ReadLine();
                                    tnCurValue = ExtractDoubleValue(line);

                                    line = myFile.ReadLine();
                                    vpPosValue = ExtractDoubleValue(line);

                                    line = myFile.ReadLine();
                                    // The chop frequency is kept as text: everything after "= " on
                                    // the "ChopFrequency = ..." line that the save method writes.
                                    int indF = line.IndexOf("=") + 2;
                                    chopFreqValue = line.Substring(indF);

                                    // Only V02 files carry the software-version line, so reading
                                    // it here keeps V01 files aligned.
                                    if (VerNr == 2)
                                    {
                                        // Die Software-Version welche bei der Messung verwendet wurde
                                        line = myFile.ReadLine();
                                    }

                                    // Anzahl der Frequenzgangwerte
                                    line = myFile.ReadLine();
                                    line = myFile.ReadLine();
                                    wordsR = line.Split(separator, 1);
                                    // The count is parsed as a 16-bit integer, so a value above
                                    // 32767 or a non-numeric line throws. The catch block below
                                    // handles that.
                                    anzSendePak = Convert.ToInt16(wordsR[0]);
                                }
                                else
                                {
                                    // In a file without a marker the first line is already the
                                    // frequency row count. The control and excitation settings are
                                    // then unknown, so they get neutral defaults and a fixed chop
                                    // frequency text.
                                    v01 = true;
                                    kindofPlant = -1;
                                    kindofExcitation = 0;
                                    nratedValue = 0.0;
                                    mratedValue = 0.0;
                                    mexiValue = 0.0;
                                    moffsetValue = 0.0;
                                    tsamValue = 0.0;
                                    vpDrzValue = 0.0;
                                    tnDrzValue = 0.0;
                                    tvDrzValue = 0.0;
                                    tfiltDrzValue = 0.0;
                                    vpCurValue = 0.0;
                                    tnCurValue = 0.0;
                                    vpPosValue = 0.0;
                                    chopFreqValue = "4 kHz";

                                    anzSendePak = Convert.ToInt16(wordsR[0]);
                                }

                                //Frequenzgang
                                double[] freqNew = new double[anzSendePak];
                                double[] magNew = new double[anzSendePak];
                                double[] phaseNew = new double[anzSendePak];

                                // The new result replaces whatever the slot held before. If the
                                // file fails later, the earlier content is put back.
                                AnalysisResultPrbs analysisResult = new AnalysisResultPrbs
                                {
                                    SampleTime = tsamValue,
                                    KindOfPlant = kindofPlant,
                                    KindOfExcitation = kindofExcitation,
                                    N_rated = nratedValue,
                                    M_rated = Math.Round(mratedValue, 2),
                                    M_excitation = mexiValue,
                                    M_offset = moffsetValue,
                                    Fchop = chopFreqValue,
                                    Vp_Drz = vpDrzValue,
                                    Tn_Drz = tnDrzValue,
                                    Tv_Drz = tvDrzValue,
                                    Tfilt = tfiltDrzValue,
                                    Vp_Cur = vpCurValue,
                                    Tn_Cur = tnCurValue,
                                    Vp_Pos = vpPosValue,
                                    Frequency = freqNew,
                                    Amplitude = magNew,
                                    Phase = phaseNew
                                };
                                // The new result goes into the slot before any data row is read,
                                // so the rows below write straight into it.
                                analysisResultArray[ActualCurveNr] = analysisResult;
                            }
                            else
                            {
                                // After the header, the row position decides what a line means.
                                // Example with 3 frequency rows: iLine 0 to 2 are
                                // frequency/amplitude/phase rows, iLine 3 is the sample time
                                // (unmarked files) or the dashed line (V01/V02), iLine 4 is the
                                // scope row count, and iLine 5 onward are scope rows with j = 0,
                                // 1, ...
                                if (iLine < analysisResultArray[ActualCurveNr].Frequency.Length)
                                {
                                    analysisResultArray[ActualCurveNr].Frequency[iLine] = Convert.ToDouble(wordsR3[0]);
                                    analysisResultArray[ActualCurveNr].Amplitude[iLine] = Convert.ToDouble(wordsR3[1]);
                                    analysisResultArray[ActualCurveNr].Phase[iLine] = Convert.ToDouble(wordsR3[2]);
                                }
                                else if (iLine == analysisResultArray[ActualCurveNr].Frequency.Length)
                                {
                                    // Only unmarked files keep the sample time at this position.
                                    // In versioned files this line is the dashed separator and is
                                    // ignored.
                                    if (v01)
                                    {
                                        tsamValue = Convert.ToDouble(wordsR[0]);
                                        analysisResultArray[ActualCurveNr].SampleTime = tsamValue;
                                    }
                                }
                                else if (iLine == analysisResultArray[ActualCurveNr].Frequency.Length + 1)
                                {
                                    // This line announces how many scope rows follow. Five passes
                                    // are allocated, each with time and value arrays of that
                                    // length for speed and torque.
                                    count = Convert.ToInt16(wordsR[0]);

                                    PrbsScopeData time = new PrbsScopeData { Passes = new PrbsPassScopeData[5] };
                                    PrbsScopeData value = new PrbsScopeData { Passes = new PrbsPassScopeData[5] };
                                    for (var i = 0; i < 5; i++)
                                    {
                                        time.Passes[i] = new PrbsPassScopeData
                                        {
                                            MotorSpeedActual = new double[count],
                                            TorqueSetpoint = new double[count]
                                        };
                                        value.Passes[i] = new PrbsPassScopeData
                                        {
                                            MotorSpeedActual = new double[count],
                                            TorqueSetpoint = new double[count]
                                        };
                                    }

                                    analysisResultArray[ActualCurveNr].ScopeDataTime = time;
                                    analysisResultArray[ActualCurveNr].ScopeDataValue = value;
                                    //zaehler nur hochzählen wenn Scopepunkte vorhanden, ansonsten weglassen
                                    if (ActualCurveNr == CurvesBodeCounter)
                                    {
                                        CurvesBodeCounter++;
                                        //beim nächsten mal erste wieder überschreiben
                                        if (CurvesBodeCounter > 9)
                                        {
                                            CurvesBodeCounter = 0;
                                            CurvesBodeAlleGefuellt = true;
                                        }
                                    }
                                }
                                else
                                {
                                    //read data //x = zeit, //y = Wert
                                    //pass 0
                                    analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[0].MotorSpeedActual[j] =
                                        Convert.ToDouble(wordsR20[0]);
                                    analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[0].MotorSpeedActual[j] =
                                        Convert.ToDouble(wordsR20[1]);
                                    analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[0].TorqueSetpoint[j] =
                                        Convert.ToDouble(wordsR20[2]);
                                    analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[0].TorqueSetpoint[j] =
                                        Convert.ToDouble(wordsR20[3]);
                                    //pass 1
                                    analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[1].MotorSpeedActual[j] =
                                        Convert.ToDouble(wordsR20[4]);
                                    analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[1].MotorSpeedActual[j] =
                                        Convert.ToDouble(wordsR20[5]);
                                    analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[1].TorqueSetpoint[j] =
                                        Convert.ToDouble(wordsR20[6]);
                                    analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[1].TorqueSetpoint[j] =
                                        Convert.ToDouble(wordsR20[7]);
                                    //pass 2
                                    analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[2].MotorSpeedActual[j] =
                                        Convert.ToDouble(wordsR20[8]);
                                    analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[2].MotorSpeedActual[j] =
                                        Convert.ToDouble(wordsR20[9]);
                                    analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[2].TorqueSetpoint[j] =
                                        Convert.ToDouble(wordsR20[10]);
                                    analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[2].TorqueSetpoint[j] =
                                        Convert.ToDouble(wordsR20[11]);
                                    //pass 3
                                    analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[3].MotorSpeedActual[j] =
                                        Convert.ToDouble(wordsR20[12]);
                                    analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[3].MotorSpeedActual[j] =
                                        Convert.ToDouble(wordsR20[13]);
                                    analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[3].TorqueSetpoint[j] =
                                        Convert.ToDouble(wordsR20[14]);
                                    analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[3].TorqueSetpoint[j] =
                                        Convert.ToDouble(wordsR20[15]);
                                    //pass 4
                                    analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[4].MotorSpeedActual[j] =
                                        Convert.ToDouble(wordsR20[16]);
                                    analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[4].MotorSpeedActual[j] =
                                        Convert.ToDouble(wordsR20[17]);
                                    analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[4].TorqueSetpoint[j] =
                                        Convert.ToDouble(wordsR20[18]);
                                    analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[4].TorqueSetpoint[j] =
                                        Convert.ToDouble(wordsR20[19]);
                                    // j counts scope rows independently of iLine. More scope rows
                                    // than announced make an index go out of range, which is
                                    // handled by the catch block.
                                    j++;
                                }
                            }
                            iLine++;
                        }
                    }

                    // get the values
                    double[] freq_r = analysisResultArray[ActualCurveNr].Frequency;
                    double[] mag_r = analysisResultArray[ActualCurveNr].Amplitude;
                    double[] phase_r = analysisResultArray[ActualCurveNr].Phase;

                    //put the values into the charts
                    bodePlot[0].CurveList.Remove(CurvesBodeAmp[ActualCurveNr]);
                    CurvesBodeAmp[ActualCurveNr] = bodePlot[0].AddCurve("Amplitude " + (ActualCurveNr + 1).ToString(),
                        freq_r, mag_r,
                        ChartColours[ActualCurveNr % 10]);

                    // The symbols are reduced to a third of their default size.
                    CurvesBodeAmp[ActualCurveNr].Symbol.Size /= 3.0f; // klein ist fein

                    bodePlot[1].CurveList.Remove(CurvesBodePha[ActualCurveNr]);
                    CurvesBodePha[ActualCurveNr] = bodePlot[1].AddCurve("Phase " + (ActualCurveNr + 1).ToString(),
                        freq_r,
                        phase_r, ChartColours[ActualCurveNr % 10]);

                    CurvesBodePha[ActualCurveNr].Symbol.Size /= 3.0f; // klein ist fein

                    // Chart Dialog
                    MessungAktivierenPrbs(ActualCurveNr, saveFileDialog.FileName);

                    this.btnBodeSave.Enabled = true;
                    this.btnBodeDelAll.Enabled = true;
                    this.btnBodeDel.Enabled = true;
                    this.fitChooseSTR.Enabled = true;
                    this.fitChooseEMS.Enabled = true;
                    this.fitChooseZMS.Enabled = true;
                    this.fitChooseDMS.Enabled = true;
                    // The fit button stays disabled while fitChooseKA is checked. That radio is
                    // set again by btnBodeDelAll_Click, so after a clear-all a load does not
                    // enable fitting until another model is chosen.
                    if (this.fitChooseKA.Checked)
                    {
                        this.btnBodeFit.Enabled = false;
                    }
                    else
                    {
                        this.btnBodeFit.Enabled = true;
                    }

                    // Dialog Dämpfungsreglereinstellung
                    MessungAktivierenPrbsDrz(ActualCurveNr);
                    this.btnBodeDrzDel.Enabled = true;

                    myFile.Close();
                }

                catch (Exception fehler)
                {
                    // A parse or I/O error is shown to the user. The slot gets back its earlier
                    // content, which is plotted again below if there was any.
                    string message = string.Format(Resources.DateiLesenFehler, fehler.Message);
                    MessageBox.Show(message);
                    // Rolls back the slot, the counter and the all-filled flag to the snapshot
                    // taken before reading. An empty slot has nothing to redraw, so the method
                    // returns. An earlier result falls through and is plotted again.
                    analysisResultArray[ActualCurveNr] = previousResult;
                    this.CurvesBodeCounter = previousCounter;
                    CurvesBodeAlleGefuellt = previousAlleGefuellt;
                    if (previousResult == null)
                        return;
                }

                //--- die Kurve neu plotten
                // get the values
                double[] freq = analysisResultArray[ActualCurveNr].Frequency;
                double[] mag = analysisResultArray[ActualCurveNr].Amplitude;
                double[] phase = analysisResultArray[ActualCurveNr].Phase;

                //put the values into the charts
                bodePlot[0].CurveList.Remove(CurvesBodeAmp[ActualCurveNr]);
                bodePlot[1].CurveList.Remove(CurvesBodePha[ActualCurveNr]);
                CurvesBodeAmp[ActualCurveNr] = bodePlot[0].AddCurve("Amplitude " + (ActualCurveNr + 1).ToString(), freq,
                    mag,
                    ChartColours[ActualCurveNr % 10]);

                CurvesBodeAmp[ActualCurveNr].Symbol.Size /= 3.0f; // klein ist fein

                CurvesBodePha[ActualCurveNr] = bodePlot[1].AddCurve("Phase " + (ActualCurveNr + 1).ToString(), freq,
                    phase, ChartColours[ActualCurveNr % 10]);

                CurvesBodePha[ActualCurveNr].Symbol.Size /= 3.0f; // klein ist fein

                // scale the axes
                bodePlot[0].AxisChange();
                bodePlot[1].AxisChange();
                this.chartBode.Refresh();

                // Scope Daten
                // Bode Sprungantwort MasterPane
                MasterPane scopePlot = chartBodeDrz.MasterPane;

                // The scope chart shows only the loaded slot, so both of its panes are cleared and
                // their counter reset before the passes are drawn again.
                scopePlot[0].CurveList.Clear();
                scopePlot[1].CurveList.Clear();
                CurvesBodeDrzCounter = 0;

                // One call per pass, with torque time and value first and speed time and value
                // second. For files loaded here that is five calls.
                for (var i = 0; i < analysisResultArray[ActualCurveNr].ScopeDataValue.Passes.Length; i++)
                {
                    DrawBodeDrzChart(analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[i].TorqueSetpoint,
                        analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[i].TorqueSetpoint,
                        analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[i].MotorSpeedActual,
                        analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[i].MotorSpeedActual);
                }
            }
        }

        /// <summary>
        /// Message inside the saveLoad.btnSave.Click library
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBodeSave_Click(object sender, EventArgs e)
        {
            // Writes one slot to a Bode file in the V02 layout that btnBodeLoad_Click reads. The
            // save button saves the slot typed in the text box after showing a dialog. Any other
            // sender autosaves the most recently filled slot into the configured folder without a
            // dialog.
            AnalysisResultPrbs[] analysisResultArray = CurvesPrbsData;
            int ActualCurveNr;
            double sampleTimeValue;
            string strFileExtResult;
            string strExcitationType;
            string strGeraeteType;
            int kindofPlant;
            int kindofExcitation;
            int anzStuetzstellen;
            bool saveMenu;
            short slotNr;

            if (sender == this.btnBodeSave)
            {
                saveMenu = true;
                ActualCurveNr = (short.TryParse(this.txtBode.Text, out slotNr) ? slotNr : 0) - 1;
            }
            else
            {
                saveMenu = false;
                // The last filled slot is the one just before the next free slot. Counter 4 gives
                // slot index 3. Counter 0 gives index 9, which is the last slot after a
                // wrap-around.
                if (CurvesBodeCounter == 0)
                {
                    ActualCurveNr = 9; // zuletzt gefüllter Messplatz
                }
                else
                {
                    ActualCurveNr = CurvesBodeCounter - 1; // zuletzt gefüllter Messplatz
                }
            }

            //Speicherung nur wenn die zu speichernde Messung gültige Daten enthält
            if ((ActualCurveNr < 0) || (ActualCurveNr > 9) || ((ActualCurveNr > (this.CurvesBodeCounter - 1)) && (!CurvesBodeAlleGefuellt)))
            {
                MessageBox.Show(Resources.BelegterMessplatzFehler);
            }
            else // OK
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();

                // the values
                sampleTimeValue = analysisResultArray[ActualCurveNr].SampleTime;

                // Anlage
                kindofPlant = analysisResultArray[ActualCurveNr].KindOfPlant;

                // Excitation
                kindofExcitation = analysisResultArray[ActualCurveNr].KindOfExcitation;
                // strExcitationType becomes the start of the suggested file name. strFileExtResult
                // is the excitation line in the file header. For excitation 1 the sample time
                // picks HFMFE (below 1000) or LFMFE.
                switch (kindofExcitation)
                {
                    case 1:
                        if (sampleTimeValue < 1000)
                        {
                            strExcitationType = "HFMFE_";
                            strFileExtResult = "HFMFE";
                        }
                        else
                        {
                            strExcitationType = "LFMFE_";
                            strFileExtResult = "LFMFE";
                        }

                        break;

                    default:
                        strExcitationType = "PRBS_";
                        strFileExtResult = "PRBS";
                        break;
                }

                // The plant names are the ones the loader maps back to codes 0 to 3. Every other
                // code, including -1 from unmarked files, is written as MechPlant.
                switch (kindofPlant)
                {
                    case 0:
                        strGeraeteType = "MechPlant";
                        break;
                    case 1:
                        strGeraeteType = "CurrentLoop";
                        break;
                    case 2:
                        strGeraeteType = "SpeedLoop";
                        break;
                    case 3:
                        strGeraeteType = "PositionLoop";
                        break;
                    default:
                        strGeraeteType = "MechPlant";
                        break;
                }

                // current time to string
                DateTime localDate = DateTime.Now;
                // The timestamp is formatted with German culture conventions. Spaces become
                // underscores and dots and colons are removed, so the name contains only digits
                // and one underscore from this part.
                System.Globalization.CultureInfo culture = new CultureInfo("de-DE");

                String filenameDate = localDate.ToString(culture);
                filenameDate = filenameDate.Replace(' ', '_');
                filenameDate = filenameDate.Replace(".", string.Empty);
                filenameDate = filenameDate.Replace(":", string.Empty);

                // The name ends in "_Bode.txt", so it matches the filter that the load dialog
                // uses.
                strExcitationType = strExcitationType + filenameDate + "_Bode.txt";
                saveFileDialog.FileName = strExcitationType;
                saveFileDialog.Filter = "Bode Files|*_Bode.txt";
                // Sets the current file name filter string, which determines the choices that appear in the "Save as file type" or "Files of type" box in the dialog box.
                saveFileDialog.Title = "Select a File";

                // Value returned by the ShowDialog method
                DialogResult result;
                // Either DialogResult.OK, DialogResult.Cancel.
                if (saveMenu)
                    result = saveFileDialog.ShowDialog();
                else
                {
                    //Sicherung im voreingestellten Ordner
                    string autosavepath = AutosavePfad.Text;

                    // With the folder option checked, each device gets its own subfolder named by
                    // Geraetename, created on demand.
                    if (checkBoxFolders.Checked)
                    {
                        autosavepath = autosavepath + '\\' + Geraetename;
                        if (!Directory.Exists(autosavepath))
                            Directory.CreateDirectory(autosavepath);
                    }

                    // A path entered without a trailing backslash gets one, so the file name is
                    // not glued onto the folder name. An empty path gets no backslash, so the
                    // file name stays relative.
                    string lastletter = autosavepath.Length > 0 ? autosavepath.Substring(autosavepath.Length - 1) : "\\";


                    if (lastletter != "\\")
                        autosavepath = autosavepath + "\\";

                    // Autosave bypasses the dialog: the file name is built from the folder plus
                    // the generated name, and the result is set to OK so the write below runs.
                    saveFileDialog.FileName = autosavepath + strExcitationType;
                    result = DialogResult.OK;
                }

                if (result == DialogResult.OK)
                {
                    try
                    {
                        int ii;
                        // StreamWriter creates the file or overwrites an existing one at that
                        // path.
                        StreamWriter myFile = new StreamWriter(saveFileDialog.FileName);

                        if (myFile != null)
                        {
                            // save the values
                            //write("") o. wie <=> printf("")

                            myFile.WriteLine("V02");
                            // The header lines must stay in this order. The loader reads them by
                            // position, not by their labels, and takes only the text after "= "
                            // for the chop frequency.
                            myFile.WriteLine(strGeraeteType);
                            myFile.WriteLine(strFileExtResult);
                            // Numbers are written with the writer's default formatting, that is
                            // the current culture. The loader parses with the current culture too,
                            // so files move reliably only between machines with the same decimal
                            // separator.
                            myFile.WriteLine("N_rated [rpm] = {0}", analysisResultArray[ActualCurveNr].N_rated);
                            myFile.WriteLine("M_rated [Nm] = {0}", analysisResultArray[ActualCurveNr].M_rated);
                            myFile.WriteLine("M_excitation [%] = {0}", analysisResultArray[ActualCurveNr].M_excitation);
                            myFile.WriteLine("M_Offset [%] = {0}", analysisResultArray[ActualCurveNr].M_offset);
                            myFile.WriteLine("SampleTime [µs] = {0}", sampleTimeValue);
                            myFile.WriteLine("Vp_Drz [Nm/rpm] = {0}", analysisResultArray[ActualCurveNr].Vp_Drz);
                            myFile.WriteLine("Tn_Drz [ms] = {0}", analysisResultArray[ActualCurveNr].Tn_Drz);
                            myFile.WriteLine("Tv_Drz [ms] = {0}", analysisResultArray[ActualCurveNr].Tv_Drz);
                            myFile.WriteLine("Tfilt_Drz [ms] = {0}", analysisResultArray[ActualCurveNr].Tfilt);
                            myFile.WriteLine("Vp_Cur [V/A] = {0}", analysisResultArray[ActualCurveNr].Vp_Cur);
                            myFile.WriteLine("Tn_Cur [ms] = {0}", analysisResultArray[ActualCurveNr].Tn_Cur);
                            myFile.WriteLine("Vp_Pos [1/s] = {0}", analysisResultArray[ActualCurveNr].Vp_Pos);
                            myFile.WriteLine("ChopFrequency = " + analysisResultArray[ActualCurveNr].Fchop);
                            // This line is what makes the file V02. The loader reads and discards
                            // it only when the version is 2.
                            string softwareVersion = IdentManager.GetSwVersion();
                            myFile.WriteLine("SW-Version = " + softwareVersion);
                            myFile.WriteLine(
                                "---------------------------------------------------------------------------------");
                            // The row count line comes right after the dashes. The loader reads it
                            // as a 16-bit value and sizes its arrays from it.
                            anzStuetzstellen = analysisResultArray[ActualCurveNr].Frequency.Length;
                            myFile.WriteLine("{0}", anzStuetzstellen);

                            for (ii = 0; ii < anzStuetzstellen; ii++)
                            {
                                myFile.WriteLine("{0}\t{1}\t{2}",
                                    analysisResultArray[ActualCurveNr].Frequency[ii],
                                    analysisResultArray[ActualCurveNr].Amplitude[ii],
                                    analysisResultArray[ActualCurveNr].Phase[ii]);
                            }

                            // This second dashed line sits where the loader expects the sample
                            // time in unmarked files. For V02 files it is skipped.
                            myFile.WriteLine(
                                "---------------------------------------------------------------------------------");

                            // A slot without scope speed data gets a count of 0, so no scope rows
                            // follow.
                            if (analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[0].MotorSpeedActual == null)
                            {
                                anzStuetzstellen = 0;
                            }
                            else
                            {
                                anzStuetzstellen = analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[0].
                                    MotorSpeedActual.Length;
                            }

                            myFile.WriteLine("{0}", anzStuetzstellen);

                            for (ii = 0; ii < anzStuetzstellen; ii++)
                            {
                                // Without torque data the torque columns are written as 0. This
                                // keeps every row at 20 columns, so the loader's fixed column
                                // positions still line up.
                                if (analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[0].TorqueSetpoint == null)
                                {
                                    myFile.WriteLine(
                                        "{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\t{10}\t{11}\t{12}\t{13}\t{14}\t{15}\t{16}\t{17}\t{18}\t{19}",
                                        analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[0].
                                            MotorSpeedActual[ii],
                                        analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[0].
                                            MotorSpeedActual[ii], 0, 0,
                                        analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[1].
                                            MotorSpeedActual[ii],
                                        analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[1].
                                            MotorSpeedActual[ii], 0, 0,
                                        analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[2].
                                            MotorSpeedActual[ii],
                                        analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[2].
                                            MotorSpeedActual[ii], 0, 0,
                                        analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[3].
                                            MotorSpeedActual[ii],
                                        analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[3].
                                            MotorSpeedActual[ii], 0, 0,
                                        analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[4].
                                            MotorSpeedActual[ii],
                                        analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[4].
                                            MotorSpeedActual[ii], 0, 0);
                                }
                                else
                                {
                                    myFile.WriteLine(
                                        "{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\t{10}\t{11}\t{12}\t{13}\t{14}\t{15}\t{16}\t{17}\t{18}\t{19}",
                                        analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[0].
                                            MotorSpeedActual[ii],
                                        analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[0].
                                            MotorSpeedActual[ii],
                                        analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[0].TorqueSetpoint[ii],
                                        analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[0].TorqueSetpoint[ii],
                                        analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[1].
                                            MotorSpeedActual[ii],
                                        analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[1].
                                            MotorSpeedActual[ii],
                                        analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[1].TorqueSetpoint[ii],
                                        analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[1].TorqueSetpoint[ii],
                                        analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[2].
                                            MotorSpeedActual[ii],
                                        analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[2].
                                            MotorSpeedActual[ii],
                                        analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[2].TorqueSetpoint[ii],
                                        analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[2].TorqueSetpoint[ii],
                                        analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[3].
                                            MotorSpeedActual[ii],
                                        analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[3].
                                            MotorSpeedActual[ii],
                                        analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[3].TorqueSetpoint[ii],
                                        analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[3].TorqueSetpoint[ii],
                                        analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[4].
                                            MotorSpeedActual[ii],
                                        analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[4].
                                            MotorSpeedActual[ii],
                                        analysisResultArray[ActualCurveNr].ScopeDataTime.Passes[4].TorqueSetpoint[ii],
                                        analysisResultArray[ActualCurveNr].ScopeDataValue.Passes[4].TorqueSetpoint[ii]);
                                }
                            }
                        }

                        myFile.Close();

                        //Beschriftung der Chart Sätze nach Zuordnung zum jeweiligen Cursor zurücksetzen
                        SetzeToolTipPrbs(ActualCurveNr, saveFileDialog.FileName);
                    }

                    catch (Exception fehler)
                    {
                        // Write errors are only reported. The slot and its display stay as they
                        // were.
                        string message = string.Format(Resources.DateiSpeichernFehler, fehler.Message);
                        MessageBox.Show(message);
                    }
                }
            }
        }

        /// <summary>
        /// Message Button clear Charts inside the saveLoad.btnSave.clear library
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBodeDelAll_Click(object sender, EventArgs e)
        {
            // Resets the Bode view to its empty state: both panes are cleared, the fill counter
            // goes back to slot 1, and all per-slot controls are disabled. The slot contents in
            // CurvesPrbsData are not touched here. With the counter at 0 and the all-filled flag
            // false, the save check rejects every slot until new loads fill them.
            MasterPane bodePlot = this.chartBode.MasterPane;

            bodePlot[0].CurveList.Clear();
            bodePlot[1].CurveList.Clear();
            // Both fields are reset together, so the load range check treats only slot 1 as free
            // again.
            this.CurvesBodeCounter = 0;
            this.CurvesBodeAlleGefuellt = false;
            // All eleven hide checkboxes are disabled and unchecked.
            cBBodeHide1.Enabled = false;
            cBBodeHide2.Enabled = false;
            cBBodeHide3.Enabled = false;
            cBBodeHide4.Enabled = false;
            cBBodeHide5.Enabled = false;
            cBBodeHide6.Enabled = false;
            cBBodeHide7.Enabled = false;
            cBBodeHide8.Enabled = false;
            cBBodeHide9.Enabled = false;
            cBBodeHide10.Enabled = false;
            cBBodeHide11.Enabled = false;
            cBBodeHide1.Checked = false;
            cBBodeHide2.Checked = false;
            cBBodeHide3.Checked = false;
            cBBodeHide4.Checked = false;
            cBBodeHide5.Checked = false;
            cBBodeHide6.Checked = false;
            cBBodeHide7.Checked = false;
            cBBodeHide8.Checked = false;
            cBBodeHide9.Checked = false;
            cBBodeHide10.Checked = false;
            cBBodeHide11.Checked = false;
            // Message
            this.BP_NextFill1.Visible = true;
            this.BP_NextFill2.Visible = false;
            this.BP_NextFill3.Visible = false;
            this.BP_NextFill4.Visible = false;
            this.BP_NextFill5.Visible = false;
            this.BP_NextFill6.Visible = false;
            this.BP_NextFill7.Visible = false;
            this.BP_NextFill8.Visible = false;
            this.BP_NextFill9.Visible = false;
            this.BP_NextFill10.Visible = false;
            this.txtBode.Text = "1";
            // Tooltip
            BodePlot_toolTip01.SetToolTip(this.cBBodeHide1, Resources.Messung01);
            BodePlot_toolTip01.SetToolTip(this.radioSelBode1, Resources.Messung01);
            BodePlot_toolTip02.SetToolTip(this.cBBodeHide2, Resources.Messung02);
            BodePlot_toolTip02.SetToolTip(this.radioSelBode2, Resources.Messung02);
            BodePlot_toolTip03.SetToolTip(this.cBBodeHide3, Resources.Messung03);
            BodePlot_toolTip03.SetToolTip(this.radioSelBode3, Resources.Messung03);
            BodePlot_toolTip04.SetToolTip(this.cBBodeHide4, Resources.Messung04);
            BodePlot_toolTip04.SetToolTip(this.radioSelBode4, Resources.Messung04);
            BodePlot_toolTip05.SetToolTip(this.cBBodeHide5, Resources.Messung05);
            BodePlot_toolTip05.SetToolTip(this.radioSelBode5, Resources.Messung05);
            BodePlot_toolTip06.SetToolTip(this.cBBodeHide6, Resources.Messung06);
            BodePlot_toolTip06.SetToolTip(this.radioSelBode6, Resources.Messung06);
            BodePlot_toolTip07.SetToolTip(this.cBBodeHide7, Resources.Messung07);
            BodePlot_toolTip07.SetToolTip(this.radioSelBode7, Resources.Messung07);
            BodePlot_toolTip08.SetToolTip(this.cBBodeHide8, Resources.Messung08);
            BodePlot_toolTip08.SetToolTip(this.radioSelBode8, Resources.Messung08);
            BodePlot_toolTip09.SetToolTip(this.cBBodeHide9, Resources.Messung09);
            BodePlot_toolTip09.SetToolTip(this.radioSelBode9, Resources.Messung09);
            BodePlot_toolTip10.SetToolTip(this.cBBodeHide10, Resources.Messung10);
            BodePlot_toolTip10.SetToolTip(this.radioSelBode10, Resources.Messung10);
            // Button
            this.btnBodeSave.Enabled = false;
            this.btnBodeDel.Enabled = false;
            this.btnBodeDelAll.Enabled = false;
            this.btnBodeFit.Enabled = false;
            // Checking fitChooseKA is what keeps btnBodeFit disabled after the next load.
            this.fitChooseKA.Checked = true;
            this.fitChooseSTR.Enabled = false;
            this.fitChooseEMS.Enabled = false;
            this.fitChooseZMS.Enabled = false;
            this.fitChooseDMS.Enabled = false;
            // The panes are rescaled and repainted empty. The scope chart is then cleared through
            // its own clear-all handler, with the same sender and arguments.
            bodePlot.AxisChange();
            this.chartBode.Refresh();
            BodeDrzChartDelAll(sender, e);
        }

        /// <summary>
        /// This method is a helper to create an amplitude chart.
        /// </summary>
        /// <returns>The amplitude chart.</returns>
        private GraphPane CreateAmplitudeChart()
        {
            // Builds the upper pane of the Bode plot: amplitude in dB over a logarithmic frequency
            // axis. The X-axis title and scale labels are hidden, and the tics point inward. Major
            // and minor grids are on, with the minor grid dashes given shorter gaps.
            var amplitudePane =
                new GraphPane(new RectangleF(10, 10, 10, 10), "", Resources.Frequenz, "Amplitude, [dB]");
            amplitudePane.Legend.IsVisible = false;
            amplitudePane.Border.IsVisible = false;
            amplitudePane.Title.IsVisible = false;
            amplitudePane.XAxis.Title.IsVisible = false;
            amplitudePane.XAxis.Scale.IsVisible = false;
            amplitudePane.XAxis.MajorTic.IsOutside = false;
            amplitudePane.XAxis.MinorTic.IsOutside = false;
            amplitudePane.XAxis.Type = AxisType.Log;
            amplitudePane.XAxis.MajorGrid.IsVisible = true;
            amplitudePane.XAxis.MinorGrid.IsVisible = true;
            // All margins are zero except a top margin of 10.
            amplitudePane.Margin.All = 0;
            amplitudePane.Margin.Top = 10;
            // A minimum Y-axis width of 80 keeps the plot area from shifting as the width of the
            // tick labels changes.
            amplitudePane.YAxis.MinSpace = 80;
            amplitudePane.YAxis.Title.FontSpec.Size *= 1.5F;
            amplitudePane.YAxis.Scale.FontSpec.Size *= 1.3F;
            amplitudePane.YAxis.MajorGrid.IsVisible = true;
            amplitudePane.XAxis.MinorGrid.DashOff /= 3.0F;
            amplitudePane.Y2Axis.MinSpace = 20;
            return amplitudePane;
        }
    }
}
