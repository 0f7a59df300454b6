/*
 * Provides the building blocks of a step-by-step simulation of a current control loop:
 * piecewise-linear lookups in the tables of CurrentCtrlDataStorage, setup of a second-order plant,
 * one PI controller step with averaging over a PWM period, voltage corrections and rotor
 * magnetization. The simulation state lives in the caller and is threaded through the ref
 * parameters, so each method updates values that the next call or method reads. The lookups need
 * the tables filled, for example by read_ICtrlData.
 */
using System;
using LoadIdentificationAddIn;
using LoadIdentificationAddIn.ContainerClasses;

namespace LoadIdentificationAddIn.Tools
{
    class Fitness_berechnen_hilfsdaten
    {

        /// <summary>
        /// WRK Spannung über Tabelle bestimmen
        /// </summary>
        public static double WRK_Spannung(CurrentCtrlDataStorage ICtrlData, double ist_strom)
        {
            //--------------------------------------WRK Ersatzschaltbild-----------------------------------------
            double steigung;
            double delta_strom;
            double delta_WRK_U;
            double CurrWRK = 0;

            // Current as percent of the peak rated device current: a rated 10 gives a peak of
            // about 14.14, so an actual current of 7.07 becomes 50. The sign is dropped here and
            // restored after the lookup.
            double strombedarf_prozent = Math.Abs(ist_strom) * 100 / (ICtrlData.Geraet_Get_nenn_Geraetestrom() * Math.Sqrt(2));

            // Only the first 15 current entries are compared; CurrWRK ends one past the last entry
            // the percentage exceeds, selecting the segment from entry CurrWRK-1 to CurrWRK, at
            // most 15, which assumes the current table rises with its index.
            for (int j = 0; j < 15; ++j)
                if (strombedarf_prozent > ICtrlData.Geraet_Get_WRK_I((byte)j))
                    CurrWRK = j + 1;

            // Below the first support point the voltage follows a line through the origin to entry
            // 0, so current entry 0 must be non-zero.
            if (CurrWRK == 0)
            {
                delta_WRK_U = ICtrlData.Geraet_Get_WRK_U((byte)CurrWRK);
                delta_strom = ICtrlData.Geraet_Get_WRK_I((byte)CurrWRK);

                steigung = delta_WRK_U / delta_strom;

                CurrWRK = steigung * strombedarf_prozent;
            }
            else
            {
                delta_WRK_U = ICtrlData.Geraet_Get_WRK_U((byte)CurrWRK) - ICtrlData.Geraet_Get_WRK_U((byte)(CurrWRK - 1));
                delta_strom = ICtrlData.Geraet_Get_WRK_I((byte)CurrWRK) - ICtrlData.Geraet_Get_WRK_I((byte)(CurrWRK - 1));

                steigung = delta_WRK_U / delta_strom;

                // CurrWRK is still the segment index on the right side and becomes the voltage
                // only on assignment. Example: entries 10/1 and 20/1.5 at 15 percent give slope
                // 0.05 and 0.05*5+1 = 1.25.
                CurrWRK = steigung * (strombedarf_prozent - ICtrlData.Geraet_Get_WRK_I((byte)(CurrWRK - 1))) + ICtrlData.Geraet_Get_WRK_U((byte)(CurrWRK - 1));
            }

            // A positive current gives a negative voltage, a negative current a positive one.
            if (ist_strom > 0)
                CurrWRK = -CurrWRK;

            CurrWRK = CurrWRK * ICtrlData.Geraet_GetWRKFaktor();
            //--------------------------------------WRK Ersatzschaltbild-----------------------------------------
            return CurrWRK;
        }

        /// <summary>
        /// Sättigungskurve der Hauptinduktivität bestimmen
        /// </summary>
        public static double Lh_Anpassung(CurrentCtrlDataStorage ICtrlData, double fluss, double Lh)
        {

            int i;
            int Stuetzstelle = 0;
            double Steigung;
            double Lh_akt;
            double LhAnteil;

            // Flux as percent of the peak rated flux; support points lie every 12.5 percent, and
            // the index is the highest i from 0 to 15 that the percentage exceeds.
            double fluss_Anteil = fluss / (ICtrlData.Motor_Nennfluss * Math.Sqrt(2)) * 100;

            for (i = 0; i < 16; ++i)
                if (fluss_Anteil > i * 12.5)
                    Stuetzstelle = i;

            // Up to 12.5 percent entry 0 applies unchanged, without interpolation.
            if (Stuetzstelle == 0) Lh_akt = ICtrlData.Motor_GetLhKennlinie((byte)Stuetzstelle);
            else
            {
                // Example: 30 percent gives index 2, fraction 0.4 and entry2 + 0.4*(entry3 -
                // entry2); above 187.5 percent the last segment is extended, reading entry 16, the
                // last of the 17 stored.
                Steigung = (fluss_Anteil - 12.5 * Stuetzstelle) / 12.5;
                LhAnteil = (ICtrlData.Motor_GetLhKennlinie((byte)(Stuetzstelle + 1)) - ICtrlData.Motor_GetLhKennlinie((byte)Stuetzstelle)) * Steigung;
                Lh_akt = (ICtrlData.Motor_GetLhKennlinie((byte)Stuetzstelle) + LhAnteil);
            }

            // The interpolated table value acts as a factor on the nominal Lh passed in.
            Lh_akt = Lh_akt * Lh;

            return Lh_akt;
        }

