/*
 * Draws and manages ZedGraph charts of motor torque, motor current over time and the current's
 * frequency spectrum inside this user control. Torque and current curves each live in a ten-slot
 * ring: a new curve replaces the one at that chart's counter, its raw arrays are kept, and the
 * numbered checkbox for that slot is enabled and checked. The checkbox handlers remove a slot's
 * curve or re-add it from the stored raw data, and the trackbar handlers redraw every checked
 * curve, smoothed from that raw data. The spectral loader parses a tab-separated text file into a
 * current slot, advances the shared current counter when it fills the next free slot, and redraws
 * both current charts.
 */
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.GciManager;
using Lanrovel.Services.Device;
using LoadIdentificationAddIn.ContainerClasses;
using LoadIdentificationAddIn.Tools;
using Microsoft.Practices.ServiceLocation;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;
using ZedGraph;

namespace LoadIdentificationAddIn.GUI
{
    public partial class IdentificationControl : UserControl, IAddInControl
    {
        #region ###Diagramm Reibung Torque####

        /// <summary>
        /// Enables and checks the torque checkbox for slot CurvesCounter, 0 to 9; any other value
        /// changes nothing. Setting Checked raises CheckedChanged only when the value changes, and
        /// the matching handler below then finds the just-added curve already in the pane, so the
        /// curve is not added a second time.
        /// </summary>
        private void MessungAktivierenReibungTrq(int CurvesCounter)
        {
            switch (CurvesCounter)
            {
                case (0):
                    {
                        cBFrictionTorqueHide1.Enabled = true;
                        cBFrictionTorqueHide1.Checked = true;
                        break;
                    }
                case (1):
                    {
                        cBFrictionTorqueHide2.Enabled = true;
                        cBFrictionTorqueHide2.Checked = true;
                        break;
                    }
                case (2):
                    {
                        cBFrictionTorqueHide3.Enabled = true;
                        cBFrictionTorqueHide3.Checked = true;
                        break;
                    }
                case (3):
                    {
                        cBFrictionTorqueHide4.Enabled = true;
                        cBFrictionTorqueHide4.Checked = true;
                        break;
                    }
                case (4):
                    {
                        cBFrictionTorqueHide5.Enabled = true;
                        cBFrictionTorqueHide5.Checked = true;
                        break;
                    }
                case (5):
                    {
                        cBFrictionTorqueHide6.Enabled = true;
                        cBFrictionTorqueHide6.Checked = true;
                        break;
                    }
                case (6):
                    {
                        cBFrictionTorqueHide7.Enabled = true;
                        cBFrictionTorqueHide7.Checked = true;
                        break;
                    }
                case (7):
                    {
                        cBFrictionTorqueHide8.Enabled = true;
                        cBFrictionTorqueHide8.Checked = true;
                        break;
                    }
                case (8):
                    {
                        cBFrictionTorqueHide9.Enabled = true;
                        cBFrictionTorqueHide9.Checked = true;
                        break;
                    }
                case (9):
                    {
                        cBFrictionTorqueHide10.Enabled = true;
                        cBFrictionTorqueHide10.Checked = true;
                        break;
                    }
            }
        }

        #endregion

        #region ### Chart Motordrehmoment ###
        /// <summary>
        /// Adds one torque measurement at slot CurvesTorqueCharts, replacing any curve already
        /// there. The counter then advances and wraps, so after ten calls the eleventh overwrites
        /// slot 0 ("Motordrehmoment 1") again. Only AxisChange runs here; nothing in this method
        /// repaints the control.
        /// </summary>
        private void DrawMotorTorqueChart(double[] time, double[] torque)
        {
            btnTorqueDelAll.Enabled = true;
            tBarTorque.Enabled = true;

            GraphPane chartPane;
            chartPane = chartMotorTorque.GraphPane;

            // Drops the old curve of this slot so each slot shows at most one curve; removing an
            // item that is not in the list leaves the list unchanged.
            chartPane.CurveList.Remove(CurvesTorque[CurvesTorqueCharts]);

            // Labels count slots from 1, and the colour index slot % 10 gives each slot the same
            // colour every time it is redrawn.
            CurvesTorque[CurvesTorqueCharts] = chartPane.AddCurve("Motordrehmoment " + (CurvesTorqueCharts + 1).ToString(), time, torque, ChartColours[CurvesTorqueCharts % 10]);
            // Shrinks the point symbol to a tenth of its size at creation so that dense samples do
            // not draw as blobs; every path that adds a curve repeats this.
            CurvesTorque[CurvesTorqueCharts].Symbol.Size /= 10;

            // The unsmoothed arrays are kept per slot, and the smoothing and re-show paths always
            // rebuild the curve from them, so repeated smoothing never compounds.
            CurvesTorqueTime[CurvesTorqueCharts] = time;
            CurvesTorqueTorque[CurvesTorqueCharts] = torque;

            // Runs after the curve and arrays are stored, so the checkbox handler triggered by
            // checking the box sees the new curve and leaves it alone.
            MessungAktivierenReibungTrq(CurvesTorqueCharts);
            CurvesTorqueCharts++;

            // Wraps the ring after slot 9: with the counter at 9, it becomes 10 and is reset to 0.
            if (CurvesTorqueCharts > 9)
            {
                CurvesTorqueCharts = 0;
            }

            chartPane.AxisChange();
        }

