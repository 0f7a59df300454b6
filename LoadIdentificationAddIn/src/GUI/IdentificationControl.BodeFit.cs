using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using ZedGraph;
using LoadIdentificationAddIn.Tools;
using LoadIdentificationAddIn.ContainerClasses;
using LoadIdentificationAddIn.Manager;
using LoadIdentificationAddIn.GUI;

namespace LoadIdentificationAddIn.GUI
{
    public partial class IdentificationControl : UserControl, IAddInControl
    {
        /// <summary>
        /// Fits the measurement numbered in txtBode with the model of the first checked option, in
        /// the order EMS, STR, ZMS, DMS, and opens a result window. ZMS and DMS also derive notch
        /// settings. With no option checked, nothing happens.
        /// </summary>
        private void btnBodeFit_Click(object sender, EventArgs e)
        {
            // The text box number is one-based and the array is zero-based. Text that is not a
            // valid Int16 counts as 0, which the check below turns away. ofs is the chart slot for
            // the fitted curve.
            short nummer;
            int cnt1 = (short.TryParse(txtBode.Text, out nummer) ? nummer : 0) - 1, ofs = 10;
            AnalysisResultPrbs[] resultOfOnePRBS = CurvesPrbsData;
            FittingResult erg;
            MasterPane myMP = chartBode.MasterPane;
            double xWert, iStr, pStr, s, alpha1, F1, F2l, F3l, F1z, F2z, F3z, alphaPT2, FPT2l, FPT2z,
                koeffi, alpha, omega, zaehler, nenner,
                Amax, Amin, fmax, fmin, A_Aussen;
            double[] xList, yList1, yList2;
            string bezeichner;
            Bitmap pic;
            Constants.Uebertragungsfunktion ubergb;
            FormelForm neuesForm;
            int n;
            Bitmap pic2;
            Constants.Uebertragungsfunktion ubergb2;
            FormelForm neuesForm2;

            double Tl, Tm, Th, Tc, D;

            int auswahl;

            // The limit of the filled slots applies only while not all curve slots are filled.
            if (cnt1 < 0 || cnt1 > 9 || (cnt1 >= CurvesBodeCounter && !CurvesBodeAlleGefuellt))
            {
                MessageBox.Show(LoadIdentificationAddIn.Properties.Resources.MessplatzWarnung, "Warning");
            }
            else
            {
                // All three arrays take the selected measurement's length, so x and y pair up in
                // AddCurve.
                xList = new double[resultOfOnePRBS[cnt1].Frequency.Length];
                yList1 = new double[resultOfOnePRBS[cnt1].Frequency.Length];
                yList2 = new double[resultOfOnePRBS[cnt1].Frequency.Length];

                //Filter auswählen    

                if (fitChooseEMS.Checked == true)
                {
                    erg = Fitting.fitEMS1(resultOfOnePRBS[cnt1].Frequency, resultOfOnePRBS[cnt1].Amplitude, resultOfOnePRBS[cnt1].Phase);

                    if (erg.Tsi != 0)
                    {
                        ubergb = Constants.Uebertragungsfunktion.EMS_und_PT2_mTz;
                        pic = LoadIdentificationAddIn.Properties.Resources.Formel_EMS_mTz;
                    }
                    else
                    {
                        ubergb = Constants.Uebertragungsfunktion.EMS_und_PT2;
                        pic = LoadIdentificationAddIn.Properties.Resources.Formel_EMS;
                    }

                    if (erg.converged == true)
                    {
                        for (n = 0; n < resultOfOnePRBS[cnt1].Frequency.Length; n++)
                        {
                            xList[n] = resultOfOnePRBS[cnt1].Frequency[n];
                            xWert = 2.0 * Math.PI * xList[n];

                            // Evaluates e^(−jω·Tsi) / (jω·Th·(1 + jω·T1 − ω²·T2²)), with iStr and
                            // pStr as its real and imaginary parts. Every frequency must be
                            // nonzero, because at 0 Hz nenner is zero.
                            omega = erg.T1 * xWert;
                            koeffi = 1.0 - xWert * xWert * erg.T2 * erg.T2;
                            nenner = (omega * omega + koeffi * koeffi) * xWert * erg.Th;

                            alpha1 = xWert * erg.Tsi;

                            zaehler = omega * Math.Cos(alpha1) + koeffi * Math.Sin(alpha1);
                            iStr = -(zaehler) / nenner;

                            zaehler = koeffi * Math.Cos(alpha1) - omega * Math.Sin(alpha1);
                            pStr = -(zaehler) / nenner;

                            s = Math.Sqrt(iStr * iStr + pStr * pStr);

                            yList1[n] = 20.0 * Math.Log10(s);
                            yList2[n] = Math.Atan2(pStr, iStr) * 180.0 / Math.PI;
                        }

                        // CurveList.Remove returns false for a curve not in the list, so this also
                        // works on the first fit. It clears any resonance markers a DMS fit left
                        // behind.
                        myMP[0].CurveList.Remove(CurvesBodeAmpMax[0]);
                        myMP[0].CurveList.Remove(CurvesBodeAmp[ofs]);
                        myMP[1].CurveList.Remove(CurvesBodePha[ofs]);

                        // The fit always replaces slot ofs (10), labelled 11 and tied to
                        // cBBodeHide11.
                        CurvesBodeAmp[ofs] = myMP[0].AddCurve("Amplitude " + (ofs + 1).ToString(), xList, yList1, Color.Black);
                        // Size is divided on a freshly created curve, so repeated fits do not keep
                        // shrinking it.
                        CurvesBodeAmp[ofs].Symbol.Size = CurvesBodeAmp[ofs].Symbol.Size / 3;
                        CurvesBodePha[ofs] = myMP[1].AddCurve("Phase " + (ofs + 1).ToString(), xList, yList2, Color.Black);
                        CurvesBodePha[ofs].Symbol.Size = CurvesBodePha[ofs].Symbol.Size / 3;

                        // Rescales both panes to the new data before Refresh redraws them.
                        myMP[0].AxisChange();
                        myMP[1].AxisChange();

                        chartBode.Refresh();

                        cBBodeHide11.Checked = true;
                        cBBodeHide11.Enabled = true;
                        BodePlot_toolTip11.SetToolTip(cBBodeHide11, LoadIdentificationAddIn.Properties.Resources.FitErgebnis);
                    }
                    else
                    {
                        // Without convergence no fit curve remains, so the hide box is unchecked
                        // and disabled. The result window still opens, showing converged as false.
                        myMP[0].CurveList.Remove(CurvesBodeAmpMax[0]);
                        myMP[0].CurveList.Remove(CurvesBodeAmp[ofs]);
                        myMP[1].CurveList.Remove(CurvesBodePha[ofs]);
                        cBBodeHide11.Checked = false;
                        cBBodeHide11.Enabled = false;
                    }
                    // Back to the one-based number for the window title.
                    cnt1++;
                    bezeichner = LoadIdentificationAddIn.Properties.Resources.Titel_FIT_Ergebnis_EMS + " " + cnt1.ToString();
                    neuesForm = new FormelForm(pic, bezeichner, erg.converged, ubergb, erg.T1, erg.T2, erg.Th, 0, 0, 0, 0, erg.Tsi);
                    neuesForm.Show();
                }
                else if (fitChooseSTR.Checked == true)
                {
                    pic = LoadIdentificationAddIn.Properties.Resources.Formel_PT2;
                    // ubergb stays PT2_mTz whether or not Tsi is zero; only the formula image
                    // changes.
                    ubergb = Constants.Uebertragungsfunktion.PT2_mTz;

                    erg = Fitting.fitCTRL_PT2_mTz(resultOfOnePRBS[cnt1].Frequency, resultOfOnePRBS[cnt1].Amplitude, resultOfOnePRBS[cnt1].Phase);
                    if (erg.Tsi != 0)
                    {
                        pic = LoadIdentificationAddIn.Properties.Resources.Formel_PT2_mTz;
                    }

                    if (erg.converged == true)
                    {
                        for (n = 0; n < resultOfOnePRBS[cnt1].Frequency.Length; n++)
                        {
                            xList[n] = resultOfOnePRBS[cnt1].Frequency[n];
                            xWert = 2.0 * Math.PI * xList[n];

                            // Same second-order term with dead time as the EMS fit, without the
                            // integrator, so 0 Hz gives nenner 1.
                            koeffi = 1.0 - xWert * xWert * erg.T2 * erg.T2;
                            omega = xWert * erg.T1;
                            nenner = koeffi * koeffi + omega * omega;

                            alpha1 = xWert * erg.Tsi;

                            zaehler = koeffi * Math.Cos(alpha1) - omega * Math.Sin(alpha1);
                            iStr = zaehler / nenner;

                            zaehler = -(omega * Math.Cos(alpha1) + koeffi * Math.Sin(alpha1));
                            pStr = zaehler / nenner;

                            s = Math.Sqrt(iStr * iStr + pStr * pStr);

                            yList1[n] = 20.0 * Math.Log10(s);
                            yList2[n] = Math.Atan2(pStr, iStr) * 180.0 / Math.PI;
                        }

                        myMP[0].CurveList.Remove(CurvesBodeAmpMax[0]);
                        myMP[0].CurveList.Remove(CurvesBodeAmp[ofs]);
                        myMP[1].CurveList.Remove(CurvesBodePha[ofs]);

                        CurvesBodeAmp[ofs] = myMP[0].AddCurve("Amplitude " + (ofs + 1).ToString(), xList, yList1, Color.Black);
                        CurvesBodeAmp[ofs].Symbol.Size = CurvesBodeAmp[ofs].Symbol.Size / 3;
                        CurvesBodePha[ofs] = myMP[1].AddCurve("Phase " + (ofs + 1).ToString(), xList, yList2, Color.Black);
                        CurvesBodePha[ofs].Symbol.Size = CurvesBodePha[ofs].Symbol.Size / 3;

                        myMP[0].AxisChange();
                        myMP[1].AxisChange();

                        chartBode.Refresh();

                        cBBodeHide11.Checked = true;
                        cBBodeHide11.Enabled = true;
                        BodePlot_toolTip11.SetToolTip(cBBodeHide11, LoadIdentificationAddIn.Properties.Resources.FitErgebnis);
                    }
                    else
                    {
                        myMP[0].CurveList.Remove(CurvesBodeAmpMax[0]);
                        myMP[0].CurveList.Remove(CurvesBodeAmp[ofs]);
                        myMP[1].CurveList.Remove(CurvesBodePha[ofs]);
                        cBBodeHide11.Checked = false;
                        cBBodeHide11.Enabled = false;
                    }
                    cnt1++;
                    bezeichner = LoadIdentificationAddIn.Properties.Resources.Titel_FIT_Ergebnis_Strom + " " + cnt1.ToString();
                    neuesForm2 = new FormelForm(pic, bezeichner, erg.converged, ubergb, erg.T1, erg.T2, 0, 0, 0, 0, 0, erg.Tsi);
                    neuesForm2.Show();
                }
                else if (fitChooseZMS.Checked == true)
                {
                    Dialog_Stromreglermessung ctrlidentwahl = new Dialog_Stromreglermessung();
                    ctrlidentwahl.rueck = new Dialog_Stromreglermessung.rueckgabewert();
                    DialogResult result = ctrlidentwahl.ShowDialog();
                    auswahl = ctrlidentwahl.rueck.auswahl;
                    ubergb2 = Constants.Uebertragungsfunktion.ZMS_und_PT2_mTz;
                    // & binds tighter than |, so this reads: cancelled, or index past the recorded
                    // curves while not all are filled, or -1. In these cases zeros are passed on
                    // as controller parameters.
                    if (result == DialogResult.Cancel | auswahl >= (int)CurvesBodeCounter & CurvesBodeAlleGefuellt == false | auswahl == -1)
                    {

                        F1 = 0; F2l = 0; F3l = 0;

                    }
                    else
                    {
                        // The controller fit runs on the measurement picked in the dialog, not on
                        // cnt1. Only its T1, T2 and Tsi are kept, since erg is then overwritten by
                        // the ZMS fit.
                        erg = Fitting.fitCTRL_PT2_mTz(resultOfOnePRBS[auswahl].Frequency,
                            resultOfOnePRBS[auswahl].Amplitude, resultOfOnePRBS[auswahl].Phase);
                        F1 = erg.T1; F2l = erg.T2; F3l = erg.Tsi;
                    }
                    erg = Fitting.fitZMS1(resultOfOnePRBS[cnt1].Frequency,
                        resultOfOnePRBS[cnt1].Amplitude, resultOfOnePRBS[cnt1].Phase,
                        F1, F2l, F3l);
                    if (erg.converged == true)
                    {
                        for (n = 0; n < resultOfOnePRBS[cnt1].Frequency.Length; n++)
                        {
                            xList[n] = resultOfOnePRBS[cnt1].Frequency[n];
                            xWert = 2.0 * Math.PI * xList[n];

                            koeffi = 1.0 - xWert * xWert * erg.T2 * erg.T2;
                            omega = xWert * erg.T1;
                            nenner = koeffi * koeffi + omega * omega;

                            alpha1 = xWert * erg.Tsi;

                            zaehler = koeffi * Math.Cos(alpha1) - omega * Math.Sin(alpha1);
                            iStr = zaehler / nenner;

                            zaehler = -(omega * Math.Cos(alpha1) + koeffi * Math.Sin(alpha1));
                            pStr = zaehler / nenner;

                            s = Math.Sqrt(iStr * iStr + pStr * pStr);
                            alpha1 = Math.Atan2(pStr, iStr);

                            // Integrator 1/(jω·Th) with zero real part. For positive ω and Th,
                            // Atan2 gives −90°.
                            koeffi = 0.0;
                            omega = -1.0 / (xWert * erg.Th);

                            FPT2l = Math.Sqrt(koeffi * koeffi + omega * omega);
                            alpha = Math.Atan2(omega, koeffi);

                            // Two-mass term (1 − ω²·TL·TC + jω·D·TC) / (1 − ω²·TL·TC·TM/Th +
                            // jω·D·TC). Numerator and denominator share the imaginary part F2z, so
                            // the quotient uses F2z twice.
                            koeffi = 1.0 - xWert * xWert * erg.TL * erg.TC;
                            F1z = 1.0 - (xWert * xWert * erg.TL * erg.TC * erg.TM) / erg.Th;
                            F2z = xWert * erg.D * erg.TC;
                            nenner = F1z * F1z + F2z * F2z;

                            zaehler = 0.0;
                            zaehler = (koeffi * F1z + F2z * F2z);
                            iStr = zaehler / nenner;

                            zaehler = 0.0;
                            zaehler = F2z * (F1z - koeffi);
                            pStr = zaehler / nenner;

                            zaehler = 0.0;

                            zaehler = Math.Sqrt(iStr * iStr + pStr * pStr);
                            alphaPT2 = Math.Atan2(pStr, iStr);

                            // The three factors' magnitudes multiply and their phases add.
                            s = s * FPT2l * zaehler;
                            alpha = alpha1 + alpha + alphaPT2;

                            alpha = alpha * 180.0 / Math.PI;

                            // One ±360° shift is applied, since the sum of three Atan2 angles can
                            // leave the (−180°, 180°] range a single Atan2 returns.
                            if (alpha >= 180.0) alpha = (alpha - 360.0);
                            else if (alpha <= -180.0) alpha = (alpha + 360.0);

                            yList1[n] = 20.0 * Math.Log10(s);
                            yList2[n] = alpha;
                        }

                        myMP[0].CurveList.Remove(CurvesBodeAmpMax[0]);
                        myMP[0].CurveList.Remove(CurvesBodeAmp[ofs]);
                        myMP[1].CurveList.Remove(CurvesBodePha[ofs]);

                        CurvesBodeAmp[ofs] = myMP[0].AddCurve("Amplitude " + (ofs + 1).ToString(), xList, yList1, Color.Black);
                        CurvesBodeAmp[ofs].Symbol.Size = CurvesBodeAmp[ofs].Symbol.Size / 3;
                        CurvesBodePha[ofs] = myMP[1].AddCurve("Phase " + (ofs + 1).ToString(), xList, yList2, Color.Black);
                        CurvesBodePha[ofs].Symbol.Size = CurvesBodePha[ofs].Symbol.Size / 3;

                        myMP[0].AxisChange();
                        myMP[1].AxisChange();

                        chartBode.Refresh();

                        cBBodeHide11.Checked = true;
                        cBBodeHide11.Enabled = true;
                        BodePlot_toolTip11.SetToolTip(cBBodeHide11, LoadIdentificationAddIn.Properties.Resources.FitErgebnis);
                    }
                    else
                    {
                        myMP[0].CurveList.Remove(CurvesBodeAmpMax[0]);
                        myMP[0].CurveList.Remove(CurvesBodeAmp[ofs]);
                        myMP[1].CurveList.Remove(CurvesBodePha[ofs]);
                        cBBodeHide11.Checked = false;
                        cBBodeHide11.Enabled = false;
                    }
                    fmax = 0.0; fmin = 0.0; Amax = 1.0; A_Aussen = 1.0;
                    // Berechnung der Kerbparameter fuer korrigierte Uebertragungsfunktion
                    Tl = erg.TL; Tm = erg.TM; Th = erg.Th; Tc = erg.TC; D = erg.D;
                    // Notch frequency in Hz where the real part F1z of the two-mass denominator
                    // vanishes, ω² = Th/(Tl·Tm·Tc). Each of the two fits sets its own notch
                    // frequency: this one from TL, TM, TC and Th, the DMS one from the resonance
                    // data.
                    fmax = 1.0 / (2 * Math.PI * Math.Sqrt(Tl * Tm * Tc / Th));
                    // Not a frequency. This holds the dimensionless magnitude threshold 1 + Tl/Tm
                    // for the search below, and is overwritten with the notch width once the
                    // search ends.
                    fmin = 1.0 + Tl / Tm;
                    zaehler = Tc * D * D;
                    // Magnitude of the two-mass term at the notch frequency. With F1z = 0 it
                    // equals sqrt(1 + a²/b²), where a = 1 − Th/Tm and b = ω·D·Tc, expanded here
                    // with zaehler = Tc·D².
                    A_Aussen = Math.Sqrt(1.0 + Tm * Tl / (Th * zaehler) - 2.0 * Tl / zaehler + Th * Tl / (Tm * zaehler));
                    // Depth is the peak over the threshold, in dB. For example, a peak of 10 and a
                    // threshold of 1.25 give 20·log10(8) ≈ 18.1 dB.
                    Amax = A_Aussen / fmin;
                    Amax = 20.0 * Math.Log10(Amax);

                    // Walks down from the resonance in steps of ω/1000, so the 1000-step cap ends
                    // near 0 rad/s. The cap also ends the loop when the magnitude is NaN and no
                    // comparison holds.
                    xWert = 1.0 / Math.Sqrt(Tl * Tm * Tc / Th);
                    s = xWert / 1000.0; int n2 = 0;
                    bool abbruch = false;
                    while (abbruch != true)
                    {
                        koeffi = 1.0 - xWert * xWert * Tl * Tc;
                        omega = xWert * D * Tc;
                        F1z = 1.0 - (xWert * xWert * Tl * Tc * Tm) / Th;
                        F2z = xWert * D * Tc;
                        nenner = F1z * F1z + F2z * F2z;

                        zaehler = 0.0;
                        zaehler = (koeffi * F1z + F2z * F2z);
                        iStr = zaehler / nenner;

                        zaehler = 0.0;
                        zaehler = F2z * (F1z - koeffi);
                        pStr = zaehler / nenner;

                        zaehler = 0.0;

                        zaehler = Math.Sqrt(iStr * iStr + pStr * pStr);

                        // xWert is lowered after the magnitude is evaluated, so on exit it sits
                        // one step below the last evaluated point.
                        xWert = xWert - s;
                        n2++;
                        if (zaehler < fmin | n2 >= 1000)
                        {
                            abbruch = true;
                        }
                    }

                    // Width is twice the distance from the peak down to the lower crossing. For
                    // example, fmax 100 Hz with xWert ending at 89.9 Hz gives 20.2 Hz.
                    fmin = 2.0 * (fmax - xWert / (2.0 * Math.PI));
                    LoadIdentificationAddIn.Tools.Kerbfilter myKerbe = new LoadIdentificationAddIn.Tools.Kerbfilter();
                    myKerbe.Kerbbreite = fmin;
                    myKerbe.Kerbfrequenz = fmax;
                    myKerbe.Kerbtiefe = Amax;

                    // Both indices become one-based for the title, so a selection of -1 shows as
                    // 0.
                    cnt1++;
                    auswahl++;
                    bezeichner = LoadIdentificationAddIn.Properties.Resources.Titel_FIT_Ergebnis_ZMS + " " + auswahl.ToString() + " + " + cnt1.ToString();
                    if (erg.Tsi != 0)
                    {
#if MISSING_DIALOGS
                        FormelFormZMS neuesForm3 = new FormelFormZMS(LoadIdentificationAddIn.Properties.Resources.Formel_ZMS_mTz, bezeichner, erg.converged, ubergb2, erg.T1, erg.T2, erg.Th, erg.TM, erg.TL, erg.TC, erg.D, erg.Tsi, 
                            myKerbe);
                        neuesForm3.DeviceDescription = DeviceDescription;
                        neuesForm3.IdentManager = IdentManager;
                        neuesForm3.Show();
                        neuesForm3.AchsenAuswahl();
#endif
                    }
                    else
                    {
#if MISSING_DIALOGS
                        FormelFormZMS neuesForm3 = new FormelFormZMS(LoadIdentificationAddIn.Properties.Resources.Formel_ZMS, bezeichner, erg.converged, ubergb2, erg.T1, erg.T2, erg.Th, erg.TM, erg.TL, erg.TC, erg.D, erg.Tsi, myKerbe);
                        neuesForm3.DeviceDescription = DeviceDescription;
                        neuesForm3.IdentManager = IdentManager;
                        neuesForm3.Show();
                        neuesForm3.AchsenAuswahl();
#endif
                    }
                }
                else if (fitChooseDMS.Checked == true)
                {
                    Dialog_Stromreglermessung ctrlidentwahl = new Dialog_Stromreglermessung();
                    ctrlidentwahl.rueck = new Dialog_Stromreglermessung.rueckgabewert();
                    DialogResult result = ctrlidentwahl.ShowDialog();
                    auswahl = ctrlidentwahl.rueck.auswahl;
                    ubergb2 = Constants.Uebertragungsfunktion.DMS_und_PT2_mTz;

                    if (result == DialogResult.Cancel | auswahl >= (int)CurvesBodeCounter & CurvesBodeAlleGefuellt == false | auswahl == -1)
                    {
                        F1 = 0; F2l = 0; F3l = 0;
                    }
                    else
                    {
                        erg = Fitting.fitCTRL_PT2_mTz(resultOfOnePRBS[auswahl].Frequency,
                            resultOfOnePRBS[auswahl].Amplitude, resultOfOnePRBS[auswahl].Phase);
                        F1 = erg.T1; F2l = erg.T2; F3l = erg.Tsi;
                    }
                    erg = Fitting.fitDMS2(resultOfOnePRBS[cnt1].Frequency,
                            resultOfOnePRBS[cnt1].Amplitude, resultOfOnePRBS[cnt1].Phase,
                            F1, F2l, F3l);

                    if (erg.converged == true)
                    {
                        for (n = 0; n < resultOfOnePRBS[cnt1].Frequency.Length; n++)
                        {
                            xList[n] = resultOfOnePRBS[cnt1].Frequency[n];
                            xWert = 2.0 * Math.PI * xList[n];

                            koeffi = 1.0 - xWert * xWert * erg.T2 * erg.T2;
                            omega = xWert * erg.T1;
                            nenner = koeffi * koeffi + omega * omega;

                            alpha1 = xWert * erg.Tsi;

                            zaehler = koeffi * Math.Cos(alpha1) - omega * Math.Sin(alpha1);
                            iStr = zaehler / nenner;

                            zaehler = -(omega * Math.Cos(alpha1) + koeffi * Math.Sin(alpha1));
                            pStr = zaehler / nenner;

                            s = Math.Sqrt(iStr * iStr + pStr * pStr);
                            alpha1 = Math.Atan2(pStr, iStr);

                            koeffi = 0.0;
                            omega = -1.0 / (xWert * erg.Th);

                            FPT2l = Math.Sqrt(koeffi * koeffi + omega * omega);
                            alpha = Math.Atan2(omega, koeffi);

                            // Two-mass term as B(jω)/A(jω), with B(s) = 1 + B1·s + B2·s² + B3·s³ +
                            // B4·s⁴ and A likewise. koeffi and F2z are the real and imaginary
                            // parts of B; F1z and F3z are those of A.
                            koeffi = 1.0 - xWert * xWert * erg.koeffizient.B2 + xWert * xWert *
                                xWert * xWert * erg.koeffizient.B4;
                            F1z = 1.0 - xWert * xWert * erg.koeffizient.A2 + xWert * xWert *
                                xWert * xWert * erg.koeffizient.A4;
                            F2z = xWert * erg.koeffizient.B1 - xWert * xWert * xWert * erg.koeffizient.B3;
                            F3z = xWert * erg.koeffizient.A1 - xWert * xWert * xWert * erg.koeffizient.A3;

                            nenner = F1z * F1z + F3z * F3z;
                            zaehler = (koeffi * F1z + F2z * F3z) / nenner;
                            iStr = zaehler;

                            zaehler = (F2z * F1z - koeffi * F3z) / nenner;
                            pStr = zaehler;

                            zaehler = Math.Sqrt(iStr * iStr + pStr * pStr);
                            alphaPT2 = Math.Atan2(pStr, iStr);

                            s = s * FPT2l * zaehler;
                            alpha = alpha1 + alpha + alphaPT2;

                            alpha = alpha * 180.0 / Math.PI;

                            if (alpha >= 180.0) alpha = (alpha - 360.0);
                            else if (alpha <= -180.0) alpha = (alpha + 360.0);

                            yList1[n] = 20.0 * Math.Log10(s);
                            yList2[n] = alpha;
                        }

                        myMP[0].CurveList.Remove(CurvesBodeAmpMax[0]);
                        myMP[0].CurveList.Remove(CurvesBodeAmp[ofs]);
                        myMP[1].CurveList.Remove(CurvesBodePha[ofs]);

                        PointPairList myPPL = new PointPairList();
                        // Red circles at the measured, not fitted, amplitudes of the two dips and
                        // two peaks. The resonance indices must lie within this measurement's
                        // arrays. The transparent line leaves only the symbols visible.
                        myPPL.Add(resultOfOnePRBS[cnt1].Frequency[erg.resonanz.cnt_min1], resultOfOnePRBS[cnt1].Amplitude[erg.resonanz.cnt_min1]);
                        myPPL.Add(resultOfOnePRBS[cnt1].Frequency[erg.resonanz.cnt_max1], resultOfOnePRBS[cnt1].Amplitude[erg.resonanz.cnt_max1]);
                        myPPL.Add(resultOfOnePRBS[cnt1].Frequency[erg.resonanz.cnt_min2], resultOfOnePRBS[cnt1].Amplitude[erg.resonanz.cnt_min2]);
                        myPPL.Add(resultOfOnePRBS[cnt1].Frequency[erg.resonanz.cnt_max2], resultOfOnePRBS[cnt1].Amplitude[erg.resonanz.cnt_max2]);
                        CurvesBodeAmpMax[0] = myMP[0].AddCurve("", myPPL, Color.Transparent, SymbolType.Circle);
                        CurvesBodeAmpMax[0].Symbol.Size = 10;
                        CurvesBodeAmpMax[0].Symbol.Fill = new ZedGraph.Fill(Color.Red);

                        CurvesBodeAmp[ofs] = myMP[0].AddCurve("Amplitude " + (ofs + 1).ToString(), xList, yList1, Color.Black);
                        CurvesBodeAmp[ofs].Symbol.Size = CurvesBodeAmp[ofs].Symbol.Size / 3;
                        CurvesBodePha[ofs] = myMP[1].AddCurve("Phase " + (ofs + 1).ToString(), xList, yList2, Color.Black);
                        CurvesBodePha[ofs].Symbol.Size = CurvesBodePha[ofs].Symbol.Size / 3;

                        myMP[0].AxisChange();
                        myMP[1].AxisChange();

                        chartBode.Refresh();

                        cBBodeHide11.Checked = true;
                        cBBodeHide11.Enabled = true;
                        BodePlot_toolTip11.SetToolTip(cBBodeHide11, LoadIdentificationAddIn.Properties.Resources.FitErgebnis);
                    }
                    else
                    {
                        myMP[0].CurveList.Remove(CurvesBodeAmpMax[0]);
                        myMP[0].CurveList.Remove(CurvesBodeAmp[ofs]);
                        myMP[1].CurveList.Remove(CurvesBodePha[ofs]);
                        cBBodeHide11.Checked = false;
                        cBBodeHide11.Enabled = false;
                    }

                    // From here Tl, Tm, Th, Tc, D and fmin hold notch quantities, not fit
                    // parameters. fmin is the second notch frequency, Tc and D are the two depths
                    // in dB, Tl is the search step, and Tm and Th are crossing frequencies in
                    // rad/s.
                    fmax = erg.resonanz.Freq_max1; fmin = erg.resonanz.Freq_max2;

                    // Linear magnitude threshold: the product of the squared peak frequencies over
                    // the product of the squared dip frequencies. For example, peaks at 100 and
                    // 300 Hz with dips at 80 and 250 Hz give (30000/20000)² = 2.25.
                    Amax = erg.resonanz.Freq_max1 * erg.resonanz.Freq_max1 * erg.resonanz.Freq_max2 * erg.resonanz.Freq_max2 /
                        (erg.resonanz.Freq_min1 * erg.resonanz.Freq_min1 * erg.resonanz.Freq_min2 * erg.resonanz.Freq_min2);
                    A_Aussen = erg.resonanz.Ampl_max1;
                    Amin = A_Aussen / Amax;
                    Tc = 20.0 * Math.Log10(Amin);

                    A_Aussen = erg.resonanz.Ampl_max2;
                    Amin = A_Aussen / Amax;
                    D = 20.0 * Math.Log10(Amin);

                    xWert = 2.0 * Math.PI * erg.resonanz.Freq_min1;

                    // Step is one thousandth of the dip-to-peak distance in rad/s, so the
                    // 1000-step cap covers Freq_min1 up to Freq_max1. If both are equal, the step
                    // is zero and only the cap ends the loop.
                    Tl = 2.0 * Math.PI * (erg.resonanz.Freq_max1 - erg.resonanz.Freq_min1) / 1000.0; int n2 = 0;
                    bool abbruch = false;
                    while (abbruch != true)
                    {
                        koeffi = 1.0 - xWert * xWert * erg.koeffizient.B2 + xWert * xWert *
                        xWert * xWert * erg.koeffizient.B4;
                        F1z = 1.0 - xWert * xWert * erg.koeffizient.A2 + xWert * xWert *
                            xWert * xWert * erg.koeffizient.A4;
                        F2z = xWert * erg.koeffizient.B1 - xWert * xWert * xWert * erg.koeffizient.B3;
                        F3z = xWert * erg.koeffizient.A1 - xWert * xWert * xWert * erg.koeffizient.A3;

                        nenner = F1z * F1z + F3z * F3z;
                        zaehler = (koeffi * F1z + F2z * F3z) / nenner;
                        iStr = zaehler;

                        zaehler = (F2z * F1z - koeffi * F3z) / nenner;
                        pStr = zaehler;

                        zaehler = Math.Sqrt(iStr * iStr + pStr * pStr);

                        xWert = xWert + Tl;
                        n2++;
                        // Stops at the first point where |B/A| rises above the threshold. Tm then
                        // holds ω one step past that point.
                        if (zaehler > Amax | n2 >= 1000)
                        {
                            abbruch = true;
                        }
                    }

                    Tm = xWert;

                    // Second search starts at the first peak and climbs with the same step until
                    // |B/A| falls back under the threshold, giving the upper crossing.
                    xWert = 2.0 * Math.PI * erg.resonanz.Freq_max1; n2 = 0; abbruch = false;
                    while (abbruch != true)
                    {
                        koeffi = 1.0 - xWert * xWert * erg.koeffizient.B2 + xWert * xWert *
                        xWert * xWert * erg.koeffizient.B4;
                        F1z = 1.0 - xWert * xWert * erg.koeffizient.A2 + xWert * xWert *
                            xWert * xWert * erg.koeffizient.A4;
                        F2z = xWert * erg.koeffizient.B1 - xWert * xWert * xWert * erg.koeffizient.B3;
                        F3z = xWert * erg.koeffizient.A1 - xWert * xWert * xWert * erg.koeffizient.A3;

                        nenner = F1z * F1z + F3z * F3z;
                        zaehler = (koeffi * F1z + F2z * F3z) / nenner;
                        iStr = zaehler;

                        zaehler = (F2z * F1z - koeffi * F3z) / nenner;
                        pStr = zaehler;

                        zaehler = Math.Sqrt(iStr * iStr + pStr * pStr);

                        xWert = xWert + Tl;
                        n2++;
                        if (zaehler < Amax | n2 >= 1000)
                        {
                            abbruch = true;
                        }
                    }
                    Th = xWert;
                    // Width of the first notch is twice the span between the two crossings, in Hz.
                    // For example, crossings at 95 and 105 Hz give 20 Hz.
                    double kerbbreite1 = 2.0 * ((Th - Tm) / (2.0 * Math.PI));

                    LoadIdentificationAddIn.Tools.Kerbfilter myKerbe = new LoadIdentificationAddIn.Tools.Kerbfilter();
                    myKerbe.Kerbfrequenz = fmax;
                    myKerbe.Kerbbreite = kerbbreite1;
                    myKerbe.Kerbtiefe = Tc;

                    xWert = 2.0 * Math.PI * erg.resonanz.Freq_min2;
                    Tl = 2.0 * Math.PI * (erg.resonanz.Freq_max2 - erg.resonanz.Freq_min2) / 1000.0; n2 = 0; abbruch = false;
                    while (abbruch != true)
                    {
                        koeffi = 1.0 - xWert * xWert * erg.koeffizient.B2 + xWert * xWert *
                        xWert * xWert * erg.koeffizient.B4;
                        F1z = 1.0 - xWert * xWert * erg.koeffizient.A2 + xWert * xWert *
                            xWert * xWert * erg.koeffizient.A4;
                        F2z = xWert * erg.koeffizient.B1 - xWert * xWert * xWert * erg.koeffizient.B3;
                        F3z = xWert * erg.koeffizient.A1 - xWert * xWert * xWert * erg.koeffizient.A3;

                        nenner = F1z * F1z + F3z * F3z;
                        zaehler = (koeffi * F1z + F2z * F3z) / nenner;
                        iStr = zaehler;

                        zaehler = (F2z * F1z - koeffi * F3z) / nenner;
                        pStr = zaehler;

                        zaehler = Math.Sqrt(iStr * iStr + pStr * pStr);

                        xWert = xWert + Tl;
                        n2++;
                        if (zaehler > Amax | n2 >= 1000)
                        {
                            abbruch = true;
                        }
                    }
                    // The second notch searches only the rising side, so its width is twice the
                    // distance from the last search point up to Freq_max2. For example, 300 Hz and
                    // 290 Hz give 20 Hz.
                    double kerbbreite2 = 2.0 * (erg.resonanz.Freq_max2 - xWert / (2.0 * Math.PI));

                    LoadIdentificationAddIn.Tools.Kerbfilter myKerbe2 = new LoadIdentificationAddIn.Tools.Kerbfilter();
                    myKerbe2.Kerbfrequenz = fmin;
                    myKerbe2.Kerbbreite = kerbbreite2;
                    myKerbe2.Kerbtiefe = D;

                    cnt1++;
                    auswahl++;
                    bezeichner = LoadIdentificationAddIn.Properties.Resources.Titel_FIT_Ergebnis_DMS + " " + auswahl.ToString() + " + " + cnt1.ToString();
                    FormelFormDMS neuesFormDMS;
                    // Only a positive Tsi selects the dead-time formula here, while the ZMS branch
                    // tests Tsi != 0.
                    if (erg.Tsi > 0)
                    {
                        neuesFormDMS = new FormelFormDMS(LoadIdentificationAddIn.Properties.Resources.Formel_DMS_mTz, bezeichner, erg.converged, ubergb2, erg.T1, erg.T2, erg.Th, erg.Tsi, erg.resonanz, erg.koeffizient, myKerbe, myKerbe2);
                    }
                    else
                    {
                        neuesFormDMS = new FormelFormDMS(LoadIdentificationAddIn.Properties.Resources.Formel_DMS_oTz, bezeichner, erg.converged, ubergb2, erg.T1, erg.T2, erg.Th, erg.Tsi, erg.resonanz, erg.koeffizient, myKerbe, myKerbe2);
                    }
                    neuesFormDMS.DeviceDescription = DeviceDescription;
                    neuesFormDMS.IdentManager = IdentManager;

                    neuesFormDMS.Show();
                    neuesFormDMS.AchsenAuswahl();
                }
                else
                {
                }

            }



        }