        /// <summary>
        /// Sättigungskurve der Streuinduktivität bestimmen
        /// </summary>
        public static double Lss_Anpassung(CurrentCtrlDataStorage ICtrlData, double I_ist, double Lss)
        {

            int i;
            int Stuetzstelle = 0;
            double DeltaLss;
            double Lss_anteil;

            // Same scheme as Lh_Anpassung with 6.25 percent steps of the peak ImaxLssSat current;
            // the current is not made absolute, so a negative current stays at entry 0.
            double AnteilMotoranschlussstrom = I_ist / (ICtrlData.Motor_ImaxLssSat * Math.Sqrt(2)) * 100;

            for (i = 0; i < 16; ++i)
            {
                if (AnteilMotoranschlussstrom > i * 6.25)
                    Stuetzstelle = i;
            }
            if (Stuetzstelle == 0) Lss_anteil = ICtrlData.Motor_GetLssKennlinie((byte)Stuetzstelle);
            else
            {
                DeltaLss = (AnteilMotoranschlussstrom - 6.25 * Stuetzstelle) / 6.25;

                DeltaLss = (ICtrlData.Motor_GetLssKennlinie((byte)(Stuetzstelle + 1)) - ICtrlData.Motor_GetLssKennlinie((byte)Stuetzstelle)) * DeltaLss;
                Lss_anteil = ICtrlData.Motor_GetLssKennlinie((byte)Stuetzstelle) + DeltaLss;
            }

            Lss_anteil = Lss_anteil * Lss;

            return Lss_anteil;
        }

        public static void uebertragungsfunktion_bilden(    ref  double Lss, 
                                                            ref  double Lh, 
                                                            out  double Ls,
                                                            out  double sigmaLs,
                                                            ref  double Vp, 
                                                            ref  double Tn, 
                                                            ref  double Vi, 
                                                            ref  double Rs, 
                                                            ref  double T1, 
                                                            ref  double[ ] A_Strecke,
                                                            ref  double[ ] B_Strecke, 
                                                            out  double Ks, 
                                                            out  double Ts,
                                                            ref  CurrentCtrlDataStorage ICtrlData)
        {
            //Berechnung von sigmaLs
            Ls = Lh + Lss;
            // Ls minus Lh squared over Ls, e.g. Lh 0.1 and Lss 0.01 give Ls 0.11 and sigmaLs about
            // 0.0191.
            sigmaLs = Ls - (Lh * Lh / Ls);


            //Regler
            Vi = Vp * 6.25e-5 / Tn;
            // Vi is taken from the unscaled Vp before this line, so both gains are multiplied by
            // the VpiAnpassung factor exactly once; e.g. Vp 10 and Tn 0.01 give Vi 0.0625 before
            // scaling.
            Vp = Vp * ICtrlData.Geraet_GetVpiAnpassung();
            Vi = Vi * ICtrlData.Geraet_GetVpiAnpassung();

            //Strecke
            Ks = 1 / Rs;
            Ts = sigmaLs / Rs;

           //Ubertragungsfunktion der Strecke
            A_Strecke[0] = 1;
            // The denominator holds 1, Ts+T1 and Ts*T1, the expanded product (1+Ts·s)(1+T1·s),
            // with gain Ks = 1/Rs in the numerator; A_Strecke needs at least three elements and
            // B_Strecke one.
            A_Strecke[1] = Ts + T1;
            A_Strecke[2] = Ts * T1;
            B_Strecke[0] = Ks;
        }