        #region ## Trackbar ##
        /// <summary>
        /// Scroll is raised when the user moves the slider; setting Value in code, as the hide
        /// handlers do, does not raise it.
        /// </summary>
        private void tBarTorque_Scroll(object sender, EventArgs e)
        {
            SmoothCurveTorque();
        }

        /// <summary>
        /// Redraws each checked torque slot from its raw arrays, smoothed with the current trackbar
        /// value; unchecked slots stay off the pane.
        /// </summary>
        private void SmoothCurveTorque()
        {
            GraphPane chartPane;
            chartPane = chartMotorTorque.GraphPane;
            int i;
            for (i = 0; i < 10; i++)
            {
                // Checkbox n gates slot n-1; an unchecked box skips its slot, so hidden curves are
                // not put back by smoothing.
                if ((i == 0) && (cBFrictionTorqueHide1.Checked == false))
                { continue; }
                else if ((i == 1) && (cBFrictionTorqueHide2.Checked == false))
                { continue; }
                else if ((i == 2) && (cBFrictionTorqueHide3.Checked == false))
                { continue; }
                else if ((i == 3) && (cBFrictionTorqueHide4.Checked == false))
                { continue; }
                else if ((i == 4) && (cBFrictionTorqueHide5.Checked == false))
                { continue; }
                else if ((i == 5) && (cBFrictionTorqueHide6.Checked == false))
                { continue; }
                else if ((i == 6) && (cBFrictionTorqueHide7.Checked == false))
                { continue; }
                else if ((i == 7) && (cBFrictionTorqueHide8.Checked == false))
                { continue; }
                else if ((i == 8) && (cBFrictionTorqueHide9.Checked == false))
                { continue; }
                else if ((i == 9) && (cBFrictionTorqueHide10.Checked == false))
                { continue; }

                double[] x = CurvesTorqueTime[i];
                double[] y = CurvesTorqueTorque[i];

                // The smoothing input is always the stored raw array, with the trackbar position
                // as the second argument; only the y values change, and the stored raw data is not
                // overwritten.
                y = SignalTransformation.Smooth(y, tBarTorque.Value);

                // Replaces the slot's curve with the smoothed version, using the same label and
                // colour as DrawMotorTorqueChart.
                chartPane.CurveList.Remove(CurvesTorque[i]);
                CurvesTorque[i] = chartPane.AddCurve("Motordrehmoment " + (i + 1).ToString(), x, y, ChartColours[i % 10]);
                CurvesTorque[i].Symbol.Size /= 10;

                // Rescales and repaints after each replaced curve.
                chartPane.AxisChange();
                chartMotorTorque.Refresh();
            }
        }

        #endregion

        #region ## ChartDelAll, CheckBoxes Hide ##

        /// <summary>
        /// Shows or hides the torque curve of one slot (0 to 9). Hiding only takes the curve off
        /// the pane; showing rebuilds it from the stored raw arrays.
        /// </summary>
        private void cBFrictionTorqueHide(object sender, EventArgs e, int position, bool check)
        {
            GraphPane chartPane;
            chartPane = chartMotorTorque.GraphPane;

            if (check == true)
            {
                // Re-adds only when the curve is absent, so a check event for a curve that is
                // already drawn adds no duplicate.
                if (chartPane.CurveList.Contains(CurvesTorque[position]) == false)
                {
                    // The re-added curve is drawn unsmoothed, so the trackbar goes back to 0 to
                    // match it; because setting Value does not raise Scroll, the other visible
                    // curves are not redrawn here.
                    tBarTorque.Value = 0;
                    // A null array means the slot never received a measurement, so nothing is
                    // drawn.
                    if (CurvesTorqueTorque[position] != null)
                    {
                        double[] x = CurvesTorqueTime[position];
                        double[] y = CurvesTorqueTorque[position];

                        CurvesTorque[position] = chartPane.AddCurve("Motordrehmoment " + (position + 1).ToString(), x, y, ChartColours[position % 10]);
                        CurvesTorque[position].Symbol.Size /= 10;

                        chartPane.AxisChange();
                        chartMotorTorque.Refresh();
                    }
                }

            }
            else
            {
                // The stored arrays stay in place, so checking the box again brings back the raw
                // curve.
                chartPane.CurveList.Remove(CurvesTorque[position]);
                chartPane.AxisChange();
                chartMotorTorque.Refresh();
            }
        }

        /// <summary>
        /// Checkbox 1 maps to slot 0; each sibling handler below maps checkbox n to slot n-1 in the
        /// same way.
        /// </summary>
        private void cBFrictionTorqueHide1_CheckedChanged(object sender, EventArgs e)
        {
            bool check = cBFrictionTorqueHide1.Checked;
            cBFrictionTorqueHide(sender, e, 0, check);
        }

        private void cBFrictionTorqueHide2_CheckedChanged(object sender, EventArgs e)
        {
            bool check = cBFrictionTorqueHide2.Checked;
            cBFrictionTorqueHide(sender, e, 1, check);
        }

        private void cBFrictionTorqueHide3_CheckedChanged(object sender, EventArgs e)
        {
            bool check = cBFrictionTorqueHide3.Checked;
            cBFrictionTorqueHide(sender, e, 2, check);
        }

