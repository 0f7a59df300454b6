/*
 * Manages the friction measurement slots of the identification control: up to ten measurements,
 * each held in CurvesFrictionData and the CurvesSpeed/CurvesTorque time arrays, with one curve per
 * slot on the friction, motor speed and motor torque charts. btnFrictionLoad_Click parses a
 * *_Fric.txt file (header versions V00 to V03) into a slot and plots it. btnFrictionSave_Click
 * writes a filled slot back in V03 layout, which the loader reads, either through a dialog or as
 * an autosave. CurvesFrictionCounter names the next slot to fill and wraps after ten, setting
 * CurvesFrictionAlleGefuellt. Load and save both check against these two values, and
 * btnFrictionDelAll_Click resets them. The remaining handlers forward radio button changes and
 * clear the Bode charts.
 */
using LoadIdentificationAddIn.ContainerClasses;
using LoadIdentificationAddIn.Manager; 
using Lanrovel.Model.AddInManagement; 
using System; 
using System.Collections.Generic; 
using System.Drawing; 
using System.Windows.Forms;
using System.IO; 
using System.Xml.Serialization;
using System.Runtime.CompilerServices; 
using LoadIdentificationAddIn.Exceptions; 
using LoadIdentificationAddIn.Properties; 
using System.Globalization; 
using ZedGraph; 
using Lanrovel.Gui.ParameterToolbox;