        /// <summary>
        /// Resets all nine step indicators to LightCoral.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            pbDoneCurrentController.BackColor = Color.LightCoral;
            pbDonePrbs.BackColor = Color.LightCoral;
            pbDoneInertia.BackColor = Color.LightCoral;
            pbDoneStepOld.BackColor = Color.LightCoral;
            pbDoneStepNew.BackColor = Color.LightCoral;
            pbDoneCurrent.BackColor = Color.LightCoral;
            pbDonePrbs_Current.BackColor = Color.LightCoral;
            pbDonePrbs_Speed.BackColor = Color.LightCoral;
            pbDonePrbs_Position.BackColor = Color.LightCoral;
        }

        /// <summary>
        /// The box may stay checked only when Check_PRBS returns true. Unchecking it re-enters this
        /// handler with Checked false, which skips Check_PRBS, so the handler does not loop.
        /// </summary>
        private void checkRA_Current_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cB = sender as CheckBox;

            bool check = false;
            if (cB.Checked) check = Check_PRBS();
            if ((cB.Checked) && (check == false)) (sender as CheckBox).Checked = false;
        }

        private void checkRA_Speed_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cB = sender as CheckBox;

            bool check = false;
            if (cB.Checked) check = Check_PRBS();
            if ((cB.Checked) && (check == false)) (sender as CheckBox).Checked = false;
        }

        private void checkRA_Position_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cB = sender as CheckBox;

            bool check = false;
            if (cB.Checked) check = Check_PRBS();
            if ((cB.Checked) && (check == false)) (sender as CheckBox).Checked = false;
        }

        protected override void Dispose(bool disposing)
        {
            // components is null when the designer added no components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
