/*
 * Drives the spectral tab of the identification control and the loading of step-response files. Up
 * to ten current-spectrum measurements live in ring slots 0 to 9. DrawMotorCurrentFrequencyChart
 * plots a new one at CurvesCurrentSpectralCounter and keeps its data in CurvesCurrentData, the
 * per-slot checkboxes hide or redraw curves from that data, and btnSpectralSave_Click writes one
 * slot to a text file. btnStepLoad_Click reads a step file into the slot named in textBox1,
 * filling CurvesSpeedStepData and the time and speed arrays behind the speed chart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using ZedGraph;
using Lanrovel.Model.GciManager;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.ProjectManager;
using LoadIdentificationAddIn.ContainerClasses;
using LoadIdentificationAddIn.Properties;



namespace LoadIdentificationAddIn.GUI
{
    public partial class IdentificationControl : UserControl, IAddInControl
    {
        #region Handler von UI Controls
        /// <summary>
        /// Event for the spectral "save" button 
        /// Called by the button: writes the selected measurement to a file chosen by the user
        /// Else: it writes the most recent measurement automatically to the autosave folder
        /// </summary>
        private void btnSpectralSave_Click (object sender, EventArgs e)
        {
            //Define all how-to-continue-paramters
            var tempFFT = CurvesCurrentData;
            // index is the zero-based slot to write, and filename gets the timestamp and suffix
            // appended below.
            var index = 0;
            var filename = "SA_";
            var automatic = false;
            
            // Clicking the save button takes the one-based slot from textBox3 and shows a save
            // dialog, while any other sender saves the latest slot straight into the autosave
            // folder. The text "3" gives index 2, and text that is not a number gives -1, which
            // the check below rejects.
            if (sender == btnSpectralSave)
            {
                automatic = true;
                short slotNr;
                index = (short.TryParse(textBox3.Text, out slotNr) ? slotNr : 0) - 1;
            }
            else
            {
                // The latest slot is the one before CurvesCurrentCounter, wrapping: a counter of 4
                // gives index 3, and a counter of 0 gives 9.
                automatic = false;
                //What was the last measurement?
                if (CurvesCurrentCounter == 0) index = 9;
                else index = (CurvesCurrentCounter - 1);                    
            }

            // Rejects slots outside 0 to 9. Until every slot has been filled once, it also rejects
            // slots at or past the counter: with the counter at 3 and the ring not yet full, index
            // 5 is refused.
            if (index < 0 || index > 9 || (index > (CurvesCurrentCounter - 1) && !CurvesCurrentAlleGefuellt))
            {

                MessageBox.Show(LoadIdentificationAddIn.Properties.Resources.BelegterMessplatzFehler);
                {
                    return;
                }
            }
            

            SaveFileDialog sd = new SaveFileDialog();
            DateTime date = DateTime.Now;
            // The timestamp is formatted with the German culture, giving dd.MM.yyyy HH:mm:ss.
            // Replacing the space and removing dots and colons turns it into ddMMyyyy_HHmmss, so
            // the name becomes SA_ddMMyyyy_HHmmss_FFT.txt.
            CultureInfo provider = new CultureInfo("de-DE");
            //Some string manipulation to make the file name time relevant
            string para = date.ToString(provider);
            para = para.Replace(' ', '_');
            para = para.Replace(".", string.Empty);
            para = para.Replace(":", string.Empty);
            filename += para + "_FFT.txt";
            sd.FileName = filename;
            sd.Filter = "FFT Files|*_FFT.txt";
            sd.Title = "Select a File";
            DialogResult result;
            // automatic is true only on the button path, where the user can confirm or change the
            // name. The other path never shows the dialog and treats the result as OK.
            if (automatic)
            {
                result = sd.ShowDialog();
            }
            else
            {
                String path = AutosavePfad.Text;
                                
                // With the folder option, the device name becomes a subfolder of the autosave path
                // and is created if it does not exist.
                if (checkBoxFolders.Checked)
                {
                    path = path + "\\" + Geraetename;
                    if(!Directory.Exists(path))
                        Directory.CreateDirectory(path);
                }

                // An empty path counts as already ending in a backslash, so nothing is added and
                // the file name stays relative. Otherwise a missing trailing backslash is appended
                // before the file name.
                var lastChar = path.Length > 0 ? path.Substring(path.Length - 1) : @"\";
                if(lastChar!=@"\")
                    path = path + "\\";
                     
                // On this path sd only carries the full name to the writer below.
                sd.FileName = path + filename;
                result = DialogResult.OK;
            }

            //ASCII Write for spectral analysis file           
            if ( result == DialogResult.OK ) // Test result.
            {
                try
                {
                    StreamWriter sw = new
                    System.IO.StreamWriter(sd.FileName);
                    if (sw != null)
                    {
                        // The file starts with a version line and header lines for base frequency,
                        // both sample times, chop frequency and software version. Two blocks
                        // follow, each made of a dashed line, a count and that many tab-separated
                        // pairs: first time and amplitude, then frequency and amplitude.
                        sw.WriteLine("V02");                    //fixed line for identification of measurement "versions"
                        sw.WriteLine("BaseFrequenzy [Hz] = {0}", tempFFT[index].BaseFrequency);
                        sw.WriteLine("SampleTime1 [µs] = {0}", tempFFT[index].SampleTime1);
                        sw.WriteLine("SampleTime2 [µs] = {0}", tempFFT[index].SampleTime2);
                        sw.WriteLine("ChopFrequency = " + tempFFT[index].Fchop);
                        string SWversion = IdentManager.GetSwVersion();
                        sw.WriteLine("SW-Version = " + SWversion);

                        sw.WriteLine("---------------------------------------------------------------------------------");
                        int ArrayLaenge = tempFFT[index].TimeDomainTime.Length;
                        sw.WriteLine("{0}", ArrayLaenge);
                        // The loop is bounded by the time array, so TimeDomainAmplitude must be at
                        // least as long; otherwise the exception ends the write in the catch
                        // below.
                        for (int i = 0; i < ArrayLaenge; i++)
                        {
                            sw.WriteLine("{0}\t{1}", tempFFT[index].TimeDomainTime[i], tempFFT[index].TimeDomainAmplitude[i]);
                        }
                        sw.WriteLine("---------------------------------------------------------------------------------");
                        ArrayLaenge = tempFFT[index].FreqDomainFrequency.Length;
                        sw.WriteLine("{0}", ArrayLaenge);
                        // The same rule applies here: FreqDomainAmplitude must be at least as long
                        // as FreqDomainFrequency.
                        for (int i = 0; i < ArrayLaenge; i++)
                        {
                            sw.WriteLine("{0}\t{1}", tempFFT[index].FreqDomainFrequency[i], tempFFT[index].FreqDomainAmplitude[i]);
                        }
                    }

                    sw.Close();
                    // After a successful write, the slot's checkbox tooltips show the saved file's
                    // path instead of the generic name.
                    SetzeToolTipSpectral(index, sd.FileName);
                }
                catch (Exception ex)
                {
                    // Any failure while opening or writing the file is reported with the exception
                    // text, and nothing is retried.
                    string datei_schreiben_fehler = string.Format(Resources.DateiSpeichernFehler, ex.Message);
                    MessageBox.Show(datei_schreiben_fehler);
                }
            }
        }

        /// <summary>        
        /// Event for the spectral "Clear Diagramm" button
        /// </summary>
        private void btnSpectralDelAll_Click (object sender, EventArgs e)
           {
            // global definitions
            GraphPane myPane = chartMotorCurrentFrequency.GraphPane;
            // Removes every spectrum curve and restarts filling at slot 0. CurvesCurrentData is
            // left as it is, but its slots cannot be reached from the checkboxes, which are
            // disabled next.
            myPane.CurveList.Clear();
            CurvesCurrentSpectralCounter = 0;

            cBSpectralHide1.Enabled = false;
            cBSpectralHide2.Enabled = false;
            cBSpectralHide3.Enabled = false;
            cBSpectralHide4.Enabled = false;
            cBSpectralHide5.Enabled = false;
            cBSpectralHide6.Enabled = false;
            cBSpectralHide7.Enabled = false;
            cBSpectralHide8.Enabled = false;
            cBSpectralHide9.Enabled = false;
            cBSpectralHide10.Enabled = false;
            // For boxes that were checked, this raises CheckedChanged, whose remove call finds the
            // curve already gone.
            cBSpectralHide1.Checked = false;
            cBSpectralHide2.Checked = false;
            cBSpectralHide3.Checked = false;
            cBSpectralHide4.Checked = false;
            cBSpectralHide5.Checked = false;
            cBSpectralHide6.Checked = false;
            cBSpectralHide7.Checked = false;
            cBSpectralHide8.Checked = false;
            cBSpectralHide9.Checked = false;
            cBSpectralHide10.Checked = false;
            // Only the marker of slot 1 stays visible, matching the counter reset to 0, and
            // textBox3 points the save button at slot 1 again.
            SA_NextFill1.Visible = true;
            SA_NextFill2.Visible = false;
            SA_NextFill3.Visible = false;
            SA_NextFill4.Visible = false;
            SA_NextFill5.Visible = false;
            SA_NextFill6.Visible = false;
            SA_NextFill7.Visible = false;
            SA_NextFill8.Visible = false;
            SA_NextFill9.Visible = false;
            SA_NextFill10.Visible = false;
            textBox3.Text = "1";

            // The tooltips go back to the generic per-slot names. The spectral and the current
            // checkbox of a slot share one tooltip object.
            Spectral_toolTip01.SetToolTip(this.cBSpectralHide1, Resources.Messung01);
            Spectral_toolTip01.SetToolTip(this.cBCurrentHide1, Resources.Messung01);
            Spectral_toolTip02.SetToolTip(this.cBSpectralHide2, Resources.Messung02);
            Spectral_toolTip02.SetToolTip(this.cBCurrentHide2, Resources.Messung02);
            Spectral_toolTip03.SetToolTip(this.cBSpectralHide3, Resources.Messung03);
            Spectral_toolTip03.SetToolTip(this.cBCurrentHide3, Resources.Messung03);
            Spectral_toolTip04.SetToolTip(this.cBSpectralHide4, Resources.Messung04);
            Spectral_toolTip04.SetToolTip(this.cBCurrentHide4, Resources.Messung04);
            Spectral_toolTip05.SetToolTip(this.cBSpectralHide5, Resources.Messung05);
            Spectral_toolTip05.SetToolTip(this.cBCurrentHide5, Resources.Messung05);
            Spectral_toolTip06.SetToolTip(this.cBSpectralHide6, Resources.Messung06);
            Spectral_toolTip06.SetToolTip(this.cBCurrentHide6, Resources.Messung06);
            Spectral_toolTip07.SetToolTip(this.cBSpectralHide7, Resources.Messung07);
            Spectral_toolTip07.SetToolTip(this.cBCurrentHide7, Resources.Messung07);
            Spectral_toolTip08.SetToolTip(this.cBSpectralHide8, Resources.Messung08);
            Spectral_toolTip08.SetToolTip(this.cBCurrentHide8, Resources.Messung08);
            Spectral_toolTip09.SetToolTip(this.cBSpectralHide9, Resources.Messung09);
            Spectral_toolTip09.SetToolTip(this.cBCurrentHide9, Resources.Messung09);
            Spectral_toolTip10.SetToolTip(this.cBSpectralHide10, Resources.Messung10);
            Spectral_toolTip10.SetToolTip(this.cBCurrentHide10, Resources.Messung10);
            // Disable Track-Bar for Step Chart:
            tBarStep.Enabled = false;
            // The step track bar is reset to 0 along with being disabled.
            tBarStep.Value = 0;      
      
            // These buttons stay disabled until DrawMotorCurrentFrequencyChart plots a new
            // spectrum and enables them again.
            btnSpectralDelAll.Enabled = false;
            btnSpectralHideAll.Enabled = false;
            btnSpectralSave.Enabled = false;

            // AxisChange recomputes the scales for the now empty pane before the redraw.
            myPane.AxisChange();
            chartMotorCurrentFrequency.Refresh();

            // Also hide the current chart
            CurrentChartDelAll(sender, e);
        }
        /// <summary>
        /// Enables the checkboxes and disables the arrows as soon as a measurment has been loaded
        /// </summary>
        private void MessungAktivierenCurrentSpectral (int CurvesCounter,string dateiname)
        {
            // Slot n, from 0 to 9, gets its tooltips and an enabled, checked checkbox, and hands
            // its next-fill marker to slot n+1; slot 9 hands it back to slot 1, matching the
            // counter's wrap. When called from DrawMotorCurrentFrequencyChart, checking the box
            // raises CheckedChanged, which finds the curve already plotted and adds no second one.
            // Values outside 0 to 9 change nothing.
            switch (CurvesCounter)
            {
                case 0:
                    Spectral_toolTip01.SetToolTip(this.cBSpectralHide1, dateiname);
                    Spectral_toolTip01.SetToolTip(this.cBCurrentHide1, dateiname);
                    cBSpectralHide1.Enabled = true;
                    cBSpectralHide1.Checked = true;
                    SA_NextFill1.Visible = false;
                    SA_NextFill2.Visible = true;
                    break;
                case 1:
                    Spectral_toolTip02.SetToolTip(this.cBSpectralHide2, dateiname);
                    Spectral_toolTip02.SetToolTip(this.cBCurrentHide2, dateiname);
                    cBSpectralHide2.Enabled = true;
                    cBSpectralHide2.Checked = true;
                    SA_NextFill2.Visible = false;
                    SA_NextFill3.Visible = true;
                    break;
                case 2:
                    Spectral_toolTip03.SetToolTip(this.cBSpectralHide3, dateiname);
                    Spectral_toolTip03.SetToolTip(this.cBCurrentHide3, dateiname);
                    cBSpectralHide3.Enabled = true;
                    cBSpectralHide3.Checked = true;
                    SA_NextFill3.Visible = false;
                    SA_NextFill4.Visible = true;
                    break;
                case 3:
                    Spectral_toolTip04.SetToolTip(this.cBSpectralHide4, dateiname);
                    Spectral_toolTip04.SetToolTip(this.cBCurrentHide4, dateiname);
                    cBSpectralHide4.Enabled = true;
                    cBSpectralHide4.Checked = true;
                    SA_NextFill4.Visible = false;
                    SA_NextFill5.Visible = true;
                    break;
                case 4:
                    Spectral_toolTip05.SetToolTip(this.cBSpectralHide5, dateiname);
                    Spectral_toolTip05.SetToolTip(this.cBCurrentHide5, dateiname);
                    cBSpectralHide5.Enabled = true;
                    cBSpectralHide5.Checked = true;
                    SA_NextFill5.Visible = false;
                    SA_NextFill6.Visible = true;
                    break;
                case 5:
                    Spectral_toolTip06.SetToolTip(this.cBSpectralHide6, dateiname);
                    Spectral_toolTip06.SetToolTip(this.cBCurrentHide6, dateiname);
                    cBSpectralHide6.Enabled = true;
                    cBSpectralHide6.Checked = true;
                    SA_NextFill6.Visible = false;
                    SA_NextFill7.Visible = true;
                    break;
                case 6:
                    Spectral_toolTip07.SetToolTip(this.cBSpectralHide7, dateiname);
                    Spectral_toolTip07.SetToolTip(this.cBCurrentHide7, dateiname);
                    cBSpectralHide7.Enabled = true;
                    cBSpectralHide7.Checked = true;
                    SA_NextFill7.Visible = false;
                    SA_NextFill8.Visible = true;
                    break;
                case 7:
                    Spectral_toolTip08.SetToolTip(this.cBSpectralHide8, dateiname);
                    Spectral_toolTip08.SetToolTip(this.cBCurrentHide8, dateiname);
                    cBSpectralHide8.Enabled = true;
                    cBSpectralHide8.Checked = true;
                    SA_NextFill8.Visible = false;
                    SA_NextFill9.Visible = true;
                    break;
                case 8:
                    Spectral_toolTip09.SetToolTip(this.cBSpectralHide9, dateiname);
                    Spectral_toolTip09.SetToolTip(this.cBCurrentHide9, dateiname);
                    cBSpectralHide9.Enabled = true;
                    cBSpectralHide9.Checked = true;
                    SA_NextFill9.Visible = false;
                    SA_NextFill10.Visible = true;                    
                    break;
                case 9:
                    Spectral_toolTip10.SetToolTip(this.cBSpectralHide10, dateiname);
                    Spectral_toolTip10.SetToolTip(this.cBCurrentHide10, dateiname);
                    cBSpectralHide10.Enabled = true;
                    cBSpectralHide10.Checked = true;
                    SA_NextFill10.Visible = false;
                    SA_NextFill1.Visible = true;
                    break;
            }
        }
        /// <summary>
        /// Enables the tool-tips as soon as a measurment has been loaded
        /// </summary>
        private void SetzeToolTipSpectral(int CurvesCounter, string dateiname)
        {
            // Only the tooltips change here, so a slot's checked state and the next-fill marker
            // stay as they are. Values outside 0 to 9 are ignored.
            switch (CurvesCounter)
            {
                case 0:
                    Spectral_toolTip01.SetToolTip(this.cBSpectralHide1, dateiname);
                    Spectral_toolTip01.SetToolTip(this.cBCurrentHide1, dateiname);
                    break;
                case 1:
                    Spectral_toolTip02.SetToolTip(this.cBSpectralHide2, dateiname);
                    Spectral_toolTip02.SetToolTip(this.cBCurrentHide2, dateiname);
                    break;
                case 2:
                    Spectral_toolTip03.SetToolTip(this.cBSpectralHide3, dateiname);
                    Spectral_toolTip03.SetToolTip(this.cBCurrentHide3, dateiname);
                    break;
                case 3:
                    Spectral_toolTip04.SetToolTip(this.cBSpectralHide4, dateiname);
                    Spectral_toolTip04.SetToolTip(this.cBCurrentHide4, dateiname);
                    break;
                case 4:
                    Spectral_toolTip05.SetToolTip(this.cBSpectralHide5, dateiname);
                    Spectral_toolTip05.SetToolTip(this.cBCurrentHide5, dateiname);
                    break;
                case 5:
                    Spectral_toolTip06.SetToolTip(this.cBSpectralHide6, dateiname);
                    Spectral_toolTip06.SetToolTip(this.cBCurrentHide6, dateiname);
                    break;
                case 6:
                    Spectral_toolTip07.SetToolTip(this.cBSpectralHide7, dateiname);
                    Spectral_toolTip07.SetToolTip(this.cBCurrentHide7, dateiname);
                    break;
                case 7:
                    Spectral_toolTip08.SetToolTip(this.cBSpectralHide8, dateiname);
                    Spectral_toolTip08.SetToolTip(this.cBCurrentHide8, dateiname);
                    break;
                case 8:
                    Spectral_toolTip09.SetToolTip(this.cBSpectralHide9, dateiname);
                    Spectral_toolTip09.SetToolTip(this.cBCurrentHide9, dateiname);
                    break;
                case 9:
                    Spectral_toolTip10.SetToolTip(this.cBSpectralHide10, dateiname);
                    Spectral_toolTip10.SetToolTip(this.cBCurrentHide10, dateiname);
                    break;
            }
        }

        /// <summary>
        /// Loads the given data into the spectral chart at the next free position
        /// </summary>
        /// <param name="data"></param>
        private void DrawMotorCurrentFrequencyChart(AnalysisResultCurrent data)
        {
            // Enabling the save, hide and clear buttons here reverses what btnSpectralDelAll turns
            // off.
            btnSpectralDelAll.Enabled = true;
            btnSpectralHideAll.Enabled = true;
            btnSpectralSave.Enabled = true;
            


            GraphPane myPane = chartMotorCurrentFrequency.GraphPane;
            // The slot's previous curve is removed first, so once all ten slots are used, a new
            // measurement replaces the oldest one.
            myPane.CurveList.Remove(CurvesCurrentSpectral[CurvesCurrentSpectralCounter]);


            double[] Frequency = new double[data.FreqDomainFrequency.Length];
            for (int i = 0; i < data.FreqDomainFrequency.Length; i++)
            {
                
                // The x values are either plain Hz or multiples of the base frequency: 150 Hz with
                // a base of 50 Hz plots at 3. A base frequency of zero gives infinite or NaN
                // values, since this is double division.
                if (SA_inHz.Checked)
                    Frequency[i] = data.FreqDomainFrequency[i];
                else
                    Frequency[i] = data.FreqDomainFrequency[i] / data.BaseFrequency;
            }

            // The label number and colour follow the slot, so slot 0 is labelled 1 and drawn in
            // ChartColours[0].
            CurvesCurrentSpectral[CurvesCurrentSpectralCounter] =
                myPane.AddCurve(Resources.Motorstrom + (CurvesCurrentSpectralCounter + 1).ToString(),
                    Frequency,
                    data.FreqDomainAmplitude,
                    ChartColours[CurvesCurrentSpectralCounter % 10]);

            // Each new curve starts with the default symbol size, which is cut to a tenth here.
            CurvesCurrentSpectral[CurvesCurrentSpectralCounter].Symbol.Size /= 10;
            // Keeping the data lets the checkbox handlers redraw this slot and lets the save
            // handler write it.
            CurvesCurrentData[CurvesCurrentSpectralCounter] = data;                       
            


            // Until the measurement is saved, the slot's tooltips show the generic measurement
            // name with its one-based number.
            string DateinameKurz = Resources.MessungXX + " " + Convert.ToString(CurvesCurrentSpectralCounter + 1);
            MessungAktivierenCurrentSpectral(CurvesCurrentSpectralCounter, DateinameKurz);

            // After slot 9 the counter returns to 0, so the eleventh measurement lands in slot 0
            // again.
            CurvesCurrentSpectralCounter++;
            if (CurvesCurrentSpectralCounter > 9)
                //Jump to the first position again
            {
                CurvesCurrentSpectralCounter = 0;
            }


            // A log x axis cannot place zero or negative values, so its lower bound is held at
            // 0.1. The chart itself is not refreshed here.
            myPane.XAxis.Type = AxisType.Log;
            myPane.XAxis.Scale.Min = 0.1;
            myPane.AxisChange();
        }

        /// <summary>
        /// Event handler for showing spectral plot pro measurment (1-10) for the "show xx" checkbox
        /// Loads again the data from the array and deletes/disables it upon opening
        /// First check is used to see if a measurement has been made in the respective position.
        /// </summary>
        private void cBSpectralHide (object sender, EventArgs e, int position, bool check)
        {
            // Showing adds a curve only when the slot's curve is not already on the pane and its
            // stored data has a frequency array. Re-checking therefore never duplicates a curve,
            // and an empty slot stays blank.
            GraphPane myPane = chartMotorCurrentFrequency.GraphPane;
            if (check)
            {
                if (!myPane.CurveList.Contains(CurvesCurrentSpectral[position]))
                {
                    if (CurvesCurrentData[position].FreqDomainFrequency != null)
                    {
                        double[] Frequency = new double[CurvesCurrentData[position].FreqDomainFrequency.Length];
                        double[] Current = CurvesCurrentData[position].FreqDomainAmplitude;
                        for (int i = 0; i < CurvesCurrentData[position].FreqDomainFrequency.Length; i++)
                        {
                            // The x values are recomputed from the stored data with the current
                            // SA_inHz setting, so a slot shown again follows a unit change made
                            // while it was hidden.
                            if (SA_inHz.Checked)
                                Frequency[i] = CurvesCurrentData[position].FreqDomainFrequency[i];
                            else
                                Frequency[i] = CurvesCurrentData[position].FreqDomainFrequency[i] / CurvesCurrentData[position].BaseFrequency;
                        }
                        CurvesCurrentSpectral[position] = myPane.AddCurve(Resources.Motorstrom + (position+1).ToString(),
                            Frequency,
                            Current,
                            ChartColours[position % 10]);
                        CurvesCurrentSpectral[position].Symbol.Size /= 10;
                        myPane.AxisChange();
                        chartMotorCurrentFrequency.Refresh();
                    }
                }
            }
            else
            {
                // Hiding only takes the curve off the pane; CurvesCurrentData keeps the
                // measurement for a later redraw.
                myPane.CurveList.Remove(CurvesCurrentSpectral[position]);
                myPane.AxisChange();
                chartMotorCurrentFrequency.Refresh();
            }
        }
        /// <summary>
        /// Checkbox n forwards its state for slot n-1; the ten handlers differ only in that pair.
        /// </summary>
        private void cBSpectralHide1_CheckedChanged (object sender, EventArgs e)
        {
            bool check = cBSpectralHide1.Checked;
            cBSpectralHide(sender, e, 0, check);
        }
        private void cBSpectralHide2_CheckedChanged (object sender, EventArgs e)
        {
            bool check = cBSpectralHide2.Checked;
            cBSpectralHide(sender, e, 1, check);
        }
        private void cBSpectralHide3_CheckedChanged (object sender, EventArgs e)
        {
            bool check = cBSpectralHide3.Checked;
            cBSpectralHide(sender, e, 2, check);
        }
        private void cBSpectralHide4_CheckedChanged (object sender, EventArgs e)
        {
            bool check = cBSpectralHide4.Checked;
            cBSpectralHide(sender, e, 3, check);
        }
        private void cBSpectralHide5_CheckedChanged (object sender, EventArgs e)
        {
            bool check = cBSpectralHide5.Checked;
            cBSpectralHide(sender, e, 4, check);
        }
        private void cBSpectralHide6_CheckedChanged (object sender, EventArgs e)
        {
            bool check = cBSpectralHide6.Checked;
            cBSpectralHide(sender, e, 5, check);
        }
        private void cBSpectralHide7_CheckedChanged (object sender, EventArgs e)
        {
            bool check = cBSpectralHide7.Checked;
            cBSpectralHide(sender, e, 6, check);
        }
        private void cBSpectralHide8_CheckedChanged (object sender, EventArgs e)
        {
            bool check = cBSpectralHide8.Checked;
            cBSpectralHide(sender, e, 7, check);
        }
        private void cBSpectralHide9_CheckedChanged (object sender, EventArgs e)
        {
            bool check = cBSpectralHide9.Checked;
            cBSpectralHide(sender, e, 8, check);
        }
        private void cBSpectralHide10_CheckedChanged (object sender, EventArgs e)
        {
            bool check = cBSpectralHide10.Checked;
            cBSpectralHide(sender, e, 9, check);
        }




        private void btnSpectralHideAll_Click (object sender, EventArgs e)
        {

            // Each box that was checked raises its CheckedChanged handler, which removes that
            // curve. The checkboxes stay enabled, so the curves can be shown again.
            cBSpectralHide1.Checked = false;
            cBSpectralHide2.Checked = false;
            cBSpectralHide3.Checked = false;
            cBSpectralHide4.Checked = false;
            cBSpectralHide5.Checked = false;
            cBSpectralHide6.Checked = false;
            cBSpectralHide7.Checked = false;
            cBSpectralHide8.Checked = false;
            cBSpectralHide9.Checked = false;
            cBSpectralHide10.Checked = false;
        }


        /// <summary>
        /// Initializes time chart / Speed/ Step
        /// </summary>
        private void InitialiseMotorSpeedStepChart ()
        {
            // The step buttons and the track bar start disabled; btnStepLoad_Click enables them
            // after a file has been read.
            btnStepDelAll.Enabled = false;
            btnStepHideAll.Enabled = false;
            btnStepSave.Enabled = false;
            // Disable Track-Bar:
            tBarStep.Enabled = false;
            // The titles come from resources. The font scaling below multiplies the current sizes,
            // so a second call would shrink them again.
            GraphPane myPane = chartMotorSpeedTime.GraphPane;
            myPane.Title.Text = Resources.Titel_Drehzahl;
            myPane.XAxis.Title.Text = Resources.Zeit_ms;
            myPane.YAxis.Title.Text = Resources.Motorgeschwindigkeit_rpm;
            //Margeins
            myPane.Margin.All = 8; //outer
            //Font size
            myPane.XAxis.Scale.FontSpec.Size *= 0.5f;
            myPane.YAxis.Scale.FontSpec.Size *= 0.5f;
            myPane.XAxis.Title.FontSpec.Size *= 0.75f;
            myPane.YAxis.Title.FontSpec.Size *= 0.75f;
            //Grid-lines
            myPane.XAxis.MajorGrid.IsVisible = true;
            myPane.YAxis.MajorGrid.IsVisible = true;
        }

        private void btnStepLoad_Click(object sender, EventArgs e)
        {
            // Load Speed Step Response Data

            AnalysisResultStep[] tempStep = CurvesSpeedStepData;

            // tempStep refers to the same array as CurvesSpeedStepData, so storing into it updates
            // the field.
            GraphPane myPane = chartMotorSpeedTime.GraphPane;
            short slotNr;
            // The slot comes from textBox1, one-based: "4" gives position 3, and non-numeric text
            // gives -1.
            int position = (short.TryParse(textBox1.Text, out slotNr) ? slotNr : 0) - 1;
            // A tab separates the time and speed of a data row.
            char[] zeichen = { '\t' };
            string datensatz, dest;
            int i, j;
            // version stays 0 for files without a version line.
            int version = 0;
            double tempVp, tempTn, tempTv, tempTfilt;
            float tempOvershoot;
            int tempRiseTime;
            int tempSettlingTime;
            bool tempNeverSettled;


            // Test if one tries to overwrite an data-storage line which
            //is not continously generated (post-veto)
            if (position < 0 | position > 9 | (position > CurvesSpeedStepCounter & !CurvesSpeedStepAlleGefuellt))
            {
                // A slot outside 0 to 9, or past the next free slot while the ring is not yet
                // full, is replaced by the next free slot, and the message names that slot
                // one-based. With the counter at 2 and the text "7", the data goes to slot 2,
                // shown as 3.
                position = CurvesSpeedStepCounter;
                var platz_belegt = string.Format(Resources.FreierMessplatzFehler, Convert.ToString(position + 1));
                MessageBox.Show(platz_belegt);
            }
            OpenFileDialog od = new OpenFileDialog();
            od.FileName = "*_Step.txt";
            od.Filter = "Step Files|*_Step.txt";
            od.Title = "Select a File";
            // The result of ShowDialog is not checked. A cancelled dialog leaves FileName at its
            // preset pattern, which the test below treats as nothing chosen.
            od.ShowDialog();

            if (od.FileName != "*_Step.txt")
            {
                // Test result. Read the items.
                try
                {                    

                    // j1 is -1 while the first line is read, which holds either the version line
                    // or the row count. After that it counts data rows from 0.
                    int j1 = -1;
                    int LaengeArray = 0;
                    StreamReader sr = new
                    System.IO.StreamReader(od.FileName);
                    if (sr != null)
                    {
                        while (!(sr.EndOfStream))
                        {
                            datensatz = sr.ReadLine();

                            // With a count of 1, Split returns the whole line as its only element,
                            // so datensatz1[0] is the full line. datensatz2 splits at the first
                            // tab only.
                            string[] datensatz1 = datensatz.Split(zeichen, 1);
                            string[] datensatz2 = datensatz.Split(zeichen,2);                             

                            //Load the following info from the header of the step response
                            /*                            
                            Rise Time [ms] = 7
                            Settling Time [ms] = 10
                            Percentage Overshoot [%] = 8
                            Never Settled =  false
                             */
                            if (j1 == -1)
                            {
                                // After its version line, a versioned file carries rise time,
                                // settling time, overshoot, the never-settled flag, Vp, Tn, Tv,
                                // Tfilt and the chop frequency, one per line, each read after its
                                // equals sign.
                                if (datensatz == "V01" || datensatz == "V02" )
                                {
                                    datensatz = datensatz.Substring(1);
                                    // "V02" becomes "02" and then 2.
                                    version = Convert.ToInt32(datensatz);
                                    datensatz = sr.ReadLine();
                                    tempRiseTime = ExtractInt32Value(datensatz);
                                    datensatz = sr.ReadLine();
                                    tempSettlingTime = ExtractInt32Value(datensatz);
                                    datensatz = sr.ReadLine();
                                    tempOvershoot = Convert.ToSingle(ExtractDoubleValue(datensatz));
                                    datensatz = sr.ReadLine();
                                    // Spaces are removed and the text after '=' is compared in
                                    // lower case. Anything other than "false", an empty value
                                    // included, marks the response as never settled.
                                    datensatz = datensatz.Replace(" ",string.Empty);
                                    i = datensatz.IndexOf("=") + 1;
                                    j = datensatz.Length;
                                    dest = datensatz.Substring(i, j - i);
                                    CultureInfo provider = new CultureInfo("de-DE");
                                    dest = dest.ToLower(provider);
                                    if (dest == "false")
                                        tempNeverSettled = false;
                                    else
                                        tempNeverSettled = true;

                                    // Get most important parameter: Vp, Tn,Tv,Tfilt
                                    datensatz = sr.ReadLine();
                                    tempVp = ExtractDoubleValue(datensatz);
                                    datensatz = sr.ReadLine();
                                    tempTn = ExtractDoubleValue(datensatz);
                                    datensatz = sr.ReadLine();
                                    tempTv = ExtractDoubleValue(datensatz);
                                    datensatz = sr.ReadLine();
                                    tempTfilt = ExtractDoubleValue(datensatz);

                                    //update Fchop:
                                    datensatz = sr.ReadLine();
                                    // The chop frequency text starts two characters after '=', so
                                    // the line is expected as "name = value". It is kept as a
                                    // string in Fchop.
                                    i = datensatz.IndexOf("=") + 2;
                                    dest = datensatz.Substring(i);

                                    // Version 2 has one more header line, which is skipped. For
                                    // both versions the next line is skipped and the one after it
                                    // gives the row count.
                                    if (version == 2)
                                    {
                                        datensatz = sr.ReadLine();
                                    }
                                    datensatz = sr.ReadLine();
                                    datensatz = sr.ReadLine();
                                    datensatz1 = datensatz.Split(zeichen, 1);
                                    // Convert.ToInt16 throws on a non-numeric count, and the catch
                                    // then reports the file as unreadable.
                                    LaengeArray = Convert.ToInt16(datensatz1[0]);                                    
                                }
                                else
                                {
                                    // Without a version line, the header values default to zero,
                                    // never settled and "4 kHz", and the first line itself is the
                                    // row count.
                                    tempRiseTime  =   0 ;
                                    tempSettlingTime  =   0;
                                    tempOvershoot  =   0f;
                                    tempNeverSettled  =   true ;
                                    tempVp                  =   0 ;
                                    tempTn                  =   0 ;
                                    tempTv                  =   0 ;
                                    tempTfilt               =   0 ;
                                    dest                    = "4 kHz";
                                    LaengeArray = Convert.ToInt16(datensatz1[0]);
                                }
                                // Both arrays are sized from the row count and start at zero, so
                                // rows missing from the file leave zeros in the curve.
                                double[] time = new double[LaengeArray];
                                double[] speed = new double[LaengeArray];

                                AnalysisResultStep tempData =
                                    new AnalysisResultStep
                                    {
                                        RiseTime = tempRiseTime,
                                        SettlingTime = tempSettlingTime,
                                        PercentageOvershoot = tempOvershoot,
                                        NeverSettled = tempNeverSettled,
                                        Fchop = dest,
                                        Vp = tempVp,
                                        Tn = tempTn,
                                        Tv = tempTv,
                                        Tfilt = tempTfilt,
                                        Time = time,
                                        MotorSpeedActual = speed
                                    };

                                // The same time and speed arrays go into the slot's
                                // AnalysisResultStep and into the chart arrays for this slot.
                                tempStep[position] = tempData;
                                CurvesSpeedStepTime[position] = time;
                                CurvesSpeedStepSpeed[position] = speed;
                                // Only loading into the next free slot advances the counter;
                                // reloading an earlier slot does not. After slot 9 the counter
                                // returns to 0 and CurvesSpeedStepAlleGefuellt is set, after which
                                // any slot may be overwritten.
                                if (position == CurvesSpeedStepCounter)
                                {
                                    CurvesSpeedStepCounter++;
                                    if (CurvesSpeedStepCounter > 9)
                                        //Jump to the first position again
                                    {
                                        CurvesSpeedStepCounter = 0;
                                        CurvesSpeedStepAlleGefuellt = true;
                                    }
                                }
                            }
                            else
                            {
                                // Rows beyond the declared count are read but dropped. Values are
                                // parsed with the current culture, so the file's decimal separator
                                // must match it, and a row without a tab fails on datensatz2[1].
                                if (j1 < CurvesSpeedStepSpeed[position].Length)
                                {
                                    tempStep[position].Time[j1] = Convert.ToDouble(datensatz2[0]);
                                    tempStep[position].MotorSpeedActual[j1] = Convert.ToDouble(datensatz2[1]);
                                    CurvesSpeedStepTime[position][j1] = Convert.ToDouble(datensatz2[0]);
                                    CurvesSpeedStepSpeed[position][j1] = Convert.ToDouble(datensatz2[1]);
                                }
                            }
                            // j1 advances once per loop pass, and a versioned header is consumed
                            // in a single pass, so the first data row always gets index 0.
                            j1++;
                        }
                    }

                    // The slot's old curve is replaced by one built from the newly filled arrays.
                    myPane.CurveList.Remove(CurvesSpeedStep[position]);
                    CurvesSpeedStep[position] =
                                    myPane.AddCurve(Resources.Motordrehzahl + (position + 1).ToString(),
                                    CurvesSpeedStepTime[position],
                                    CurvesSpeedStepSpeed[position],
                                    ChartColours[position % 10]);
                    CurvesSpeedStep[position].Symbol.Size /= 10;                    

                    MessungAktivierenStep(position,od.FileName);

                    // Enable Track-Bar:
                    tBarStep.Enabled = true;
                    btnStepSave.Enabled = true;
                    btnStepDelAll.Enabled = true;
                    btnStepHideAll.Enabled = true;

                    //Close the stream
                    sr.Close();
                }
                catch (Exception ex)
                {                    
                    // Read errors are reported with the exception text. The slot may then hold a
                    // partly read measurement.
                    var datei_lesen_fehler = string.Format(Resources.DateiLesenFehler, ex.Message);
                    MessageBox.Show(datei_lesen_fehler);
                }

                // This redraw runs whether or not the read succeeded, so the slot ends with a
                // single curve built from whatever its arrays hold.
                myPane.CurveList.Remove(CurvesSpeedStep[position]);
                CurvesSpeedStep[position] =
                                myPane.AddCurve(Resources.Motordrehzahl + (position + 1).ToString(),
                                    CurvesSpeedStepTime[position],
                                    CurvesSpeedStepSpeed[position],
                                    ChartColours[position % 10]);
                CurvesSpeedStep[position].Symbol.Size /= 10;

                // The scales are recomputed over all curves before the chart repaints.
                myPane.AxisChange();
                chartMotorSpeedTime.Refresh();
            }            
        }
        #endregion
    }
}