namespace LoadIdentificationAddIn.GUI
{ 
    public partial class IdentificationControl : System.Windows.Forms.UserControl, IAddInControl
    {
        /// <summary>
        /// Each radio handler passes its own Checked state and a zero-based index one below the
        /// button number, so radioSelBode5 maps to index 4. The shared handling lives in
        /// radioSelBode.
        /// </summary>
        private void radioSelBode5_CheckedChanged(object sender, System.EventArgs e)
        {
            bool radChecked = radioSelBode5.Checked;
            radioSelBode(sender, e, 4, radChecked);
        }
        private void radioSelBode6_CheckedChanged(object sender, System.EventArgs e)
        {
            bool radChecked = radioSelBode6.Checked;
            radioSelBode(sender, e, 5, radChecked);
        }
        private void radioSelBode7_CheckedChanged(object sender, System.EventArgs e)
        {
            bool radChecked = radioSelBode7.Checked;
            radioSelBode(sender, e, 6, radChecked);
        }
        private void radioSelBode8_CheckedChanged(object sender, System.EventArgs e)
        {
            bool radChecked = radioSelBode8.Checked;
            radioSelBode(sender, e, 7, radChecked);
        }
        private void radioSelBode9_CheckedChanged(object sender, System.EventArgs e)
        {
            bool radChecked = radioSelBode9.Checked;
            radioSelBode(sender, e, 8, radChecked);
        }
        private void radioSelBode10_CheckedChanged(object sender, System.EventArgs e)
        {
            bool radChecked = radioSelBode10.Checked;
            radioSelBode(sender, e, 9, radChecked);
        }
        /// <summary>
        /// Only unchecks the five hide check boxes of the Bode chart. Curves and counters are left
        /// untouched.
        /// </summary>
        private void btnBodeDrzDel_Click_1(object sender, EventArgs e)
        {
            cBBodeDrzPartHide1.Checked = false;
            cBBodeDrzPartHide2.Checked = false;
            cBBodeDrzPartHide3.Checked = false;
            cBBodeDrzPartHide4.Checked = false;
            cBBodeDrzPartHide5.Checked = false;
        }
        /// <summary>
        /// Clears the curve lists of both panes of the master pane and resets CurvesBodeDrzCounter
        /// to 0. AxisChange then rescales the empty panes before the repaint.
        /// </summary>
        private void btnBodeDrzDelAll_Click_1(object sender, EventArgs e)
        {
            ZedGraph.MasterPane myMaster = chartBodeDrz.MasterPane;

            myMaster[0].CurveList.Clear(); //links
            myMaster[1].CurveList.Clear(); //rechts

            CurvesBodeDrzCounter = 0;
            
            myMaster.AxisChange();
            chartBodeDrz.Refresh();
            btnBodeDrzDel.Enabled = false;
        }        
        /// <summary>
        /// Sets up the friction chart in its empty state. Save, delete, hide and the track bar stay
        /// disabled until a load enables them again.
        /// </summary>
        private void InitialiseFrictionChart()
        {
            btnFrictionSave.Enabled     = false;
            btnFrictionDelAll.Enabled   = false;
            btnFrictionHideAll.Enabled  = false;
            btnFrictionShow.Enabled     = true;
            tBarFriction.Enabled        = false; 

            ZedGraph.GraphPane paneFriction = chartFriction.GraphPane;
            //Iden-Header
            paneFriction.Title.Text = Properties.Resources.Titel_RK;
            paneFriction.XAxis.Title.Text = Properties.Resources.Motorgeschwindigkeit_rpm;
            paneFriction.YAxis.Title.Text = Properties.Resources.Reibmoment + " [Nm]";
            paneFriction.Margin.All = 8f;
            // Font sizes are scaled relative to their current values, so every further call
            // shrinks them again.
            paneFriction.XAxis.Scale.FontSpec.Size *= 0.5f;
            paneFriction.YAxis.Scale.FontSpec.Size *= 0.5f;
            paneFriction.XAxis.Title.FontSpec.Size *= 0.75f;
            paneFriction.YAxis.Title.FontSpec.Size *= 0.75f;
            paneFriction.XAxis.MajorGrid.IsVisible = true;
            paneFriction.YAxis.MajorGrid.IsVisible = true;          
        }
        private void btnFrictionLoad_Click(object sender, EventArgs e)
        {        
            var thisIdent               = CurvesFrictionData;
            ZedGraph.GraphPane paneFric = chartFriction.GraphPane;
            ZedGraph.GraphPane paneSpd  = chartMotorSpeed.GraphPane;
            ZedGraph.GraphPane paneTrq  = chartMotorTorque.GraphPane;            
            
            // Slot numbers in the text box start at 1, while the curve and data arrays start at 0,
            // so slot 1 maps to index 0. Text that is not a number is handled like slot 0.
            Int16 iSlotInput;
            Int32 iFrictionNumber       = Int16.TryParse(textBox2.Text, out iSlotInput) ? iSlotInput - 1 : -1; 
            char[] tab                  = { '\t' };
            String sChop                = String.Empty;
            Int32 iVer                  = 0;
            Double dVp = 0.0, dTn = 0.0, dTv = 0.0, dTfilt = 0.0, dAccMax = 0.0, dTotalInertia = 0.0, dTemp = 0.0;

            // Loading may target any filled slot or the next free one. Once all ten are filled,
            // any slot is allowed. For example, with CurvesFrictionCounter = 3 and slot 5 entered,
            // index 4 > 3, so the load is redirected to index 3 and the message names slot 4.
            if ((iFrictionNumber < 0) || (iFrictionNumber > 9) || ((iFrictionNumber) > (CurvesFrictionCounter) && !CurvesFrictionAlleGefuellt))
            {
                iFrictionNumber = CurvesFrictionCounter;
                String sMessage = String.Format(Properties.Resources.FreierMessplatzFehler, Convert.ToString(iFrictionNumber + 1));
                MessageBox.Show(sMessage);
            }

            // The preset pattern doubles as the marker for "no file chosen". The check below reads
            // the file only when FileName no longer equals it.
            OpenFileDialog fDlg = new OpenFileDialog();
            fDlg.FileName       = "*_Fric.txt";
            fDlg.Filter         = "Friction Files|*_Fric.txt";
            fDlg.Title          = "Select a File";        
            fDlg.ShowDialog();

            if (fDlg.FileName != "*_Fric.txt")
            {
                try
                {
                    // The counter starts at -1 so the header block is handled at -1 and array
                    // allocation at 0. Friction data rows therefore land at index 0 and up.
                    Int32 iLineCounter = -1;
                    Int32 iSpeedTorqueCounterBode = 0, iCurvesTorqueSpeedLength = 0, iChopInd;
                    StreamReader sr = new StreamReader(fDlg.FileName);                    
                    if (sr != null)
                    {
                        // Reads the file in three phases driven by iLineCounter: the header at -1,
                        // friction rows from 0 up to the row count, then the speed/torque time
                        // block.
                        while (!sr.EndOfStream)
                        {
                            String sLine  = sr.ReadLine();
                            // String.Split with a count of 1 returns the whole line as sTab[0].
                            // Count lines are parsed from sTab[0] in this form. sTab2 and sTab8
                            // split into at most two and eight tab-separated fields.
                            String[] sTab = sLine.Split(tab, 1);
                            String[] sTab2 = sLine.Split(tab, 2);
                            String[] sTab8 = sLine.Split(tab, 8);

                            //Erste Zeile Version
                            if (iLineCounter == -1)
                            {
                                // Only these exact first lines count as a versioned header. Any
                                // other first line is taken as the old V00 layout, whose first
                                // line is already the row count.
                                if (sLine == "V01" || sLine == "V02" || sLine == "V03")
                                {
                                    // Dropping the leading "V" leaves the version digits, so "V03"
                                    // yields iVer = 3.
                                    sLine       = sLine.Substring(1);
                                    iVer        = Convert.ToInt32(sLine);  //in int umwandeln

                                    //2te Zeile
                                    sLine = sr.ReadLine();
                                    // Lines two to seven hold Vp, Tn, Tv, Tfilt, AccMax and
                                    // InertiaTotal, in the order the save routine writes them.
                                    dVp = ExtractDoubleValue(sLine);
                                    //3te Zeile
                                    sLine = sr.ReadLine();
                                    dTn = ExtractDoubleValue(sLine);
                                    //4te Zeile
                                    sLine = sr.ReadLine();
                                    dTv = ExtractDoubleValue(sLine);
                                    //5te Zeile
                                    sLine = sr.ReadLine();
                                    dTfilt = ExtractDoubleValue(sLine);
                                    //6te Zeile
                                    sLine = sr.ReadLine();
                                    dAccMax = ExtractDoubleValue(sLine);
                                    //7te Zeile
                                    sLine = sr.ReadLine();
                                    dTotalInertia = ExtractDoubleValue(sLine);
                                    //8te Zeile
                                    sLine = sr.ReadLine();
                                    // The chop frequency is taken as text after "= ". For
                                    // "ChopFrequency = 4 kHz", '=' sits at index 14, so reading
                                    // starts at 16 and yields "4 kHz".
                                    iChopInd = sLine.IndexOf("=") + 2;
                                    sChop = sLine.Substring(iChopInd);                                    
                                    //ggf. 9te Zeile
                                    if (iVer >= 2)
                                    {
                                        // From V02 on, the file holds an SW-Version line here. It
                                        // is read and discarded.
                                        sLine = sr.ReadLine();
                                    }                                
                                    //Temperatur
                                    dTemp = 20.0;
                                    // Only V03 stores a motor temperature. Older files keep the
                                    // default of 20.0 set just above.
                                    if (iVer >= 3)
                                    {
                                        sLine = sr.ReadLine();
                                        dTemp = ExtractDoubleValue(sLine);
                                    }
                                    //zwei Zeilen überspringen
                                    sLine = sr.ReadLine();
                                    // Of these two reads, the first consumes the dashed separator
                                    // and the second is the friction row count.
                                    sLine = sr.ReadLine();
                                    //Nächste Zeile beinhaltet Messdaten
                                    sTab = sLine.Split(tab, 1);
                                    // This count sets the length of every friction array allocated
                                    // at iLineCounter == 0.
                                    iCurvesTorqueSpeedLength = Convert.ToInt16(sTab[0]);
                                }
                                else                                                                   //--> V00
                                {                                    
                                    // V00 files carry no controller values, so the controller
                                    // values and the temperature get fixed defaults and the chop
                                    // frequency is set to "4 kHz".
                                    dVp = 0.0; dTn = 0.0; dTv = 0.0; dTfilt = 0.0; dTemp = 20.0;
                                    sChop = "4 kHz";
                                    iCurvesTorqueSpeedLength = Convert.ToInt16(sTab[0]);
                                    sLine = sr.ReadLine();
                                    sTab = sLine.Split(tab, 1);
                                    sTab2 = sLine.Split(tab, 2);
                                    // In V00, the second line holds total inertia and maximum
                                    // acceleration, separated by a tab.
                                    dTotalInertia = Convert.ToDouble(sTab2[0]);
                                    dAccMax = Convert.ToDouble(sTab2[1]);
                                }
                            }
                            else if (iLineCounter == 0)
                            {
                                // Allocation happens on the iteration that already holds the first
                                // friction row. Because the next check is a separate if rather
                                // than an else, that same line is then parsed as row 0.
                                CurvesFrictionData[iFrictionNumber] = new AnalysisResultInertia()
                                {
                                    InertiaTotal        = dTotalInertia,
                                    TimeForward         = new double[iCurvesTorqueSpeedLength],
                                    TimeBackward        = new double[iCurvesTorqueSpeedLength],
                                    FrictionSpeed       = new double[iCurvesTorqueSpeedLength],
                                    FrictionTorque      = new double[iCurvesTorqueSpeedLength],
                                    MotorSpeedActualForward     = new double[iCurvesTorqueSpeedLength],
                                    MotorTorqueActualForward    = new double[iCurvesTorqueSpeedLength],
                                    MotorSpeedActualBackward    = new double[iCurvesTorqueSpeedLength],
                                    MotorTorqueActualBackward   = new double[iCurvesTorqueSpeedLength],
                                    AccMax = dAccMax,
                                    Vp = dVp,
                                    Tn = dTn,
                                    Tv = dTv,
                                    Tfilt = dTfilt,
                                    Fchop = sChop,
                                    Temperature = dTemp
                                };
                                thisIdent[iFrictionNumber] = CurvesFrictionData[iFrictionNumber];                                
                            }
                            // Lines at counter 0 to length-1 are friction rows. The line at
                            // counter == length is the second count line. All later lines are time
                            // rows.
                            if (iLineCounter >= 0)
                            {
                                if (iLineCounter < thisIdent[iFrictionNumber].FrictionSpeed.Length)
                                {
                                    // Column order is friction speed, friction torque, speed
                                    // backward, speed forward, torque backward, torque forward,
                                    // time backward, time forward, matching the save routine's row
                                    // layout.
                                    thisIdent[iFrictionNumber].FrictionSpeed[iLineCounter] =                  Convert.ToDouble(sTab8[0]);
                                    thisIdent[iFrictionNumber].FrictionTorque[iLineCounter] =                 Convert.ToDouble(sTab8[1]);
                                    thisIdent[iFrictionNumber].MotorSpeedActualBackward[iLineCounter] =       Convert.ToDouble(sTab8[2]);
                                    thisIdent[iFrictionNumber].MotorSpeedActualForward[iLineCounter] =        Convert.ToDouble(sTab8[3]);
                                    thisIdent[iFrictionNumber].MotorTorqueActualBackward[iLineCounter] =      Convert.ToDouble(sTab8[4]);
                                    thisIdent[iFrictionNumber].MotorTorqueActualForward[iLineCounter] =       Convert.ToDouble(sTab8[5]);
                                    thisIdent[iFrictionNumber].TimeBackward[iLineCounter] =                   Convert.ToDouble(sTab8[6]);
                                    thisIdent[iFrictionNumber].TimeForward[iLineCounter] =                    Convert.ToDouble(sTab8[7]);
                                }
                                else if (iLineCounter == thisIdent[iFrictionNumber].FrictionSpeed.Length)
                                {                                    
                                    // The time block is indexed separately from iLineCounter,
                                    // starting again at 0, and its four arrays share the length
                                    // read from this line.
                                    iSpeedTorqueCounterBode = 0;
                                    iCurvesTorqueSpeedLength= Convert.ToInt16(sTab[0]);
                                    Double[] tempSpeedTime  = new double[iCurvesTorqueSpeedLength];
                                    Double[] tempTorqueTime = new double[iCurvesTorqueSpeedLength];
                                    Double[] tempSpeedSpeed = new double[iCurvesTorqueSpeedLength];
                                    Double[] tempTorqueTorque=new double[iCurvesTorqueSpeedLength];
                                    CurvesSpeedTime[iFrictionNumber]  = tempSpeedTime;
                                    CurvesSpeedSpeed[iFrictionNumber] = tempSpeedSpeed;
                                    CurvesTorqueTime[iFrictionNumber] = tempTorqueTime;
                                    CurvesTorqueTorque[iFrictionNumber] = tempTorqueTorque;                                    

                                    // The slot counters advance only when loading into the next
                                    // free slot. Reloading an already filled slot leaves them
                                    // unchanged.
                                    if (iFrictionNumber == CurvesFrictionCounter)
                                    {
                                        CurvesFrictionCounter++;
                                        CurvesSpeedCharts++;
                                        CurvesTorqueCharts++;

                                        // Wraparound example: with the counter at 9, loading index
                                        // 9 raises it to 10, which resets it to 0 and marks all
                                        // ten slots as filled. From then on, any slot can be
                                        // loaded or saved.
                                        if (CurvesFrictionCounter > 9)
                                        {
                                            CurvesFrictionCounter       = 0;
                                            CurvesFrictionAlleGefuellt  = true;
                                        }
                                        if (CurvesSpeedCharts > 9)
                                        {
                                            CurvesSpeedCharts = 0;
                                        }
                                        if (CurvesTorqueCharts > 9)
                                        {
                                            CurvesTorqueCharts = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    // Each time row carries speed time, speed, torque time and
                                    // torque.
                                    CurvesSpeedTime[iFrictionNumber][iSpeedTorqueCounterBode]   =   Convert.ToDouble(sTab8[0]);
                                    CurvesSpeedSpeed[iFrictionNumber][iSpeedTorqueCounterBode]  =   Convert.ToDouble(sTab8[1]);
                                    CurvesTorqueTime[iFrictionNumber][iSpeedTorqueCounterBode]  =   Convert.ToDouble(sTab8[2]);
                                    CurvesTorqueTorque[iFrictionNumber][iSpeedTorqueCounterBode]=   Convert.ToDouble(sTab8[3]);
                                    iSpeedTorqueCounterBode++;
                                }
                            }
                            iLineCounter++;
                        }
                    }
                    // Any old curve of this slot is removed before the new one is added, so each
                    // pane holds at most one curve per slot. The label appends the one-based slot
                    // number.
                    paneFric.CurveList.Remove(CurvesFriction[iFrictionNumber]);
                    CurvesFriction[iFrictionNumber] = paneFric.AddCurve(Properties.Resources.Reibmoment + (iFrictionNumber + 1).ToString(), thisIdent[iFrictionNumber].FrictionSpeed, thisIdent[iFrictionNumber].FrictionTorque, ChartColours[iFrictionNumber % 10]);
                    // Symbols are shrunk to a tenth of the default size so dense measurement
                    // points do not hide the line.
                    CurvesFriction[iFrictionNumber].Symbol.Size /= 10;
                    MessungAktivierenReibung(iFrictionNumber, fDlg.FileName);
                    tBarFriction.Enabled = true; btnFrictionSave.Enabled = true; btnFrictionDelAll.Enabled = true; btnFrictionHideAll.Enabled = true;
                    paneSpd.CurveList.Remove(CurvesSpeed[iFrictionNumber]);                    
                    CurvesSpeed[iFrictionNumber] = paneSpd.AddCurve(Properties.Resources.Motordrehzahl + (iFrictionNumber + 1).ToString(), CurvesSpeedTime[iFrictionNumber], CurvesSpeedSpeed[iFrictionNumber], ChartColours[iFrictionNumber % 10]);
                    CurvesSpeed[iFrictionNumber].Symbol.Size /= 10;
                    MessungAktivierenReibungDrz(iFrictionNumber);
                    tBarTorque.Enabled = true; btnTorqueDelAll.Enabled = true;
                    paneTrq.CurveList.Remove(CurvesTorque[iFrictionNumber]);
                    CurvesTorque[iFrictionNumber] = paneTrq.AddCurve(Properties.Resources.Drehmoment + (iFrictionNumber + 1).ToString(), CurvesTorqueTime[iFrictionNumber], CurvesTorqueTorque[iFrictionNumber], ChartColours[iFrictionNumber % 10]);
                    CurvesTorque[iFrictionNumber].Symbol.Size /= 10;
                    MessungAktivierenReibungTrq(iFrictionNumber);
                    tBarSpeed.Enabled = true; btnSpeedDelAll.Enabled = true;
                    sr.Close();
                }
                catch (Exception exc)
                {
                    String sMessage = String.Format(Properties.Resources.DateiLesenFehler, exc.Message);
                    MessageBox.Show(sMessage);
                }

                // Runs after the try/catch, whether or not reading finished. It rebuilds the
                // slot's three curves from whatever its arrays now hold, then rescales and
                // repaints all three charts.
                var firstFriction   = thisIdent[iFrictionNumber].FrictionSpeed;
                var secondFriction  = thisIdent[iFrictionNumber].FrictionTorque;

                paneFric.CurveList.Remove(CurvesFriction[iFrictionNumber]);
                paneSpd.CurveList.Remove(CurvesSpeed[iFrictionNumber]);
                paneTrq.CurveList.Remove(CurvesTorque[iFrictionNumber]);
                CurvesFriction[iFrictionNumber] = paneFric.AddCurve(Properties.Resources.Reibmoment + (iFrictionNumber + 1).ToString(), firstFriction, secondFriction, ChartColours[iFrictionNumber % 10]);
                CurvesFriction[iFrictionNumber].Symbol.Size /= 10;
                CurvesSpeed[iFrictionNumber]    = paneSpd.AddCurve(Properties.Resources.Motordrehzahl + (iFrictionNumber + 1).ToString(), CurvesSpeedTime[iFrictionNumber], CurvesSpeedSpeed[iFrictionNumber], ChartColours[iFrictionNumber % 10]);
                CurvesSpeed[iFrictionNumber].Symbol.Size /= 10;
                CurvesTorque[iFrictionNumber]   = paneTrq.AddCurve(Properties.Resources.Drehmoment + (iFrictionNumber + 1).ToString(), CurvesTorqueTime[iFrictionNumber], CurvesTorqueTorque[iFrictionNumber], ChartColours[iFrictionNumber % 10]);
                CurvesTorque[iFrictionNumber].Symbol.Size /= 10;
                paneFric.AxisChange();
                chartFriction.Refresh();
                paneSpd.AxisChange();
                chartMotorSpeed.Refresh();
                paneTrq.AxisChange();
                chartMotorTorque.Refresh();
            }
        }
        private void btnFrictionSave_Click(object sender, EventArgs e)
        {
            var thisIdent = CurvesFrictionData;
            Int32 iFrictionNumber;
            Int16 iSlotInput;
            SaveFileDialog sFSave = new SaveFileDialog();
            String defaultFilename = "RK_";
            Boolean manuelleSpeicherung;

            // Only a click on the save button itself counts as a manual save. Any other sender is
            // the autosave path, which picks the most recently filled slot instead of the text
            // box.
            if (sender == btnFrictionSave)
            {
                manuelleSpeicherung = true;                
                iFrictionNumber = Int16.TryParse(textBox2.Text, out iSlotInput) ? iSlotInput - 1 : -1;
            }
            else   //Autosave-Case
            {
                manuelleSpeicherung = false;
                // A counter of 0 here means the counter just wrapped after slot 10, so the last
                // filled slot is index 9.
                if (CurvesFrictionCounter == 0)
                {
                    iFrictionNumber = 9;
                }
                else
                {
                    iFrictionNumber = CurvesFrictionCounter - 1;
                }
            }

            // Only filled slots may be saved: index 0 to counter-1 until all ten are filled. With
            // nothing loaded, the autosave picks index 9, which is greater than -1, so the message
            // is shown instead.
            if (iFrictionNumber < 0 | iFrictionNumber > 9 | (iFrictionNumber > (CurvesFrictionCounter-1) & !CurvesFrictionAlleGefuellt))
            {
                MessageBox.Show(Properties.Resources.BelegterMessplatzFehler);
            }
            else
            {
                DialogResult sFDlgResult;
                System.DateTime time = System.DateTime.Now;
                // The de-DE date/time text has its space turned into an underscore and its dots
                // and colons removed. The name thus holds only digits, with one underscore between
                // date and time. It ends in "_Fric.txt", so the load filter lists it.
                CultureInfo germany = new CultureInfo("de-DE");
                string myDateTime = time.ToString(germany);
                myDateTime = myDateTime.Replace(' ', '_');
                myDateTime = myDateTime.Replace(".", String.Empty);
                myDateTime = myDateTime.Replace(":", String.Empty);
                defaultFilename = defaultFilename + myDateTime + "_Fric.txt";
                sFSave.FileName = defaultFilename; sFSave.Filter = "Friction Files|*_Fric.txt"; sFSave.Title = "Select a File";
                
                if (manuelleSpeicherung)
                {
                    sFDlgResult = sFSave.ShowDialog();
                }
                else  //Autosave-Case: kein Dialog
                {
                    // Autosave builds the path itself and sets DialogResult.OK so the write below
                    // runs without user input.
                    String newAutosavePath      = AutosavePfad.Text;
                    // With the folder option checked, files go into a subfolder named after
                    // Geraetename, created when it does not exist yet.
                    if (checkBoxFolders.Checked)
                    {                        
                        newAutosavePath         += "\\" + Geraetename; 
                        if (!Directory.Exists(newAutosavePath))
                        {
                            Directory.CreateDirectory(newAutosavePath);
                        }                        
                    }                    
                    // A trailing backslash is added only when missing, so both "C:\data" and
                    // "C:\data\" produce a valid path. An empty AutosavePfad gets no backslash.
                    String laufwerksBuchstabe   = newAutosavePath.Length > 0 ? newAutosavePath.Substring(newAutosavePath.Length-1) : "\\";
                    if (laufwerksBuchstabe != "\\")
                    {
                        newAutosavePath         += "\\";
                    }
                    sFSave.FileName             = newAutosavePath + defaultFilename;
                    sFDlgResult                 = DialogResult.OK;
                }

                if (sFDlgResult == DialogResult.OK)
                {
                    try
                    {
                        Int32 iIndex;

                        StreamWriter sw = new StreamWriter(sFSave.FileName);
                        if (sw != null)
                        {
                            // Written as V03, so the loader reads Vp through InertiaTotal, the
                            // chop frequency, the SW version, the temperature and the separator in
                            // exactly this line order.
                            sw.WriteLine("V03");
                            sw.WriteLine("Vp_Drz [Nm/rpm] = {0}", thisIdent[iFrictionNumber].Vp);
                            sw.WriteLine("Tn_Drz [ms] = {0}", thisIdent[iFrictionNumber].Tn);
                            sw.WriteLine("Tv_Drz [ms] = {0}", thisIdent[iFrictionNumber].Tv);
                            sw.WriteLine("Tfilt_Drz [ms] = {0}", thisIdent[iFrictionNumber].Tfilt);
                            sw.WriteLine("AccMax [1/s2] = {0}", thisIdent[iFrictionNumber].AccMax);
                            sw.WriteLine("InertiaTotal [kg m2] = {0}", thisIdent[iFrictionNumber].InertiaTotal);
                            //weitere Werte
                            sw.WriteLine("ChopFrequency = " + thisIdent[iFrictionNumber].Fchop);
                            // The SW-Version line exists only for the reader of the file. The
                            // loader skips it for V02 and later.
                            String SwVersion = IdentManager.GetSwVersion();
                            sw.WriteLine("SW-Version = " + SwVersion);
                            sw.WriteLine("Motortemperatur [°C] = {0}", thisIdent[iFrictionNumber].Temperature);
                            sw.WriteLine("---------------------------------------------------------------------------------");
                            // The count line precedes the rows because the loader sizes its arrays
                            // from it before reading any row.
                            iIndex = thisIdent[iFrictionNumber].FrictionSpeed.Length;
                            sw.WriteLine("{0}", iIndex);
                            for (Int32 i = 0; i < iIndex; i++)
                            {
                                sw.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}",
                                    thisIdent[iFrictionNumber].FrictionSpeed[i], thisIdent[iFrictionNumber].FrictionTorque[i], thisIdent[iFrictionNumber].MotorSpeedActualBackward[i], thisIdent[iFrictionNumber].MotorSpeedActualForward[i],
                                    thisIdent[iFrictionNumber].MotorTorqueActualBackward[i], thisIdent[iFrictionNumber].MotorTorqueActualForward[i], thisIdent[iFrictionNumber].TimeBackward[i], thisIdent[iFrictionNumber].TimeForward[i]);
                            }
                            // The four time arrays were allocated together with one length, so
                            // CurvesSpeedTime's length indexes all four.
                            iIndex = CurvesSpeedTime[iFrictionNumber].Length;
                            sw.WriteLine("{0}", iIndex);
                            for (Int32 i = 0; i < iIndex; i++)
                            {
                                sw.WriteLine("{0}\t{1}\t{2}\t{3}", CurvesSpeedTime[iFrictionNumber][i], CurvesSpeedSpeed[iFrictionNumber][i], CurvesTorqueTime[iFrictionNumber][i], CurvesTorqueTorque[iFrictionNumber][i]);
                            }
                        }
                        sw.Close();
                        // Reached only when writing did not throw. The saved path is passed to
                        // SetzeToolTipReibung together with the slot.
                        SetzeToolTipReibung(iFrictionNumber, sFSave.FileName);
                    }
                    catch (Exception exc)
                    {
                        String sMessage = String.Format(Properties.Resources.DateiSpeichernFehler, exc.Message);
                        MessageBox.Show(sMessage);
                    }
                }
            }
           
        }
        private void btnFrictionDelAll_Click(object sender, EventArgs e)
        {          
            // Resets the friction slots to their empty state: with the counter at 0 and the
            // all-filled flag cleared, the next load goes to slot 1 and saving is refused until
            // then.
            ZedGraph.GraphPane pane         = chartFriction.GraphPane;
            pane.CurveList.Clear();
            CurvesFrictionCounter           = 0;
            CurvesFrictionAlleGefuellt      = false;
            // The ten hide check boxes are disabled and unchecked, since no slot has a curve any
            // more.
            cBFrictionHide1.Enabled         = false; cBFrictionHide2.Enabled  = false; cBFrictionHide3.Enabled  = false;
            cBFrictionHide4.Enabled         = false; cBFrictionHide5.Enabled  = false; cBFrictionHide6.Enabled  = false;
            cBFrictionHide7.Enabled         = false; cBFrictionHide8.Enabled  = false; cBFrictionHide9.Enabled  = false;
            cBFrictionHide10.Enabled        = false;
            cBFrictionHide1.Checked         = false; cBFrictionHide2.Checked  = false; cBFrictionHide3.Checked  = false;
            cBFrictionHide4.Checked         = false; cBFrictionHide5.Checked  = false; cBFrictionHide6.Checked  = false;
            cBFrictionHide7.Checked         = false; cBFrictionHide8.Checked  = false; cBFrictionHide9.Checked  = false;
            cBFrictionHide10.Checked        = false;
            // Only the first of the ten RK_NextFill controls stays visible, matching the counter
            // reset to slot 1. The text box is set to "1" accordingly.
            RK_NextFill1.Visible = true;     RK_NextFill2.Visible = false;     RK_NextFill3.Visible = false;
            RK_NextFill4.Visible = false;    RK_NextFill5.Visible = false;     RK_NextFill6.Visible = false;
            RK_NextFill7.Visible = false;    RK_NextFill8.Visible = false;     RK_NextFill9.Visible = false;
            RK_NextFill10.Visible = false;
            textBox2.Text                   = "1";
            //EventTexte neu setzen
            Reibung_toolTip01.SetToolTip(cBFrictionHide1, Properties.Resources.Messung01); Reibung_toolTip01.SetToolTip(cBFrictionTorqueHide1, Properties.Resources.Messung01); Reibung_toolTip01.SetToolTip(cBFrictionSpeedHide1, Properties.Resources.Messung01); Reibung_toolTip02.SetToolTip(cBFrictionHide2, Properties.Resources.Messung02); Reibung_toolTip02.SetToolTip(cBFrictionTorqueHide2, Properties.Resources.Messung02);
            Reibung_toolTip02.SetToolTip(cBFrictionSpeedHide2, Properties.Resources.Messung02); Reibung_toolTip03.SetToolTip(cBFrictionHide3, Properties.Resources.Messung03); Reibung_toolTip03.SetToolTip(cBFrictionTorqueHide3, Properties.Resources.Messung03); Reibung_toolTip03.SetToolTip(cBFrictionSpeedHide3, Properties.Resources.Messung03); Reibung_toolTip04.SetToolTip(cBFrictionHide4, Properties.Resources.Messung04);
            Reibung_toolTip04.SetToolTip(cBFrictionTorqueHide4, Properties.Resources.Messung04); Reibung_toolTip04.SetToolTip(cBFrictionSpeedHide4, Properties.Resources.Messung04); Reibung_toolTip05.SetToolTip(cBFrictionHide5, Properties.Resources.Messung05); Reibung_toolTip05.SetToolTip(cBFrictionTorqueHide5, Properties.Resources.Messung05); Reibung_toolTip05.SetToolTip(cBFrictionSpeedHide5, Properties.Resources.Messung05); Reibung_toolTip06.SetToolTip(cBFrictionHide6, Properties.Resources.Messung06);
            Reibung_toolTip06.SetToolTip(cBFrictionTorqueHide6, Properties.Resources.Messung06); Reibung_toolTip06.SetToolTip(cBFrictionSpeedHide6, Properties.Resources.Messung06); Reibung_toolTip07.SetToolTip(cBFrictionHide7, Properties.Resources.Messung07); Reibung_toolTip07.SetToolTip(cBFrictionTorqueHide7, Properties.Resources.Messung07); Reibung_toolTip07.SetToolTip(cBFrictionSpeedHide7, Properties.Resources.Messung07);
            Reibung_toolTip08.SetToolTip(cBFrictionHide8, Properties.Resources.Messung08); Reibung_toolTip08.SetToolTip(cBFrictionTorqueHide8, Properties.Resources.Messung08); Reibung_toolTip08.SetToolTip(cBFrictionSpeedHide8, Properties.Resources.Messung08); Reibung_toolTip09.SetToolTip(cBFrictionHide9, Properties.Resources.Messung09); Reibung_toolTip09.SetToolTip(cBFrictionTorqueHide9, Properties.Resources.Messung09);
            Reibung_toolTip09.SetToolTip(cBFrictionSpeedHide9, Properties.Resources.Messung09); Reibung_toolTip10.SetToolTip(cBFrictionHide10, Properties.Resources.Messung10); Reibung_toolTip10.SetToolTip(cBFrictionTorqueHide10, Properties.Resources.Messung10); Reibung_toolTip10.SetToolTip(cBFrictionSpeedHide10, Properties.Resources.Messung10);
            // The track bar goes back to 0 and is disabled, together with the save, delete and
            // hide buttons, as after InitialiseFrictionChart.
            tBarFriction.Enabled            = false;
            tBarFriction.Value              = 0;
            btnFrictionDelAll.Enabled       = false;
            btnFrictionHideAll.Enabled      = false;
            btnFrictionSave.Enabled         = false;
            pane.AxisChange();
            // After the friction chart is repainted, the speed and torque charts are cleared too,
            // through SpeedChartDelAll and TorqueChartDelAll with the same sender and arguments.
            chartFriction.Refresh();

            //ganz nebenbei auch Drehzahlkurven und Schnittgrößenkurven löschen
            SpeedChartDelAll(sender, e);
            TorqueChartDelAll(sender, e);
        }
    }
}
