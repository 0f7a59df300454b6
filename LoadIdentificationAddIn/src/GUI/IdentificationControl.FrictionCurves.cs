/*
 * Runs three ZedGraph charts on the identification control: friction torque over speed, motor
 * speed over time, and motor torque over time, each with ten curve slots numbered 0 to 9. New
 * curves go into the slot given by a per-chart counter that wraps from 9 back to 0, so an eleventh
 * measurement overwrites the first. The friction chart also keeps a copy of each measurement, plus
 * a flag that is set once all ten slots have been used. For each chart, a trackbar re-smooths the
 * visible curves from stored data, and a row of ten checkboxes shows or hides each slot by adding
 * its curve to the pane or removing it. The delete-all routines clear the pane, reset the counter
 * and disable the slot boxes, while the hide-all buttons only untick them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.Device;
using LoadIdentificationAddIn.Tools;
using Lanrovel.Services.Parameter;
using System.Xml.XPath;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.GciManager;
using ZedGraph;
using Label = System.Windows.Forms.Label;
using LoadIdentificationAddIn.ContainerClasses;
using LoadIdentificationAddIn.Properties;

namespace LoadIdentificationAddIn.GUI
{
	public partial class IdentificationControl : UserControl, IAddInControl
	{

		/// <summary>
		/// Marks friction slot CurvesFrictionCounter as filled and moves the visible "next" marker
		/// label on to the following slot. It sets the measurement name as the tooltip on all three
		/// boxes of the slot (friction, torque, speed), then enables and ticks the friction box. If
		/// the box was unticked and cBFrictionHideN_CheckedChanged is attached, ticking reaches
		/// cBFrictionHide, which finds the curve DrawFrictionChart has just added and does not add
		/// it again. Counters outside 0 to 9 match no case and change nothing.
		/// </summary>
		private void MessungAktivierenReibung(int CurvesFrictionCounter, string dateiname)
		{
			switch (CurvesFrictionCounter)
			{
				case 0:
					// Messung 1 aktivieren und dateinamen setzen
					Reibung_toolTip01.SetToolTip(cBFrictionHide1, dateiname);
					Reibung_toolTip01.SetToolTip(cBFrictionTorqueHide1, dateiname);
					Reibung_toolTip01.SetToolTip(cBFrictionSpeedHide1, dateiname);
					cBFrictionHide1.Enabled = true;
					// Only the friction box of the slot is enabled here; its torque and speed
					// boxes get the tooltip but keep their enabled state.
					cBFrictionHide1.Checked = true;
					// und Next-Label ausschalten, Messung 2 einschalten
					RK_NextFill1.Visible = false;
					RK_NextFill2.Visible = true;
					break;
				case 1:
					// Messung 2 aktivieren und dateinamen setzen
					Reibung_toolTip02.SetToolTip(cBFrictionHide2, dateiname);
					Reibung_toolTip02.SetToolTip(cBFrictionTorqueHide2, dateiname);
					Reibung_toolTip02.SetToolTip(cBFrictionSpeedHide2, dateiname);
					cBFrictionHide2.Enabled = true;
					cBFrictionHide2.Checked = true;
					// und Next-Label ausschalten, Messung 3 einschalten
					RK_NextFill2.Visible = false;
					RK_NextFill3.Visible = true;
					break;
				case 2:
					// Messung 3 aktivieren und dateinamen setzen
					Reibung_toolTip03.SetToolTip(cBFrictionHide3, dateiname);
					Reibung_toolTip03.SetToolTip(cBFrictionTorqueHide3, dateiname);
					Reibung_toolTip03.SetToolTip(cBFrictionSpeedHide3, dateiname);
					cBFrictionHide3.Enabled = true;
					cBFrictionHide3.Checked = true;
					// und Next-Label ausschalten, Messung 4 einschalten
					RK_NextFill3.Visible = false;
					RK_NextFill4.Visible = true;
					break;
				case 3:
					// Messung 4 aktivieren und dateinamen setzen
					Reibung_toolTip04.SetToolTip(cBFrictionHide4, dateiname);
					Reibung_toolTip04.SetToolTip(cBFrictionTorqueHide4, dateiname);
					Reibung_toolTip04.SetToolTip(cBFrictionSpeedHide4, dateiname);
					cBFrictionHide4.Enabled = true;
					cBFrictionHide4.Checked = true;
					// und Next-Label ausschalten, Messung 5 einschalten
					RK_NextFill4.Visible = false;
					RK_NextFill5.Visible = true;
					break;
				case 4:
					// Messung 5 aktivieren und dateinamen setzen
					Reibung_toolTip05.SetToolTip(cBFrictionHide5, dateiname);
					Reibung_toolTip05.SetToolTip(cBFrictionTorqueHide5, dateiname);
					Reibung_toolTip05.SetToolTip(cBFrictionSpeedHide5, dateiname);
					cBFrictionHide5.Enabled = true;
					cBFrictionHide5.Checked = true;
					// und Next-Label ausschalten, Messung 6 einschalten
					RK_NextFill5.Visible = false;
					RK_NextFill6.Visible = true;
					break;
				case 5:
					// Messung 6 aktivieren und dateinamen setzen
					Reibung_toolTip06.SetToolTip(cBFrictionHide6, dateiname);
					Reibung_toolTip06.SetToolTip(cBFrictionTorqueHide6, dateiname);
					Reibung_toolTip06.SetToolTip(cBFrictionSpeedHide6, dateiname);
					cBFrictionHide6.Enabled = true;
					cBFrictionHide6.Checked = true;
					// und Next-Label ausschalten, Messung 7 einschalten
					RK_NextFill6.Visible = false;
					RK_NextFill7.Visible = true;
					break;
				case 6:
					// Messung 7 aktivieren und dateinamen setzen
					Reibung_toolTip07.SetToolTip(cBFrictionHide7, dateiname);
					Reibung_toolTip07.SetToolTip(cBFrictionTorqueHide7, dateiname);
					Reibung_toolTip07.SetToolTip(cBFrictionSpeedHide7, dateiname);
					cBFrictionHide7.Enabled = true;
					cBFrictionHide7.Checked = true;
					// und Next-Label ausschalten, Messung 8 einschalten
					RK_NextFill7.Visible = false;
					RK_NextFill8.Visible = true;
					break;
				case 7:
					// Messung 8 aktivieren und dateinamen setzen
					Reibung_toolTip08.SetToolTip(cBFrictionHide8, dateiname);
					Reibung_toolTip08.SetToolTip(cBFrictionTorqueHide8, dateiname);
					Reibung_toolTip08.SetToolTip(cBFrictionSpeedHide8, dateiname);
					cBFrictionHide8.Enabled = true;
					cBFrictionHide8.Checked = true;
					// und Next-Label ausschalten, Messung 9 einschalten
					RK_NextFill8.Visible = false;
					RK_NextFill9.Visible = true;
					break;
				case 8:
					// Messung 9 aktivieren und dateinamen setzen
					Reibung_toolTip09.SetToolTip(cBFrictionHide9, dateiname);
					Reibung_toolTip09.SetToolTip(cBFrictionTorqueHide9, dateiname);
					Reibung_toolTip09.SetToolTip(cBFrictionSpeedHide9, dateiname);
					cBFrictionHide9.Enabled = true;
					cBFrictionHide9.Checked = true;
					// und Next-Label ausschalten, Messung 10 einschalten
					RK_NextFill9.Visible = false;
					RK_NextFill10.Visible = true;
					break;
				case 9:
					// Messung 10 aktivieren und dateinamen setzen
					Reibung_toolTip10.SetToolTip(cBFrictionHide10, dateiname);
					Reibung_toolTip10.SetToolTip(cBFrictionTorqueHide10, dateiname);
					Reibung_toolTip10.SetToolTip(cBFrictionSpeedHide10, dateiname);
					cBFrictionHide10.Enabled = true;
					cBFrictionHide10.Checked = true;
					// und Next-Label ausschalten, Messung 1 einschalten
					RK_NextFill10.Visible = false;
					// Slot 9 is the last slot, so the marker returns to the first slot's label,
					// which matches the counter wrap in DrawFrictionChart.
					RK_NextFill1.Visible = true;
					break;
			}
		}

		/// <summary>
		/// Renames slot CurvesCounter by setting dateiname as the tooltip on its three boxes.
		/// Unlike MessungAktivierenReibung, it does not enable or tick anything and does not move
		/// the next marker. Values outside 0 to 9 are ignored.
		/// </summary>
		private void SetzeToolTipReibung(int CurvesCounter, string dateiname)
		{
			switch (CurvesCounter)
			{
				case 0:
					Reibung_toolTip01.SetToolTip(cBFrictionHide1, dateiname);
					Reibung_toolTip01.SetToolTip(cBFrictionTorqueHide1, dateiname);
					Reibung_toolTip01.SetToolTip(cBFrictionSpeedHide1, dateiname);
					break;
				case 1:
					Reibung_toolTip02.SetToolTip(cBFrictionHide2, dateiname);
					Reibung_toolTip02.SetToolTip(cBFrictionTorqueHide2, dateiname);
					Reibung_toolTip02.SetToolTip(cBFrictionSpeedHide2, dateiname);
					break;
				case 2:
					Reibung_toolTip03.SetToolTip(cBFrictionHide3, dateiname);
					Reibung_toolTip03.SetToolTip(cBFrictionTorqueHide3, dateiname);
					Reibung_toolTip03.SetToolTip(cBFrictionSpeedHide3, dateiname);
					break;
				case 3:
					Reibung_toolTip04.SetToolTip(cBFrictionHide4, dateiname);
					Reibung_toolTip04.SetToolTip(cBFrictionTorqueHide4, dateiname);
					Reibung_toolTip04.SetToolTip(cBFrictionSpeedHide4, dateiname);
					break;
				case 4:
					Reibung_toolTip05.SetToolTip(cBFrictionHide5, dateiname);
					Reibung_toolTip05.SetToolTip(cBFrictionTorqueHide5, dateiname);
					Reibung_toolTip05.SetToolTip(cBFrictionSpeedHide5, dateiname);
					break;
				case 5:
					Reibung_toolTip06.SetToolTip(cBFrictionHide6, dateiname);
					Reibung_toolTip06.SetToolTip(cBFrictionTorqueHide6, dateiname);
					Reibung_toolTip06.SetToolTip(cBFrictionSpeedHide6, dateiname);
					break;
				case 6:
					Reibung_toolTip07.SetToolTip(cBFrictionHide7, dateiname);
					Reibung_toolTip07.SetToolTip(cBFrictionTorqueHide7, dateiname);
					Reibung_toolTip07.SetToolTip(cBFrictionSpeedHide7, dateiname);
					break;
				case 7:
					Reibung_toolTip08.SetToolTip(cBFrictionHide8, dateiname);
					Reibung_toolTip08.SetToolTip(cBFrictionTorqueHide8, dateiname);
					Reibung_toolTip08.SetToolTip(cBFrictionSpeedHide8, dateiname);
					break;
				case 8:
					Reibung_toolTip09.SetToolTip(cBFrictionHide9, dateiname);
					Reibung_toolTip09.SetToolTip(cBFrictionTorqueHide9, dateiname);
					Reibung_toolTip09.SetToolTip(cBFrictionSpeedHide9, dateiname);
					break;
				case 9:
					Reibung_toolTip10.SetToolTip(cBFrictionHide10, dateiname);
					Reibung_toolTip10.SetToolTip(cBFrictionTorqueHide10, dateiname);
					Reibung_toolTip10.SetToolTip(cBFrictionSpeedHide10, dateiname);
					break;
			}

		}

		/// <summary>
		/// Puts a friction measurement into slot CurvesFrictionCounter, with speed on X and
		/// friction torque on Y, then advances the counter. Example: with the counter at 3, the
		/// curve is labelled with the Reibmoment text plus "4", coloured ChartColours[3] and copied
		/// into CurvesFrictionData[3]; box 4 is ticked and the counter becomes 4. At counter 9 the
		/// counter becomes 0 and CurvesFrictionAlleGefuellt is set, so the next call overwrites
		/// slot 0.
		/// </summary>
		private void DrawFrictionChart(AnalysisResultInertia data)
		{
			// wenn wir gerade aufzeichnen und jetzt ein Signal kommt mit reibmoment, zeichnen wir das als 1-10. Kanal
			btnFrictionSave.Enabled = true;
			btnFrictionDelAll.Enabled = true;
			btnFrictionHideAll.Enabled = true;
			tBarFriction.Enabled = true;

			// The slot's old curve is removed before the new one is added, so overwriting a slot
			// never leaves two curves with the same number in the pane.
			var _chart = chartFriction.GraphPane;

			// Kurven-Features entfernen (alle müssen gesetzt sein)
			_chart.CurveList.Remove(CurvesFriction[CurvesFrictionCounter]);

			// Curve kommt immer nach rechts, egal was vorher war. Curve anhängen
			CurvesFriction[CurvesFrictionCounter] = _chart.AddCurve(Resources.Reibmoment + (CurvesFrictionCounter + 1).ToString(), data.FrictionSpeed,
					data.FrictionTorque, ChartColours[CurvesFrictionCounter % 10]);
			// AddCurve builds a new curve with default symbol size, so every place that re-adds a
			// slot repeats this shrink to a tenth.
			CurvesFriction[CurvesFrictionCounter].Symbol.Size /= 10; // Data Point Size

			// und dann Kopie aller Daten in umgekehrter Richtung initialisieren für Revert-Funktion
			CurvesFrictionData[CurvesFrictionCounter] = new AnalysisResultInertia(data); // Copy Constructor

			// neuen Reibkurven-Namen generieren
			string dateiname = Resources.MessungXX + " " + Convert.ToString(CurvesFrictionCounter + 1);
			// The curve and its copy are in place before the box is ticked, so any CheckedChanged
			// raised by ticking finds both. Smoothing and re-showing read the copy, never the
			// drawn values.
			MessungAktivierenReibung(CurvesFrictionCounter, dateiname);
			// Zähler für nächstes mal hochzählen und auf null setzen, wenn größer als 10
			CurvesFrictionCounter++;			
			// The counter runs 0 to 9. Reaching 10 wraps it to 0 and sets the flag, after which
			// SmoothCurveFriction visits all ten slots instead of only those below the counter.
			if (CurvesFrictionCounter > 9)
			{
				CurvesFrictionCounter = 0;
				// Flag setzen, um zu signalisieren, dass auch im Uhrzeigersinn alle Kurven gefüllt sind und wir immer überschreiben müssen ab jetzt
				CurvesFrictionAlleGefuellt = true;
			}

			// positioniert automatisch auf die Nullpunkte
			_chart.AxisChange();
		}

		/// <summary>
		/// Each user move of the trackbar re-smooths every ticked friction curve at the new level.
		/// </summary>
		private void tBarFriction_Scroll(object sender, EventArgs e)
		{
			SmoothCurveFriction();
		}

		/// <summary>
		/// Rebuilds each visible friction curve from its stored copy, smoothing the torque values
		/// at level tBarFriction.Value and keeping the speed values as X. Because the source is
		/// always the copy, levels do not accumulate: moving from 5 back to 2 gives the same curve
		/// as setting 2 directly. Until all slots are filled, only slots below the counter are
		/// visited; after three measurements, for example, slots 0, 1 and 2 are checked.
		/// </summary>
		private void SmoothCurveFriction()
		{
			var _chart = chartFriction.GraphPane;
			// storedData refers to the same array as CurvesFrictionData; it is not a copy.
			AnalysisResultInertia[] storedData = CurvesFrictionData;
			for (int i = 0; i < (CurvesFrictionAlleGefuellt ? 10 : CurvesFrictionCounter); i++)
			{
				// Unticked slots are skipped, so hidden curves are neither smoothed nor drawn back
				// into the pane.
				if (i == 0 && !cBFrictionHide1.Checked) { continue; }
				if (i == 1 && !cBFrictionHide2.Checked) { continue; }
				if (i == 2 && !cBFrictionHide3.Checked) { continue; }
				if (i == 3 && !cBFrictionHide4.Checked) { continue; }
				if (i == 4 && !cBFrictionHide5.Checked) { continue; }
				if (i == 5 && !cBFrictionHide6.Checked) { continue; }
				if (i == 6 && !cBFrictionHide7.Checked) { continue; }
				if (i == 7 && !cBFrictionHide8.Checked) { continue; }
				if (i == 8 && !cBFrictionHide9.Checked) { continue; }
				if (i == 9 && !cBFrictionHide10.Checked) { continue; }

				var time = storedData[i].FrictionSpeed;
				var mom = storedData[i].FrictionTorque;

				// hier die Mittelwert-Berechnung
				mom = SignalTransformation.Smooth(mom, tBarFriction.Value);
				// hier dann die Graphene neu zeichnen
				_chart.CurveList.Remove(CurvesFriction[i]);
				// Re-adding places the curve at the end of CurveList, so smoothing can change the
				// order in which curves are drawn.
				CurvesFriction[i] = _chart.AddCurve(Resources.Reibmoment + (i + 1).ToString(), time, mom, ChartColours[i % 10]);
				CurvesFriction[i].Symbol.Size /= 10;
				// Axes are rescaled and the chart repainted after each curve rather than once
				// after the loop.
				_chart.AxisChange();
				chartFriction.Refresh();
			}
		}

		/// <summary>
		/// Shared body of the ten friction box handlers; position is the zero-based slot and check
		/// is the box's new state. Ticking adds the slot's curve back from its stored copy,
		/// unsmoothed, and only if the curve is not already in the pane. Unticking removes the
		/// curve from the pane but keeps CurvesFriction[position] and the stored copy, so the curve
		/// can be shown again.
		/// </summary>
		private void cBFrictionHide(object sender, EventArgs e, int position, bool check)
		{
			var _chart = chartFriction.GraphPane;

			AnalysisResultInertia[] storedData = CurvesFrictionData;

			if (check)
			{
				// This guard means ticking a box whose curve DrawFrictionChart has just added
				// draws nothing a second time.
				if (!_chart.CurveList.Contains(CurvesFriction[position]))
				{
					// Reset the toolbar torque value
					tBarFriction.Value = 0;
					// Only draw curves if tick has been set and data exists
					if (storedData[position].FrictionTorque != null)
					{
						// The re-shown curve is raw, to match the trackbar reset to 0. Setting
						// Value from code does not raise Scroll, so other visible curves keep
						// their current smoothing until the user next moves the trackbar.
						var time = storedData[position].FrictionSpeed;
						var mom = storedData[position].FrictionTorque;
						CurvesFriction[position] = _chart.AddCurve(Resources.Reibmoment + (position + 1).ToString(), time, mom, ChartColours[position % 10]);
						CurvesFriction[position].Symbol.Size /= 10;

						_chart.AxisChange();
						chartFriction.Refresh();
					}
				}
			}
			else
			{
				// cleanup
				_chart.CurveList.Remove(CurvesFriction[position]);
				_chart.AxisChange();
				chartFriction.Refresh();

			}
		}
		/// <summary>
		/// Each handler passes its box state and a zero-based slot: box 1 is slot 0 and box 10 is
		/// slot 9.
		/// </summary>
		private void cBFrictionHide1_CheckedChanged(object sender, EventArgs e)
		{
			var _check = cBFrictionHide1.Checked;
			cBFrictionHide(sender, e, 0, _check);
		}
		private void cBFrictionHide2_CheckedChanged(object sender, EventArgs e)
		{
			var _check = cBFrictionHide2.Checked;
			cBFrictionHide(sender, e, 1, _check);
		}
		private void cBFrictionHide3_CheckedChanged(object sender, EventArgs e)
		{
			var _check = cBFrictionHide3.Checked;
			cBFrictionHide(sender, e, 2, _check);
		}
		private void cBFrictionHide4_CheckedChanged(object sender, EventArgs e)
		{
			var _check = cBFrictionHide4.Checked;
			cBFrictionHide(sender, e, 3, _check);
		}
		private void cBFrictionHide5_CheckedChanged(object sender, EventArgs e)
		{
			var _check = cBFrictionHide5.Checked;
			cBFrictionHide(sender, e, 4, _check);
		}
		private void cBFrictionHide6_CheckedChanged(object sender, EventArgs e)
		{
			var _check = cBFrictionHide6.Checked;
			cBFrictionHide(sender, e, 5, _check);
		}
		private void cBFrictionHide7_CheckedChanged(object sender, EventArgs e)
		{
			var _check = cBFrictionHide7.Checked;
			cBFrictionHide(sender, e, 6, _check);
		}
		private void cBFrictionHide8_CheckedChanged(object sender, EventArgs e)
		{
			var _check = cBFrictionHide8.Checked;
			cBFrictionHide(sender, e, 7, _check);
		}
		private void cBFrictionHide9_CheckedChanged(object sender, EventArgs e)
		{
			var _check = cBFrictionHide9.Checked;
			cBFrictionHide(sender, e, 8, _check);
		}
		private void cBFrictionHide10_CheckedChanged(object sender, EventArgs e)
		{
			var _check = cBFrictionHide10.Checked;
			cBFrictionHide(sender, e, 9, _check);
		}

		/// <summary>
		/// Unticks all ten friction boxes; through their CheckedChanged handlers, if attached, each
		/// box that was ticked has its curve removed. Stored copies, the counter and the enabled
		/// boxes stay, so curves can be ticked back.
		/// </summary>
		private void btnFrictionHideAll_Click(object sender, EventArgs e)
		{
			cBFrictionHide1.Checked = false;
			cBFrictionHide2.Checked = false;
			cBFrictionHide3.Checked = false;
			cBFrictionHide4.Checked = false;
			cBFrictionHide5.Checked = false;
			cBFrictionHide6.Checked = false;
			cBFrictionHide7.Checked = false;
			cBFrictionHide8.Checked = false;
			cBFrictionHide9.Checked = false;
			cBFrictionHide10.Checked = false;
		}


		// MOTORGESCHWINDIGKEIT Chart Begin
		void InitialiseMotorSpeedChart()
		{
			// reset toolbar
			btnSpeedDelAll.Enabled = false;
			// The delete button and smoothing trackbar start disabled; DrawMotorSpeedChart enables
			// them when a curve arrives.
			tBarSpeed.Enabled = false;
			GraphPane _chart = chartMotorSpeed.GraphPane;
			_chart.Title.Text = Resources.Titel_Drehzahl;

			// Achsen
			_chart.XAxis.Title.Text = Resources.Zeit_s;
			_chart.YAxis.Title.Text = Resources.Motorgeschwindigkeit_rpm;

			_chart.Margin.All = 8;

			// Fontsize halbieren
			_chart.XAxis.Scale.FontSpec.Size *= 0.5f;
			// Font sizes are scaled from their current values rather than set, so a 12-point tick
			// font becomes 6 and a 12-point axis title becomes 9. Calling this again would scale
			// them once more.
			_chart.YAxis.Scale.FontSpec.Size *= 0.5f;
			_chart.XAxis.Title.FontSpec.Size *= 0.75f;
			_chart.YAxis.Title.FontSpec.Size *= 0.75f;

			_chart.XAxis.MajorGrid.IsVisible = true;
			_chart.YAxis.MajorGrid.IsVisible = true;
		}

		/// <summary>
		/// Removes every curve from the speed chart and restarts slot numbering at 0, then disables
		/// and unticks the ten speed boxes and resets smoothing to 0. The old arrays remain in
		/// CurvesSpeedTime and CurvesSpeedSpeed until DrawMotorSpeedChart overwrites each slot.
		/// </summary>
		private void SpeedChartDelAll(object sender, EventArgs e)
		{
			GraphPane _chart = chartMotorSpeed.GraphPane;
			_chart.CurveList.Clear();
			CurvesSpeedCharts = 0; // reset counter
								   // reset hide / show
			cBFrictionSpeedHide1.Enabled = false;
			cBFrictionSpeedHide2.Enabled = false;
			cBFrictionSpeedHide3.Enabled = false;
			cBFrictionSpeedHide4.Enabled = false;
			cBFrictionSpeedHide5.Enabled = false;
			cBFrictionSpeedHide6.Enabled = false;
			cBFrictionSpeedHide7.Enabled = false;
			cBFrictionSpeedHide8.Enabled = false;
			cBFrictionSpeedHide9.Enabled = false;
			cBFrictionSpeedHide10.Enabled = false;
			// The curves are already cleared, so any handler raised by these unticks finds nothing
			// to remove.
			cBFrictionSpeedHide1.Checked = false;
			cBFrictionSpeedHide2.Checked = false;
			cBFrictionSpeedHide3.Checked = false;
			cBFrictionSpeedHide4.Checked = false;
			cBFrictionSpeedHide5.Checked = false;
			cBFrictionSpeedHide6.Checked = false;
			cBFrictionSpeedHide7.Checked = false;
			cBFrictionSpeedHide8.Checked = false;
			cBFrictionSpeedHide9.Checked = false;
			cBFrictionSpeedHide10.Checked = false;

			//reset smoothing
			tBarSpeed.Enabled = false;
			// The level returns to 0, so the trackbar reads unsmoothed when the next curve enables
			// it again.
			tBarSpeed.Value = 0;
			// Toolbar
			btnSpeedDelAll.Enabled = false;

			_chart.AxisChange();
			chartMotorSpeed.Refresh();
		}

		/// <summary>
		/// Enables and ticks the speed box for slot CurvesCounter after DrawMotorSpeedChart has
		/// drawn it. Unlike the friction version, it sets no tooltip and moves no next marker.
		/// Values outside 0 to 9 do nothing.
		/// </summary>
		void MessungAktivierenReibungDrz(int CurvesCounter)
		{
			// Messung 1-10 auf enabled stellen
			switch (CurvesCounter)
			{
				case 0:
					cBFrictionSpeedHide1.Enabled = true;
					cBFrictionSpeedHide1.Checked = true;
					break;
				case 1:
					cBFrictionSpeedHide2.Enabled = true;
					cBFrictionSpeedHide2.Checked = true;
					break;
				case 2:
					cBFrictionSpeedHide3.Enabled = true;
					cBFrictionSpeedHide3.Checked = true;
					break;
				case 3:
					cBFrictionSpeedHide4.Enabled = true;
					cBFrictionSpeedHide4.Checked = true;
					break;
				case 4:
					cBFrictionSpeedHide5.Enabled = true;
					cBFrictionSpeedHide5.Checked = true;
					break;
				case 5:					
					cBFrictionSpeedHide6.Enabled = true;
					cBFrictionSpeedHide6.Checked = true;
					break;
				case 6:
					cBFrictionSpeedHide7.Enabled = true;
					cBFrictionSpeedHide7.Checked = true;
					break;
				case 7:
					cBFrictionSpeedHide8.Enabled = true;
					cBFrictionSpeedHide8.Checked = true;
					break;
				case 8:
					cBFrictionSpeedHide9.Enabled = true;
					cBFrictionSpeedHide9.Checked = true;
					break;
				case 9:
					cBFrictionSpeedHide10.Enabled = true;
					cBFrictionSpeedHide10.Checked = true;
					break;
			}
		}

		/// <summary>
		/// Writes a speed-over-time curve into slot CurvesSpeedCharts and advances that counter,
		/// wrapping from 9 to 0, so the eleventh call overwrites slot 0. There is no all-filled
		/// flag here, unlike DrawFrictionChart; SmoothCurveSpeed scans all ten slots and relies on
		/// the ticked boxes to pick out the used ones.
		/// </summary>
		private void DrawMotorSpeedChart(double[] time, double[] speed)
		{
			// reset toolbar
			btnSpeedDelAll.Enabled = true;
			tBarSpeed.Enabled = true;
			// wenn wir gerade aufzeichnen und jetzt ein Signal kommt, zeichnen wir das als 1-10. Kanal
			var _chart = chartMotorSpeed.GraphPane;

			// position is captured before the counter advances, so the removal, the new curve, the
			// stored arrays and the ticked box all refer to the same slot.
			int position = CurvesSpeedCharts;


			// Kurven-Features entfernen (alle müssen gesetzt sein)
			_chart.CurveList.Remove(CurvesSpeed[position]);

			// Curve kommt immer auf CurvesSpeedCharts+1, egal was vorher war. Curve anhängen
			CurvesSpeed[position] = _chart.AddCurve(Resources.Motordrehzahl + (CurvesSpeedCharts + 1).ToString(), time,
					speed, ChartColours[CurvesSpeedCharts % 10]);
			CurvesSpeed[position].Symbol.Size /= 10; // Data Point Size

			// und dann die Daten für Revert-Funktion merken
			CurvesSpeedTime[position] = time;
			// The slot keeps references to the caller's arrays, not copies. Smoothing always
			// starts from these, so successive levels do not compound.
			CurvesSpeedSpeed[position] = speed;

			// Ticking happens after the curve is in the pane, so the Contains check in
			// cBFrictionSpeedHide prevents a second copy being added.
			MessungAktivierenReibungDrz(CurvesSpeedCharts);
			// Zähler für nächstes mal hochzählen und auf null setzen, wenn größer als 10
			CurvesSpeedCharts++;
			// Example: after the tenth curve the counter goes from 9 to 10 and is reset to 0.
			if (CurvesSpeedCharts > 9)
			{
				CurvesSpeedCharts = 0;
			}

			// positioniert automatisch auf die Nullpunkte
			_chart.AxisChange();
		}

		private void tBarSpeed_Scroll(object sender, EventArgs e)
		{
			SmoothCurveSpeed();
		}

		/// <summary>
		/// Same scheme as SmoothCurveFriction, applied to speed over time; the variable mom holds
		/// speed values here. Each visible slot is rebuilt from its stored arrays at level
		/// tBarSpeed.Value, so a new level never builds on an earlier one.
		/// </summary>
		private void SmoothCurveSpeed()
		{
			var _chart = chartMotorSpeed.GraphPane;
			for (int i = 0; i < 10; i++)
			{
				// Since this loop scans all ten slots, the box state is the only test of which
				// slots take part.
				if (i == 0 && !cBFrictionSpeedHide1.Checked) { continue; }
				if (i == 1 && !cBFrictionSpeedHide2.Checked) { continue; }
				if (i == 2 && !cBFrictionSpeedHide3.Checked) { continue; }
				if (i == 3 && !cBFrictionSpeedHide4.Checked) { continue; }
				if (i == 4 && !cBFrictionSpeedHide5.Checked) { continue; }
				if (i == 5 && !cBFrictionSpeedHide6.Checked) { continue; }
				if (i == 6 && !cBFrictionSpeedHide7.Checked) { continue; }
				if (i == 7 && !cBFrictionSpeedHide8.Checked) { continue; }
				if (i == 8 && !cBFrictionSpeedHide9.Checked) { continue; }
				if (i == 9 && !cBFrictionSpeedHide10.Checked) { continue; }

				var time = CurvesSpeedTime[i];
				var mom = CurvesSpeedSpeed[i];

				// hier die Mittelwert-Berechnung
				mom = SignalTransformation.Smooth(mom, tBarSpeed.Value);
				// hier dann die Graphene neu zeichnen
				_chart.CurveList.Remove(CurvesSpeed[i]);
				// Re-adding moves the curve to the end of CurveList, as in the friction chart.
				CurvesSpeed[i] = _chart.AddCurve(Resources.Motordrehzahl + (i + 1).ToString(), time, mom, ChartColours[i % 10]);
				CurvesSpeed[i].Symbol.Size /= 10;
				_chart.AxisChange();
				chartMotorSpeed.Refresh();
			}
		}
		/// <summary>
		/// Shared body of the ten speed box handlers, working like cBFrictionHide. Ticking resets
		/// tBarSpeed to 0 and re-adds the slot's curve raw, but only if the curve is missing from
		/// the pane and speed data exists. Unticking removes the curve but keeps CurvesSpeed and
		/// the stored arrays.
		/// </summary>
		private void cBFrictionSpeedHide(object sender, EventArgs e, int position, bool check)
		{
			var _chart = chartMotorSpeed.GraphPane;
			if (check)
			{
				if (!_chart.CurveList.Contains(CurvesSpeed[position]))
				{
					// Reset the toolbar torque value
					tBarSpeed.Value = 0;
					// Only draw curves if tick has been set and data exists
					if (CurvesSpeedSpeed[position] != null)
					{
						var time = CurvesSpeedTime[position];
						var mom = CurvesSpeedSpeed[position];
						CurvesSpeed[position] = _chart.AddCurve(Resources.Motordrehzahl + (position + 1).ToString(), time, mom, ChartColours[position % 10]);
						CurvesSpeed[position].Symbol.Size /= 10;

						_chart.AxisChange();
						chartMotorSpeed.Refresh();
					}
				}
			}
			else
			{
				// cleanup
				_chart.CurveList.Remove(CurvesSpeed[position]);
				_chart.AxisChange();
				chartMotorSpeed.Refresh();
			}
		}
		/// <summary>
		/// Box N maps to slot N−1.
		/// </summary>
		private void cBFrictionSpeedHide1_CheckedChanged(object sender, EventArgs e)
		{
			var _check = cBFrictionSpeedHide1.Checked;
			cBFrictionSpeedHide(sender, e, 0, _check);
		}
		private void cBFrictionSpeedHide2_CheckedChanged(object sender, EventArgs e)
		{
			var _check = cBFrictionSpeedHide2.Checked;
			cBFrictionSpeedHide(sender, e, 1, _check);
		}
		private void cBFrictionSpeedHide3_CheckedChanged(object sender, EventArgs e)
		{
			var _check = cBFrictionSpeedHide3.Checked;
			cBFrictionSpeedHide(sender, e, 2, _check);
		}
		private void cBFrictionSpeedHide4_CheckedChanged(object sender, EventArgs e)
		{
			var _check = cBFrictionSpeedHide4.Checked;
			cBFrictionSpeedHide(sender, e, 3, _check);
		}
		private void cBFrictionSpeedHide5_CheckedChanged(object sender, EventArgs e)
		{
			var _check = cBFrictionSpeedHide5.Checked;
			cBFrictionSpeedHide(sender, e, 4, _check);
		}
		private void cBFrictionSpeedHide6_CheckedChanged(object sender, EventArgs e)
		{
			var _check = cBFrictionSpeedHide6.Checked;
			cBFrictionSpeedHide(sender, e, 5, _check);
		}
		private void cBFrictionSpeedHide7_CheckedChanged(object sender, EventArgs e)
		{
			var _check = cBFrictionSpeedHide7.Checked;
			cBFrictionSpeedHide(sender, e, 6, _check);
		}
		private void cBFrictionSpeedHide8_CheckedChanged(object sender, EventArgs e)
		{
			var _check = cBFrictionSpeedHide8.Checked;
			cBFrictionSpeedHide(sender, e, 7, _check);
		}
		private void cBFrictionSpeedHide9_CheckedChanged(object sender, EventArgs e)
		{
			var _check = cBFrictionSpeedHide9.Checked;
			cBFrictionSpeedHide(sender, e, 8, _check);
		}
		private void cBFrictionSpeedHide10_CheckedChanged(object sender, EventArgs e)
		{
			var _check = cBFrictionSpeedHide10.Checked;
			cBFrictionSpeedHide(sender, e, 9, _check);
		}

		/// <summary>
		/// Only unticks the ten speed boxes, which hides their curves through the handlers if they
		/// are attached. Unlike SpeedChartDelAll, it keeps the counter, the stored arrays and the
		/// enabled boxes, so curves can be ticked back.
		/// </summary>
		private void btnSpeedDelAll_Click(object sender, EventArgs e)
		{
			cBFrictionSpeedHide1.Checked = false;
			cBFrictionSpeedHide2.Checked = false;
			cBFrictionSpeedHide3.Checked = false;
			cBFrictionSpeedHide4.Checked = false;
			cBFrictionSpeedHide5.Checked = false;
			cBFrictionSpeedHide6.Checked = false;
			cBFrictionSpeedHide7.Checked = false;
			cBFrictionSpeedHide8.Checked = false;
			cBFrictionSpeedHide9.Checked = false;
			cBFrictionSpeedHide10.Checked = false;
		}
		// MOTORGESCHWINDIGKEIT Chart End

		// MOTORMOMENT Chart Begin
		void InitialiseMotorTorqueChart()
		{
			// reset toolbar
			btnTorqueDelAll.Enabled = false;
			// Same setup as the speed chart; only the title and the Y label, torque in
			// newton-metres, differ.
			tBarTorque.Enabled = false;
			GraphPane _chart = chartMotorTorque.GraphPane;
			_chart.Title.Text = Resources.Ueberschrift_Moment;

			// Achsen
			_chart.XAxis.Title.Text = Resources.Zeit_s;
			_chart.YAxis.Title.Text = Resources.Drehmoment + " [Nm]";

			_chart.Margin.All = 8;

			// Fontsize halbieren
			_chart.XAxis.Scale.FontSpec.Size *= 0.5f;
			// As in the speed chart, sizes are scaled from their current values: tick labels are
			// halved and axis titles drop to three quarters.
			_chart.YAxis.Scale.FontSpec.Size *= 0.5f;
			_chart.XAxis.Title.FontSpec.Size *= 0.75f;
			_chart.YAxis.Title.FontSpec.Size *= 0.75f;

			_chart.XAxis.MajorGrid.IsVisible = true;
			_chart.YAxis.MajorGrid.IsVisible = true;
		}

		/// <summary>
		/// Clears the torque chart the same way SpeedChartDelAll clears the speed chart. All curves
		/// are removed, CurvesTorqueCharts restarts at 0, the ten torque boxes are disabled and
		/// unticked, and smoothing is reset to 0 with its controls disabled.
		/// </summary>
		private void TorqueChartDelAll(object sender, EventArgs e)
		{
			GraphPane _chart = chartMotorTorque.GraphPane;
			_chart.CurveList.Clear();
			CurvesTorqueCharts = 0; // reset counter

			// reset hide / show
			cBFrictionTorqueHide1.Enabled = false;
			cBFrictionTorqueHide2.Enabled = false;
			cBFrictionTorqueHide3.Enabled = false;
			cBFrictionTorqueHide4.Enabled = false;
			cBFrictionTorqueHide5.Enabled = false;
			cBFrictionTorqueHide6.Enabled = false;
			cBFrictionTorqueHide7.Enabled = false;
			cBFrictionTorqueHide8.Enabled = false;
			cBFrictionTorqueHide9.Enabled = false;
			cBFrictionTorqueHide10.Enabled = false;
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

			// reset toolbar
			tBarTorque.Enabled = false;
			// The level returns to 0 while the trackbar is disabled, so it reads unsmoothed when
			// next enabled.
			tBarTorque.Value = 0;
			btnTorqueDelAll.Enabled = false;

			_chart.AxisChange();
			chartMotorTorque.Refresh();
		}
		// MOTORMOMENT Chart End
	}
}