        private void cBFrictionTorqueHide4_CheckedChanged(object sender, EventArgs e)
        {
            bool check = cBFrictionTorqueHide4.Checked;
            cBFrictionTorqueHide(sender, e, 3, check);
        }

        private void cBFrictionTorqueHide5_CheckedChanged(object sender, EventArgs e)
        {
            bool check = cBFrictionTorqueHide5.Checked;
            cBFrictionTorqueHide(sender, e, 4, check);
        }

        private void cBFrictionTorqueHide6_CheckedChanged(object sender, EventArgs e)
        {
            bool check = cBFrictionTorqueHide6.Checked;
            cBFrictionTorqueHide(sender, e, 5, check);
        }

        private void cBFrictionTorqueHide7_CheckedChanged(object sender, EventArgs e)
        {
            bool check = cBFrictionTorqueHide7.Checked;
            cBFrictionTorqueHide(sender, e, 6, check);
        }

        private void cBFrictionTorqueHide8_CheckedChanged(object sender, EventArgs e)
        {
            bool check = cBFrictionTorqueHide8.Checked;
            cBFrictionTorqueHide(sender, e, 7, check);
        }

        private void cBFrictionTorqueHide9_CheckedChanged(object sender, EventArgs e)
        {
            bool check = cBFrictionTorqueHide9.Checked;
            cBFrictionTorqueHide(sender, e, 8, check);
        }

        private void cBFrictionTorqueHide10_CheckedChanged(object sender, EventArgs e)
        {
            bool check = cBFrictionTorqueHide10.Checked;
            cBFrictionTorqueHide(sender, e, 9, check);
        }

        /// <summary>
        /// Unchecks every torque box, and through the checkbox handlers this removes every torque
        /// curve from the pane. The stored arrays, the slot counter and the boxes' enabled state
        /// are kept, so checking a box restores its curve.
        /// </summary>
        private void btnTorqueDelAll_Click(object sender, EventArgs e)
        {
            cBFrictionTorqueHide1.Checked = false;
            cBFrictionTorqueHide2.Checked = false;
            cBFrictionTorqueHide3.Checked = false;
            cBFrictionTorqueHide4.Checked = false;
            cBFrictionTorqueHide5.Checked = false;
            cBFrictionTorqueHide6.Checked = false;
            cBFrictionTorqueHide7.Checked = false;
            cBFrictionTorqueHide8.Checked = false;
            cBFrictionTorqueHide9.Checked = false;
            cBFrictionTorqueHide10.Checked = false;
        }

        #endregion

        #endregion

        #region ###Diagramm Motorstrom als Zeitfunktion###

        /// <summary>
        /// Prepares the current-over-time chart. The hide-all button and trackbar stay disabled
        /// until a curve is drawn. Titles come from the resources.
        /// </summary>
        private void InitialiseMotorCurrentTimeChart()
        {
            btnCurrentHideAll.Enabled = false;
            tBarCurrentTime.Enabled = false;

            GraphPane chartPane;
            chartPane = chartMotorCurrentTime.GraphPane;

            chartPane.Title.Text = Properties.Resources.Ueberschrift_Strom;
            chartPane.XAxis.Title.Text = Properties.Resources.Zeit_s;
            chartPane.YAxis.Title.Text = Properties.Resources.Motorstrom + " [A]";

            chartPane.Margin.All = 8;
            // The font sizes are multiplied by factors of their current value (scale labels
            // halved, axis titles to three quarters), so each further call shrinks them again.
            chartPane.XAxis.Scale.FontSpec.Size *= 0.5f;
            chartPane.YAxis.Scale.FontSpec.Size *= 0.5f;
            chartPane.XAxis.Title.FontSpec.Size *= 0.75f;
            chartPane.YAxis.Title.FontSpec.Size *= 0.75f;

            chartPane.XAxis.MajorGrid.IsVisible = true;
            chartPane.YAxis.MajorGrid.IsVisible = true;
        }
        /// <summary>
        /// Unlike the hide buttons, this fully resets the current-time chart: every curve is
        /// removed, the counter and the ring-full flag return to their start values, and every box
        /// is disabled. CurvesCurrentData is not cleared, but with the counter at 0 and the flag
        /// false, SmoothCurveCurrent visits no slots, and new measurements overwrite from slot 0.
        /// </summary>
        private void CurrentChartDelAll(object sender, EventArgs e)
        {
            GraphPane chartPane;
            chartPane = chartMotorCurrentTime.GraphPane;

            // Clearing first means the Remove calls made by the unchecking below find nothing left
            // to remove.
            chartPane.CurveList.Clear();

            CurvesCurrentCounter = 0;
            CurvesCurrentAlleGefuellt = false;
            cBCurrentHide1.Enabled = false;
            cBCurrentHide2.Enabled = false;
            cBCurrentHide3.Enabled = false;
            cBCurrentHide4.Enabled = false;
            cBCurrentHide5.Enabled = false;
            cBCurrentHide6.Enabled = false;
            cBCurrentHide7.Enabled = false;
            cBCurrentHide8.Enabled = false;
            cBCurrentHide9.Enabled = false;
            cBCurrentHide10.Enabled = false;

            // Unchecking raises the checkbox handlers, which only remove curves from the list that
            // is already empty.
            cBCurrentHide1.Checked = false;
            cBCurrentHide2.Checked = false;
            cBCurrentHide3.Checked = false;
            cBCurrentHide4.Checked = false;
            cBCurrentHide5.Checked = false;
            cBCurrentHide6.Checked = false;
            cBCurrentHide7.Checked = false;
            cBCurrentHide8.Checked = false;
            cBCurrentHide9.Checked = false;
            cBCurrentHide10.Checked = false;

            // The trackbar goes back to 0 and is disabled until the next curve is drawn.
            tBarCurrentTime.Enabled = false;
            tBarCurrentTime.Value = 0;
            btnCurrentHideAll.Enabled = false;

            chartPane.AxisChange();
            chartMotorCurrentTime.Refresh();
        }

