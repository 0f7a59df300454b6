/*
 * Manages two ZedGraph charts for PRBS frequency-response results: a Bode chart that holds up to
 * ten measurements in rotating slots, and a time chart that shows the torque and speed passes of
 * one chosen measurement. DrawBodeChart writes each new result into the slot given by
 * CurvesBodeCounter, using the arrays CurvesBodeAmp, CurvesBodePha and CurvesPrbsData, then moves
 * the counter on and wraps it after ten. Per-slot check boxes remove curves or re-add them from
 * CurvesPrbsData, so hiding never discards data. Radio buttons pick which stored measurement fills
 * the time chart, and five pass boxes then toggle single passes. Pane 0 holds amplitude or torque
 * and pane 1 phase or speed, and many steps rely on WinForms raising CheckedChanged only when a
 * Checked value actually changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Engineering;
using Lanrovel.Model.AddInManagement;
using LoadIdentificationAddIn.ContainerClasses;
using ZedGraph;

namespace LoadIdentificationAddIn.GUI
{
    public partial class IdentificationControl : UserControl, IAddInControl
    {
        /// <summary>
        /// Methode zum Erstellen des Phasengangs.
        /// </summary>
        /// <returns>Phasengang.</returns>
        private GraphPane CreatePhaseChart() {

            // The unit suffix is added to the localised resource text, so the unit stays the same
            // in every language.
            var xAxisFrequency = Properties.Resources.Frequenz + " [Hz]";

            // The 10×10 rectangle is only a starting size. A MasterPane's SetLayout, as
            // InitialiseBodeDrzChart calls it, recalculates each pane's rectangle.
            var newPane = new GraphPane(new RectangleF(10, 10, 10, 10), "", xAxisFrequency, "Phase [°]");
            newPane.Legend.IsVisible = false;
            newPane.Border.IsVisible = false;
            newPane.Title.IsVisible = false;
            newPane.XAxis.MajorTic.IsOutside = false;
            newPane.XAxis.MinorTic.IsOutside = false;
            newPane.XAxis.Title.FontSpec.Size *= 1.5f;
            newPane.XAxis.Scale.FontSpec.Size *= 1.3f;
            // A logarithmic frequency axis gives every decade the same width, so low and high
            // frequencies are equally readable.
            newPane.XAxis.Type = AxisType.Log;            
            newPane.XAxis.MajorGrid.IsVisible = true;
            newPane.XAxis.MinorGrid.IsVisible = true;
            // Dividing DashOff by 3 shortens the gaps in the dashed minor grid, so it is denser
            // than the default.
            newPane.XAxis.MinorGrid.DashOff /= 3;
            // All margins are cleared and only the bottom keeps 10, leaving room for the frequency
            // title under the lowest pane.
            newPane.Margin.All = 0;
            newPane.Margin.Bottom = 10;
            // The topmost Y label is skipped so that it does not crowd the edge of the pane above
            // in a stacked layout.
            newPane.YAxis.Scale.IsSkipLastLabel = true;
            // The panes share a minimum Y-axis width of 80, which keeps stacked plot areas
            // starting at the same horizontal position.
            newPane.YAxis.MinSpace = 80;
            newPane.YAxis.Title.FontSpec.Size *= 1.5f;
            newPane.YAxis.Scale.FontSpec.Size *= 1.3f;
            newPane.YAxis.MajorGrid.IsVisible = true;
            newPane.Y2Axis.MinSpace = 20;
            return newPane;
        }    
        #region PRBS-Messungen
        /// <summary>
        /// Called right after a measurement's curves are drawn into slot CurvesCounter (0..9). It
        /// puts the measurement name on the slot's hide box and radio button, then enables and
        /// checks the box. Finally it moves the "next fill" marker from this slot to the following
        /// one. Any counter outside 0..9 matches no case and changes nothing.
        /// </summary>
        private void MessungAktivierenPrbs(int CurvesCounter, string dateiname) {
            switch (CurvesCounter) {
                case 0:
                    BodePlot_toolTip01.SetToolTip(cBBodeHide1, dateiname);
                    BodePlot_toolTip01.SetToolTip(radioSelBode1, dateiname);
                    cBBodeHide1.Enabled = true;
                    // Setting Checked raises CheckedChanged only if the box was unchecked before.
                    // The curve already exists at that point, so cBBodeHide finds it via Contains
                    // and does not add it twice.
                    cBBodeHide1.Checked = true;
                    // Only one BP_NextFill marker is visible at a time; it shows the slot the next
                    // measurement will overwrite.
                    BP_NextFill1.Visible = false;
                    BP_NextFill2.Visible = true;
                    break;
                case 1:
                    BodePlot_toolTip02.SetToolTip(cBBodeHide2, dateiname);
                    BodePlot_toolTip02.SetToolTip(radioSelBode2, dateiname);
                    cBBodeHide2.Enabled = true;
                    cBBodeHide2.Checked = true;
                    BP_NextFill2.Visible = false;
                    BP_NextFill3.Visible = true;
                    break;
                case 2:
                    BodePlot_toolTip03.SetToolTip(cBBodeHide3, dateiname);
                    BodePlot_toolTip02.SetToolTip(radioSelBode3, dateiname);
                    cBBodeHide3.Enabled = true;
                    cBBodeHide3.Checked = true;
                    BP_NextFill3.Visible = false;
                    BP_NextFill4.Visible = true;
                    break;
                case 3:
                    BodePlot_toolTip04.SetToolTip(cBBodeHide4, dateiname);
                    BodePlot_toolTip04.SetToolTip(radioSelBode4, dateiname);
                    cBBodeHide4.Enabled = true;
                    cBBodeHide4.Checked = true;
                    BP_NextFill4.Visible = false;
                    BP_NextFill5.Visible = true;
                    break;
                case 4:
                    BodePlot_toolTip05.SetToolTip(cBBodeHide5, dateiname);
                    BodePlot_toolTip05.SetToolTip(radioSelBode5, dateiname);
                    cBBodeHide5.Enabled = true;
                    cBBodeHide5.Checked = true;
                    BP_NextFill5.Visible = false;
                    BP_NextFill6.Visible = true;
                    break;
                case 5:
                    BodePlot_toolTip06.SetToolTip(cBBodeHide6, dateiname);
                    BodePlot_toolTip06.SetToolTip(radioSelBode6, dateiname);
                    cBBodeHide6.Enabled = true;
                    cBBodeHide6.Checked = true;
                    BP_NextFill6.Visible = false;
                    BP_NextFill7.Visible = true;
                    break;
                case 6:
                    BodePlot_toolTip07.SetToolTip(cBBodeHide7, dateiname);
                    BodePlot_toolTip07.SetToolTip(radioSelBode7, dateiname);
                    cBBodeHide7.Enabled = true;
                    cBBodeHide7.Checked = true;
                    BP_NextFill7.Visible = false;
                    BP_NextFill8.Visible = true;
                    break;
                case 7:
                    BodePlot_toolTip08.SetToolTip(cBBodeHide8, dateiname);
                    BodePlot_toolTip08.SetToolTip(radioSelBode8, dateiname);
                    cBBodeHide8.Enabled = true;
                    cBBodeHide8.Checked = true;
                    BP_NextFill8.Visible = false;
                    BP_NextFill9.Visible = true;
                    break;
                case 8:
                    BodePlot_toolTip09.SetToolTip(cBBodeHide9, dateiname);
                    BodePlot_toolTip09.SetToolTip(radioSelBode9, dateiname);
                    cBBodeHide9.Enabled = true;
                    cBBodeHide9.Checked = true;
                    BP_NextFill9.Visible = false;
                    BP_NextFill10.Visible = true;
                    break;
                case 9:
                    BodePlot_toolTip10.SetToolTip(cBBodeHide10, dateiname);
                    BodePlot_toolTip10.SetToolTip(radioSelBode10, dateiname);
                    cBBodeHide10.Enabled = true;
                    cBBodeHide10.Checked = true;
                    BP_NextFill10.Visible = false;
                    // The marker wraps back to slot 1 because DrawBodeChart restarts at index 0
                    // after index 9.
                    BP_NextFill1.Visible = true;
                    break;
            }

        }
        /// <summary>
        /// Sets only the tooltips of slot CurvesCounter. Unlike MessungAktivierenPrbs, it leaves
        /// the enabled and checked state and the fill markers unchanged.
        /// </summary>
        private void SetzeToolTipPrbs(int CurvesCounter, string dateiname) {
            switch (CurvesCounter) {
                case 0:
                    BodePlot_toolTip01.SetToolTip(cBBodeHide1, dateiname);
                    BodePlot_toolTip01.SetToolTip(radioSelBode1, dateiname);
                    break;
                case 1:
                    BodePlot_toolTip02.SetToolTip(cBBodeHide2, dateiname);
                    BodePlot_toolTip02.SetToolTip(radioSelBode2, dateiname);
                    break;
                case 2:
                    BodePlot_toolTip03.SetToolTip(cBBodeHide3, dateiname);
                    BodePlot_toolTip02.SetToolTip(radioSelBode3, dateiname);
                    break;
                case 3:
                    BodePlot_toolTip04.SetToolTip(cBBodeHide4, dateiname);
                    BodePlot_toolTip04.SetToolTip(radioSelBode4, dateiname);
                    break;
                case 4:
                    BodePlot_toolTip05.SetToolTip(cBBodeHide5, dateiname);
                    BodePlot_toolTip05.SetToolTip(radioSelBode5, dateiname);
                    break;
                case 5:
                    BodePlot_toolTip06.SetToolTip(cBBodeHide6, dateiname);
                    BodePlot_toolTip06.SetToolTip(radioSelBode6, dateiname);
                    break;
                case 6:
                    BodePlot_toolTip07.SetToolTip(cBBodeHide7, dateiname);
                    BodePlot_toolTip07.SetToolTip(radioSelBode7, dateiname);
                    break;
                case 7:
                    BodePlot_toolTip08.SetToolTip(cBBodeHide8, dateiname);
                    BodePlot_toolTip08.SetToolTip(radioSelBode8, dateiname);
                    break;
                case 8:
                    BodePlot_toolTip09.SetToolTip(cBBodeHide9, dateiname);
                    BodePlot_toolTip09.SetToolTip(radioSelBode9, dateiname);
                    break;
                case 9:
                    BodePlot_toolTip10.SetToolTip(cBBodeHide10, dateiname);
                    BodePlot_toolTip10.SetToolTip(radioSelBode10, dateiname);
                    break;
            }

        }
        /// <summary>
        /// Enters one PRBS result into the current ring slot: amplitude goes on pane 0, phase on
        /// pane 1, and a copy of the result object is stored for later re-display. It then advances
        /// the shared slot counter.
        /// </summary>
        private void DrawBodeChart(AnalysisResultPrbs data) {
            btnBodeSave.Enabled = true;
            btnBodeDel.Enabled = true;
            btnBodeDelAll.Enabled = true;
            fitChooseSTR.Enabled = true;
            fitChooseEMS.Enabled = true;
            fitChooseZMS.Enabled = true;
            fitChooseDMS.Enabled = true;
            // The fit button stays disabled while the KA fit option is selected. Every other fit
            // choice enables it.
            if (fitChooseKA.Checked) {
                btnBodeFit.Enabled = false;
            } else {
                btnBodeFit.Enabled = true;
            }

            var masterPane = chartBode.MasterPane;

            // The curves that last used this slot are removed first, so the eleventh measurement
            // replaces the first instead of being drawn over it. List.Remove with an item that is
            // not present does nothing.
            masterPane[0].CurveList.Remove(CurvesBodeAmp[CurvesBodeCounter]);
            masterPane[1].CurveList.Remove(CurvesBodePha[CurvesBodeCounter]);
            // Labels count from 1 while slots count from 0, so slot 0 becomes "Amplitude 1". The
            // colour index is the slot, which keeps amplitude and phase of one measurement the
            // same colour.
            CurvesBodeAmp[CurvesBodeCounter] = masterPane[0].AddCurve("Amplitude " + (CurvesBodeCounter + 1), data.Frequency, data.Amplitude, ChartColours[CurvesBodeCounter % 10]);
            // Each point symbol is shrunk to a third of ZedGraph's default size, because dense
            // frequency points would otherwise overlap.
            CurvesBodeAmp[CurvesBodeCounter].Symbol.Size /= 3;
            CurvesBodePha[CurvesBodeCounter] = masterPane[1].AddCurve("Phase " + (CurvesBodeCounter + 1), data.Frequency, data.Phase, ChartColours[CurvesBodeCounter % 10]);
            CurvesBodePha[CurvesBodeCounter].Symbol.Size /= 3;

            // The stored result is what cBBodeHide and the time chart read later, so it must be
            // written before the slot's check box is activated.
            CurvesPrbsData[CurvesBodeCounter] = new AnalysisResultPrbs(data);

            string dateiname = Properties.Resources.MessungXX + " " + Convert.ToString(CurvesBodeCounter + 1);
            // This must run after the curves are added and before the counter moves on, so that
            // the controls belong to the same slot as the curves.
            MessungAktivierenPrbs(CurvesBodeCounter, dateiname);
            CurvesBodeCounter++;
            // Example: with counter 9 the curves are labelled 10, the counter becomes 10, and this
            // resets it to 0 and records that all ten slots have been used.
            if (CurvesBodeCounter > 9) {
                CurvesBodeCounter = 0;
                CurvesBodeAlleGefuellt = true;
            }

            // AxisChange rescales both panes to include the new data range.
            masterPane.AxisChange();
        }
        /// <summary>
        /// Shows or hides both curves of slot position. When showing, it rebuilds them from
        /// CurvesPrbsData; when hiding, it only removes them from the panes, so the stored data
        /// survives and the slot can be shown again.
        /// </summary>
        private void cBBodeHide(object sender, EventArgs e, int position, bool check) {
            var masterPane = chartBode.MasterPane;
            AnalysisResultPrbs[] curves = CurvesPrbsData;
            if (check) {
                // The Contains check makes showing do nothing when the slot's curve is already on
                // the chart, for example right after DrawBodeChart.
                if (!masterPane[0].CurveList.Contains(CurvesBodeAmp[position])) {
                    // A slot that has never been filled has no amplitude data, so checking its box
                    // leaves the chart unchanged. Index 10 is never rebuilt here.
                    if (position < 10 && curves[position].Amplitude != null) {
                        // The new curve objects replace the old references in CurvesBodeAmp and
                        // CurvesBodePha, so a later hide removes the curves that are actually
                        // displayed.
                        CurvesBodeAmp[position] = masterPane[0].AddCurve("Amplitude " + (position + 1), curves[position].Frequency, curves[position].Amplitude, ChartColours[position % 10]);
                        CurvesBodeAmp[position].Symbol.Size /= 3;
                        CurvesBodePha[position] = masterPane[1].AddCurve("Phase " + (position + 1), curves[position].Frequency, curves[position].Phase, ChartColours[position % 10]);
                        CurvesBodePha[position].Symbol.Size /= 3;
                        masterPane.AxisChange();
                        chartBode.Refresh();
                    }
                }
            } else {
                masterPane[0].CurveList.Remove(CurvesBodeAmp[position]);
                masterPane[1].CurveList.Remove(CurvesBodePha[position]);
                // Position 10 belongs to the eleventh box, which also controls the extra curve
                // kept in CurvesBodeAmpMax[0].
                if (position == 10) {
                    masterPane[0].CurveList.Remove(CurvesBodeAmpMax[0]);
                }
                masterPane[0].AxisChange();
                masterPane[1].AxisChange();
                chartBode.Refresh();
            }
        }
        /// <summary>
        /// Each hide-box handler reads its own Checked state and passes its zero-based slot: box N
        /// maps to index N−1.
        /// </summary>
        private void cBBodeHide1_CheckedChanged(object sender, EventArgs e) {
            bool check = cBBodeHide1.Checked;
            cBBodeHide(sender, e, 0, check);
        }
        private void cBBodeHide2_CheckedChanged(object sender, EventArgs e) {
            bool check = cBBodeHide2.Checked;
            cBBodeHide(sender, e, 1, check);
        }
        private void cBBodeHide3_CheckedChanged(object sender, EventArgs e) {
            bool check = cBBodeHide3.Checked;
            cBBodeHide(sender, e, 2, check);
        }
        private void cBBodeHide4_CheckedChanged(object sender, EventArgs e) {
            bool check = cBBodeHide4.Checked;
            cBBodeHide(sender, e, 3, check);
        }
        private void cBBodeHide5_CheckedChanged(object sender, EventArgs e) {
            bool check = cBBodeHide5.Checked;
            cBBodeHide(sender, e, 4, check);
        }
        private void cBBodeHide6_CheckedChanged(object sender, EventArgs e) {
            bool check = cBBodeHide6.Checked;
            cBBodeHide(sender, e, 5, check);
        }
        private void cBBodeHide7_CheckedChanged(object sender, EventArgs e) {
            bool check = cBBodeHide7.Checked;
            cBBodeHide(sender, e, 6, check);
        }
        private void cBBodeHide8_CheckedChanged(object sender, EventArgs e) {
            bool check = cBBodeHide8.Checked;
            cBBodeHide(sender, e, 7, check);
        }
        private void cBBodeHide9_CheckedChanged(object sender, EventArgs e) {
            bool check = cBBodeHide9.Checked;
            cBBodeHide(sender, e, 8, check);
        }
        private void cBBodeHide10_CheckedChanged(object sender, EventArgs e) {
            bool check = cBBodeHide10.Checked;
            cBBodeHide(sender, e, 9, check);
        }
        private void cBBodeHide11_CheckedChanged(object sender, EventArgs e) {
            bool check = cBBodeHide11.Checked;
            cBBodeHide(sender, e, 10, check);
            // Once the eleventh box is cleared it is also disabled, so its curve cannot be
            // switched back on from the box.
            if (!check) cBBodeHide11.Enabled = false;
        }
        /// <summary>
        /// Clears the display only: each box that changes from checked to unchecked raises its
        /// handler, which removes that slot's curves. Stored data and the slot counter stay as they
        /// are, and boxes 1–10 remain enabled for re-showing.
        /// </summary>
        private void btnBodeDel_Click(object sender, EventArgs e) {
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

        }
        #endregion PRBS-Messungen
        #region DrehmDrzPlot
        /// <summary>
        /// Builds the torque/speed time chart as two stacked panes. Other methods depend on torque
        /// being pane 0 and speed pane 1, so the two Add calls must keep this order.
        /// </summary>
        private void InitialiseBodeDrzChart() {
            btnBodeDrzDel.Enabled = false;

            // The clear below removes any earlier panes, so calling this again does not stack
            // extra panes.
            var masterPane = chartBodeDrz.MasterPane;

            // Setup the titles            
            masterPane.PaneList.Clear();
            masterPane.Title.IsVisible = true;
            masterPane.Title.Text = "Moment-/Drehzahlsignale während PRBS-Anregung";
            // Halving TitleGap pulls the panes closer to the master title.
            masterPane.TitleGap /= 2;
            masterPane.Margin.All = 3;

            masterPane.InnerPaneGap = 5;
            // IsCommonScaleFactor makes both panes use the same scale factor for their axis
            // labels.
            masterPane.IsCommonScaleFactor = true;

            var drehmPane = CreateBodeTorqueChart();
            masterPane.Add(drehmPane);
            var drzPane = CreateBodeDrzChart();


            masterPane.Add(drzPane);
            // SetLayout and AxisChange need a Graphics to measure text. The using block disposes
            // it once the layout is done.
            using (Graphics g = CreateGraphics()) {
                // SingleColumn stacks the panes in the order they were added: torque on top, speed
                // below.
                masterPane.SetLayout(g, PaneLayout.SingleColumn);
                masterPane.AxisChange(g);
            }

        }
        /// <summary>
        ///     Methode zum Erstellen des Drehmoments.
        /// </summary>
        /// <returns>Drehmoment.</returns>
        private GraphPane CreateBodeTorqueChart() {
            // Upper pane of the time chart. Its X title and scale are hidden because the speed
            // pane below shows the time axis for both.
            var newPane = new GraphPane(new RectangleF(10, 10, 10, 10), "", "Zeit", "Drehmoment, [Nm]");
            newPane.Legend.IsVisible = false;
            newPane.Border.IsVisible = false;
            newPane.Title.IsVisible = false;
            newPane.XAxis.Title.IsVisible = false;
            newPane.XAxis.Scale.IsVisible = false;
            newPane.XAxis.MajorTic.IsOutside = false;
            newPane.XAxis.MinorTic.IsOutside = false;
            newPane.XAxis.Type = AxisType.Linear;
            newPane.XAxis.MajorGrid.IsVisible = true;
            newPane.XAxis.MinorGrid.IsVisible = true;
            newPane.Margin.All = 0;
            // A top margin of 10 pairs with the speed pane's bottom margin of 10, so the stacked
            // pair has space at the outer edges only.
            newPane.Margin.Top = 10;
            // Uses the same 80 minimum Y-axis width as the speed pane, so both plot areas line up
            // over a shared time scale.
            newPane.YAxis.MinSpace = 80;
            newPane.YAxis.Title.FontSpec.Size *= 1.5f;
            newPane.YAxis.Scale.FontSpec.Size *= 1.3f;
            newPane.YAxis.MajorGrid.IsVisible = true;

            newPane.XAxis.MinorGrid.DashOff /= 3;
            newPane.Y2Axis.MinSpace = 20;
            return newPane;
        }

        /// <summary>
        /// Methode zum Erstellen der Drehzahl.
        /// </summary>
        /// <returns>Drehzahl.</returns>
        private GraphPane CreateBodeDrzChart() {
            // Lower pane of the time chart. It carries the visible time axis, with the same font
            // enlargement and grid settings as the phase pane.
            var newPane = new GraphPane(new RectangleF(10, 10, 10, 10), "", "Zeit, [s]", "Drehzahl, [rpm]");
            newPane.Legend.IsVisible = false;
            newPane.Border.IsVisible = false;
            newPane.Title.IsVisible = false;
            newPane.XAxis.MajorTic.IsOutside = false;
            newPane.XAxis.MinorTic.IsOutside = false;
            newPane.XAxis.Title.FontSpec.Size *= 1.5f;
            newPane.XAxis.Scale.FontSpec.Size *= 1.3f;
            newPane.XAxis.Type = AxisType.Linear;
            newPane.XAxis.MajorGrid.IsVisible = true;
            newPane.XAxis.MinorGrid.IsVisible = true;
            newPane.XAxis.MinorGrid.DashOff /= 3;
            newPane.Margin.All = 0;
            newPane.Margin.Bottom = 10;
            // Skipping the top Y label keeps it clear of the torque pane directly above.
            newPane.YAxis.Scale.IsSkipLastLabel = true;
            newPane.YAxis.MinSpace = 80;
            newPane.YAxis.Title.FontSpec.Size *= 1.5f;
            newPane.YAxis.Scale.FontSpec.Size *= 1.3f;
            newPane.YAxis.MajorGrid.IsVisible = true;
            newPane.Y2Axis.MinSpace = 20;
            return newPane;
        }


        /// <summary>
        /// Empties both time-chart panes and resets every radio button and pass box to disabled and
        /// unchecked. CurvesPrbsData is not touched.
        /// </summary>
        private void BodeDrzChartDelAll(object sender, EventArgs e) {
            var masterPane = chartBodeDrz.MasterPane;
            masterPane[0].CurveList.Clear();
            masterPane[1].CurveList.Clear();
            radioSelBode1.Enabled = false;
            radioSelBode2.Enabled = false;
            radioSelBode3.Enabled = false;
            radioSelBode4.Enabled = false;
            radioSelBode5.Enabled = false;
            radioSelBode6.Enabled = false;
            radioSelBode7.Enabled = false;
            radioSelBode8.Enabled = false;
            radioSelBode9.Enabled = false;
            radioSelBode10.Enabled = false;
            // The radios are cleared before the pass boxes, so cBBodeDrzMeasure returns −1 while
            // the pass-box events run. Those events come with check false, and on that path cnt is
            // not used.
            radioSelBode1.Checked = false;
            radioSelBode2.Checked = false;
            radioSelBode3.Checked = false;
            radioSelBode4.Checked = false;
            radioSelBode5.Checked = false;
            radioSelBode6.Checked = false;
            radioSelBode7.Checked = false;
            radioSelBode8.Checked = false;
            radioSelBode9.Checked = false;
            radioSelBode10.Checked = false;

            cBBodeDrzPartHide1.Enabled = false;
            cBBodeDrzPartHide2.Enabled = false;
            cBBodeDrzPartHide3.Enabled = false;
            cBBodeDrzPartHide4.Enabled = false;
            cBBodeDrzPartHide5.Enabled = false;
            // Unchecking a box raises cBBodeDrzPartHide with check false. It only removes curves,
            // and the panes are already empty.
            cBBodeDrzPartHide1.Checked = false;
            cBBodeDrzPartHide2.Checked = false;
            cBBodeDrzPartHide3.Checked = false;
            cBBodeDrzPartHide4.Checked = false;
            cBBodeDrzPartHide5.Checked = false;

            btnBodeDrzDel.Enabled = false;

            // Rescaling after clearing resets the axes to their empty-chart range before the
            // redraw.
            masterPane.AxisChange();
            chartBodeDrz.Refresh();

        }

        /// <summary>
        /// Enables and checks the radio button of measurement CurvesCounter (0..9), then enables
        /// and checks all five pass boxes. A counter outside 0..9 still enables the pass boxes but
        /// selects no radio.
        /// </summary>
        private void MessungAktivierenPrbsDrz(int CurvesCounter) {
            switch (CurvesCounter) {
                case 0:
                    radioSelBode1.Enabled = true;
                    // Checking the radio raises its CheckedChanged if it was unchecked, and where
                    // a handler is attached that redraws the time chart for this measurement.
                    radioSelBode1.Checked = true;
                    break;
                case 1:
                    radioSelBode2.Enabled = true;
                    radioSelBode2.Checked = true;
                    break;
                case 2:
                    radioSelBode3.Enabled = true;
                    radioSelBode3.Checked = true;
                    break;
                case 3:
                    radioSelBode4.Enabled = true;
                    radioSelBode4.Checked = true;
                    break;
                case 4:
                    radioSelBode5.Enabled = true;
                    radioSelBode5.Checked = true;
                    break;
                case 5:
                    radioSelBode6.Enabled = true;
                    radioSelBode6.Checked = true;
                    break;
                case 6:
                    radioSelBode7.Enabled = true;
                    radioSelBode7.Checked = true;
                    break;
                case 7:
                    radioSelBode8.Enabled = true;
                    radioSelBode8.Checked = true;
                    break;
                case 8:
                    radioSelBode9.Enabled = true;
                    radioSelBode9.Checked = true;
                    break;
                case 9:
                    radioSelBode10.Enabled = true;
                    radioSelBode10.Checked = true;
                    break;
            }
            cBBodeDrzPartHide1.Enabled = true;
            cBBodeDrzPartHide2.Enabled = true;
            cBBodeDrzPartHide3.Enabled = true;
            cBBodeDrzPartHide4.Enabled = true;
            cBBodeDrzPartHide5.Enabled = true;
            cBBodeDrzPartHide1.Checked = true;
            cBBodeDrzPartHide2.Checked = true;
            cBBodeDrzPartHide3.Checked = true;
            cBBodeDrzPartHide4.Checked = true;
            cBBodeDrzPartHide5.Checked = true;
        }

        /// <summary>
        /// Appends one pass as a torque curve on pane 0 and a speed curve on pane 1, each with its
        /// own time array. Both are stored at index CurvesBodeDrzCounter, which then advances by
        /// one.
        /// </summary>
        private void DrawBodeDrzChart(double[] timeT, double[] torque, double[] timeS, double[] speed) {
            btnBodeDrzDel.Enabled = true;

            var masterPane = chartBodeDrz.MasterPane;
            // SymbolType.None draws plain lines, because time signals have too many samples for
            // markers.
            CurvesBodeTrq[CurvesBodeDrzCounter] = masterPane[0].AddCurve("Drehmoment " + (CurvesBodeDrzCounter + 1), timeT, torque, ChartColours[CurvesBodeDrzCounter % 10], SymbolType.None);
            CurvesBodeTrq[CurvesBodeDrzCounter].Symbol.Size /= 3;
            CurvesBodeDrz[CurvesBodeDrzCounter] = masterPane[1].AddCurve("Drehzahl " + (CurvesBodeDrzCounter + 1), timeS, speed, ChartColours[CurvesBodeDrzCounter % 10], SymbolType.None);
            CurvesBodeDrz[CurvesBodeDrzCounter].Symbol.Size /= 3;

            masterPane.AxisChange();
            chartBodeDrz.Refresh();
            // The counter only grows here. radioSelBode sets it to 0 before drawing, so pass i
            // ends up at index i and matches the pass-box position.
            CurvesBodeDrzCounter++;
        }
        /// <summary>
        /// Shows or hides pass position (0..4) of measurement cnt, which comes from the selected
        /// radio button. The Contains check keeps a pass that is already drawn from being added
        /// twice. A pass the measurement does not have, or one without torque, is left empty.
        /// </summary>
        private void cBBodeDrzPartHide(object sender, EventArgs e, int position, bool check, int cnt) {
            var masterPane = chartBodeDrz.MasterPane;
            var v = CurvesPrbsData;

            if (check) {
                if (!masterPane[0].CurveList.Contains(CurvesBodeTrq[position])) {
                    if (position < v[cnt].ScopeDataTime.Passes.Length && v[cnt].ScopeDataTime.Passes[position].TorqueSetpoint != null) {
                        // When a pass is re-shown, each curve uses its own sample times as its X
                        // values, as DrawBodeDrzChart draws them.
                        var tT = v[cnt].ScopeDataTime.Passes[position].TorqueSetpoint;
                        var t = v[cnt].ScopeDataTime.Passes[position].MotorSpeedActual;
                        // Times come from ScopeDataTime and values from ScopeDataValue at the same
                        // pass index. The arrays of each pair must be the same length for
                        // AddCurve.
                        var n = v[cnt].ScopeDataValue.Passes[position].MotorSpeedActual;
                        var tSet = v[cnt].ScopeDataValue.Passes[position].TorqueSetpoint;

                        // The curves are stored at index position, the same index radioSelBode
                        // gives pass position, so hiding that pass later removes these objects.
                        CurvesBodeTrq[position] = masterPane[0].AddCurve("Drehmoment " + (position + 1), tT, tSet, ChartColours[position % 10], SymbolType.None);
                        CurvesBodeTrq[position].Symbol.Size /= 3;
                        CurvesBodeDrz[position] = masterPane[1].AddCurve("Drehzahl " + (position + 1), t, n, ChartColours[position % 10], SymbolType.None);
                        CurvesBodeDrz[position].Symbol.Size /= 3;

                        masterPane.AxisChange();
                        chartBodeDrz.Refresh();
                    }
                }
            } else {
                // Hiding removes the stored curve references. If the pass was never drawn, Remove
                // finds nothing and the panes stay as they are.
                masterPane[0].CurveList.Remove(CurvesBodeTrq[position]);
                masterPane[1].CurveList.Remove(CurvesBodeDrz[position]);
                masterPane.AxisChange();
                chartBodeDrz.Refresh();
            }
        }

        /// <summary>
        /// Returns the zero-based index of the first checked radio button, 0..9, or −1 when none is
        /// checked. Radios in one group normally leave at most one checked.
        /// </summary>
        private int cBBodeDrzMeasure(object sender, EventArgs e) {
            int cnt = -1;
            if (radioSelBode1.Checked) cnt = 0;
            else if (radioSelBode2.Checked) cnt = 1;
            else if (radioSelBode3.Checked) cnt = 2;
            else if (radioSelBode4.Checked) cnt = 3;
            else if (radioSelBode5.Checked) cnt = 4;
            else if (radioSelBode6.Checked) cnt = 5;
            else if (radioSelBode7.Checked) cnt = 6;
            else if (radioSelBode8.Checked) cnt = 7;
            else if (radioSelBode9.Checked) cnt = 8;
            else if (radioSelBode10.Checked) cnt = 9;
            return cnt;
        }

        private void cBBodeDrzPartHide1_CheckedChanged(object sender, EventArgs e) {
            bool check = cBBodeDrzPartHide1.Checked;
            // The measurement is read at event time, so a pass box always refers to the
            // measurement shown by the currently selected radio.
            int cnt = cBBodeDrzMeasure(sender, e);
            cBBodeDrzPartHide(sender, e, 0, check, cnt);
        }
        private void cBBodeDrzPartHide2_CheckedChanged(object sender, EventArgs e) {
            bool check = cBBodeDrzPartHide2.Checked;
            int cnt = cBBodeDrzMeasure(sender, e);
            cBBodeDrzPartHide(sender, e, 1, check, cnt);
        }
        private void cBBodeDrzPartHide3_CheckedChanged(object sender, EventArgs e) {
            bool check = cBBodeDrzPartHide3.Checked;
            int cnt = cBBodeDrzMeasure(sender, e);
            cBBodeDrzPartHide(sender, e, 2, check, cnt);
        }
        private void cBBodeDrzPartHide4_CheckedChanged(object sender, EventArgs e) {
            bool check = cBBodeDrzPartHide4.Checked;
            int cnt = cBBodeDrzMeasure(sender, e);
            cBBodeDrzPartHide(sender, e, 3, check, cnt);
        }
        private void cBBodeDrzPartHide5_CheckedChanged(object sender, EventArgs e) {
            bool check = cBBodeDrzPartHide5.Checked;
            int cnt = cBBodeDrzMeasure(sender, e);
            cBBodeDrzPartHide(sender, e, 4, check, cnt);
        }

        /// <summary>
        /// Redraws the time chart from scratch for stored measurement position: it clears both
        /// panes, resets the pass counter, draws every pass, and then turns on the pass boxes that
        /// have a matching pass. The check argument is not read.
        /// </summary>
        private void radioSelBode(object sender, EventArgs e, int position, bool check) {
            int i;
            var v = CurvesPrbsData;
            var masterPane = chartBodeDrz.MasterPane;
            masterPane[0].CurveList.Clear();
            masterPane[1].CurveList.Clear();
            // Resetting the counter before drawing makes pass i land at CurvesBodeTrq[i] and
            // CurvesBodeDrz[i].
            CurvesBodeDrzCounter = 0;
            // The pass count comes from ScopeDataValue but ScopeDataTime is indexed too, so both
            // must hold at least that many passes.
            for (i = 0; i < v[position].ScopeDataValue.Passes.Length; i++) {
                DrawBodeDrzChart(v[position].ScopeDataTime.Passes[i].TorqueSetpoint, v[position].ScopeDataValue.Passes[i].TorqueSetpoint,
                    v[position].ScopeDataTime.Passes[i].MotorSpeedActual, v[position].ScopeDataValue.Passes[i].MotorSpeedActual);
            }

            // After the loop, i equals the number of passes drawn. Box 1 is always turned on.
            cBBodeDrzPartHide1.Checked = true;
            cBBodeDrzPartHide1.Enabled = true;
            // Example: with 3 passes, i is 3, so boxes 2 and 3 are turned on here and boxes 4 and
            // 5 keep their previous state. Checking a box whose curve was just drawn finds it via
            // Contains and adds nothing.
            if (i > 1) {
                cBBodeDrzPartHide2.Checked = true;
                cBBodeDrzPartHide2.Enabled = true;
            }
            if (i > 2) {
                cBBodeDrzPartHide3.Checked = true;
                cBBodeDrzPartHide3.Enabled = true;
            }
            if (i > 3) {
                cBBodeDrzPartHide4.Checked = true;
                cBBodeDrzPartHide4.Enabled = true;
            }
            if (i > 4) {
                cBBodeDrzPartHide5.Checked = true;
                cBBodeDrzPartHide5.Enabled = true;
            }
        }
        /// <summary>
        /// Each radio handler passes its zero-based measurement index: radio N maps to
        /// CurvesPrbsData[N−1].
        /// </summary>
        private void radioSelBode1_CheckedChanged(object sender, EventArgs e) {
            bool check = radioSelBode1.Checked;
            radioSelBode(sender, e, 0, check);
        }
        private void radioSelBode2_CheckedChanged(object sender, EventArgs e) {
            bool check = radioSelBode2.Checked;
            radioSelBode(sender, e, 1, check);
        }
        private void radioSelBode3_CheckedChanged(object sender, EventArgs e) {
            bool check = radioSelBode3.Checked;
            radioSelBode(sender, e, 2, check);
        }
        private void radioSelBode4_CheckedChanged(object sender, EventArgs e) {
            bool check = radioSelBode4.Checked;
            radioSelBode(sender, e, 3, check);
        }
        #endregion DrehmDrzPlot
    }
}