        public static double Reglerausgangsspannung_berechnen(  ref double Vp, 
                                                                ref double Vi, 
                                                                ref double regelabw,
                                                                ref double p_anteil, 
                                                                ref double i_anteil, 
                                                                ref double lim_int, 
                                                                ref double[] out_ctrl,
                                                                ref int pwm_cnt, 
                                                                ref double I_ist_buffer, 
                                                                ref double I_ist_mittel, 
                                                                ref double I_ist, 
                                                                ref int i,
                                                                ref CurrentCtrlDataStorage ICtrlData)
        { 

            double ausgangsspannung = 0;
             //Anpassung zur 16kHz Umgebung
                I_ist_buffer = I_ist_buffer + I_ist;
                

                //PWM Umgebung
                if (!(pwm_cnt > 0))
                {
                    // When the counter has run out, the buffer is averaged over one PWM period and
                    // cleared, so I_ist_mittel changes only once every PwmFaktor calls, e.g. every
                    // 4th call for a factor of 4.
                    pwm_cnt = ICtrlData.Geraet_GetPwmFaktor();
                    I_ist_mittel = I_ist_buffer / ICtrlData.Geraet_GetPwmFaktor();

                    I_ist_buffer = 0;

                }
                pwm_cnt = pwm_cnt - 1;

                //regler mit i-anteil
                regelabw = ICtrlData.I_Sprungantwort_GetSollstrom(i / 10) - I_ist_mittel;
                // The setpoint index i/10 uses integer division, so ten consecutive steps share
                // one setpoint sample; the proportional part is limited only from above.
                p_anteil = (regelabw * Vp);

                if (p_anteil > ICtrlData.Geraet_maxUCtrl) p_anteil = ICtrlData.Geraet_maxUCtrl;

                // The integral part may only use the headroom the proportional part leaves below
                // maxUCtrl, and it too is limited only from above.
                lim_int = ICtrlData.Geraet_maxUCtrl - (p_anteil);
                i_anteil = i_anteil + (regelabw * Vi);

                //i-anteil begrenzung
                if (i_anteil > lim_int)
                {
                    i_anteil = lim_int;
                }

                //anpassung der u-schnitte
                if (pwm_cnt == ICtrlData.Geraet_GetPwmFaktor() - 1)
                {
                    //ausgangsspannung uout_ctrl
                    out_ctrl[0] = p_anteil + i_anteil;
                }


                // Returns the value stored on the previous call and then stores the current one, a
                // delay of one call; out_ctrl[0] is refreshed only on the call right after the
                // counter reload, and out_ctrl must hold at least two elements.
                ausgangsspannung = out_ctrl[1];
               
                out_ctrl[1] = out_ctrl[0];

                if (ICtrlData.Geraet_Devicename == "9400") ausgangsspannung *= 0.85;

                return ausgangsspannung;

        }



        public static double wrk_anpassung(ref double[] ausgangsspannung, ref double I_ist, ref double umr, 
                                     ref CurrentCtrlDataStorage ICtrlData)
        {
            //WRK
            double WRKSpannung = WRK_Spannung(ICtrlData, I_ist);

            // The WRK voltage is always computed and returned but added only for control modes 1
            // and 2; umr is subtracted in every mode.
            if (ICtrlData.Geraet_Regelungsart == 1 || ICtrlData.Geraet_Regelungsart == 2) ausgangsspannung[1] = ausgangsspannung[0] + WRKSpannung;
            else ausgangsspannung[1] = ausgangsspannung[0];

            ausgangsspannung[1] = ausgangsspannung[1] - umr; 
            return WRKSpannung;
        }

        public static void Lss_saetigung(ref double I_ist, ref double Rs, ref double Lss, ref double Lh,
                                          ref double Ls, ref double sigmaLs, ref double Ts, 
                                          ref CurrentCtrlDataStorage ICtrlData)
        {
            //Saettigung Lss
            Ls = Lh + Lss_Anpassung(ICtrlData, I_ist, Lss);
            // Only the leakage part is saturated: Lh stays nominal while Lss follows its
            // current-dependent table.
            sigmaLs = Ls - (Lh * Lh / Ls);
            Ts = sigmaLs / Rs;
        }

        public static void staenderzeitkonstante_anpassen(ref double I_ist, ref double sigmaLs, 
                                                            ref double Lsat_faktor, ref double Ks, 
                                                            ref double Ts, ref double T1, 
                                                            ref double[] A_Strecke,ref CurrentCtrlDataStorage ICtrlData)
        {
            // At or below StartSaettigung Ts becomes sigmaLs times Lsat_faktor times Ks, Ks being
            // 1/Rs from uebertragungsfunktion_bilden; above it the Ts passed in is kept, and the
            // coefficients below are refreshed in both cases.
            if (I_ist <= ICtrlData.Strecke_StartSaettigung)
            {
                Ts = sigmaLs * Lsat_faktor * Ks;
            }

            A_Strecke[1] = Ts + T1;
            A_Strecke[2] = Ts * T1;
        }



        public static void aufmagnetisierung(ref double I_ist, ref double Lh, ref double Rr, 
                                               ref double imr, ref double imr_old,
                                               ref double umr, ref double fluss, 
                                               ref CurrentCtrlDataStorage ICtrlData)
        {
            // Control mode 1 skips the rotor model: umr is zeroed and flux, imr and imr_old keep
            // their values.
            if (ICtrlData.Geraet_Regelungsart == 1)
            {
                umr = 0;
            }
            else
            {
                double Lh_akt = Lh_Anpassung(ICtrlData, fluss, Lh);
                //rotorkreis

                imr_old = imr;
                // imr_old is saved first and imr is computed from the flux before it advances, so
                // the derivative below spans exactly one step; the flux then moves by one explicit
                // step of 6.25e-6.
                imr = fluss / Lh_akt;
                fluss = fluss + (I_ist - imr) * Rr * 6.25e-6;

                //Entkopplung

                //wegen vorgabe von fluss = wird umr ausgerechnet  (entkopplung)
                umr = Lh_akt * ((imr - imr_old) / (6.25e-6));
            }
        }
    }
}