        /// <summary>
        /// Enables and checks the current checkbox for slot CurvesCounter, 0 to 9. The spectral
        /// loader calls it as well. The curve is added before this call, so the handler triggered
        /// by checking finds it already present.
        /// </summary>
        private void MessungAktivierenCurrent(int CurvesCounter)
        {
            switch (CurvesCounter)
            {
                case (0):
                    {
                        cBCurrentHide1.Enabled = true;
                        cBCurrentHide1.Checked = true;
                        break;
                    }
                case (1):
                    {
                        cBCurrentHide2.Enabled = true;
                        cBCurrentHide2.Checked = true;
                        break;
                    }
                case (2):
                    {
                        cBCurrentHide3.Enabled = true;
                        cBCurrentHide3.Checked = true;
                        break;
                    }
                case (3):
                    {
                        cBCurrentHide4.Enabled = true;
                        cBCurrentHide4.Checked = true;
                        break;
                    }
                case (4):
                    {
                        cBCurrentHide5.Enabled = true;
                        cBCurrentHide5.Checked = true;
                        break;
                    }
                case (5):
                    {
                        cBCurrentHide6.Enabled = true;
                        cBCurrentHide6.Checked = true;
                        break;
                    }
                case (6):
                    {
                        cBCurrentHide7.Enabled = true;
                        cBCurrentHide7.Checked = true;
                        break;
                    }
                case (7):
                    {
                        cBCurrentHide8.Enabled = true;
                        cBCurrentHide8.Checked = true;
                        break;
                    }
                case (8):
                    {
                        cBCurrentHide9.Enabled = true;
                        cBCurrentHide9.Checked = true;
                        break;
                    }
                case (9):
                    {
                        cBCurrentHide10.Enabled = true;
                        cBCurrentHide10.Checked = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// Adds one current measurement at slot CurvesCurrentCounter, replacing that slot's curve.
        /// It keeps a record of the measurement for smoothing and re-showing, and advances the
        /// counter it shares with the spectral loader.
        /// </summary>
        private void DrawMotorCurrentTimeChart(AnalysisResultCurrent data)
        {
            btnCurrentHideAll.Enabled = true;
            tBarCurrentTime.Enabled = true;

            GraphPane chartPane;

            chartPane = chartMotorCurrentTime.GraphPane;

            // Removes this slot's previous curve so each slot draws at most one curve.
            chartPane.CurveList.Remove(CurvesCurrent[CurvesCurrentCounter]);

            CurvesCurrent[CurvesCurrentCounter] = chartPane.AddCurve("Motorstrom " + (CurvesCurrentCounter + 1).ToString(), data.TimeDomainTime, data.TimeDomainAmplitude, ChartColours[CurvesCurrentCounter % 10]);
            CurvesCurrent[CurvesCurrentCounter].Symbol.Size /= 10;

            // The slot stores a new AnalysisResultCurrent built from data rather than data itself;
            // the smoothing and hide handlers read their curves from this record.
            CurvesCurrentData[CurvesCurrentCounter] = new AnalysisResultCurrent(data);

            MessungAktivierenCurrent(CurvesCurrentCounter);
            CurvesCurrentCounter++;

            // On wrap the ring-full flag is set. After that, SmoothCurveCurrent visits all ten
            // slots, and only CurrentChartDelAll sets the flag back to false.
            if (CurvesCurrentCounter > 9)
            {
                CurvesCurrentCounter = 0;
                CurvesCurrentAlleGefuellt = true;
            }

            chartPane.AxisChange();
        }
        #region ## Trackbar ##
        private void tBarCurrentTime_Scroll(object sender, EventArgs e)
        {
            SmoothCurveCurrent();
        }

        /// <summary>
        /// Redraws each checked current slot, smoothing only its amplitude with the trackbar value;
        /// the time array is reused unchanged.
        /// </summary>
        private void SmoothCurveCurrent()
        {
            GraphPane chartPane;
            chartPane = chartMotorCurrentTime.GraphPane;
            // tempData refers to the same array as CurvesCurrentData, not to a copy.
            AnalysisResultCurrent[] tempData = CurvesCurrentData;

            int i;
            // Visits only slots that have been filled. For example, after three draws the counter
            // is 3 and slots 0 to 2 are visited; after eleven draws the counter is 1, the flag is
            // set, and all ten slots are visited.
            for (i = 0; i < (CurvesCurrentAlleGefuellt ? 10 : CurvesCurrentCounter); i++)
            {
                if ((i == 0) && (cBCurrentHide1.Checked == false))
                { continue; }
                else if ((i == 1) && (cBCurrentHide2.Checked == false))
                { continue; }
                else if ((i == 2) && (cBCurrentHide3.Checked == false))
                { continue; }
                else if ((i == 3) && (cBCurrentHide4.Checked == false))
                { continue; }
                else if ((i == 4) && (cBCurrentHide5.Checked == false))
                { continue; }
                else if ((i == 5) && (cBCurrentHide6.Checked == false))
                { continue; }
                else if ((i == 6) && (cBCurrentHide7.Checked == false))
                { continue; }
                else if ((i == 7) && (cBCurrentHide8.Checked == false))
                { continue; }
                else if ((i == 8) && (cBCurrentHide9.Checked == false))
                { continue; }
                else if ((i == 9) && (cBCurrentHide10.Checked == false))
                { continue; }

                double[] x = tempData[i].TimeDomainTime;
                double[] y = tempData[i].TimeDomainAmplitude;

                // The stored raw amplitude is the input each time, so the smoothing does not build
                // up.
                y = SignalTransformation.Smooth(y, tBarCurrentTime.Value);

                chartPane.CurveList.Remove(CurvesCurrent[i]);
                CurvesCurrent[i] = chartPane.AddCurve("Motorstrom " + (i + 1).ToString(), x, y, ChartColours[i % 10]);
                CurvesCurrent[i].Symbol.Size /= 10;

                chartPane.AxisChange();
                chartMotorCurrentTime.Refresh();
            }
        }
        #endregion

        #region ## ChartDelAll, CheckBoxes Hide ##
        /// <summary>
        /// Shows or hides the current curve of one slot, using the stored AnalysisResultCurrent
        /// record for that slot.
        /// </summary>
        private void cBCurrentHide(object sender, EventArgs e, int position, bool check)
        {
            GraphPane chartPane;
            chartPane = chartMotorCurrentTime.GraphPane;
            AnalysisResultCurrent[] tempData = CurvesCurrentData;

            if (check == true)
            {
                if (chartPane.CurveList.Contains(CurvesCurrent[position]) == false)
                {
                    // The re-added curve is unsmoothed, so the trackbar returns to 0 to match it.
                    tBarCurrentTime.Value = 0;
                    // No amplitude array means there is nothing to draw for this slot.
                    if (tempData[position].TimeDomainAmplitude != null)
                    {
                        double[] x = tempData[position].TimeDomainTime;
                        double[] y = tempData[position].TimeDomainAmplitude;

                        CurvesCurrent[position] = chartPane.AddCurve("Motorstrom " + (position + 1).ToString(), x, y, ChartColours[position % 10]);
                        CurvesCurrent[position].Symbol.Size /= 10;

                        chartPane.AxisChange();
                        chartMotorCurrentTime.Refresh();
                    }
                }
            }
            else
            {
                // Hiding keeps the stored record, so checking the box again restores the raw
                // curve.
                chartPane.CurveList.Remove(CurvesCurrent[position]);
                chartPane.AxisChange();
                chartMotorCurrentTime.Refresh();
            }
        }

        /// <summary>
        /// Checkbox 1 maps to slot 0; each sibling maps checkbox n to slot n-1.
        /// </summary>
        private void cBCurrentHide1_CheckedChanged(object sender, EventArgs e)
        {
            bool check = cBCurrentHide1.Checked;
            cBCurrentHide(sender, e, 0, check);
        }

        private void cBCurrentHide2_CheckedChanged(object sender, EventArgs e)
        {
            bool check = cBCurrentHide2.Checked;
            cBCurrentHide(sender, e, 1, check);
        }

        private void cBCurrentHide3_CheckedChanged(object sender, EventArgs e)
        {
            bool check = cBCurrentHide3.Checked;
            cBCurrentHide(sender, e, 2, check);
        }

        private void cBCurrentHide4_CheckedChanged(object sender, EventArgs e)
        {
            bool check = cBCurrentHide4.Checked;
            cBCurrentHide(sender, e, 3, check);
        }

        private void cBCurrentHide5_CheckedChanged(object sender, EventArgs e)
        {
            bool check = cBCurrentHide5.Checked;
            cBCurrentHide(sender, e, 4, check);
        }

        private void cBCurrentHide6_CheckedChanged(object sender, EventArgs e)
        {
            bool check = cBCurrentHide6.Checked;
            cBCurrentHide(sender, e, 5, check);
        }

        private void cBCurrentHide7_CheckedChanged(object sender, EventArgs e)
        {
            bool check = cBCurrentHide7.Checked;
            cBCurrentHide(sender, e, 6, check);
        }

        private void cBCurrentHide8_CheckedChanged(object sender, EventArgs e)
        {
            bool check = cBCurrentHide8.Checked;
            cBCurrentHide(sender, e, 7, check);
        }

        private void cBCurrentHide9_CheckedChanged(object sender, EventArgs e)
        {
            bool check = cBCurrentHide9.Checked;
            cBCurrentHide(sender, e, 8, check);
        }

        private void cBCurrentHide10_CheckedChanged(object sender, EventArgs e)
        {
            bool check = cBCurrentHide10.Checked;
            cBCurrentHide(sender, e, 9, check);
        }

        /// <summary>
        /// Only hides: unchecking removes the curves through the handlers, while the data, the
        /// counter and the enabled boxes remain, unlike CurrentChartDelAll.
        /// </summary>
        private void btnCurrentDelAll_Click(object sender, EventArgs e)
        {
            cBCurrentHide1.Checked = false;
            cBCurrentHide2.Checked = false;
            cBCurrentHide3.Checked = false;
            cBCurrentHide4.Checked = false;
            cBCurrentHide5.Checked = false;
            cBCurrentHide6.Checked = false;
            cBCurrentHide7.Checked = false;
            cBCurrentHide8.Checked = false;
            cBCurrentHide9.Checked = false;
            cBCurrentHide10.Checked = false;
        }
        #endregion

        #endregion

        #region ###Diagramm Motorstrom im Frequenzspektrum###

        /// <summary>
        /// Prepares the spectrum chart, with the delete, hide and save buttons disabled until a
        /// file is loaded; the font scaling compounds on repeated calls, as in the time chart.
        /// </summary>
        private void InitialiseMotorCurrentFrequencyChart()
        {
            btnSpectralDelAll.Enabled = false;
            btnSpectralHideAll.Enabled = false;
            btnSpectralSave.Enabled = false;

            GraphPane chartPane;
            chartPane = chartMotorCurrentFrequency.GraphPane;

            chartPane.Title.Text = Properties.Resources.Titel_FFT_SA;
            chartPane.XAxis.Title.Text = Properties.Resources.Frequenz + " [Hz]";
            chartPane.YAxis.Title.Text = Properties.Resources.Motorstrom_lang;

            chartPane.Margin.All = 8;
            chartPane.XAxis.Scale.FontSpec.Size *= 0.5f;
            chartPane.YAxis.Scale.FontSpec.Size *= 0.5f;
            chartPane.XAxis.Title.FontSpec.Size *= 0.75f;
            chartPane.YAxis.Title.FontSpec.Size *= 0.75f;

            chartPane.XAxis.MajorGrid.IsVisible = true;
            chartPane.YAxis.MajorGrid.IsVisible = true;
        }

        /// <summary>
        /// Loads an _FFT.txt file into the current slot given in textBox3 and draws both its time
        /// signal and its spectrum. The file holds a header, a count line with that many
        /// time/amplitude lines, then a count line with that many frequency/amplitude lines, and
        /// optionally one more line carrying the base frequency. The loader keeps the shared
        /// current counter in step when it fills the next free slot.
        /// </summary>
        private void btnSpectralLoad_Click(object sender, EventArgs e)
        {
            // Because tempData refers to the same array as CurvesCurrentData, assigning
            // tempData[slot] replaces the stored measurement directly.
            AnalysisResultCurrent[] tempData = CurvesCurrentData;

            GraphPane chartPaneFreq = chartMotorCurrentFrequency.GraphPane;
            GraphPane chartPaneTime = chartMotorCurrentTime.GraphPane;

            int currentTextBox;
            int version = 0;
            char[] delimiterChars = { '\t' };
            // oldVersion stays true until a V01/V02 header or a trailing base-frequency line is
            // seen. oneLineIsSampleTime is true for the headerless format, where the spectral
            // count sits on the line directly after the time samples.
            bool oldVersion = true, oneLineIsSampleTime = true;

            // The text box holds a 1-based slot number; text that is not an integer aborts
            // silently.
            if (int.TryParse(textBox3.Text, out currentTextBox) == false)
            {
                return;
            }
            currentTextBox--;
            // Slot numbers below 1 are rejected; above 10 they are rejected only once the ring is
            // full.
            if ((currentTextBox < 0) || ((currentTextBox > 9) && (CurvesCurrentAlleGefuellt == true)))
            {
                return;
            }

            // While the ring is not full, a slot past the next free one is moved to the next free
            // one. For example, with the counter at 3 and input 7, the slot becomes 3 and the
            // message names slot 4.
            if ((currentTextBox > CurvesCurrentCounter) && (CurvesCurrentAlleGefuellt == false))
            {
                currentTextBox = CurvesCurrentCounter;
                string messageBoxText = string.Format(Properties.Resources.FreierMessplatzFehler,
                    Convert.ToString(currentTextBox + 1));
                MessageBox.Show(messageBoxText);
            }

            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.FileName = "*_FFT.txt";
            openFileDialog1.Filter = "FFT Files|*_FFT.txt";
            openFileDialog1.Title = "Select a File";

            // The dialog's return value is not checked; a cancelled dialog is recognised by the
            // unchanged FileName below.
            openFileDialog1.ShowDialog();

            // A FileName still equal to the preset pattern means no file was chosen, so nothing is
            // read or redrawn.
            if (openFileDialog1.FileName != "*_FFT.txt")
            {
                try
                {
                    // index -1 marks the header line. index counts loop passes rather than file
                    // lines, because the ReadLine calls inside the loop do not advance it.
                    int index = -1;
                    int index2 = 0;
                    int samples = 0, samples2 = 0;
                    int s;
                    string test;
                    double baseFreq, sampleTime1, sampleTime2;

                    using (var sr = new StreamReader(openFileDialog1.FileName))
                    {

                        if (sr != null)
                        {
                            while (sr.EndOfStream == false)
                            {
                                string line = sr.ReadLine();

                                // Split with a count of 1 returns the whole line as a single
                                // element, so testStrings[0] is the full line; with a count of 2
                                // the line is split at the first tab into the first field and the
                                // rest.
                                string[] testStrings = line.Split(delimiterChars, 1);
                                string[] testStrings1 = line.Split(delimiterChars, 2);
                                // Trace for a headerless file: line "3" sets 3 time samples; the
                                // next three lines fill index 0 to 2; the line at index 3 gives
                                // the spectral count, say 2; the next two lines fill index2 0 and
                                // 1; a further line sets the base frequency.
                                if (index == -1)
                                {
                                    // A versioned header is followed by base frequency, two sample
                                    // times, a "name = value" line, an extra line for V02 only,
                                    // one skipped line, and then the time sample count.
                                    if (line == "V01" || line == "V02")
                                    {
                                        oneLineIsSampleTime = false;

                                        // The version is the number after the leading V: 1 or 2.
                                        line = line.Substring(1);
                                        version = Convert.ToInt32(line);
                                        oldVersion = false;

                                        line = sr.ReadLine();
                                        baseFreq = ExtractDoubleValue(line);
                                        line = sr.ReadLine();
                                        sampleTime1 = ExtractDoubleValue(line);
                                        line = sr.ReadLine();
                                        sampleTime2 = ExtractDoubleValue(line);

                                        line = sr.ReadLine();
                                        // The value starts two characters after '='. For "name =
                                        // value", '=' is at 5, s is 7, and test becomes "value".
                                        s = line.IndexOf("=") + 2;
                                        test = line.Substring(s);

                                        // V02 files carry one more header line, which is skipped.
                                        if (version == 2)
                                        {
                                            line = sr.ReadLine();
                                        }

                                        // The first of these two lines is skipped and the second
                                        // holds the time sample count. Convert.ToInt16 throws on a
                                        // non-integer or a value outside the Int16 range, and the
                                        // catch below handles it.
                                        line = sr.ReadLine();
                                        line = sr.ReadLine();
                                        testStrings = line.Split(delimiterChars, 1);
                                        samples = Convert.ToInt16(testStrings[0]);

                                    }
                                    else
                                    {
                                        // Without a version header, the first line is itself the
                                        // time sample count; a first line that is neither V01/V02
                                        // nor an integer throws and ends the load in the catch.
                                        oldVersion = true;
                                        
                                        // Defaults for files without a header; the base frequency
                                        // may still be overwritten by a trailing line.
                                        baseFreq = 1;
                                        sampleTime1 = 0;
                                        sampleTime2 = 0;
                                        test = "4 kHz";

                                        samples = Convert.ToInt16(testStrings[0]);

                                    }
                                    // The arrays are sized from the header count and start filled
                                    // with zeros.
                                    double[] time = new double[samples];
                                    double[] amplitude = new double[samples];

                                    AnalysisResultCurrent temp = new AnalysisResultCurrent
                                    {
                                        TimeDomainTime = time,
                                        TimeDomainAmplitude = amplitude,
                                        BaseFrequency = baseFreq,
                                        SampleTime1 = sampleTime1,
                                        SampleTime2 = sampleTime2,
                                        Fchop = test
                                    };

                                    // The slot's previous record is replaced here, before the data
                                    // lines are read; if a later line fails, the slot keeps this
                                    // partly filled record.
                                    tempData[currentTextBox] = temp;
                                }
                                else
                                {
                                    if (index < tempData[currentTextBox].TimeDomainTime.Length)
                                    {
                                        tempData[currentTextBox].TimeDomainTime[index] = Convert.ToDouble(testStrings1[0]);
                                        tempData[currentTextBox].TimeDomainAmplitude[index] = Convert.ToDouble(testStrings1[1]);
                                    }
                                    else if (index == samples)
                                    {
                                        // The line right after the last time sample starts the
                                        // spectral block. In the headerless format it is itself
                                        // the spectral count; in V01/V02 files its content is
                                        // ignored and the following line holds the count.
                                        index2 = 0;
                                        if (oneLineIsSampleTime == true)
                                        {
                                            samples2 = Convert.ToInt16(testStrings[0]);
                                        }
                                        else
                                        {
                                            // This extra read consumes a file line without
                                            // advancing index.
                                            line = sr.ReadLine();
                                            testStrings = line.Split(delimiterChars, 1);
                                            testStrings1 = line.Split(delimiterChars, 2);
                                            samples2 = Convert.ToInt16(testStrings[0]);
                                        }

                                        // The spectrum arrays are sized from the spectral count
                                        // and start filled with zeros.
                                        double[] freq = new double[samples2];
                                        double[] amplitude = new double[samples2];

                                        tempData[currentTextBox].FreqDomainFrequency = freq;
                                        tempData[currentTextBox].FreqDomainAmplitude = amplitude;

                                        // Only a load into the next free slot advances the shared
                                        // counter, so the next measurement drawn by
                                        // DrawMotorCurrentTimeChart goes to the following slot.
                                        // For example, loading into slot 3 with the counter at 3
                                        // moves it to 4. The spectral counter moves in step and
                                        // wraps on its own.
                                        if (currentTextBox == CurvesCurrentCounter)
                                        {
                                            CurvesCurrentCounter++;
                                            CurvesCurrentSpectralCounter++;
                                            if (CurvesCurrentCounter > 9)
                                            {
                                                CurvesCurrentCounter = 0;
                                                CurvesCurrentAlleGefuellt = true;
                                            }
                                            if (CurvesCurrentSpectralCounter > 9)
                                            {
                                                CurvesCurrentSpectralCounter = 0;
                                            }
                                        }
                                    }
                                    else if (index2 < samples2)
                                    {
                                        // Frequency line: the first field is the frequency and the
                                        // rest the amplitude.
                                        tempData[currentTextBox].FreqDomainFrequency[index2] = Convert.ToDouble(testStrings1[0]);
                                        tempData[currentTextBox].FreqDomainAmplitude[index2] = Convert.ToDouble(testStrings1[1]);
                                        index2++;
                                    }
                                    else
                                    {
                                        // Any line after the spectral block sets the base
                                        // frequency from its first field. Each further line
                                        // overwrites it, and in V01/V02 files it replaces the
                                        // header value. It also clears oldVersion, so no version
                                        // hint is shown.
                                        tempData[currentTextBox].BaseFrequency = Convert.ToDouble(testStrings1[0]);
                                        oldVersion = false;
                                    }
                                }
                                index++;
                            }
                        }
                    }

                    // A headerless file without a trailing base-frequency line gets base frequency
                    // 1, and the user is told about the file version.
                    if (oldVersion == true)
                    {
                        tempData[currentTextBox].BaseFrequency = 1;
                        MessageBox.Show(Properties.Resources.DateiVersionHinweis);
                    }

                    // Replaces this slot's spectrum curve with the loaded spectrum, in the slot's
                    // colour.
                    chartPaneFreq.CurveList.Remove(CurvesCurrentSpectral[currentTextBox]);

                    CurvesCurrentSpectral[currentTextBox]
                        = chartPaneFreq.AddCurve(Properties.Resources.Motorstrom + (currentTextBox + 1).ToString(), tempData[currentTextBox].FreqDomainFrequency, tempData[currentTextBox].FreqDomainAmplitude, ChartColours[currentTextBox % 10]);
                    CurvesCurrentSpectral[currentTextBox].Symbol.Size /= 10;

                    // Receives the slot and the chosen file name for the spectral checkbox of that
                    // slot.
                    MessungAktivierenCurrentSpectral(currentTextBox, openFileDialog1.FileName);

                    btnSpectralDelAll.Enabled = true;
                    btnSpectralHideAll.Enabled = true;
                    btnSpectralSave.Enabled = true;

                    // The time chart also shows the loaded time signal in the same slot, replacing
                    // any measured curve there.
                    chartPaneTime.CurveList.Remove(CurvesCurrent[currentTextBox]);

                    CurvesCurrent[currentTextBox] = chartPaneTime.AddCurve(Properties.Resources.Motorstrom + (currentTextBox + 1).ToString(), tempData[currentTextBox].TimeDomainTime, tempData[currentTextBox].TimeDomainAmplitude, ChartColours[currentTextBox % 10]);
                    CurvesCurrent[currentTextBox].Symbol.Size /= 10;

                    // The curve is already in the pane when the box gets checked, so the handler
                    // does not add it again.
                    MessungAktivierenCurrent(currentTextBox);

                    // Curves are drawn unsmoothed, so the trackbar is reset to 0 and enabled along
                    // with the hide-all button.
                    tBarCurrentTime.Enabled = true;
                    tBarCurrentTime.Value = 0;
                    btnCurrentHideAll.Enabled = true;
                }
                catch (Exception Ex)
                {
                    // Any read or parse failure is reported with the exception message; the lines
                    // after the catch still run.
                    string messageBoxText = string.Format(Properties.Resources.DateiLesenFehler,
                        Ex.Message);
                    MessageBox.Show(messageBoxText);
                }

                // Runs after both success and failure and redraws whatever the slot holds. After a
                // partial read this is the partly filled record; after success it replaces the
                // curves just added with curves of the same data.
                if (tempData[currentTextBox] != null)
                {
                    chartPaneFreq.CurveList.Remove(CurvesCurrentSpectral[currentTextBox]);
                    chartPaneTime.CurveList.Remove(CurvesCurrent[currentTextBox]);

                    CurvesCurrentSpectral[currentTextBox]
                        = chartPaneFreq.AddCurve(Properties.Resources.Motorstrom + (currentTextBox + 1).ToString(), tempData[currentTextBox].FreqDomainFrequency, tempData[currentTextBox].FreqDomainAmplitude, ChartColours[currentTextBox % 10]);
                    CurvesCurrentSpectral[currentTextBox].Symbol.Size /= 10;

                    CurvesCurrent[currentTextBox] = chartPaneTime.AddCurve(Properties.Resources.Motorstrom + (currentTextBox + 1).ToString(), tempData[currentTextBox].TimeDomainTime, tempData[currentTextBox].TimeDomainAmplitude, ChartColours[currentTextBox % 10]);
                    CurvesCurrent[currentTextBox].Symbol.Size /= 10;
                }

                // A log axis cannot place 0, so the frequency axis starts at 0.1 Hz.
                chartPaneFreq.XAxis.Type = AxisType.Log;

                chartPaneFreq.XAxis.Scale.Min = 0.1;

                // Both charts are rescaled and repainted, since both may have changed.
                chartPaneFreq.AxisChange();
                chartMotorCurrentFrequency.Refresh();
                chartPaneTime.AxisChange();
                chartMotorCurrentTime.Refresh();
            }
        }
        #endregion
    }
}
