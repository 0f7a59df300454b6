/*
 * Identifies the parameters of linear transfer-function models from a measured frequency response:
 * frequency in Hz, amplitude in dB and phase in degrees. Most public fits turn each sample into a
 * complex point and run a Gauss-Newton search with Marquardt damping from several start values,
 * then keep the run with the smallest squared error. The two private matrix helpers invert the
 * damped normal matrix in place and multiply it with the gradient sum to get each step.
 * Th_schaetzen gives a level and a time estimate from straight-line fits, which most EMS, ZMS and
 * DMS fits use as a start value, to normalize the data or to pass through.
 * ResonanzfrequenzenSuchen finds the two peaks and two dips that fitDMS1 and fitDMS2 build on, and
 * fitZMS1, fitDMS1 and fitZMS_Allpass first divide out a lag with dead time given by T1, T2 and
 * Ttot. All working data lives in locals, so calls share no state.
 */
namespace LoadIdentificationAddIn.Tools
{
    using System;

    // Klasse beinhaltet die Identifikationsfunktionen für die einzelnen Identifikationsmodelle
    public static class Fitting
    {

        // Funktion invertiert die Matrix M
        private static void Ident_MatrixInvert(double[,] M, int s32_P)
        {
            // Inverts the upper-left s32_P by s32_P block of M in place by pivoting on each
            // diagonal element in turn, with no row swaps. On return M holds the inverse, so
            // callers that need the original must keep a copy, as the fits do with Hinv. Example:
            // [[2,1],[1,1]] becomes [[-0.5,-0.5],[-0.5,0.5]] after pivot 0 and [[-1,1],[1,-2]]
            // after pivot 1, and the final sign flip gives the inverse [[1,-1],[-1,2]].
            int i, j, k;

            for (k = 0; k < s32_P; k++)
            {
                // The pivot is replaced by its negative reciprocal. A pivot whose magnitude is at
                // most 1e-100, zero included, becomes -1e+100 instead, so the step never divides
                // by zero, but a singular or near-singular matrix then yields very large entries.
                if (M[k, k] > 1e-100)
                {
                    M[k, k] = -1 / M[k, k];
                }
                else
                    if (M[k, k] < -1e-100)
                {
                    M[k, k] = -1 / M[k, k];
                }
                else
                {
                    M[k, k] = -1e+100;
                }

                // Column k, except the pivot, is scaled by -1/pivot first, because the update
                // below needs the scaled column together with the still unscaled row k.
                for (i = 0; i < s32_P; i++)
                {
                    if (i != k)
                    {
                        M[i, k] = M[i, k] * M[k, k];
                    }
                }
                // Elimination step for every element outside row and column k: M[i,j] becomes
                // M[i,j] - M[i,k]·M[k,j]/pivot, using the scaled column and the original row.
                for (i = 0; i < s32_P; i++)
                {
                    if (i != k)
                    {
                        for (j = 0; j < s32_P; j++)
                        {
                            if (j != k)
                            {
                                M[i, j] = M[i, j] + M[i, k] * M[k, j];
                            }
                        }
                    }
                }
                // Row k is scaled only now. Scaling it before the update would feed the scaled row
                // into that update and give a wrong inverse.
                for (i = 0; i < s32_P; i++)
                {
                    if (i != k)
                    {
                        M[k, i] = M[k, i] * M[k, k];
                    }
                }
            }

            // The pivot steps build the negated inverse, so every element is flipped in sign once
            // at the end.
            for (i = 0; i < s32_P; i++)
            {
                j = 0;

                while (j < s32_P)
                {
                    M[i, j] = -M[i, j];
                    j++;
                }
            }
        }

        // Funktion multipliziert eine Matrix M (N x s32_P) mit dem Vektor V (Länge s32_P)
        private static void Ident_MatrixVectorMul(double[] Result, double[,] M, double[] V, int s32_P, int s32_N)
        {
            // Writes M·V into Result for the first s32_N rows, using the first s32_P columns of M.
            // The fits call it with the inverted damped matrix and the gradient sum dg to get the
            // step dx, and fitDMS2 calls it with the inverted Jacobian and the residual vector.
            int i;

            for (int k = 0; k < s32_N; k++)
            {
                // The reset is needed because Result is a reused array that still holds the
                // previous step.
                Result[k] = 0;
                for (i = 0; i < s32_P; i++)
                {
                    Result[k] = Result[k] + M[k, i] * V[i];
                }
            }
        }

        // Funktion schätzt die Hochlaufzeit und die Amplitudensumme aus dem Frequenzgang
        private static Hochlaufzeit Th_schaetzen(double[] Frequency, double[] Amplitude, double[] Phase, Constants.Uebertragungsfunktion ue)
        {
            // Estimates a time Tges and a level summe_h from the amplitude curve. It fits straight
            // lines of amplitude over log10(frequency) to growing prefixes of the data and keeps
            // the line whose slope is closest to -20 dB per decade. For MMS_allgemein a minimum
            // search limits the number of prefixes; any other ue tries one prefix per sample. Tges
            // is 1/(2π·10^(a/20)) and summe_h is a, where a is the intercept of the chosen line.
            double Th_sch = 0;
            int N_Th, k, i;
            double f, f_log, SUMflog, SUMyf;
            double SUML, SUMyl, SUMy;
            int Frequenzanzahl;
            int min, max;

            double[] a, b;
            double mittel;
            Hochlaufzeit TH;

            // At least two samples are needed, because the first line fit already reads indices 0
            // and 1.
            Frequenzanzahl = Frequency.Length;

            // Adding 20·log10(f) to the dB amplitude turns a slope of -20 dB per decade into a
            // flat line, so comp is flat where the response falls at that rate, and its extremes
            // mark the strongest departures from it.
            if (ue == Constants.Uebertragungsfunktion.MMS_allgemein)
            {
                // Suche den Punkt mit minimaler Abweichung der Amplitude zur einer idealen PT1
                // Annahme: dies ist bei der Frequenz mit min bzw max Amplitude

                double[] comp = new double[Frequenzanzahl];
                double amp_min, amp_max;
                min = 0; max = 0;

                // Both running extremes start at sample 0, so min and max stay 0 when no later
                // sample is strictly lower or higher; ties keep the earlier index.
                amp_min = Amplitude[0] + 20 * Math.Log10(Frequency[0]);
                amp_max = Amplitude[0] + 20 * Math.Log10(Frequency[0]);

                for (k = 0; k < Frequenzanzahl; k++)
                {
                    comp[k] = Amplitude[k] + 20 * Math.Log10(Frequency[k]);
                    if (comp[k] < amp_min)
                    {
                        amp_min = comp[k];
                        min = k;
                    }
                    if (comp[k] > amp_max)
                    {
                        amp_max = comp[k];
                        max = k;
                    }
                }

                // A minimum at index 0 or 1 would leave at most one line fit, so another minimum
                // is searched for: first the highest comp value at or below the middle index, then
                // a lower value between that peak and the global maximum.
                if (min < 2)
                {
                    // starte mittig und bestimme das Max
                    int iMax, iMin;
                    double amp;
                    int iMitte = Frequenzanzahl / 2;

                    iMax = iMitte;
                    amp = comp[iMitte];
                    // k runs from 0 to iMitte, so iMitte - k walks from the middle down to index
                    // 0, and iMax ends on the largest comp value in that lower half, or on the
                    // middle when none is larger. Example: 10 samples give iMitte = 5 and check
                    // indices 5, 4, 3, 2, 1 and 0.
                    for (k = 0; k <= iMitte; k++)
                    {
                        if (comp[iMitte - k] > amp)
                        {
                            amp = comp[iMitte - k];
                            iMax = iMitte - k;
                        }
                    }

                    // starte im Max und suche das Min
                    iMin = iMax;
                    amp = comp[iMax];

                    // The loop runs only while k < max. When the global maximum lies at or before
                    // iMax no candidate is searched, and min then becomes iMax.
                    for (k = iMax; k < max; k++)
                    {
                        if (comp[k] < amp)
                        {
                            // When iMitte - k drops below 1, the candidate is pinned to index 1
                            // with its comp value.
                            if ((iMitte - k) < 1)
                            {
                                amp = comp[1];
                                iMin = 1;
                            }
                            else
                            {
                                amp = comp[iMitte - k];
                                iMin = k;
                            }
                        }
                    }
                    // min now gives the number of line fits made below, one per prefix length.
                    min = iMin;
                }
            }
            else
            {
                // Without the MMS search one fit is made per sample; the prefix lengths run 2, 3
                // and upward, and the last one repeats the full sample count because of the cap.
                min = Frequenzanzahl;
            }

            // N_Th is the prefix length of the current fit. It starts at 2 and grows by one per
            // fit, capped at the sample count, so fit k uses samples 0 to k+1.
            N_Th = 2;
            a = new double[min];
            b = new double[min];
            for (k = 0; k < min; k++)
            {
                SUML = 0;
                SUMyl = 0;
                SUMy = 0;
                SUMyf = 0;
                // Ordinary least squares for Amplitude = a + b·log10(f) over the prefix. The line
                // is fitted to the raw Amplitude, not to comp.
                for (i = 0; i < N_Th; i++)
                {
                    f = Frequency[i];
                    // Frequencies below 0.01 are treated as 0.001 so that log10 stays finite for
                    // zero or negative entries.
                    if (f < 0.01)
                    {
                        f = 0.001;
                    }
                    f_log = Math.Log10(f);
                    SUML = SUML + f_log;
                    SUMyl = SUMyl + (f_log * f_log);
                    SUMy = SUMy + Amplitude[i];
                    SUMyf = SUMyf + (f_log * Amplitude[i]);
                }
                // a is the level where log10(f) = 0, that is at 1 Hz, and b is the slope in dB per
                // decade. Example: points (1 Hz, 20 dB) and (10 Hz, 0 dB) give SUML = 1, SUMyl =
                // 1, SUMy = 20 and SUMyf = 0, so a = (1·20 - 1·0)/(2·1 - 1) = 20 and b = (2·0 -
                // 1·20)/1 = -20. Equal log frequencies in a prefix make the shared denominator
                // zero.
                a[k] = ((SUMyl * SUMy) - (SUML * SUMyf)) / ((N_Th * SUMyl) - (SUML * SUML));
                b[k] = ((N_Th * SUMyf) - (SUML * SUMy)) / ((N_Th * SUMyl) - (SUML * SUML));
                N_Th = N_Th + 1;
                if (N_Th > Frequenzanzahl)
                {
                    N_Th = Frequenzanzahl;
                }
            }

            // Picks the fit whose slope b is closest to -20 dB per decade. i keeps the index of
            // that fit, and ties keep the earlier one.
            k = 0;
            i = 0;
            mittel = Math.Abs(b[0] + 20);

            while (k < min)
            {
                if (Math.Abs(b[k] + 20) < mittel)
                {
                    mittel = Math.Abs(b[k] + 20);
                    i = k;
                }
                k++;
            }

            // A line with slope -20 and intercept a crosses 0 dB at f0 = 10^(a/20), and Tges =
            // 1/(2π·f0). Continuing the example, a = 20 gives f0 = 10 Hz and Tges = 1/(20π) ≈
            // 0.0159.
            SUMflog = a[i] / 20;

            mittel = Math.Pow(10, SUMflog);
            Th_sch = (1 / (2 * Math.PI * mittel));

            // A NaN or infinite estimate, for example from a zero denominator in the line fit, is
            // replaced by 0.001/1000000 = 1e-9, so Tges is always finite.
            if (double.IsNaN(Th_sch) || double.IsPositiveInfinity(Th_sch) || double.IsNegativeInfinity(Th_sch))
            {
                Th_sch = 0.001 / 1000000;
            }

            // summe_h is the intercept a in dB. fitEMS1, fitZMS1 and fitDMS1 subtract it from the
            // amplitude to normalize the data.
            TH.Tges = Th_sch;
            TH.summe_h = a[i];

            return TH;
        }

        public static Resonanzstellen ResonanzfrequenzenSuchen(double[] Frequency, double[] Amplitude, double[] Phase)
        {
            // Finds two dips and two peaks of comp = Amplitude + 20·log10(f) and returns their
            // indices, their comp levels in dB and their frequencies. The global extremes decide
            // between two branches, and further searches around them fill in the missing pair.
            // fitDMS1 and fitDMS2 build their start values and equations from the four frequencies
            // found here. Phase is not used.
            Resonanzstellen res;
            int k;
            double ampl_min1, ampl_max1, ampl_min2, ampl_max2, ampl_min, ampl_max;
            int i_ampl_min1, i_ampl_max1, i_ampl_min2, i_ampl_max2, i_min, i_max;
            int frequenzanzahl;

            frequenzanzahl = Frequency.Length;
            double[] comp = new double[frequenzanzahl];

            // Both running extremes start at sample 0, and ties keep the earlier index. A zero
            // frequency gives a comp value of negative infinity, since Math.Log10(0) is negative
            // infinity.
            ampl_min1 = Amplitude[0] + 20 * Math.Log10(Frequency[0]);
            ampl_max1 = ampl_min1;
            i_ampl_min1 = 0;
            i_ampl_max1 = 0;

            for (k = 0; k < frequenzanzahl; k++)
            {
                comp[k] = Amplitude[k] + 20 * Math.Log10(Frequency[k]);
                if (comp[k] < ampl_min1)
                {
                    ampl_min1 = comp[k];
                    i_ampl_min1 = k;
                }
                if (comp[k] > ampl_max1)
                {
                    ampl_max1 = comp[k];
                    i_ampl_max1 = k;
                }
            }

            // When the global minimum lies after the global maximum, the global maximum becomes
            // max1 and the global minimum becomes min2. The missing min1 and max2 are then
            // searched before and after them.
            if (i_ampl_min1 > i_ampl_max1)
            {//das Minimum liegt nach dem Maximum: es wird ein weiteres Minimum davor und ein weiteres Maximum danach gesucht
                ampl_min2 = ampl_min1;
                i_ampl_min2 = i_ampl_min1;

                // min1 is the lowest comp value among indices 0 to max1 - 1, seeded with sample 0,
                // so it stays 0 when the maximum is at index 0.
                ampl_min1 = comp[0];
                i_ampl_min1 = 0;

                for (k = 0; k < i_ampl_max1; k++)
                {
                    if (comp[k] < ampl_min1)
                    {
                        ampl_min1 = comp[k];
                        i_ampl_min1 = k;
                    }
                }

                // max2 is the highest comp value from min2 to the last sample, seeded with min2
                // itself, so max2 equals min2 when nothing after it is higher.
                ampl_max2 = comp[i_ampl_min2];
                i_ampl_max2 = i_ampl_min2;

                for (k = i_ampl_min2; k < frequenzanzahl; k++)
                {
                    if (comp[k] > ampl_max2)
                    {
                        ampl_max2 = comp[k];
                        i_ampl_max2 = k;
                    }
                }
            }
            else
            {//es liegt ein Sattel vor, d.h. die gesuchten Extrema müssen zunächst im weiteren Suchbereich geprüft werden
                // Otherwise the global minimum lies at or before the global maximum. iMitte is the
                // midpoint between them and DVsat its level. The scan from the global maximum
                // stops at the first sample below DVsat, which is where the search for the second
                // pair starts. Example: a minimum at 10 and a maximum at 20 give iMitte = 15.
                int iMitte = (i_ampl_max1 + i_ampl_min1) / 2;
                double DVsat = comp[iMitte];
                for (k = i_ampl_max1; k < frequenzanzahl; k++)
                {
                    if (comp[k] < DVsat)
                    {
                        break;
                    }
                }

                // If no sample after the maximum falls below DVsat, the loop ends at the sample
                // count, so k is stepped back to the last valid index.
                if (k == frequenzanzahl)
                {
                    k--;
                }
                // min2 and max2 are the lowest and highest comp values from that start to the end,
                // both seeded with the start sample.
                ampl_min2 = comp[k];
                ampl_max2 = ampl_min2;

                i_ampl_min2 = k;
                i_ampl_max2 = k;

                for (; k < frequenzanzahl; k++)
                {
                    if (comp[k] < ampl_min2)
                    {
                        ampl_min2 = comp[k];
                        i_ampl_min2 = k;
                    }
                    if (comp[k] > ampl_max2)
                    {
                        ampl_max2 = comp[k];
                        i_ampl_max2 = k;
                    }
                }

                // Saddle candidates between the global pair: sattel_min is the lowest value from
                // iMitte up to just before the global maximum, and sattel_max is the highest value
                // from the global minimum up to iMitte. Both are seeded with comp[iMitte].
                double sattel_max = comp[iMitte];
                double sattel_min = sattel_max;
                int i_sattel_max = iMitte;
                int i_sattel_min = i_sattel_max;

                for (k = iMitte; k < i_ampl_max1; k++)
                {
                    if (comp[k] < sattel_min)
                    {
                        sattel_min = comp[k];
                        i_sattel_min = k;
                    }
                }
                for (k = i_ampl_min1; k <= iMitte; k++)
                {
                    if (comp[k] > sattel_max)
                    {
                        sattel_max = comp[k];
                        i_sattel_max = k;
                    }
                }

                // If the saddle goes lower than min2 or higher than max2, the saddle pair is used
                // instead: max1 becomes the saddle peak, min2 the saddle dip, and the global
                // maximum moves to max2, so min1, max1, min2 and max2 are in non-decreasing index
                // order. The single | evaluates both comparisons and gives the same result as ||.
                if (sattel_min < ampl_min2 | sattel_max > ampl_max2)
                {
                    ampl_min2 = sattel_min;
                    i_ampl_min2 = i_sattel_min;
                    ampl_max2 = ampl_max1;
                    i_ampl_max2 = i_ampl_max1;
                    ampl_max1 = sattel_max;
                    i_ampl_max1 = i_sattel_max;
                }
                else
                {//check, ob die Heuristik funktioniert
                    // Otherwise the code checks whether a stronger peak lies well before the
                    // global minimum. len_x2max is the distance from the midpoint to the maximum,
                    // and the search covers indices 0 to min1 - len_x2max - 1. Example: min1 = 10
                    // and max1 = 20 give len_x2max = 20 - 15 = 5 and len_x2min = 5, so indices 0
                    // to 4 are searched. If min1 is below len_x2max the loop does not run and
                    // comp[0] is used.
                    int len_x2max = i_ampl_max1 - (i_ampl_max1 + i_ampl_min1) / 2;
                    int len_x2min = i_ampl_min1 - len_x2max;

                    ampl_max = comp[0];
                    ampl_min = ampl_max;
                    i_min = 0;
                    i_max = 0;
                    for (k = 0; k < len_x2min; k++)
                    {
                        if (comp[k] > ampl_max)
                        {
                            ampl_max = comp[k];
                            i_max = k;
                        }
                        if (comp[k] < ampl_min)
                        {
                            ampl_min = comp[k];
                            i_min = k;
                        }
                    }

                    // If that early peak is higher than max2, the global pair becomes the second
                    // pair, and the early peak and dip become the first pair.
                    if (ampl_max > ampl_max2)
                    {
                        ampl_max2 = ampl_max1;
                        i_ampl_max2 = i_ampl_max1;
                        ampl_min2 = ampl_min1;
                        i_ampl_min2 = i_ampl_min1;
                        ampl_max1 = ampl_max;
                        i_ampl_max1 = i_max;
                        ampl_min1 = ampl_min;
                        i_ampl_min1 = i_min;
                    }
                }
            }

            // Rückgabe
            res.cnt_max1 = i_ampl_max1;
            res.cnt_max2 = i_ampl_max2;
            res.cnt_min1 = i_ampl_min1;
            res.cnt_min2 = i_ampl_min2;
            //
            res.Ampl_max1 = ampl_max1;
            // The returned amplitudes are comp values, that is amplitude plus 20·log10(f), not the
            // raw input levels; fitDMS2 turns them into linear levels.
            res.Ampl_max2 = ampl_max2;
            res.Ampl_min1 = ampl_min1;
            res.Ampl_min2 = ampl_min2;
            //
            res.Freq_max1 = Frequency[i_ampl_max1];
            // Frequencies are looked up through the indices found above, so every index must lie
            // inside the Frequency array.
            res.Freq_max2 = Frequency[i_ampl_max2];
            res.Freq_min1 = Frequency[i_ampl_min1];
            res.Freq_min2 = Frequency[i_ampl_min2];
            //
            return res;
        }
        // Funktion identifiziert ein PT1 Glied unter Verwendung der Gauss Newton Methode
        public static FittingResult fitCTRL_PT1(double[] Frequency, double[] Amplitude, double[] Phase)
        {
            // Fits the first-order lag K/(1 + jω·b) to the measured complex response, with b in
            // ident_b and the gain K in tsi2. Four runs start with b = 0.01, 0.001, 0.0001 and
            // 0.00001 and with K = 1. Each run alternates a Gauss-Newton step with Marquardt
            // damping until the squared error changes by at most 1e-9 or the iteration limit is
            // reached. The run with the smallest final error supplies Tsi = b; the gain is not
            // returned, and the other time fields are zero.
            bool go_next;
            bool ident_loop;
            int k, i, m, samplecount, iter, l_min;
            double rvTsi;
            double ampl, phase, frequence, aomega, a_op3, tsi2, ident_mue, ident_b, ident_mue_basis, chi2_old, delchi2, chi2;
            double ident_b_neu, tsi2_neu;

            // aop is the number of fitted parameters and sizes every vector and matrix below.
            // Index 0 stands for b and index 1 for K throughout.
            int aop = 2;
            double[] g_star = new double[aop];
            double[] g = new double[aop];
            double[,] Hinv = new double[aop, aop];
            double[,] H = new double[aop, aop];
            double[] dg = new double[aop];
            double[] dx = new double[aop];
            double T_a, T_b, T_c, T_d, T_e, T_f, T_g;
            uint n, m2;

            bool converged;
            FittingResult ergebnis;

            converged = false;

            // Start values for b, one run each. The result, final error and flag of each run go
            // into the arrays below at the same index.
            double[] chi2_min = { 0.01, 0.001, 0.0001, 0.00001 };

            double[] Tsi = new double[4];
            double[] chi2_local = new double[4];
            bool[] converged_local = new bool[4];
            int l_min_index = 0;

            samplecount = Frequency.Length;

            rvTsi = 0;
            l_min = 0;

            // Each run starts from scratch: damping 0.001, K = 1, b at the start value, and
            // chi2_old = 0, so the first iteration's change is skipped by the iter > 0 test below.
            foreach (double chi_min in chi2_min)
            {
                rvTsi = 0;
                ident_mue_basis = 0.001;
                chi2_old = 0;
                tsi2 = 1;
                ident_b = chi_min;
                chi2 = 0;
                iter = 0;
                go_next = false;

                while (go_next == false)
                {
                    // ident_mue collects the squared error at the current parameters, dg the
                    // residuals weighted by the model derivatives, and H the sum of products of
                    // derivatives, the Gauss-Newton approximation of the Hessian. All three are
                    // rebuilt from zero in each iteration.
                    ident_mue = 0;
                    for (k = 0; k < aop; k++)
                    {
                        dg[k] = 0;
                        for (m = 0; m < aop; m++)
                        {
                            H[k, m] = 0;
                        }
                    }
                    for (k = 0; k < samplecount; k++)
                    {
                        // ω = 2π·f. The measurement becomes a complex point: 10^(0.05·dB) is the
                        // linear magnitude, and the phase is turned from degrees into radians, so
                        // ampl holds the real part and phase the imaginary part.
                        frequence = Frequency[k] * 2 * Math.PI;
                        aomega = frequence * frequence;
                        a_op3 = aomega * frequence;
                        T_a = ident_b * ident_b;
                        T_b = 1 + aomega * T_a;
                        T_c = T_b * T_b;
                        ampl = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Cos(((Phase[k] * Math.PI) / 180));
                        phase = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Sin(((Phase[k] * Math.PI) / 180));
                        // The model is K·(1 - jωb)/(1 + ω²b²), so T_d and T_e are measured minus
                        // model in the real and imaginary part. Example: K = 1, b = 0.01 and ω =
                        // 100 give T_b = 2 and a model value of 0.5 - 0.5j.
                        T_d = ampl - (tsi2 / T_b); //Realteil
                        T_e = phase + (tsi2 * ident_b * frequence / T_b); //Imaginärteil
                        ident_mue = ident_mue + (T_d * T_d) + (T_e * T_e);
                        T_f = T_d * (-2 * tsi2 * ident_b * aomega) / T_c;
                        T_g = T_e * (2 * T_a * tsi2 * a_op3 / T_c - tsi2 * frequence / T_b);
                        dg[0] = dg[0] + T_f + T_g;
                        T_f = T_d / T_b;
                        T_g = T_e * (-ident_b * frequence) / T_b;
                        dg[1] = dg[1] + T_f + T_g;
                        // g_star holds the derivatives of the model's real part and g those of its
                        // imaginary part with respect to b and K, so dg = Jᵀ·r and H = Jᵀ·J over
                        // all samples.
                        g_star[0] = -2 * ident_b * tsi2 * aomega / T_c;
                        g_star[1] = 1 / T_b;
                        g[0] = 2 * T_a * tsi2 * a_op3 / T_c - tsi2 * frequence / T_b;
                        g[1] = -ident_b * frequence / T_b;
                        for (n = 0; n < aop; n++)
                        {
                            for (m2 = 0; m2 < aop; m2++)
                            {
                                H[n, m2] = H[n, m2] + (g_star[n] * g_star[m2]) + (g[n] * g[m2]);
                            }
                        }
                    }
                    // H is copied because each damping attempt below overwrites H with its
                    // inverse; Hinv keeps the undamped matrix for the next attempt.
                    for (k = 0; k < aop; k++)
                    {
                        for (m = 0; m < aop; m++)
                        {
                            Hinv[k, m] = H[k, m];
                        }
                    }

                    ident_loop = true;
                    i = 0;

                    // Damping loop with up to Constants.Fitting_MaxIter_Lambda attempts. Each
                    // attempt scales the diagonal of the undamped matrix by 1 + damping, solves
                    // for the step dx and tests the squared error at the trial point.
                    while ((ident_loop == true) && (i < Constants.Fitting_MaxIter_Lambda))
                    {
                        for (k = 0; k < aop; k++)
                        {
                            for (m = 0; m < aop; m++)
                            {
                                if (k == m)
                                {
                                    H[k, k] = Hinv[k, k] * (1 + ident_mue_basis); //Diagonalenglied wird mit Faktor besetzt
                                }
                                else
                                {
                                    H[k, m] = Hinv[k, m];
                                }
                            }
                        }

                        // After the in-place inversion, dx = H⁻¹·dg is the damped Gauss-Newton
                        // step. Larger damping shrinks the step and turns it toward the gradient
                        // direction.
                        Ident_MatrixInvert(H, aop); //Invertierung der Matrix
                        Ident_MatrixVectorMul(dx, H, dg, aop, aop); //Berechnung der zu addierenden Parameterwerte

                        ident_b_neu = ident_b + dx[0]; //Speicherung der temporären Schätzwerte
                        tsi2_neu = tsi2 + dx[1]; //Speicherung der temporären Schätzwerte

                        chi2 = 0;

                        // The same residuals as above, evaluated at the trial parameters; no
                        // derivatives are needed here.
                        for (k = 0; k < samplecount; k++)
                        {
                            frequence = Frequency[k] * 2 * Math.PI;
                            aomega = frequence * frequence;
                            a_op3 = aomega * frequence;
                            T_a = ident_b_neu * ident_b_neu;
                            T_b = 1 + aomega * T_a;
                            ampl = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Cos(((Phase[k] * Math.PI) / 180));
                            phase = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Sin(((Phase[k] * Math.PI) / 180));
                            T_d = ampl - (tsi2_neu / T_b); //Realteil
                            T_e = phase + (tsi2_neu * ident_b_neu * frequence / T_b); //Imaginärteil
                            chi2 = chi2 + (T_d * T_d) + (T_e * T_e);
                        }

                        // A trial error above the current one raises the damping tenfold and
                        // retries. If even the last permitted attempt is worse, its trial point is
                        // taken anyway. An equal or better error halves the damping, accepts the
                        // point and ends the loop. The damping carries over into the next
                        // iteration of the same run.
                        if (chi2 > ident_mue)
                        {
                            ident_mue_basis = ident_mue_basis * 10;
                            i = i + 1;
                            if (i == Constants.Fitting_MaxIter_Lambda) //falls nichts konvergiert
                            {
                                ident_b = ident_b_neu; //Kopie der Schätzwerte
                                tsi2 = tsi2_neu; //Kopie der Schätzwerte
                            }
                        }
                        else
                        {
                            ident_mue_basis = ident_mue_basis * 0.5;
                            ident_b = ident_b_neu; //Kopie der Schätzwerte
                            tsi2 = tsi2_neu; //Kopie der Schätzwerte
                            ident_loop = false;
                        }
                    }

                    // chi2 always belongs to the point now held, either the accepted trial or the
                    // one forced after the last attempt, so the change is measured between held
                    // points.
                    delchi2 = chi2 - chi2_old;
                    chi2_old = chi2;

                    if (delchi2 < 0)
                    {
                        delchi2 = -delchi2;
                    }

                    // The first iteration is skipped because chi2_old is still 0. The run stops
                    // when the error changes by at most 1e-9 or when iter reaches
                    // Constants.Fitting_MaxIter.
                    if (iter > 0)
                    {
                        if ((delchi2 <= 0.000000001) || (iter == Constants.Fitting_MaxIter))
                        {
                            // At the iteration limit the run yields 0 and is flagged not
                            // converged. A stop by the error criterion gives a result only when b
                            // > 0, a test that NaN also fails.
                            if (iter == Constants.Fitting_MaxIter)    // Keine Konvergenz: Ergebnisse sind wertlos
                            {
                                rvTsi = 0;
                                converged = false;
                            }
                            else
                            {
                                // Konvergenz
                                if (ident_b > 0)
                                {
                                    // Konvergenz mit Ergebnissen
                                    rvTsi = ident_b;
                                    // An infinite b passes the test above and is stored as 0 here.
                                    if (double.IsNaN(rvTsi) || double.IsPositiveInfinity(rvTsi) || double.IsNegativeInfinity(rvTsi))
                                        rvTsi = 0;
                                    converged = true;
                                }
                                else
                                {
                                    // Konvergenz ohne Ergebnisse
                                    rvTsi = 0;
                                    converged = false;
                                }
                            }
                            go_next = true;
                        }
                    }
                    iter++;
                }

                // Each run's outcome is kept so that the best can be chosen after all four. A run
                // that did not converge still takes part in that choice with its final error.
                Tsi[l_min_index] = rvTsi;
                chi2_local[l_min_index] = chi2;
                converged_local[l_min_index] = converged;

                // l_min tracks the run with the smallest final error. A later run replaces it only
                // when its error is strictly smaller, so ties keep the earlier start value.
                // Example: errors 0.5, 0.2, 0.2 and 0.3 select index 1.
                if (l_min_index > 0)
                {
                    if (chi2_local[l_min_index] < chi2_local[l_min])
                        l_min = l_min_index;
                }
                l_min_index++;
            }

            // The returned flag is the converged flag of the chosen run.
            ergebnis = new FittingResult()
            {
                Tsi = Tsi[l_min],
                T1 = 0,
                T2 = 0,
                Th = 0,
                summe_h = 0,
                TM = 0,
                TL = 0,
                TC = 0,
                D = 0,
                converged = converged_local[l_min]
            };

            return ergebnis;
        }
        // Funktion identifiziert ein PT2 Glied unter Verwendung der Gauss Newton Methode
        public static FittingResult fitCTRL_PT2(double[] Frequency, double[] Amplitude, double[] Phase)
        {
            // Fits the unity-gain second-order lag 1/(1 + jω·b - ω²·e²) to the measured complex
            // response, with b in ident_b and e in ident_e. Four runs start at b = c and e = -c,
            // for c from 0.01 down to 0.00001. They use the same damped Gauss-Newton loop as
            // fitCTRL_PT1 but stop at an error change of at most 1e-12. The run with the smallest
            // final error gives T1 = b and T2 = |e|; fitEMS1 also calls this on normalized data.
            bool go_next;
            bool ident_loop;
            int k, i, m, samplecount, iter, l_min;
            double rv_a, rv_b;
            double ampl, phase, frequence, aomega, a_op3, a_op4, a_op5, ident_b, ident_mue, ident_e, ident_mue_basis, chi2_old, delchi2, chi2;
            double ident_b_neu, ident_e_neu;

            int aop = 2;
            double[] g_star = new double[aop];
            double[] g = new double[aop];
            double[,] Hinv = new double[aop, aop];
            double[,] H = new double[aop, aop];
            double[] dg = new double[aop];
            double[] dx = new double[aop];
            double T_a, T_b, T_c, T_d, T_e, T_f, T_g, T_h;
            uint n, m2;

            bool converged;
            FittingResult ergebnis;

            converged = false;

            double[] chi2_min = { 0.01, 0.001, 0.0001, 0.00001 };

            double[] T1 = new double[4];
            double[] T2 = new double[4];
            double[] chi2_local = new double[4];
            bool[] converged_local = new bool[4];
            int l_min_index = 0;

            samplecount = Frequency.Length;

            rv_a = 0;
            rv_b = 0;
            l_min = 0;

            foreach (double chi_min in chi2_min)
            {
                rv_a = 0;
                rv_b = 0;
                ident_mue_basis = 0.001;
                chi2_old = 0;
                ident_b = chi_min;
                // e enters the model only squared, so its sign does not change the fit; the result
                // uses |e|.
                ident_e = -chi_min;
                chi2 = 0;
                iter = 0;
                go_next = false;

                while (go_next == false)
                {
                    ident_mue = 0;
                    for (k = 0; k < aop; k++)
                    {
                        dg[k] = 0;
                        for (m = 0; m < aop; m++)
                        {
                            H[k, m] = 0;
                        }
                    }
                    for (k = 0; k < samplecount; k++)
                    {
                        // T_c = e²ω² - 1 and T_d = bω are the negated real part and the imaginary
                        // part of the model's denominator, and T_e is its squared magnitude.
                        // Example: b = e = 0.01 and ω = 100 give T_c = 0, T_d = 1, T_e = 1 and the
                        // model value -j.
                        frequence = 2 * Math.PI * Frequency[k];
                        aomega = frequence * frequence;
                        a_op3 = aomega * frequence;
                        T_a = ident_b * ident_b;
                        T_b = ident_e * ident_e;
                        T_c = T_b * aomega - 1;
                        T_d = ident_b * frequence;
                        T_e = T_c * T_c + T_d * T_d;
                        T_f = T_e * T_e;
                        ampl = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Cos(((Phase[k] * Math.PI) / 180));
                        phase = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Sin(((Phase[k] * Math.PI) / 180));
                        // The model value is (-T_c - j·T_d)/T_e, so subtracting it from the
                        // measurement adds T_c/T_e and T_d/T_e.
                        a_op4 = ampl + T_c / T_e; //Realteil
                        a_op5 = phase + T_d / T_e; //Imaginärteil
                        ident_mue = ident_mue + (a_op4 * a_op4) + (a_op5 * a_op5);
                        T_g = a_op4 * (2 * ident_b * aomega * T_c) / T_f;
                        T_h = a_op5 * (2 * T_a * a_op3 / T_f - frequence / T_e);
                        dg[0] = dg[0] + T_g + T_h;
                        T_g = a_op4 * (4 * ident_e * aomega * T_c * T_c / T_f - 2 * ident_e * aomega / T_e);
                        T_h = a_op5 * (4 * ident_b * ident_e * T_c * a_op3) / T_f;
                        dg[1] = dg[1] + T_g + T_h;
                        // g_star and g are the derivatives of the model's real and imaginary part
                        // with respect to b (index 0) and e (index 1); dg above holds the same
                        // terms weighted by the residuals.
                        g_star[0] = 2 * ident_b * aomega * T_c / T_f;
                        g_star[1] = 4 * ident_e * aomega * T_c * T_c / T_f - 2 * ident_e * aomega / T_e;
                        g[0] = 2 * T_a * a_op3 / T_f - frequence / T_e;
                        g[1] = 4 * ident_b * ident_e * a_op3 * T_c / T_f;
                        for (n = 0; n < aop; n++)
                        {
                            for (m2 = 0; m2 < aop; m2++)
                            {
                                H[n, m2] = H[n, m2] + g_star[n] * g_star[m2] + g[n] * g[m2];
                            }
                        }
                    }
                    // Undamped copy, needed because the inversion below overwrites H on every
                    // damping attempt.
                    for (k = 0; k < aop; k++)
                    {
                        for (m = 0; m < aop; m++)
                        {
                            Hinv[k, m] = H[k, m];
                        }
                    }

                    ident_loop = true;
                    i = 0;

                    // Same damping rule as in fitCTRL_PT1: tenfold damping after a worse trial
                    // point, halving and acceptance after an equal or better one, and forced
                    // acceptance after the last attempt.
                    while ((ident_loop == true) && (i < Constants.Fitting_MaxIter_Lambda))
                    {
                        for (k = 0; k < aop; k++)
                        {
                            for (m = 0; m < aop; m++)
                            {
                                if (k == m)
                                {
                                    H[k, k] = Hinv[k, k] * (1 + ident_mue_basis); //Diagonalenglied wird mit Faktor besetzt
                                }
                                else
                                {
                                    H[k, m] = Hinv[k, m];
                                }
                            }
                        }

                        Ident_MatrixInvert(H, aop); //Invertierung der Matrix
                        Ident_MatrixVectorMul(dx, H, dg, aop, aop); //Berechnung der zu addierenden Parameterwerte

                        ident_b_neu = ident_b + dx[0]; // temporäre Speicherung der Schätzwerte;
                        ident_e_neu = ident_e + dx[1]; // temporäre Speicherung der Schätzwerte;

                        chi2 = 0;

                        for (k = 0; k < samplecount; k++)
                        {
                            frequence = 2 * Math.PI * Frequency[k];
                            aomega = frequence * frequence;
                            a_op3 = aomega * frequence;
                            T_b = ident_e_neu * ident_e_neu;
                            T_c = T_b * aomega - 1;
                            T_d = ident_b_neu * frequence;
                            T_e = T_c * T_c + T_d * T_d;
                            ampl = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Cos(((Phase[k] * Math.PI) / 180));
                            phase = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Sin(((Phase[k] * Math.PI) / 180));
                            a_op4 = ampl + T_c / T_e; //Realteil
                            a_op5 = phase + T_d / T_e; //Imaginärteil
                            chi2 = chi2 + (a_op4 * a_op4) + (a_op5 * a_op5);
                        }

                        if (chi2 > ident_mue)
                        {
                            ident_mue_basis = ident_mue_basis * 10;
                            i = i + 1;
                            if (i == Constants.Fitting_MaxIter_Lambda)
                            {
                                ident_b = ident_b_neu; // Kopie der Schätzwerte
                                ident_e = ident_e_neu; // Kopie der Schätzwerte
                            }
                        }
                        else
                        {
                            ident_mue_basis = ident_mue_basis * 0.5;
                            ident_b = ident_b_neu; // Kopie der Schätzwerte
                            ident_e = ident_e_neu; // Kopie der Schätzwerte
                            ident_loop = false;
                        }
                    }

                    delchi2 = chi2 - chi2_old;
                    chi2_old = chi2;

                    if (delchi2 < 0)
                    {
                        delchi2 = -delchi2;
                    }

                    // The stop threshold here is 1e-12. Only a positive b counts as a result;
                    // otherwise both values are 0 and the run is flagged not converged.
                    if (iter > 0)
                    {
                        if ((delchi2 <= 0.000000000001) || (iter == Constants.Fitting_MaxIter))
                        {
                            if (iter == Constants.Fitting_MaxIter)
                            {   // Keine Konvergenz: Ergebnisse sind wertlos
                                rv_a = 0;
                                rv_b = 0;
                                converged = false;
                            }
                            else
                            {   // Konvergenz
                                if (ident_b > 0)
                                {   // Konvergenz mit Ergebnissen
                                    rv_a = ident_b;
                                    rv_b = Math.Abs(ident_e);

                                    // Values that passed the b > 0 test but are not finite are
                                    // stored as 0.
                                    if (double.IsNaN(rv_a) || double.IsPositiveInfinity(rv_a) || double.IsNegativeInfinity(rv_a))
                                        rv_a = 0;
                                    if (double.IsNaN(rv_b) || double.IsPositiveInfinity(rv_b) || double.IsNegativeInfinity(rv_b))
                                        rv_b = 0;
                                    converged = true;
                                }
                                else
                                {   // Konvergenz ohne Ergebnisse
                                    rv_a = 0;
                                    rv_b = 0;
                                    converged = false;
                                }
                            }
                            go_next = true;
                        }
                    }
                    iter++;
                }

                // T1 and T2 of every run are kept with its final error and flag for the choice
                // below.
                T1[l_min_index] = rv_a;
                T2[l_min_index] = rv_b;
                chi2_local[l_min_index] = chi2;
                converged_local[l_min_index] = converged;

                // The run with the strictly smallest final error wins, and ties keep the earlier
                // start value.
                if (l_min_index > 0)
                {
                    if (chi2_local[l_min_index] < chi2_local[l_min])
                        l_min = l_min_index;
                }
                l_min_index++;
            }

            // Tsi stays 0 here, and fitEMS1 passes that value through.
            ergebnis = new FittingResult()
            {
                Tsi = 0,
                T1 = T1[l_min],
                T2 = T2[l_min],
                Th = 0,
                summe_h = 0,
                TM = 0,
                TL = 0,
                TC = 0,
                D = 0,
                converged = converged_local[l_min]
            };

            return ergebnis;
        }

        // Funktion identifiziert ein PT3 Glied unter Verwendung der Gauss Newton Methode
        public static FittingResult fitCTRL_PT3(double[] Frequency, double[] Amplitude, double[] Phase)
        {
            // Fits the unity-gain third-order lag 1/(1 + b·s + e²·s² + g³·s³) with s = jω, holding
            // b, e and g in ident_b, ident_e and ident_g. Four damped Gauss-Newton runs start with
            // all three parameters at 0.01, 0.001, 0.0001 and 0.00001 and stop at an error change
            // of at most 1e-12. The run with the smallest final error gives T1 = b, T2 = |e| and
            // Tsi = g.
            bool go_next;
            bool ident_loop;
            int k, i, m, samplecount, iter, l_min;
            double rvT1, rvT2, rvTsi;
            double ampl, phase, frequence, aomega, a_op3, a_op4, a_op5, ident_b, ident_mue, ident_e, ident_g, ident_mue_basis, chi2_old, delchi2, chi2;
            double ident_b_neu, ident_e_neu, ident_g_neu;

            int aop = 3;
            double[] g_star = new double[aop];
            double[] g = new double[aop];
            double[,] Hinv = new double[aop, aop];
            double[,] H = new double[aop, aop];
            double[] dg = new double[aop];
            double[] dx = new double[aop];
            double T_a, T_b, T_c, T_d, T_e, T_f, T_g, T_h, T_i;
            uint n, m2;

            bool converged;
            FittingResult ergebnis;

            converged = false;

            double[] chi2_min = { 0.01, 0.001, 0.0001, 0.00001 };

            double[] T1 = new double[4];
            double[] T2 = new double[4];
            double[] Tsi = new double[4];
            double[] chi2_local = new double[4];
            bool[] converged_local = new bool[4];
            int l_min_index = 0;

            samplecount = Frequency.Length;

            rvT1 = 0;
            rvT2 = 0;
            rvTsi = 0;

            l_min = 0;
            foreach (double chi_min in chi2_min)
            {
                rvT1 = 0;
                rvT2 = 0;
                rvTsi = 0;
                ident_mue_basis = 0.001;
                chi2 = 0;
                chi2_old = 0;
                // All three parameters start at the same value, and the damping starts at 0.001 in
                // every run.
                ident_b = chi_min;
                ident_e = chi_min;
                ident_g = chi_min;
                iter = 0;
                go_next = false;

                while (go_next == false)
                {
                    ident_mue = 0;

                    for (k = 0; k < aop; k++)
                    {
                        dg[k] = 0;
                        for (m = 0; m < aop; m++)
                        {
                            H[k, m] = 0;
                        }
                    }
                    for (k = 0; k < samplecount; k++)
                    {
                        // T_d = 1 - e²ω² is the real part of the denominator and -T_e = bω - g³ω³
                        // its imaginary part, since s³ = -jω³; T_f is its squared magnitude.
                        // Example: all three at 0.01 and ω = 10 give T_d = 0.99, T_e = 0.001 - 0.1
                        // = -0.099 and T_f ≈ 0.9899.
                        frequence = 2 * Math.PI * Frequency[k];
                        aomega = frequence * frequence;
                        a_op3 = aomega * frequence;
                        T_a = ident_e * ident_e;
                        T_b = ident_g * ident_g;
                        T_c = T_b * ident_g;
                        T_d = 1 - T_a * aomega;
                        T_e = T_c * a_op3 - ident_b * frequence;
                        T_f = T_d * T_d + T_e * T_e;
                        T_g = T_f * T_f;
                        ampl = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Cos(((Phase[k] * Math.PI) / 180));
                        phase = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Sin(((Phase[k] * Math.PI) / 180));
                        // The model value is (T_d + j·T_e)/T_f, and these two lines subtract it
                        // from the measurement.
                        a_op4 = ampl - T_d / T_f; //Realteil
                        a_op5 = phase - T_e / T_f; //Imaginärteil
                        ident_mue = ident_mue + (a_op4 * a_op4) + (a_op5 * a_op5);
                        T_h = a_op4 * (2 * frequence * T_d * T_e / T_g);
                        T_i = a_op5 * (2 * frequence * T_e * T_e / T_g - frequence / T_f);
                        dg[0] = dg[0] + T_h + T_i;
                        T_h = a_op4 * (4 * ident_e * aomega * T_d * T_d / T_g - 2 * ident_e * aomega / T_f);
                        T_i = a_op5 * (4 * ident_e * aomega * T_d * T_e / T_g);
                        dg[1] = dg[1] + T_h + T_i;
                        T_h = a_op4 * (-6 * T_b * a_op3 * T_d * T_e / T_g);
                        T_i = a_op5 * (-6 * T_b * a_op3 * T_e * T_e / T_g + 3 * T_b * a_op3 / T_f);
                        dg[2] = dg[2] + T_h + T_i;
                        // Derivatives of the model's real part (g_star) and imaginary part (g)
                        // with respect to b, e and g, in that order, which is also the order of dx
                        // below.
                        g_star[0] = 2 * frequence * T_d * T_e / T_g;
                        g_star[1] = 4 * ident_e * aomega * T_d * T_d / T_g - 2 * ident_e * aomega / T_f;
                        g_star[2] = -6 * T_b * a_op3 * T_d * T_e / T_g;
                        g[0] = 2 * frequence * T_e * T_e / T_g - frequence / T_f;
                        g[1] = 4 * ident_e * aomega * T_d * T_e / T_g;
                        g[2] = -6 * T_b * a_op3 * T_e * T_e / T_g + 3 * T_b * a_op3 / T_f;
                        for (n = 0; n < aop; n++)
                        {
                            for (m2 = 0; m2 < aop; m2++)
                            {
                                H[n, m2] = H[n, m2] + g_star[n] * g_star[m2] + g[n] * g[m2];
                            }
                        }
                    }
                    // Undamped copy kept for the damping attempts, since the inversion overwrites
                    // H.
                    for (k = 0; k < aop; k++)
                    {
                        for (m = 0; m < aop; m++)
                        {
                            Hinv[k, m] = H[k, m];
                        }
                    }

                    ident_loop = true;
                    i = 0;

                    // Same damping rule as the lower-order fits, here with three parameters per
                    // step.
                    while ((ident_loop == true) && (i < Constants.Fitting_MaxIter_Lambda))
                    {
                        for (k = 0; k < aop; k++)
                        {
                            for (m = 0; m < aop; m++)
                            {
                                if (k == m)
                                {
                                    H[k, k] = Hinv[k, k] * (1 + ident_mue_basis); //Diagonalenglied wird mit Faktor besetzt
                                }
                                else
                                {
                                    H[k, m] = Hinv[k, m];
                                }
                            }
                        }

                        Ident_MatrixInvert(H, aop); //Invertierung der Matrix
                        Ident_MatrixVectorMul(dx, H, dg, aop, aop); //Berechnung der zu addierenden Parameterwerte

                        ident_b_neu = ident_b + dx[0]; // temporäre Speicherung der Schätzwerte
                        ident_e_neu = ident_e + dx[1]; // temporäre Speicherung der Schätzwerte
                        ident_g_neu = ident_g + dx[2]; // temporäre Speicherung der Schätzwerte

                        chi2 = 0;

                        for (k = 0; k < samplecount; k++)
                        {
                            frequence = 2 * Math.PI * Frequency[k];
                            aomega = frequence * frequence;
                            a_op3 = aomega * frequence;
                            T_a = ident_e_neu * ident_e_neu;
                            T_b = ident_g_neu * ident_g_neu;
                            T_c = T_b * ident_g_neu;
                            T_d = 1 - T_a * aomega;
                            T_e = T_c * a_op3 - ident_b_neu * frequence;
                            T_f = T_d * T_d + T_e * T_e;
                            ampl = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Cos(((Phase[k] * Math.PI) / 180));
                            phase = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Sin(((Phase[k] * Math.PI) / 180));
                            a_op4 = ampl - T_d / T_f; //Realteil
                            a_op5 = phase - T_e / T_f; //Imaginärteil
                            chi2 = chi2 + (a_op4 * a_op4) + (a_op5 * a_op5);
                        }

                        // A worse trial error multiplies the damping by ten; after the last
                        // permitted attempt the trial point is adopted regardless.
                        if (chi2 > ident_mue)
                        {
                            ident_mue_basis *= 10;
                            i = i + 1;
                            if (i == Constants.Fitting_MaxIter_Lambda)
                            {
                                ident_b = ident_b_neu; // Kopie der Schätzwerte
                                ident_e = ident_e_neu; // Kopie der Schätzwerte
                                ident_g = ident_g_neu; // Kopie der Schätzwerte
                            }
                        }
                        else
                        {
                            ident_mue_basis = ident_mue_basis * 0.5;
                            ident_b = ident_b_neu; // Kopie der Schätzwerte
                            ident_e = ident_e_neu; // Kopie der Schätzwerte
                            ident_g = ident_g_neu; // Kopie der Schätzwerte
                            ident_loop = false;
                        }
                    }

                    // The change is taken between the held points of consecutive iterations, using
                    // its absolute value.
                    delchi2 = chi2 - chi2_old;
                    chi2_old = chi2;

                    if (delchi2 < 0)
                    {
                        delchi2 = -delchi2;
                    }

                    if (iter > 0)
                    {
                        // Any stop by the error criterion before the iteration limit counts as
                        // converged here, because this fit has no sign test on its parameters.
                        if ((delchi2 <= 0.000000000001) || (iter == Constants.Fitting_MaxIter))
                        {
                            if (iter == Constants.Fitting_MaxIter)
                            {
                                // Keine Konvergenz: Ergebnisse sind wertlos
                                rvT1 = 0;
                                rvT2 = 0;
                                rvTsi = 0;
                                converged = false;
                            }
                            else
                            {
                                // Konvergenz
                                rvT1 = ident_b;
                                // T2 is stored as |e|, because e enters the model only squared.
                                rvT2 = Math.Abs(ident_e);
                                rvTsi = ident_g;
                                // Each non-finite value is stored as 0 on its own, and the flag
                                // stays converged.
                                if (double.IsNaN(rvT1) || double.IsPositiveInfinity(rvT1) || double.IsNegativeInfinity(rvT1))
                                    rvT1 = 0;
                                if (double.IsNaN(rvT2) || double.IsPositiveInfinity(rvT2) || double.IsNegativeInfinity(rvT2))
                                    rvT2 = 0;
                                if (double.IsNaN(rvTsi) || double.IsPositiveInfinity(rvTsi) || double.IsNegativeInfinity(rvTsi))
                                    rvTsi = 0;
                                converged = true;
                            }
                            go_next = true;
                        }
                    }
                    iter++;
                }

                // Results of each run are kept by start index for the final choice.
                T1[l_min_index] = rvT1;
                T2[l_min_index] = rvT2;
                Tsi[l_min_index] = rvTsi;
                chi2_local[l_min_index] = chi2;
                converged_local[l_min_index] = converged;

                if (l_min_index > 0)
                {
                    if (chi2_local[l_min_index] < chi2_local[l_min])
                        l_min = l_min_index;
                }
                l_min_index++;
            }

            // The run with the strictly smallest final error supplies all three times and its
            // flag; ties keep the earlier start value.
            ergebnis = new FittingResult()
            {
                Tsi = Tsi[l_min],
                T1 = T1[l_min],
                T2 = T2[l_min],
                Th = 0,
                summe_h = 0,
                TM = 0,
                TL = 0,
                TC = 0,
                D = 0,
                converged = converged_local[l_min]
            };

            return ergebnis;
        }

        // Funktion identifiziert ein PT2 Glied mit Totzeit unter Verwendung der Gauss Newton Methode
        public static FittingResult fitCTRL_PT2_mTz(double[] Frequency, double[] Amplitude, double[] Phase)
        {
            // Fits a unity-gain second-order lag with dead time, e^(-jω·g)/(1 + jω·b - ω²·e²),
            // with b, e and g in ident_b, ident_e and ident_g. Four damped Gauss-Newton runs start
            // with all three at 0.01 down to 0.00001 and stop at an error change of at most 1e-22
            // or at the iteration limit. The run with the smallest final error gives T1 = b, T2 =
            // |e| and Tsi = g, the dead time.
            bool go_next;
            bool ident_loop;
            int k, i, m, samplecount, iter, l_min;
            double rvT1, rvT2, rvT4;
            double ampl, phase, frequence, aomega, a_op3, ident_b, ident_mue, ident_e, ident_g, ident_mue_basis, chi2_old, delchi2, chi2;
            double ident_b_neu, ident_e_neu, ident_g_neu;

            int aop = 3;
            double[] g_star = new double[aop];
            double[] g = new double[aop];
            double[,] Hinv = new double[aop, aop];
            double[,] H = new double[aop, aop];
            double[] dg = new double[aop];
            double[] dx = new double[aop];
            double aomega_op3, aomega_op4, T_a, T_b, T_c, T_d, T_e, T_f, T_g, T_h;
            uint n, m2;

            bool converged;
            FittingResult ergebnis;

            converged = false;

            double[] chi2_min = { 0.01, 0.001, 0.0001, 0.00001 };

            double[] T1 = new double[4];
            double[] T2 = new double[4];
            double[] T4 = new double[4];
            double[] chi2_local = new double[4];
            bool[] converged_local = new bool[4];
            int l_min_index = 0;

            samplecount = Frequency.Length;

            rvT1 = 0;
            rvT2 = 0;
            rvT4 = 0;

            l_min = 0;
            foreach (double chi_min in chi2_min)
            {
                rvT1 = 0;
                rvT2 = 0;
                rvT4 = 0;
                ident_mue_basis = 0.001;
                chi2 = 0;
                chi2_old = 0;
                // The dead time g starts at the same small value as b and e.
                ident_b = chi_min;
                ident_e = chi_min;
                ident_g = chi_min;
                iter = 0;
                go_next = false;

                while (go_next == false)
                {
                    ident_mue = 0;

                    for (k = 0; k < aop; k++)
                    {
                        dg[k] = 0;
                        for (m = 0; m < aop; m++)
                        {
                            H[k, m] = 0;
                        }
                    }
                    for (k = 0; k < samplecount; k++)
                    {
                        // T_c and T_d are the same denominator parts as in fitCTRL_PT2, and T_e is
                        // the squared magnitude of that denominator.
                        frequence = 2 * Math.PI * Frequency[k];
                        aomega = frequence * frequence;
                        T_b = ident_e * ident_e;
                        T_c = T_b * aomega - 1;
                        T_d = ident_b * frequence;
                        // a_op3 holds sin(g·ω) and T_a holds cos(g·ω) of the delay here.
                        a_op3 = Math.Sin(ident_g * frequence);
                        T_a = Math.Cos(ident_g * frequence);
                        T_e = T_c * T_c + T_d * T_d;
                        T_f = T_e * T_e;
                        ampl = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Cos(((Phase[k] * Math.PI) / 180));
                        phase = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Sin(((Phase[k] * Math.PI) / 180));
                        // The model is (cos - j·sin)·(-T_c - j·T_d)/T_e. Its real part is
                        // -(cos·T_c + sin·T_d)/T_e and its imaginary part -(cos·T_d -
                        // sin·T_c)/T_e, and both are subtracted from the measurement. With g = 0
                        // this reduces to the fitCTRL_PT2 model.
                        aomega_op3 = ampl + (T_a * T_c + a_op3 * T_d) / T_e; //Realteil
                        aomega_op4 = phase + (T_a * T_d - a_op3 * T_c) / T_e; //Imaginärteil

                        ident_mue = ident_mue + (aomega_op3 * aomega_op3) + (aomega_op4 * aomega_op4);
                        //g1
                        T_g = aomega_op3 * (2 * frequence * T_d * (T_a * T_c + a_op3 * T_d) / T_f - frequence * a_op3 / T_e);
                        T_h = aomega_op4 * (2 * frequence * T_d * (T_a * T_d - a_op3 * T_c) / T_f - frequence * T_a / T_e);
                        dg[0] = dg[0] + T_g + T_h;
                        //g2
                        T_g = aomega_op3 * (4 * ident_e * aomega * T_c * (T_a * T_c + a_op3 * T_d) / T_f - 2 * ident_e * aomega * T_a / T_e);
                        T_h = aomega_op4 * (4 * ident_e * aomega * T_c * (T_a * T_d - a_op3 * T_c) / T_f + 2 * ident_e * aomega * a_op3 / T_e);
                        dg[1] = dg[1] + T_g + T_h;
                        //g3
                        T_g = aomega_op3 * ((a_op3 * T_c - T_a * T_d) * frequence / T_e);
                        T_h = aomega_op4 * ((a_op3 * T_d + T_a * T_c) * frequence / T_e);
                        dg[2] = dg[2] + T_g + T_h;
                        // Derivatives with respect to b, e and g. The g entries are the derivative
                        // of the delay factor, -jω times the model value, split into real and
                        // imaginary part.
                        g_star[0] = 2 * frequence * T_d * (T_a * T_c + a_op3 * T_d) / T_f - a_op3 * frequence / T_e;
                        g_star[1] = 4 * ident_e * aomega * T_c * (T_a * T_c + a_op3 * T_d) / T_f - 2 * ident_e * aomega * T_a / T_e;
                        g_star[2] = (a_op3 * T_c - T_a * T_d) * frequence / T_e;
                        g[0] = 2 * frequence * T_d * (T_a * T_d - a_op3 * T_c) / T_f - T_a * frequence / T_e;
                        g[1] = 4 * ident_e * aomega * T_c * (T_a * T_d - a_op3 * T_c) / T_f + 2 * ident_e * aomega * a_op3 / T_e;
                        g[2] = (a_op3 * T_d + T_a * T_c) * frequence / T_e;

                        for (n = 0; n < aop; n++)
                        {
                            for (m2 = 0; m2 < aop; m2++)
                            {
                                H[n, m2] = H[n, m2] + (g_star[n] * g_star[m2]) + (g[n] * g[m2]);
                            }
                        }
                    }
                    // Undamped copy of the normal matrix for the damping attempts.
                    for (k = 0; k < aop; k++)
                    {
                        for (m = 0; m < aop; m++)
                        {
                            Hinv[k, m] = H[k, m];
                        }
                    }

                    ident_loop = true;
                    i = 0;

                    // ident_loop != false is the same test as ident_loop == true in the other
                    // fits.
                    while ((ident_loop != false) && (i < Constants.Fitting_MaxIter_Lambda))
                    {
                        for (k = 0; k < aop; k++)
                        {
                            for (m = 0; m < aop; m++)
                            {
                                if (k == m)
                                {
                                    H[k, k] = Hinv[k, k] * (1 + ident_mue_basis); //Diagonalenglied wird mit Faktor besetzt
                                }
                                else
                                {
                                    H[k, m] = Hinv[k, m];
                                }
                            }
                        }

                        // Three-parameter step: dx[0] belongs to b, dx[1] to e and dx[2] to the
                        // dead time g.
                        Ident_MatrixInvert(H, aop); //Invertierung der Matrix
                        Ident_MatrixVectorMul(dx, H, dg, aop, aop); //Berechnung der zu addierenden Parameterwerte

                        ident_b_neu = ident_b + dx[0]; // temporäre Speicherung der Schätzwerte
                        ident_e_neu = ident_e + dx[1]; // temporäre Speicherung der Schätzwerte
                        ident_g_neu = ident_g + dx[2]; // temporäre Speicherung der Schätzwerte

                        chi2 = 0;

                        for (k = 0; k < samplecount; k++)
                        {
                            frequence = 2 * Math.PI * Frequency[k];
                            aomega = frequence * frequence;
                            T_b = ident_e_neu * ident_e_neu;
                            T_c = T_b * aomega - 1;
                            T_d = ident_b_neu * frequence;
                            a_op3 = Math.Sin(ident_g_neu * frequence);
                            T_a = Math.Cos(ident_g_neu * frequence);
                            T_e = T_c * T_c + T_d * T_d;
                            ampl = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Cos(((Phase[k] * Math.PI) / 180));
                            phase = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Sin(((Phase[k] * Math.PI) / 180));
                            aomega_op3 = ampl + (T_a * T_c + a_op3 * T_d) / T_e; //Realteil
                            aomega_op4 = phase + (T_a * T_d - a_op3 * T_c) / T_e; //Imaginärteil

                            chi2 = chi2 + (aomega_op3 * aomega_op3) + (aomega_op4 * aomega_op4);
                        }

                        // A worse trial point raises the damping tenfold; the trial point is still
                        // adopted after the last attempt.
                        if (chi2 > ident_mue)
                        {
                            ident_mue_basis *= 10;
                            i = i + 1;
                            if (i == Constants.Fitting_MaxIter_Lambda)
                            {
                                ident_b = ident_b_neu; // Kopie der Schätzwerte
                                ident_e = ident_e_neu; // Kopie der Schätzwerte
                                ident_g = ident_g_neu; // Kopie der Schätzwerte
                            }
                        }
                        else
                        {
                            ident_mue_basis = ident_mue_basis * 0.5;
                            ident_b = ident_b_neu; // Kopie der Schätzwerte
                            ident_e = ident_e_neu; // Kopie der Schätzwerte
                            ident_g = ident_g_neu; // Kopie der Schätzwerte
                            ident_loop = false;
                        }
                    }

                    delchi2 = chi2 - chi2_old;
                    chi2_old = chi2;

                    if (delchi2 < 0)
                    {
                        delchi2 = -delchi2;
                    }

                    if (iter > 0)
                    {
                        // Stop threshold 1e-22. Any stop before the iteration limit counts as
                        // converged, with no sign test.
                        if ((delchi2 <= 1e-22) || (iter == Constants.Fitting_MaxIter))
                        {
                            if (iter == Constants.Fitting_MaxIter)
                            {
                                // Keine Konvergenz: Ergebnisse sind wertlos
                                rvT1 = 0;
                                rvT2 = 0;
                                rvT4 = 0;
                                converged = false;
                            }
                            else
                            {
                                // Konvergenz
                                rvT1 = ident_b;
                                // T2 is stored as |e|, and the dead time is kept with its sign.
                                rvT2 = Math.Abs(ident_e);
                                rvT4 = ident_g;

                                if (double.IsNaN(rvT1) || double.IsPositiveInfinity(rvT1) || double.IsNegativeInfinity(rvT1))
                                    rvT1 = 0;
                                if (double.IsNaN(rvT2) || double.IsPositiveInfinity(rvT2) || double.IsNegativeInfinity(rvT2))
                                    rvT2 = 0;
                                if (double.IsNaN(rvT4) || double.IsPositiveInfinity(rvT4) || double.IsNegativeInfinity(rvT4))
                                    rvT4 = 0;
                                converged = true;
                            }
                            go_next = true;
                        }
                    }
                    iter++;
                }

                // Each run's times, final error and flag are stored for the choice below.
                T1[l_min_index] = rvT1;
                T2[l_min_index] = rvT2;
                T4[l_min_index] = rvT4;
                chi2_local[l_min_index] = chi2;
                converged_local[l_min_index] = converged;

                if (l_min_index > 0)
                {
                    if (chi2_local[l_min_index] < chi2_local[l_min])
                        l_min = l_min_index;
                }
                l_min_index++;
            }

            // The winning dead time is returned as Tsi, next to T1 and T2 of the same run.
            ergebnis = new FittingResult()
            {
                Tsi = T4[l_min],
                T1 = T1[l_min],
                T2 = T2[l_min],
                Th = 0,
                summe_h = 0,
                TM = 0,
                TL = 0,
                TC = 0,
                D = 0,
                converged = converged_local[l_min]
            };

            return ergebnis;
        }

        // Funktion identifiziert eine ÜF 2-Ordnung unter Verwendung der Gauss Newton Methode mit EMS-Umrechung
        public static FittingResult fitEMS1(double[] Frequency, double[] Amplitude, double[] Phase)
        {
            // Identifies second-order behaviour after normalizing the measurement: the response is
            // multiplied by j·f and divided by the level 10^(summe_h/20) from Th_schaetzen, and
            // the result goes to fitCTRL_PT2. In dB and degrees this means adding 20·log10(f) -
            // summe_h and adding 90°. T1, T2 and converged come from that fit, Th and summe_h from
            // the estimate.
            int samplecount = Frequency.Length;
            double Th, frequence, phase, summe_h;
            int ii = 0;
            // EMS_allgemein is not MMS_allgemein, so Th_schaetzen tries every prefix length
            // without the minimum search.
            Hochlaufzeit H1 = Th_schaetzen(Frequency, Amplitude, Phase, Constants.Uebertragungsfunktion.EMS_allgemein);
            Th = H1.Tges;
            summe_h = H1.summe_h;
            double[] Amp_dash = new double[samplecount];
            double[] Ph_dash = new double[samplecount];

            for (ii = 0; ii < samplecount; ii++)
            {
                frequence = Frequency[ii];

                // The clamped frequence is not read again in this loop; the amplitude line uses
                // Frequency directly.
                if (frequence < 0.01)
                {
                    frequence = 0.001;
                }
                
                // Adds 90° and wraps once into the range from -180 to 180. Example: 100° becomes
                // 190° and then -170°, and -270° becomes -180° and then 180°. Inputs further out
                // of range are wrapped only once.
                phase =  Phase[ii] + 90;
                if (phase >= 180)
                {
                    phase = phase - 360;
                }
                else if (phase <= -180)
                {
                    phase = phase + 360;
                }
                else
                {
                }

                Ph_dash[ii] = phase;

                // Example: -20 dB at 10 Hz with summe_h = 0 gives -20 + 20 = 0 dB.
                Amp_dash[ii] = Amplitude[ii] + 20 * Math.Log10(Frequency[ii]) - summe_h;
            }

            // The first point is replaced by a copy of the second, so sample 0 does not affect the
            // fit; this needs at least two samples.
            Amp_dash[0] = Amp_dash[1];
            Ph_dash[0] = Ph_dash[1];

            // fitCTRL_PT2 fits the unity-gain model and returns Tsi = 0, which is passed through
            // below.
            FittingResult PT2 = fitCTRL_PT2(Frequency, Amp_dash, Ph_dash);

            // Th and summe_h come from the estimate and do not depend on the outcome of the
            // second-order fit.
            FittingResult ergebnis = new FittingResult()
            {
                Tsi = PT2.Tsi,
                T1 = PT2.T1,
                T2 = PT2.T2,
                Th = Th,
                summe_h = summe_h,
                TM = 0,
                TL = 0,
                TC = 0,
                D = 0,
                converged = PT2.converged
            };

            return ergebnis;
        }
        // Funktion identifiziert eine ÜF 2-Ordnung mit Zähler und Nenner erster Ordnung unter Verwendung der Gauss Newton Methode
        public static FittingResult fitEMS2(double[] Frequency, double[] Amplitude, double[] Phase)
        {
            // Fits 1/(s·(e + b·s + a·s²)) with s = jω to the measured response, holding e, b and a
            // in ident_e, ident_b and ident_a. Each of the four damped Gauss-Newton runs starts
            // with e at the Th_schaetzen estimate and b and a at the run's start value, and stops
            // at an error change of at most 1e-22. The winning run gives D = e, T = |b/e| and T2 =
            // √(a/e), returned as Th = D, T1 = -T and T2.
            bool go_next;
            bool ident_loop;
            int k, i, m, samplecount, iter, l_min;
            double rvT, rvT2, rvD;
            double ampl, phase, frequence, aomega, a_op3, a_op4, a_op5, a_op6, ident_a, ident_b, ident_mue, ident_e, ident_mue_basis, chi2_old, delchi2, chi2;
            double ident_a_neu, ident_b_neu, ident_e_neu;

            int aop = 3;
            double[] g_star = new double[aop];
            double[] g = new double[aop];
            double[,] Hinv = new double[aop, aop];
            double[,] H = new double[aop, aop];
            double[] dg = new double[aop];
            double[] dx = new double[aop];
            double T_a, T_b, T_c, T_d, T_e, T_f, T_g, T_h, T_i, T_j, T_k;
            uint n, m2;

            bool converged;
            FittingResult ergebnis;

            converged = false;

            double[] chi2_min = { 0.01, 0.001, 0.0001, 0.00001 };

            double[] T = new double[4];
            double[] T2 = new double[4];
            double[] D = new double[4];
            double[] chi2_local = new double[4];
            bool[] converged_local = new bool[4];
            int l_min_index = 0;

            // Only Tges of the estimate is used, as the start value of e in every run.
            Hochlaufzeit H1 = Th_schaetzen(Frequency, Amplitude, Phase, Constants.Uebertragungsfunktion.EMS_allgemein);

            samplecount = Frequency.Length;

            rvT = 0;
            rvT2 = 0;
            rvD = 0;
            l_min = 0;

            foreach (double chi_min in chi2_min)
            {
                // The result variables are not reset here, but every exit from the loop below
                // assigns all three, so no value carries over from the previous run.
                ident_mue_basis = 0.001;
                chi2 = 0;
                chi2_old = 0;
                // The same e start value is used in every run; only b and a follow the start
                // values.
                ident_e = H1.Tges;
                ident_b = chi_min;
                ident_a = chi_min;
                iter = 0;
                go_next = false;

                while (go_next == false)
                {
                    ident_mue = 0;
                    for (k = 0; k < aop; k++)
                    {
                        dg[k] = 0;
                        for (m = 0; m < aop; m++)
                        {
                            H[k, m] = 0;
                        }
                    }
                    for (k = 0; k < samplecount; k++)
                    {
                        // The denominator is -bω² - j·T_c with T_c = aω³ - eω. T_f = b²ω⁴ + T_c²
                        // is its squared magnitude, and the model value is (-bω² + j·T_c)/T_f.
                        frequence = Frequency[k] * 2 * Math.PI;
                        aomega = frequence * frequence;
                        a_op3 = aomega * frequence;
                        a_op4 = aomega * aomega;
                        a_op5 = a_op3 * aomega;
                        a_op6 = a_op3 * a_op3;
                        T_a = ident_b * ident_b;
                        T_b = T_a * a_op4;
                        // T_e = e - aω², so ω·T_e equals -T_c.
                        T_c = ident_a * a_op3 - ident_e * frequence;
                        T_d = T_c * T_c;
                        T_e = ident_e - ident_a * aomega;
                        T_f = T_b + T_d;
                        T_g = T_f * T_f;
                        ampl = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Cos(((Phase[k] * Math.PI) / 180));
                        phase = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Sin(((Phase[k] * Math.PI) / 180));
                        // Measured minus model. Example: a = b = 0 and e = 1 give the model
                        // 1/(jω), which is -j at ω = 1.
                        T_h = ampl + ident_b * aomega / T_f; //Realteil
                        T_i = phase + frequence * T_e / T_f; //Imaginärteil
                        ident_mue = ident_mue + (T_h * T_h) + (T_i * T_i);
                        T_j = T_h * (2 * ident_b * a_op4 * T_e) / T_g;
                        T_k = T_i * (2 * frequence * T_d / T_g - frequence / T_f);
                        dg[0] = dg[0] + T_j + T_k;
                        T_j = T_h * (2 * T_a * a_op6 / T_g - aomega / T_f);
                        T_k = T_i * (2 * ident_b * a_op5 * T_e) / T_g;
                        dg[1] = dg[1] + T_j + T_k;
                        T_j = T_h * (-2 * ident_b * a_op6 * T_e / T_g);
                        T_k = T_i * (a_op3 / T_f - 2 * a_op3 * T_d / T_g);
                        dg[2] = dg[2] + T_j + T_k;
                        // Derivatives with respect to e, b and a, in that order, matching dx[0],
                        // dx[1] and dx[2] below; this order differs from the declaration order.
                        g_star[0] = 2 * ident_b * a_op4 * T_e / T_g;
                        g_star[1] = 2 * T_a * a_op6 / T_g - aomega / T_f;
                        g_star[2] = -2 * ident_b * a_op6 * T_e / T_g;
                        g[0] = 2 * frequence * T_d / T_g - frequence / T_f;
                        g[1] = 2 * ident_b * a_op5 * T_e / T_g;
                        g[2] = -2 * a_op3 * T_d / T_g + a_op3 / T_f;

                        for (n = 0; n < aop; n++)
                        {
                            for (m2 = 0; m2 < aop; m2++)
                            {
                                H[n, m2] = H[n, m2] + (g_star[n] * g_star[m2]) + (g[n] * g[m2]);
                            }
                        }
                    }
                    // Undamped copy for the damping attempts.
                    for (k = 0; k < aop; k++)
                    {
                        for (m = 0; m < aop; m++)
                        {
                            Hinv[k, m] = H[k, m];
                        }
                    }

                    ident_loop = true;
                    i = 0;

                    // Same damping rule as the other fits: tenfold on a worse trial, halving on
                    // acceptance, and forced adoption after the last attempt.
                    while ((ident_loop == true) && (i < Constants.Fitting_MaxIter_Lambda))
                    {
                        for (k = 0; k < aop; k++)
                        {
                            for (m = 0; m < aop; m++)
                            {
                                if (k == m)
                                {
                                    H[k, k] = Hinv[k, k] * (1 + ident_mue_basis); //Diagonalenglied wird mit Faktor besetzt
                                }
                                else
                                {
                                    H[k, m] = Hinv[k, m];
                                }
                            }
                        }

                        Ident_MatrixInvert(H, aop); //Invertierung der Matrix
                        Ident_MatrixVectorMul(dx, H, dg, aop, aop); //Berechnung der zu addierenden Parameterwerte

                        // dx[0] belongs to e, dx[1] to b and dx[2] to a, matching the derivative
                        // order above.
                        ident_e_neu = ident_e + dx[0]; // temporäre Speicherung der Schätzwerte;
                        ident_b_neu = ident_b + dx[1]; // temporäre Speicherung der Schätzwerte;
                        ident_a_neu = ident_a + dx[2]; // temporäre Speicherung der Schätzwerte;

                        chi2 = 0;

                        for (k = 0; k < samplecount; k++)
                        {
                            frequence = Frequency[k] * 2 * Math.PI;
                            aomega = frequence * frequence;
                            a_op3 = aomega * frequence;
                            a_op4 = aomega * aomega;
                            T_a = ident_b_neu * ident_b_neu;
                            T_b = T_a * a_op4;
                            T_c = ident_a_neu * a_op3 - ident_e_neu * frequence;
                            T_d = T_c * T_c;
                            T_e = ident_e_neu - ident_a_neu * aomega;
                            T_f = T_b + T_d;
                            ampl = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Cos(((Phase[k] * Math.PI) / 180));
                            phase = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Sin(((Phase[k] * Math.PI) / 180));
                            T_h = ampl + ident_b_neu * aomega / T_f; //Realteil
                            T_i = phase + frequence * T_e / T_f; //Imaginärteil
                            chi2 = chi2 + (T_h * T_h) + (T_i * T_i);
                        }

                        // A worse trial error raises the damping tenfold, and the last permitted
                        // attempt is adopted anyway.
                        if (chi2 > ident_mue)
                        {
                            ident_mue_basis *= 10;
                            i = i + 1;
                            if (i == Constants.Fitting_MaxIter_Lambda)
                            {
                                ident_e = ident_e_neu; // Kopie der Schätzwerte
                                ident_b = ident_b_neu; // Kopie der Schätzwerte
                                ident_a = ident_a_neu; // Kopie der Schätzwerte
                            }
                        }
                        else
                        {
                            ident_mue_basis = ident_mue_basis * 0.5;
                            ident_e = ident_e_neu; // Kopie der Schätzwerte
                            ident_b = ident_b_neu; // Kopie der Schätzwerte
                            ident_a = ident_a_neu; // Kopie der Schätzwerte

                            ident_loop = false;
                        }
                    }
                    // Absolute change of the error between held points, used by the 1e-22
                    // threshold below.
                    delchi2 = chi2 - chi2_old;
                    chi2_old = chi2;

                    if (delchi2 < 0)
                    {
                        delchi2 = -delchi2;
                    }

                    if (iter > 0)
                    {
                        // The run stops when the error changes by at most 1e-22 or at the
                        // iteration limit; the first iteration is skipped.
                        if ((delchi2 <= 1e-22 || (iter == Constants.Fitting_MaxIter)))
                        {
                            // At the iteration limit the run is discarded with both times set to 0
                            // and D set to 0.02, the same values used when the sign test below
                            // fails.
                            if (iter == Constants.Fitting_MaxIter)
                            {
                                // Keine Konvergenz: Ergebnisse sind wertlos
                                rvT = 0;
                                rvT2 = 0;
                                rvD = 0.02;
                                converged = false;

                            }
                            else
                            {
                                // Konvergenz
                                if (ident_e > 0 && ident_a / ident_e > 0)
                                {
                                    // Konvergenz mit Ergebnissen
                                    rvD = ident_e;
                                    // A result needs e > 0 and a/e > 0, so the square root is
                                    // real. Example: e = 0.5, b = -0.01 and a = 0.0002 give D =
                                    // 0.5, T = 0.02 and T2 = √0.0004 = 0.02.
                                    rvT = Math.Abs(ident_b / ident_e);
                                    rvT2 = Math.Sqrt(ident_a / ident_e);

                                    if (double.IsNaN(rvD) || double.IsPositiveInfinity(rvD) || double.IsNegativeInfinity(rvD))
                                        rvD = 0.02000;
                                    if (double.IsNaN(rvT) || double.IsPositiveInfinity(rvT) || double.IsNegativeInfinity(rvT))
                                        rvT = 0;
                                    if (double.IsNaN(rvT2) || double.IsPositiveInfinity(rvT2) || double.IsNegativeInfinity(rvT2))
                                        rvT2 = 0;
                                    converged = true;
                                }
                                else
                                {
                                    // Konvergenz ohne Ergebnisse
                                    rvT = 0;
                                    rvT2 = 0;
                                    rvD = 0.02;
                                    converged = false;
                                }
                            }

                            go_next = true;
                        }
                    }

                    iter = iter + 1;
                }

                // Each run's times, D, final error and flag are stored for the choice below.
                T[l_min_index] = rvT;
                T2[l_min_index] = rvT2;
                D[l_min_index] = rvD;
                chi2_local[l_min_index] = chi2;
                converged_local[l_min_index] = converged;

                // The strictly smallest final error wins, and ties keep the earlier start value.
                if (l_min_index > 0)
                {
                    if (chi2_local[l_min_index] < chi2_local[l_min])
                        l_min = l_min_index;
                }

                l_min_index++;
            }

            // Rückgabe
            ergebnis = new FittingResult()
            {
                Tsi = 0,
                T1 = -T[l_min],
                T2 = T2[l_min],
                Th = D[l_min],
                summe_h = 0,
                TM = 0,
                TL = 0,
                TC = 0,
                D = 0,
                converged = converged_local[l_min]
            };

            // The returned T1 is the negated |b/e| of the winning run, so it is never positive; Th
            // carries that run's D = e.
            return ergebnis;
        }

        // Funktion identifiziert eine ÜF 3-Ordnung mit Totzeit unter Verwendung der Gauss Newton Methode
        public static FittingResult fitEMS3(double[] Frequency, double[] Amplitude, double[] Phase)
        {
            // Fits e^(-jω·g)/(s·(b + c·s + e·s²)) with s = jω, holding b, c, e and g in ident_b,
            // ident_c, ident_e and ident_g. Each of the four damped Gauss-Newton runs starts with
            // b at the Th_schaetzen estimate, c = 0.001·start, e = 0.000001·start and g =
            // 0.001·start, and stops at an error change of at most 1e-22. The winning run gives
            // Tsi = g, Th = b, T1 = c/b and T2 = √(e/b).
            bool go_next;
            bool ident_loop;
            int k, i, m, iter, l_min;
            int samplecount;
            double rvT, rvT2, rvD, rvTsi;
            double ampl, phase, frequence, aomega, a_op3, a_op4, a_op5, ident_b, ident_c, ident_mue, ident_e, ident_g, ident_mue_basis, chi2_old, delchi2, chi2;
            double ident_b_neu, ident_c_neu, ident_e_neu, ident_g_neu;

            int aop = 4;
            double[] g_star = new double[aop];
            double[] g = new double[aop];
            double[,] Hinv = new double[aop, aop];
            double[,] H = new double[aop, aop];
            double[] dg = new double[aop];
            double[] dx = new double[aop];
            double T_a, T_b, T_c, T_d, T_e, T_f, T_g, T_h, T_i, T_j;
            uint n, m2;

            bool converged;
            FittingResult ergebnis;

            converged = false;

            double[] chi2_min = { 0.01, 0.001, 0.0001, 0.00001 };

            double[] T = new double[4];
            double[] T2 = new double[4];
            double[] D = new double[4];
            double[] Tsi = new double[4];
            double[] chi2_local = new double[4];
            bool[] converged_local = new bool[4];
            int l_min_index = 0;

            // Only Tges is used, as the start value of b.
            Hochlaufzeit H1 = Th_schaetzen(Frequency, Amplitude, Phase, Constants.Uebertragungsfunktion.EMS_allgemein);

            samplecount = Frequency.Length;

            rvT = 0;
            rvT2 = 0;
            rvD = 0;
            rvTsi = 0;

            l_min = 0;
            foreach (double chi_min in chi2_min)
            {
                rvT = 0;
                rvT2 = 0;
                rvD = 0;
                rvTsi = 0;
                ident_mue_basis = 0.001;
                chi2 = 0;
                chi2_old = 0;
                // The start values scale with the run's start value; b does not, and starts from
                // the estimate every time.
                ident_g = 0.001 * chi_min;
                ident_b = H1.Tges; //Schätzwert für Hochlaufzeit Th aus Funktion holen 
                ident_c = 0.001 * chi_min;
                ident_e = 0.000001 * chi_min;
                iter = 0;
                go_next = false;

                while (go_next == false)
                {
                    ident_mue = 0;
                    for (k = 0; k < aop; k++)
                    {
                        dg[k] = 0;
                        for (m = 0; m < aop; m++)
                        {
                            H[k, m] = 0;
                        }
                    }
                    for (k = 0; k < samplecount; k++)
                    {
                        // T_a = cω² and T_b = eω³ - bω form the denominator -T_a - j·T_b, and T_e
                        // is its squared magnitude.
                        frequence = Frequency[k] * 2 * Math.PI;
                        aomega = frequence * frequence;
                        a_op3 = aomega * frequence;
                        // a_op4 and a_op5 hold sin(g·ω) and cos(g·ω). T_c and T_d are the real and
                        // imaginary part of the model times T_e.
                        a_op4 = Math.Sin(ident_g * frequence);
                        a_op5 = Math.Cos(ident_g * frequence);
                        T_a = ident_c * aomega;
                        T_b = ident_e * a_op3 - ident_b * frequence;
                        T_c = a_op4 * T_b - a_op5 * T_a;
                        T_d = a_op5 * T_b + a_op4 * T_a;
                        T_e = T_a * T_a + T_b * T_b;
                        T_f = T_e * T_e;
                        ampl = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Cos(((Phase[k] * Math.PI) / 180));
                        phase = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Sin(((Phase[k] * Math.PI) / 180));
                        // Measured minus model. Example: c = e = g = 0 and b = 1 at ω = 1 give T_b
                        // = -1, T_c = 0 and T_d = -1, so the model value is -j, that is 1/(jω).
                        T_g = ampl - T_c / T_e; //Realteil
                        T_h = phase - T_d / T_e; //Imaginärteil
                        ident_mue = ident_mue + (T_g * T_g) + (T_h * T_h);
                        T_i = T_g * (-a_op4 / T_e + 2 * T_b * T_c / T_f) * frequence;
                        T_j = T_h * (-a_op5 / T_e + 2 * T_b * T_d / T_f) * frequence;
                        dg[0] = dg[0] + T_i + T_j;
                        T_i = T_g * (-a_op5 / T_e - 2 * T_a * T_c / T_f) * aomega;
                        T_j = T_h * (a_op4 / T_e - 2 * T_a * T_d / T_f) * aomega;
                        dg[1] = dg[1] + T_i + T_j;
                        T_i = T_g * (a_op4 / T_e - 2 * T_b * T_c / T_f) * a_op3;
                        T_j = T_h * (a_op5 / T_e - 2 * T_b * T_d / T_f) * a_op3;
                        dg[2] = dg[2] + T_i + T_j;
                        T_i = T_g * (a_op4 * T_a + a_op5 * T_b) * frequence / T_e;
                        T_j = T_h * (a_op5 * T_a - a_op4 * T_b) * frequence / T_e;
                        dg[3] = dg[3] + T_i + T_j;
                        // Derivatives with respect to b, c, e and g, matching dx[0] to dx[3]. The
                        // g entries are -jω times the model value, split into real and imaginary
                        // part.
                        g_star[0] = (-a_op4 / T_e + 2 * T_b * T_c / T_f) * frequence;
                        g_star[1] = (-a_op5 / T_e - 2 * T_a * T_c / T_f) * aomega;
                        g_star[2] = (a_op4 / T_e - 2 * T_b * T_c / T_f) * a_op3;
                        g_star[3] = (a_op4 * T_a + a_op5 * T_b) * frequence / T_e;
                        g[0] = (-a_op5 / T_e + 2 * T_b * T_d / T_f) * frequence;
                        g[1] = (a_op4 / T_e - 2 * T_a * T_d / T_f) * aomega;
                        g[2] = (a_op5 / T_e - 2 * T_b * T_d / T_f) * a_op3;
                        g[3] = (a_op5 * T_a - a_op4 * T_b) * frequence / T_e;
                        for (n = 0; n < aop; n++)
                        {
                            for (m2 = 0; m2 < aop; m2++)
                            {
                                H[n, m2] = H[n, m2] + (g_star[n] * g_star[m2] + g[n] * g[m2]);
                            }
                        }
                    }
                    // Undamped copy, needed because each damping attempt inverts H in place.
                    for (k = 0; k < aop; k++)
                    {
                        for (m = 0; m < aop; m++)
                        {
                            Hinv[k, m] = H[k, m];
                        }
                    }

                    ident_loop = true;
                    i = 0;

                    // Same damping rule as the other fits, with four parameters per step.
                    while ((ident_loop == true) && (i < Constants.Fitting_MaxIter_Lambda))
                    {
                        for (k = 0; k < aop; k++)
                        {
                            for (m = 0; m < aop; m++)
                            {
                                if (k == m)
                                {
                                    H[k, k] = Hinv[k, k] * (1 + ident_mue_basis); //Diagonalenglied wird mit Faktor besetzt
                                }
                                else
                                {
                                    H[k, m] = Hinv[k, m];
                                }
                            }
                        }

                        Ident_MatrixInvert(H, aop); //Invertierung der Matrix
                        Ident_MatrixVectorMul(dx, H, dg, aop, aop); //Berechnung der zu addierenden Parameterwerte

                        // Trial values for b, c, e and g, tested before they replace the current
                        // ones.
                        ident_b_neu = ident_b + dx[0]; // temporäre Speicherung der Schätzwerte;
                        ident_c_neu = ident_c + dx[1]; // temporäre Speicherung der Schätzwerte;
                        ident_e_neu = ident_e + dx[2]; // temporäre Speicherung der Schätzwerte;
                        ident_g_neu = ident_g + dx[3]; // temporäre Speicherung der Schätzwerte;

                        chi2 = 0;

                        for (k = 0; k < samplecount; k++)
                        {
                            frequence = Frequency[k] * 2 * Math.PI;
                            aomega = frequence * frequence;
                            a_op3 = aomega * frequence;
                            a_op4 = Math.Sin(ident_g_neu * frequence);
                            a_op5 = Math.Cos(ident_g_neu * frequence);
                            T_a = ident_c_neu * aomega;
                            T_b = ident_e_neu * a_op3 - ident_b_neu * frequence;
                            T_c = a_op4 * T_b - a_op5 * T_a;
                            T_d = a_op5 * T_b + a_op4 * T_a;
                            T_e = T_a * T_a + T_b * T_b;
                            ampl = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Cos(((Phase[k] * Math.PI) / 180));
                            phase = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Sin(((Phase[k] * Math.PI) / 180));
                            T_g = ampl - T_c / T_e; //Realteil
                            T_h = phase - T_d / T_e; //Imaginärteil

                            chi2 = chi2 + T_g * T_g + T_h * T_h;
                        }

                        // A worse trial error raises the damping tenfold; after the last attempt
                        // the trial is adopted regardless.
                        if (chi2 > ident_mue)
                        {
                            ident_mue_basis *= 10;
                            i = i + 1;
                            if (i == Constants.Fitting_MaxIter_Lambda)
                            {
                                ident_b = ident_b_neu; // Kopie der Schätzwerte
                                ident_c = ident_c_neu; // Kopie der Schätzwerte
                                ident_e = ident_e_neu; // Kopie der Schätzwerte
                                ident_g = ident_g_neu;
                            }
                        }
                        else
                        {
                            ident_mue_basis = ident_mue_basis * 0.5;
                            ident_b = ident_b_neu; // Kopie der Schätzwerte
                            ident_c = ident_c_neu; // Kopie der Schätzwerte
                            ident_e = ident_e_neu; // Kopie der Schätzwerte
                            ident_g = ident_g_neu;

                            ident_loop = false;
                        }
                    }

                    delchi2 = chi2 - chi2_old;
                    chi2_old = chi2;

                    if (delchi2 < 0)
                    {
                        delchi2 = -delchi2;
                    }

                    if (iter > 0)
                    {
                        // The stop rule uses the 1e-22 threshold or the iteration limit, after the
                        // first iteration.
                        if ((delchi2 <= 1e-22 || (iter == Constants.Fitting_MaxIter)))
                        {
                            if (iter == Constants.Fitting_MaxIter)
                            {   // Keine Konvergenz: Ergebnisse sind wertlos
                                rvT = 0;
                                rvT2 = 0;
                                rvTsi = 0;
                                rvD = 0.02;
                                converged = false;
                            }
                            else
                            {   // Konvergenz
                                // A result needs b > 0 and e/b > 0, so T2 is real. Example: b =
                                // 0.5, c = 0.005 and e = 0.00005 give Th = 0.5, T1 = 0.01 and T2 =
                                // √0.0001 = 0.01.
                                if (ident_b > 0 && ident_e / ident_b > 0)
                                {   // Konvergenz mit Ergebnissen
                                    rvTsi = ident_g;
                                    rvD = ident_b;
                                    rvT = ident_c / ident_b;
                                    rvT2 = Math.Sqrt(ident_e / ident_b);

                                    if (double.IsNaN(rvD) || double.IsPositiveInfinity(rvD) || double.IsNegativeInfinity(rvD))
                                        rvD = 0.02;
                                    if (double.IsNaN(rvT) || double.IsPositiveInfinity(rvT) || double.IsNegativeInfinity(rvT))
                                        rvT = 0;
                                    if (double.IsNaN(rvT2) || double.IsPositiveInfinity(rvT2) || double.IsNegativeInfinity(rvT2))
                                        rvT2 = 0;
                                    converged = true;

                                }
                                else
                                {
                                    // Konvergenz ohne Ergebnisse
                                    rvT = 0;
                                    rvT2 = 0;
                                    rvTsi = 0;
                                    rvD = 0.02;
                                    converged = false;
                                }
                            }
                            go_next = true;
                        }
                    }
                    iter = iter + 1;
                }

                // Each run's values, final error and flag are stored for the choice below.
                T[l_min_index] = rvT;
                T2[l_min_index] = rvT2;
                D[l_min_index] = rvD;
                Tsi[l_min_index] = rvTsi;
                chi2_local[l_min_index] = chi2;
                converged_local[l_min_index] = converged;

                // The strictly smallest final error wins, and ties keep the earlier start value.
                if (l_min_index > 0)
                {
                    if (chi2_local[l_min_index] < chi2_local[l_min])
                        l_min = l_min_index;
                }

                l_min_index++;
            }

            // Rückgabe
            ergebnis = new FittingResult()
            {
                Tsi = Tsi[l_min],
                T1 = T[l_min],
                T2 = T2[l_min],
                Th = D[l_min],
                summe_h = 0,
                TM = 0,
                TL = 0,
                TC = 0,
                D = 0,
                converged = converged_local[l_min]
            };

            // T1 carries c/b and Th carries b of the winning run.
            return ergebnis;
        }

        // Funktion identifiziert einen Zwei-Massen-Schwinger nach Abzug eines PT2-Glieds mit Totzeit unter Verwendung der Gauss Newton Methode mit ZMS-Umrechung
        public static FittingResult fitZMS1(double[] Frequency, double[] Amplitude, double[] Phase, double T1, double T2, double Ttot)
        {
            // Identifies a two-mass model after removing known parts of the response. It
            // normalizes the data as fitEMS1 does, using Th_schaetzen with the MMS search, and
            // divides out the second-order lag with dead time given by T1, T2 and Ttot. It then
            // fits (1 + jω·b - ω²·d)/(1 + jω·b - ω²·e) in sixteen damped Gauss-Newton runs. The
            // winning b, e and d are converted into times using the estimated Th, and T1, T2,
            // Ttot, Th and summe_h are returned beside them.
            bool go_next;
            bool ident_loop;
            int k, i, m;
            int iter, l_min;
            int samplecount;
            double rvTs, rvTD, rvTL, rvTC;
            double ampl, phase, frequence, aomega, a_op3, a_op4, a_op5, ident_b, ident_mue, ident_d, ident_e, ident_mue_basis, chi2_old, delchi2, chi2, Th, summe_h, T_end;
            double ident_b_neu, ident_d_neu, ident_e_neu;
            int aop = 3;
            double[] g_star = new double[aop];
            double[] g = new double[aop];
            double[,] Hinv = new double[aop, aop];
            double[,] H = new double[aop, aop];
            double[] dg = new double[aop];
            double[] dx = new double[aop];
            double T_a, T_b, T_c, T_d, T_e, T_f, T_g, T_h, T_n;
            uint n, m2;

            int l_min_index = 0;
            l_min = 0;

            // Sixteen slots, one for each combination of the four start values and the four ratios
            // below.
            double[] T_load_mech = new double[16];
            double[] T_coupl = new double[16];
            double[] T_load = new double[16];
            double[] T_coupl_rel = new double[16];
            double[] chi2_local = new double[16];
            bool[] converged_local = new bool[16];
            // Start values for b and d, one group of four runs each.
            double[] chi2_sqr_min = { 0.01, 0.001, 0.0001, 0.00001 };
            // Each run starts with e = start/ratio, so ratio 1 begins with equal numerator and
            // denominator and larger ratios begin with a smaller e.
            double[] TL_according_TM = { 1, 10, 100, 1000 };

            bool converged;
            FittingResult ergebnis;

            converged = false;

            samplecount = Frequency.Length;

            // All slots are cleared before the runs fill them.
            for (i = 0; i < 16; ++i)
            {
                T_load_mech[i] = 0;
                T_coupl[i] = 0;
                T_load[i] = 0;
                T_coupl_rel[i] = 0;
                chi2_local[i] = 0;
                converged_local[i] = false;
            }

            // Th and summe_h come from the estimate with the MMS minimum search; Th is used again
            // in the conversion after each run.
            Hochlaufzeit H1 = Th_schaetzen(Frequency, Amplitude, Phase, Constants.Uebertragungsfunktion.MMS_allgemein);
            Th = H1.Tges;
            summe_h = H1.summe_h;

            double[] Amp_dash = new double[samplecount];
            double[] Ph_dash = new double[samplecount];

            for (i = 0; i < samplecount; i++)
            {
                // frequence serves here as a temporary for the phase in degrees. The +90° shift
                // and the single wrap are the same as in fitEMS1.
                frequence = Phase[i] + 90;

                if (frequence >= 180)
                {
                    frequence = frequence - 360;
                }
                else if (frequence <= -180)
                {
                    frequence = frequence + 360;
                }
                else
                {
                }

                Ph_dash[i] = frequence;

                // Amplitude plus 20·log10(f) minus summe_h, as in fitEMS1; sample 0 is not
                // replaced here.
                Amp_dash[i] = Amplitude[i] + 20 * Math.Log10(Frequency[i]) - summe_h;
            }

            for (i = 0; i < samplecount; i++)
            {
                // aomega holds ω here, not ω². The removed part is e^(-jω·Ttot)/((1 - ω²T2²) +
                // jω·T1); T_d and T_e are its real and imaginary part and T_n is its magnitude.
                aomega = 2 * Math.PI * Frequency[i];
                T_b = 1 - aomega * aomega * T2 * T2;
                T_c = aomega * T1;
                T_a = T_b * T_b + T_c * T_c;
                T_f = Math.Cos(aomega * Ttot);
                T_e = Math.Sin(aomega * Ttot);
                T_d = (T_b * T_f - T_c * T_e) / T_a;
                T_e = -(T_c * T_f + T_b * T_e) / T_a;
                T_n = Math.Sqrt(T_d * T_d + T_e * T_e);
                // Subtracting its phase in degrees and, below, its level in dB divides the
                // response by this part. With T1 = T2 = Ttot = 0 the part is 1 and the data stay
                // unchanged.
                frequence = Ph_dash[i] - Math.Atan2(T_e, T_d) * 180 / Math.PI;

                if (frequence >= 180)
                {
                    frequence = frequence - 360;
                }
                else if (frequence <= -180)
                {
                    frequence = frequence + 360;
                }
                else
                {
                }

                Ph_dash[i] = frequence;
                // The level is subtracted in dB, 20·log10 of the magnitude T_n.
                Amp_dash[i] = Amp_dash[i] - 20 * Math.Log10(T_n);
            }

            rvTs = 0;
            rvTD = 0;
            rvTL = 0;
            rvTC = 0;
            l_min_index = 0;

            // Outer loop over start values and inner loop over ratios, so l_min_index is start
            // index·4 + ratio index.
            foreach (double chi_sqr_min in chi2_sqr_min)
            {
                foreach (double TL in TL_according_TM)
                {
                    // Each run resets its results and its damping.
                    rvTs = 0;
                    rvTD = 0;
                    rvTL = 0;
                    rvTC = 0;

                    ident_mue_basis = 0.001;
                    chi2 = 0;
                    chi2_old = 0;
                    // b and d start at the start value and e at the start value divided by the
                    // ratio. Example: start 0.01 and ratio 100 give b = d = 0.01 and e = 0.0001.
                    ident_b = chi_sqr_min;
                    ident_e = chi_sqr_min / TL;
                    ident_d = chi_sqr_min;
                    iter = 0;
                    go_next = false;

                    while (go_next == false)
                    {
                        ident_mue = 0;
                        for (k = 0; k < aop; ++k)
                        {
                            dg[k] = 0;
                            for (m = 0; m < aop; ++m)
                            {
                                H[k, m] = 0;
                            }
                        }
                        for (k = 0; k < samplecount; k++)
                        {
                            frequence = 2 * Math.PI * Frequency[k];
                            aomega = frequence * frequence;
                            a_op3 = aomega * frequence;
                            // With T_b = eω² - 1 and T_c = dω² - 1, the model (1 + jωb - dω²)/(1 +
                            // jωb - eω²) has real part T_e/T_f and imaginary part T_a/T_f. T_f =
                            // T_b² + b²ω² is the squared magnitude of the denominator. Example: d
                            // = e gives T_a = 0 and T_e = T_f, so the model is exactly 1.
                            T_b = aomega * ident_e - 1;
                            T_c = aomega * ident_d - 1;
                            T_d = aomega * ident_b * ident_b;
                            T_f = T_b * T_b + T_d;
                            T_e = T_b * T_c + T_d;
                            T_a = ident_b * (ident_d - ident_e) * a_op3;
                            ampl = Math.Pow(10, (0.05 * Amp_dash[k])) * Math.Cos((Ph_dash[k] * Math.PI) / 180);
                            phase = Math.Pow(10, (0.05 * Amp_dash[k])) * Math.Sin((Ph_dash[k] * Math.PI) / 180);
                            // Measured minus model, in real and imaginary part.
                            a_op4 = ampl - T_e / T_f; //Realteil
                            a_op5 = phase - T_a / T_f; //Imaginärteil
                            ident_mue = ident_mue + (a_op4 * a_op4) + (a_op5 * a_op5);
                            // The residuals are divided by T_f once here, so that each dg term
                            // below equals the residual times the matching g_star or g entry.
                            a_op4 = a_op4 / T_f;
                            a_op5 = a_op5 / T_f;
                            T_g = a_op4 * 2 * ident_b * aomega * (1 - T_e / T_f);
                            T_h = a_op5 * ((ident_d - ident_e) * a_op3 - 2 * ident_b * aomega * T_a / T_f);
                            dg[0] = dg[0] + T_g + T_h;
                            T_g = a_op4 * (aomega * T_c - 2 * aomega * T_b * T_e / T_f);
                            T_h = a_op5 * (-a_op3 * ident_b - 2 * aomega * T_b * T_a / T_f);
                            dg[1] = dg[1] + T_g + T_h;
                            T_g = a_op4 * (aomega * T_b);
                            T_h = a_op5 * (a_op3 * ident_b);
                            dg[2] = dg[2] + T_g + T_h;
                            // Derivatives with respect to b, e and d, the order of dx[0], dx[1]
                            // and dx[2] below.
                            g_star[0] = 2 * ident_b * aomega / T_f - 2 * ident_b * aomega * T_e / (T_f * T_f);
                            g_star[1] = aomega * T_c / T_f - 2 * aomega * T_b * T_e / (T_f * T_f);
                            g_star[2] = aomega * T_b / T_f;
                            g[0] = (ident_d - ident_e) * a_op3 / T_f - 2 * ident_b * aomega * T_a / (T_f * T_f);
                            g[1] = -a_op3 * ident_b / T_f - 2 * aomega * T_b * T_a / (T_f * T_f);
                            g[2] = ident_b * a_op3 / T_f;

                            for (n = 0; n < aop; n++)
                            {
                                for (m2 = 0; m2 < aop; m2++)
                                {
                                    H[n, m2] = H[n, m2] + (g_star[n] * g_star[m2]) + (g[n] * g[m2]);
                                }
                            }
                        }

                        // Undamped copy for the damping attempts.
                        for (k = 0; k < aop; k++)
                        {
                            for (m = 0; m < aop; m++)
                            {
                                Hinv[k, m] = H[k, m];
                            }
                        }

                        ident_loop = true;
                        i = 0;

                        // Same damping rule as the other fits: tenfold on a worse trial, halving
                        // on acceptance, and forced adoption after the last attempt.
                        while ((ident_loop == true) && (i < Constants.Fitting_MaxIter_Lambda))
                        {
                            for (k = 0; k < aop; ++k)
                            {
                                for (m = 0; m < aop; ++m)
                                {
                                    if (k == m)
                                    {
                                        H[k, k] = Hinv[k, k] * (1 + ident_mue_basis); //Diagonalenglied wird mit Faktor besetzt
                                    }
                                    else
                                    {
                                        H[k, m] = Hinv[k, m];
                                    }
                                }
                            }

                            Ident_MatrixInvert(H, aop); //Invertierung der Matrix
                            Ident_MatrixVectorMul(dx, H, dg, aop, aop); //Berechnung der zu addierenden Parameterwerte

                            // dx[1] belongs to e and dx[2] to d, following the derivative order
                            // above.
                            ident_b_neu = ident_b + dx[0]; // temporäre Speicherung der Schätzwerte;
                            ident_e_neu = ident_e + dx[1]; // temporäre Speicherung der Schätzwerte;
                            ident_d_neu = ident_d + dx[2]; // temporäre Speicherung der Schätzwerte;

                            chi2 = 0;

                            for (k = 0; k < samplecount; k++)
                            {
                                frequence = 2 * Math.PI * Frequency[k];
                                aomega = frequence * frequence;
                                a_op3 = aomega * frequence;
                                T_b = aomega * ident_e_neu - 1;
                                T_c = aomega * ident_d_neu - 1;
                                T_d = aomega * ident_b_neu * ident_b_neu;
                                T_f = T_b * T_b + T_d;
                                T_e = T_b * T_c + T_d;
                                T_a = ident_b_neu * (ident_d_neu - ident_e_neu) * a_op3;
                                ampl = Math.Pow(10, (0.05 * Amp_dash[k])) * Math.Cos((Ph_dash[k] * Math.PI) / 180);
                                phase = Math.Pow(10, (0.05 * Amp_dash[k])) * Math.Sin((Ph_dash[k] * Math.PI) / 180);
                                a_op4 = ampl - T_e / T_f; //Realteil
                                a_op5 = phase - T_a / T_f; //Imaginärteil
                                chi2 = chi2 + a_op4 * a_op4 + a_op5 * a_op5;
                            }

                            // A worse trial raises the damping tenfold; the last permitted attempt
                            // is adopted anyway.
                            if (chi2 > ident_mue)
                            {
                                ident_mue_basis *= 10;
                                i = i + 1;
                                if (i == Constants.Fitting_MaxIter_Lambda)
                                {
                                    ident_b = ident_b_neu; // Kopie der Schätzwerte
                                    ident_e = ident_e_neu; // Kopie der Schätzwerte
                                    ident_d = ident_d_neu; // Kopie der Schätzwerte
                                }
                            }
                            else
                            {
                                ident_mue_basis = ident_mue_basis * 0.5;
                                ident_b = ident_b_neu; // Kopie der Schätzwerte
                                ident_e = ident_e_neu; // Kopie der Schätzwerte
                                ident_d = ident_d_neu; // Kopie der Schätzwerte
                                ident_loop = false;
                            }
                        }

                        delchi2 = chi2 - chi2_old;
                        chi2_old = chi2;

                        if (delchi2 < 0)
                        {
                            delchi2 = -delchi2;
                        }

                        if (iter > 0)
                        {
                            // Stop threshold 1e-9, or the iteration limit, after the first
                            // iteration.
                            if ((delchi2 <= 0.000000001) || (iter == Constants.Fitting_MaxIter))
                            {
                                // At the iteration limit the run keeps no split: TC takes Th and
                                // the other values are 0.
                                if (iter == Constants.Fitting_MaxIter)
                                {
                                    // Keine Konvergenz: Ergebnisse sind wertlos
                                    rvTs = 0;
                                    rvTD = 0;
                                    rvTL = 0;
                                    rvTC = Th;
                                    converged = false;
                                }
                                else
                                {
                                    // Konvergenz
                                    if ((ident_e * ident_d) > 0)
                                    {
                                        // Konvergenz mit Ergebnissen
                                        T_end = ident_e * Th;
                                        // A result needs e·d > 0. With T_end = e·Th: TC = T_end/d,
                                        // TL = Th - TC and TD = T_end/(TC·TL), so TC·TL·TD = e·Th.
                                        // Example: Th = 1, e = 0.02, d = 0.1 and b = 0.01 give TC
                                        // = 0.2, TL = 0.8, TD = 0.125 and Ts = 0.08.
                                        rvTC = T_end / ident_d;
                                        // When TC is not below Th no split is possible: TL and TD
                                        // become 0 and TC takes Th. b/0 then gives an infinite or
                                        // NaN Ts, which the check below turns into 0.
                                        if (Th > rvTC)
                                        {
                                            rvTL = Th - rvTC;
                                            rvTD = T_end / (rvTC * rvTL);
                                        }
                                        else
                                        {
                                            rvTL = 0;
                                            rvTD = 0;
                                            rvTC = Th;
                                        }
                                        // Ts = |b/TD|.
                                        rvTs = Math.Abs(ident_b / rvTD);

                                        if (double.IsNaN(rvTs) || double.IsPositiveInfinity(rvTs) || double.IsNegativeInfinity(rvTs))
                                            rvTs = 0;
                                        if (double.IsNaN(rvTC) || double.IsPositiveInfinity(rvTC) || double.IsNegativeInfinity(rvTC))
                                            rvTC = 0;
                                        if (double.IsNaN(rvTL) || double.IsPositiveInfinity(rvTL) || double.IsNegativeInfinity(rvTL))
                                            rvTL = 0;
                                        if (double.IsNaN(rvTD) || double.IsPositiveInfinity(rvTD) || double.IsNegativeInfinity(rvTD))
                                            rvTD = 0;
                                        converged = true;
                                    }
                                    else
                                    {
                                        // Konvergenz ohne Ergebnisse
                                        rvTs = 0;
                                        rvTD = 0;
                                        rvTL = 0;
                                        rvTC = Th;
                                        converged = false;
                                    }
                                }

                                go_next = true;
                            }
                        }

                        iter = iter + 1;
                    }

                    // Rückgabewerte
                    T_load_mech[l_min_index] = rvTC;
                    // The stored values map as TM = rvTC, TL = rvTL, TC = rvTD and D = rvTs, which
                    // is also how they reach the result.
                    T_load[l_min_index] = rvTL;
                    T_coupl[l_min_index] = rvTD;
                    T_coupl_rel[l_min_index] = rvTs;
                    chi2_local[l_min_index] = chi2;
                    converged_local[l_min_index] = converged;

                    // Choice over all sixteen runs: the strictly smallest final error wins, and
                    // ties keep the earlier combination, ordered by start value first and ratio
                    // second.
                    if (l_min_index > 0)
                    {
                        if (chi2_local[l_min_index] < chi2_local[l_min])
                            l_min = l_min_index;
                    }

                    l_min_index++;
                }
            }

            // T1, T2 and Ttot are returned as passed in, beside the estimate and the winning
            // split.
            ergebnis = new FittingResult()
            {
                Tsi = Ttot,
                T1 = T1,
                T2 = T2,
                Th = Th,
                summe_h = summe_h,
                TM = T_load_mech[l_min],
                TL = T_load[l_min],
                TC = T_coupl[l_min],
                D = T_coupl_rel[l_min],
                converged = converged_local[l_min]
            };

            return ergebnis;
        }
        // Funktion identifiziert einen Zwei-Massen-Schwinger mit Totzeit unter Verwendung der Gauss Newton Methode
        public static FittingResult fitZMS2(double[] Frequency, double[] Amplitude, double[] Phase)
        {
            // Fits (1 + e·s + g·s²)/(a·s + b·s² + c·s³ + d·s⁴) with s = jω to the measured
            // response, with no normalization and no removed parts, holding the six coefficients
            // in ident_a to ident_g. Each of the four damped Gauss-Newton runs starts from fixed
            // coefficient values and stops at an error change of at most 1e-9 or after 600
            // iterations. The winning run gives Tsi = b/a - e, and Th is returned as the sum of
            // its stored TM and TL values.
            int iter, l_min;
            bool go_next;
            bool ident_loop;
            int k, m, i;
            int samplecount;
            double rvTges, rvD, rvTC, rvTL, rvTM, rvTsi, hilfswert;
            double ampl, phase, frequence, aomega, a_op3, a_op4, a_op5;
            double ident_a, ident_b, ident_c, ident_d, ident_e, ident_g;
            double ident_a_neu, ident_b_neu, ident_c_neu, ident_d_neu, ident_e_neu, ident_g_neu;
            double ident_mue, ident_mue_basis, chi2_old, delchi2, chi2;
            int aop = 6;
            double[] g_star = new double[aop];
            double[] g = new double[aop];
            double[,] Hinv = new double[aop, aop];
            double[,] H = new double[aop, aop];
            double[] dg = new double[aop];
            double[] dx = new double[aop];
            double T_a, T_b, T_c, T_d, T_e, T_f, T_g, T_h, T_i, T_j;
            uint n, m2;

            int l_min_index = 0;

            // The array sets the number of runs to four.
            double[] chi2_sqr_min = { 0.01, 0.001, 0.0001, 0.00001 };

            double[] t_si = new double[4];
            double[] t_load = new double[4];
            double[] t_load_mech = new double[4];
            double[] t_coupl = new double[4];
            double[] t_damp = new double[4];
            double[] chi2_local = new double[4];
            bool[] converged_local = new bool[4];

            bool converged;
            FittingResult ergebnis;

            converged = false;

            samplecount = Frequency.Length;

            rvTges = 0;
            rvD = 0;
            rvTC = 0;
            rvTL = 0;
            rvTM = 0;
            rvTsi = 0;
            l_min = 0;

            foreach (double chi2_sqr_min_i in chi2_sqr_min)
            {
                rvTges = 0;
                rvD = 0;
                rvTC = 0;
                rvTL = 0;
                rvTM = 0;
                rvTsi = 0;

                ident_mue_basis = 0.001;
                chi2 = 0;
                chi2_old = 0;
                // Fixed start values for the six coefficients.
                ident_a = 0.1;
                ident_b = 0.01;
                ident_c = 0.01;
                ident_d = 0.000000001;
                ident_e = 0.00005;
                ident_g = 0.00001;
                iter = 0;
                go_next = false;

                while (go_next == false)
                {
                    ident_mue = 0;

                    for (k = 0; k < aop; k++)
                    {
                        dg[k] = 0;
                        for (m = 0; m < aop; m++)
                        {
                            H[k, m] = 0;
                        }
                    }
                    for (k = 0; k < samplecount; k++)
                    {
                        // T_a = cω³ - aω and T_c = bω² - dω⁴ form the denominator -T_c - j·T_a,
                        // whose squared magnitude is T_d. T_b = gω² - 1 together with eω forms the
                        // numerator -T_b + j·eω, and the model value is (T_e - j·T_f)/T_d.
                        frequence = 2 * Math.PI * Frequency[k];
                        aomega = frequence * frequence;
                        a_op3 = aomega * frequence;
                        a_op4 = aomega * aomega;
                        a_op5 = a_op3 * aomega;
                        T_a = a_op3 * ident_c - frequence * ident_a;
                        T_b = aomega * ident_g - 1;
                        T_c = aomega * ident_b - a_op4 * ident_d;
                        T_d = T_a * T_a + T_c * T_c;
                        T_e = T_b * T_c - frequence * ident_e * T_a;
                        T_f = T_b * T_a + frequence * ident_e * T_c;
                        // Example: a = 1, all other coefficients 0 and ω = 1 give T_a = -1, T_c =
                        // 0, T_d = 1, T_e = 0 and T_f = 1, so the model is -j = 1/(jω).
                        ampl = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Cos(((Phase[k] * Math.PI) / 180));
                        phase = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Sin(((Phase[k] * Math.PI) / 180));
                        T_g = ampl - T_e / T_d; //Realteil
                        T_h = phase + T_f / T_d; //Imaginärteil
                        ident_mue = ident_mue + (T_g * T_g) + (T_h * T_h);
                        // Residuals are divided by T_d here, so each dg term equals the residual
                        // times the matching derivative below.
                        T_g = T_g / T_d;
                        T_h = T_h / T_d;
                        T_i = T_g * (aomega * ident_e + 2 * frequence * T_e * T_a / T_d);
                        T_j = T_h * (frequence * T_b - 2 * frequence * T_f * T_a / T_d);
                        dg[0] = dg[0] + T_i + T_j;
                        T_i = T_g * (aomega * T_b - 2 * aomega * T_c * T_e / T_d);
                        T_j = T_h * (-a_op3 * ident_e + 2 * aomega * T_c * T_f / T_d);
                        dg[1] = dg[1] + T_i + T_j;
                        T_i = T_g * (-a_op4 * ident_e - 2 * a_op3 * T_e * T_a / T_d);
                        T_j = T_h * (-a_op3 * T_b + 2 * a_op3 * T_f * T_a / T_d);
                        dg[2] = dg[2] + T_i + T_j;
                        T_i = T_g * (-a_op4 * T_b + 2 * a_op4 * T_c * T_e / T_d);
                        T_j = T_h * (a_op5 * ident_e - 2 * a_op4 * T_c * T_f / T_d);
                        dg[3] = dg[3] + T_i + T_j;
                        T_i = -T_g * frequence * T_a;
                        T_j = -T_h * frequence * T_c;
                        dg[4] = dg[4] + T_i + T_j;
                        T_i = T_g * aomega * T_c;
                        T_j = -T_h * aomega * T_a;
                        dg[5] = dg[5] + T_i + T_j;
                        // Derivatives with respect to a, b, c, d, e and g, matching dx[0] to
                        // dx[5].
                        g_star[0] = aomega * ident_e / T_d + 2 * frequence * T_a * T_e / (T_d * T_d);
                        g_star[1] = aomega * T_b / T_d - 2 * aomega * T_c * T_e / (T_d * T_d);
                        g_star[2] = -a_op4 * ident_e / T_d - 2 * a_op3 * T_a * T_e / (T_d * T_d);
                        g_star[3] = -a_op4 * T_b / T_d + 2 * a_op4 * T_c * T_e / (T_d * T_d);
                        g_star[4] = -frequence * T_a / T_d;
                        g_star[5] = aomega * T_c / T_d;
                        g[0] = T_b * frequence / T_d - 2 * frequence * T_a * T_f / (T_d * T_d);
                        g[1] = -a_op3 * ident_e / T_d + 2 * aomega * T_c * T_f / (T_d * T_d);
                        g[2] = -T_b * a_op3 / T_d + 2 * a_op3 * T_a * T_f / (T_d * T_d);
                        g[3] = a_op5 * ident_e / T_d - 2 * a_op4 * T_c * T_f / (T_d * T_d);
                        g[4] = -frequence * T_c / T_d;
                        g[5] = -aomega * T_a / T_d;
                        for (n = 0; n < aop; n++)
                        {
                            for (m2 = 0; m2 < aop; m2++)
                            {
                                H[n, m2] = H[n, m2] + (g_star[n] * g_star[m2]) + g[n] * g[m2];
                            }
                        }
                    }

                    // Undamped copy of the 6 by 6 normal matrix for the damping attempts.
                    for (k = 0; k < aop; k++)
                    {
                        for (m = 0; m < aop; m++)
                        {
                            Hinv[k, m] = H[k, m];
                        }
                    }

                    ident_loop = true;
                    i = 0;

                    // Same damping rule as the other fits, here with six parameters per step.
                    while ((ident_loop == true) && (i < Constants.Fitting_MaxIter_Lambda))
                    {
                        for (k = 0; k < aop; k++)
                        {
                            for (m = 0; m < aop; m++)
                            {
                                if (k == m)
                                {
                                    H[k, k] = Hinv[k, k] * (1 + ident_mue_basis); //Diagonalenglied wird mit Faktor besetzt
                                }
                                else
                                {
                                    H[k, m] = Hinv[k, m];
                                }
                            }
                        }

                        Ident_MatrixInvert(H, aop); //Invertierung der Matrix
                        Ident_MatrixVectorMul(dx, H, dg, aop, aop); //Berechnung der zu addierenden Parameterwerte

                        // Trial values for all six coefficients, tested before they replace the
                        // current ones.
                        ident_a_neu = ident_a + dx[0]; // temporäre Speicherung der Schätzwerte;
                        ident_b_neu = ident_b + dx[1]; // temporäre Speicherung der Schätzwerte;
                        ident_c_neu = ident_c + dx[2]; // temporäre Speicherung der Schätzwerte;
                        ident_d_neu = ident_d + dx[3]; // temporäre Speicherung der Schätzwerte;
                        ident_e_neu = ident_e + dx[4]; // temporäre Speicherung der Schätzwerte;
                        ident_g_neu = ident_g + dx[5]; // temporäre Speicherung der Schätzwerte;

                        chi2 = 0;

                        for (k = 0; k < samplecount; k++)
                        {
                            frequence = 2 * Math.PI * Frequency[k];
                            aomega = frequence * frequence;
                            a_op3 = aomega * frequence;
                            a_op4 = aomega * aomega;
                            a_op5 = a_op3 * aomega;
                            T_a = a_op3 * ident_c_neu - frequence * ident_a_neu;
                            T_b = aomega * ident_g_neu - 1;
                            T_c = aomega * ident_b_neu - a_op4 * ident_d_neu;
                            T_d = T_a * T_a + T_c * T_c;
                            T_e = T_b * T_c - frequence * ident_e_neu * T_a;
                            T_f = T_b * T_a + frequence * ident_e_neu * T_c;
                            ampl = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Cos(((Phase[k] * Math.PI) / 180));
                            phase = Math.Pow(10, (0.05 * Amplitude[k])) * Math.Sin(((Phase[k] * Math.PI) / 180));
                            T_g = ampl - T_e / T_d; //Realteil
                            T_h = phase + T_f / T_d; //Imaginärteil
                            chi2 = chi2 + (T_g * T_g) + (T_h * T_h);
                        }

                        // A worse trial raises the damping tenfold; the last permitted attempt is
                        // adopted anyway.
                        if (chi2 > ident_mue)
                        {
                            ident_mue_basis *= 10;
                            i = i + 1;

                            if (i == Constants.Fitting_MaxIter_Lambda)
                            {
                                ident_a = ident_a_neu; // Kopie der Schätzwerte
                                ident_b = ident_b_neu; // Kopie der Schätzwerte
                                ident_c = ident_c_neu; // Kopie der Schätzwerte
                                ident_d = ident_d_neu; // Kopie der Schätzwerte
                                ident_e = ident_e_neu; // Kopie der Schätzwerte
                                ident_g = ident_g_neu; // Kopie der Schätzwerte
                            }
                        }
                        else
                        {
                            ident_mue_basis = ident_mue_basis * 0.5;
                            ident_a = ident_a_neu; // Kopie der Schätzwerte
                            ident_b = ident_b_neu; // Kopie der Schätzwerte
                            ident_c = ident_c_neu; // Kopie der Schätzwerte
                            ident_d = ident_d_neu; // Kopie der Schätzwerte
                            ident_e = ident_e_neu; // Kopie der Schätzwerte
                            ident_g = ident_g_neu; // Kopie der Schätzwerte
                            ident_loop = false;
                        }
                    }

                    delchi2 = chi2 - chi2_old;
                    chi2_old = chi2;

                    if (delchi2 < 0)
                    {
                        delchi2 = -delchi2;
                    }

                    if (iter > 0)
                    {
                        // This fit stops after a fixed 600 iterations rather than
                        // Constants.Fitting_MaxIter; the error threshold is 1e-9.
                        if ((delchi2 <= 0.000000001) || (iter == 600))
                        {
                            // On failure, the total and the TM value are set to 0.02 and the rest
                            // to 0.
                            if (iter == 600)
                            {
                                // Keine Konvergenz: Ergebnisse sind wertlos
                                rvTges = 0.02;
                                rvD = 0;
                                rvTC = 0;
                                rvTL = 0;
                                rvTM = rvTges;
                                rvTsi = 0;
                                converged = false;
                            }
                            else
                            {
                                // Konvergenz
                                if (ident_a > 0)
                                {
                                    // Konvergenz mit Ergebnissen
                                    rvTges = ident_a;
                                    // A result needs a > 0. rvTges takes a and rvTsi = b/a - e.
                                    // Example: a = 0.1, b = 0.01 and e = 0.00005 give rvTsi = 0.1
                                    // - 0.00005 = 0.09995.
                                    hilfswert = ident_b / ident_a;
                                    rvTsi = hilfswert - ident_e;
                                    hilfswert = ident_c - ident_d / rvTsi;

                                    if (double.IsNaN(rvTges) || double.IsPositiveInfinity(rvTges) || double.IsNegativeInfinity(rvTges))
                                        rvTges = 0;
                                    converged = true;
                                }
                                else
                                {
                                    // Konvergenz ohne Ergebnisse
                                    rvTges = 0.02;
                                    rvD = 0;
                                    rvTC = 0;
                                    rvTL = 0;
                                    rvTM = rvTges;
                                    rvTsi = 0;
                                    converged = false;
                                }
                            }

                            go_next = true;
                        }
                    }

                    iter = iter + 1;
                }

                // Each run's values and final error are stored for the choice below.
                t_si[l_min_index] = rvTsi;
                t_load[l_min_index] = rvTL;
                t_load_mech[l_min_index] = rvTM;
                t_coupl[l_min_index] = rvTC;
                t_damp[l_min_index] = rvD;
                chi2_local[l_min_index] = chi2;
                converged_local[l_min_index] = converged;

                // The strictly smallest final error wins, and ties keep the earlier run.
                if (l_min_index > 0)
                {
                    if (chi2_local[l_min_index] < chi2_local[l_min])
                        l_min = l_min_index;
                }

                l_min_index++;
            }

            // Th in the result is the sum of the winning run's stored TM and TL.
            rvTges = t_load_mech[l_min] + t_load[l_min];

            ergebnis = new FittingResult()
            {
                Tsi = t_si[l_min],
                T1 = 0,
                T2 = 0,
                summe_h = 0,
                Th = rvTges,
                TM = t_load_mech[l_min],
                TL = t_load[l_min],
                TC = t_coupl[l_min],
                D = t_damp[l_min],
                converged = converged
            };

            return ergebnis;
        }

        // Funktion identifiziert eine beidseitige Anbindung (Zähler und Nenner vierter Ordnung) mit Startwerten aus den
        // Resonanzstellen und anschließender erweiterter Identifikation (Resonanzauswertung) 
        public static FittingResult fitDMS1(double[] Frequency, double[] Amplitude, double[] Phase, double T1, double T2, double Ttot)
        {
            // Fits N(s)/D(s) with s = jω, N = 1 + A1·s + B2·s² + B3·s³ + B4·s⁴ and D = 1 + A1·s +
            // A2·s² + A3·s³ + A4·s⁴, which share A1. The data are first normalized and freed of
            // the given lag with dead time, as in fitZMS1. Start values come from the peak and dip
            // frequencies of ResonanzfrequenzenSuchen, scaled over a 5 by 9 grid of factors, for
            // 45 damped Gauss-Newton runs. The best run's coefficients are returned with damping
            // values derived from them, or all zeros when that run did not converge.
            bool go_next;
            bool ident_loop;
            int k, i, m;
            int iter, l_min;

            int samplecount;
            double ampl, phase, frequence, aomega, a_op3, a_op4;
            double ident_A1, ident_A2, ident_A3, ident_A4, ident_B2, ident_B3, ident_B4;
            double A1_neu, A2_neu, A3_neu, A4_neu, B2_neu, B3_neu, B4_neu;
            double ident_mue, ident_mue_basis, chi2_old, delchi2, chi2, Th, summe_h;
            double zaehler_re, zaehler_im, nenner_re, nenner_im, nenner, nenner2, real, imag, fehler_re, fehler_im, T_g, T_h;
            double omega_min1, omega_min2, omega_max1, omega_max2;
            int aop = 7;
            double[] g_star = new double[aop];
            double[] g = new double[aop];
            double[,] Hinv = new double[aop, aop];
            double[,] H = new double[aop, aop];
            double[] dg = new double[aop];
            double[] dx = new double[aop];
            double T_a, T_b, T_c, T_d, T_e, T_f, T_n;
            uint n, m2;

            bool converged;
            FittingResult ergebnis;

            converged = false;

            // Each run uses the product faktor_i·widerstand_i; for example 0.1 and 1.05 give
            // 0.105. Five values times nine values gives the 45 slots below.
            double[] ident_1mal_widerstand = { 100, 10, 1, 0.1, 0.01 };
            double[] ident_widerstand = { 0.8, 0.85, 0.9, 0.95, 1, 1.05, 1.1, 1.15, 1.2 };

            // The number of slots must equal the product of the two array lengths above.
            int elements = 45;

            double[] koeff_A1 = new double[elements];
            double[] koeff_A2 = new double[elements];
            double[] koeff_A3 = new double[elements];
            double[] koeff_A4 = new double[elements];
            double[] koeff_B2 = new double[elements];
            double[] koeff_B3 = new double[elements];
            double[] koeff_B4 = new double[elements];
            double[] chi2_local = new double[elements];
            bool[] converged_local = new bool[elements];
            int l_min_index = 0;
            l_min = 0;

            Koeffizienten koeffizient = new Koeffizienten();
            // Peaks and dips are searched on the raw input, before any normalization.
            Resonanzstellen H2 = ResonanzfrequenzenSuchen(Frequency, Amplitude, Phase);

            samplecount = Frequency.Length;

            for (k = 0; k < elements; k++)
            {
                koeff_A1[k] = 0;
                koeff_A2[k] = 0;
                koeff_A3[k] = 0;
                koeff_A4[k] = 0;
                koeff_B2[k] = 0;
                koeff_B3[k] = 0;
                koeff_B4[k] = 0;
                chi2_local[k] = 0;
                converged_local[k] = false;
            }

            // Th and summe_h come from the estimate with the MMS search; summe_h normalizes the
            // data below, and both are returned.
            Hochlaufzeit H1 = Th_schaetzen(Frequency, Amplitude, Phase, Constants.Uebertragungsfunktion.MMS_allgemein);
            Th = H1.Tges;
            summe_h = H1.summe_h;

            double[] Amp_dash = new double[samplecount];
            double[] Ph_dash = new double[samplecount];

            // Same +90° shift, single wrap and normalization as in fitZMS1.
            for (i = 0; i < samplecount; i++)
            {
                phase = Phase[i] + 90;

                if (phase >= 180)
                    phase = phase - 360;
                else if (phase <= -180)
                    phase = phase + 360;
                else { }

                Ph_dash[i] = phase;
                Amp_dash[i] = Amplitude[i] + 20 * Math.Log10(Frequency[i]) - summe_h;
            }

            // Divides out e^(-jω·Ttot)/((1 - ω²T2²) + jω·T1) exactly as fitZMS1 does.
            for (i = 0; i < samplecount; i++)
            {
                frequence = Frequency[i] * 2 * Math.PI;
                T_b = 1 - frequence * frequence * T2 * T2;
                T_c = frequence * T1;
                T_a = T_b * T_b + T_c * T_c;
                T_f = Math.Cos(frequence * Ttot);
                T_e = Math.Sin(frequence * Ttot);
                T_d = (T_b * T_f - T_c * T_e) / T_a;
                T_e = -(T_c * T_f + T_b * T_e) / T_a;
                T_n = Math.Sqrt(T_d * T_d + T_e * T_e);
                phase = Ph_dash[i] - Math.Atan2(T_e, T_d) * 180 / Math.PI;
                if (phase >= 180)
                    phase = phase - 360;
                else if (phase <= -180)
                    phase = phase + 360;
                else { }

                Ph_dash[i] = phase;
                Amp_dash[i] = Amp_dash[i] - 20 * Math.Log10(T_n);
            }

            // Angular frequencies of the two peaks (max) and the two dips (min). A zero frequency
            // here makes the start values below infinite.
            omega_min1 = H2.Freq_min1 * 2 * Math.PI;
            omega_min2 = H2.Freq_min2 * 2 * Math.PI;
            omega_max1 = H2.Freq_max1 * 2 * Math.PI;
            omega_max2 = H2.Freq_max2 * 2 * Math.PI;

            // Outer loop over the five factors and inner loop over the nine, so slot index =
            // factor index·9 + inner index.
            foreach (double faktor_i in ident_1mal_widerstand)
            {
                foreach (double widerstand_i in ident_widerstand)
                {
                    ident_mue_basis = 0.001;
                    chi2 = 0;
                    chi2_old = 0;
                    // The A start values use the peak frequencies and the B start values the dip
                    // frequencies, each combining the two frequencies of its pair with the run's
                    // factor. There is no B1 parameter, because the numerator shares A1.
                    ident_A1 = 2 * faktor_i * widerstand_i * (1 / omega_max1 + 1 / omega_max2);
                    ident_A2 = 1 / (omega_max1 * omega_max1) + 1 / (omega_max2 * omega_max2) + 4 * faktor_i * widerstand_i / (omega_max1 * omega_max2);
                    ident_A3 = 2 * faktor_i * widerstand_i / (omega_max1 * omega_max2) * (1 / omega_max2 + 1 / omega_max1);
                    // A4 and B4 are 1/(ω1²·ω2²) of their pair and do not depend on the factor.
                    // Example: peaks at ω = 10 and 100 give A4 = 1/(100·10000) = 1e-6.
                    ident_A4 = 1 / (omega_max1 * omega_max1 * omega_max2 * omega_max2);
                    ident_B2 = 1 / (omega_min1 * omega_min1) + 1 / (omega_min2 * omega_min2) + 4 * faktor_i * widerstand_i / (omega_min1 * omega_min2);
                    ident_B3 = 2 * faktor_i * widerstand_i / (omega_min1 * omega_min2) * (1 / omega_min2 + 1 / omega_min1);
                    ident_B4 = 1 / (omega_min1 * omega_min1 * omega_min2 * omega_min2);
                    iter = 0;
                    go_next = false;

                    while (go_next == false)
                    {
                        ident_mue = 0;

                        for (k = 0; k < aop; k++)
                        {
                            dg[k] = 0;

                            for (m = 0; m < aop; m++)
                            {
                                H[k, m] = 0;
                            }
                        }

                        for (k = 0; k < samplecount; k++)
                        {
                            // zaehler_re and zaehler_im hold N split into real and imaginary part,
                            // and nenner_re and nenner_im do the same for D. real and imag are N
                            // times the conjugate of D, so the model value is (real +
                            // j·imag)/nenner, with nenner the squared magnitude of D. All
                            // coefficients at 0 give the model value 1.
                            frequence = Frequency[k] * 2 * Math.PI;
                            aomega = frequence * frequence;
                            a_op3 = aomega * frequence;
                            a_op4 = aomega * aomega;
                            // A1 appears in both imaginary parts because numerator and denominator
                            // share it.
                            zaehler_im = frequence * ident_A1 - a_op3 * ident_B3;
                            nenner_im = frequence * ident_A1 - a_op3 * ident_A3;
                            zaehler_re = 1 - aomega * ident_B2 + a_op4 * ident_B4;
                            nenner_re = 1 - aomega * ident_A2 + a_op4 * ident_A4;
                            nenner = nenner_re * nenner_re + nenner_im * nenner_im;
                            real = zaehler_re * nenner_re + zaehler_im * nenner_im;
                            imag = zaehler_im * nenner_re - zaehler_re * nenner_im;
                            nenner2 = nenner * nenner;
                            ampl = Math.Pow(10, (0.05 * Amp_dash[k])) * Math.Cos((Ph_dash[k] * Math.PI) / 180);
                            phase = Math.Pow(10, (0.05 * Amp_dash[k])) * Math.Sin((Ph_dash[k] * Math.PI) / 180);
                            // Unlike the other fits, the error is taken as model minus
                            // measurement. The dg terms below carry the opposite sign of error
                            // times derivative, so dx = H⁻¹·dg still moves toward a smaller error.
                            fehler_re = real / nenner - ampl; //Realteil
                            fehler_im = imag / nenner - phase; //Imaginärteil
                            ident_mue = ident_mue + fehler_re * fehler_re + fehler_im * fehler_im;
                            // Dividing the errors by nenner once lets each dg term reuse the
                            // g_star and g factors without their outer 1/nenner.
                            fehler_re = fehler_re / nenner;
                            fehler_im = fehler_im / nenner;
                            T_g = fehler_re * frequence * (-zaehler_im - nenner_im + 2 * real * nenner_im / nenner);
                            T_h = fehler_im * frequence * (zaehler_re - nenner_re + 2 * imag * nenner_im / nenner);
                            dg[0] = dg[0] + T_g + T_h;
                            T_g = fehler_re * aomega * (zaehler_re - 2 * real * nenner_re / nenner);
                            T_h = fehler_im * aomega * (zaehler_im - 2 * imag * nenner_re / nenner);
                            dg[1] = dg[1] + T_g + T_h;
                            T_g = fehler_re * a_op3 * (zaehler_im - 2 * real * nenner_im / nenner);
                            T_h = fehler_im * a_op3 * (-zaehler_re - 2 * imag * nenner_im / nenner);
                            dg[2] = dg[2] + T_g + T_h;
                            T_g = fehler_re * a_op4 * (-zaehler_re + 2 * real * nenner_re / nenner);
                            T_h = fehler_im * a_op4 * (-zaehler_im + 2 * imag * nenner_re / nenner);
                            dg[3] = dg[3] + T_g + T_h;
                            T_g = fehler_re * aomega * nenner_re;
                            T_h = -fehler_im * aomega * nenner_im;
                            dg[4] = dg[4] + T_g + T_h;
                            T_g = fehler_re * a_op3 * nenner_im;
                            T_h = fehler_im * a_op3 * nenner_re;
                            dg[5] = dg[5] + T_g + T_h;
                            T_g = -fehler_re * a_op4 * nenner_re;
                            T_h = fehler_im * a_op4 * nenner_im;
                            dg[6] = dg[6] + T_g + T_h;
                            // Derivatives with respect to A1, A2, A3, A4, B2, B3 and B4, matching
                            // dx[0] to dx[6].
                            g_star[0] = frequence * (zaehler_im + nenner_im) / nenner - 2 * frequence * real * nenner_im / nenner2;
                            g_star[1] = -aomega * zaehler_re / nenner + 2 * aomega * real * nenner_re / nenner2;
                            g_star[2] = -a_op3 * zaehler_im / nenner + 2 * a_op3 * real * nenner_im / nenner2;
                            g_star[3] = a_op4 * zaehler_re / nenner - 2 * a_op4 * real * nenner_re / nenner2;
                            g_star[4] = -aomega * nenner_re / nenner;
                            g_star[5] = -a_op3 * nenner_im / nenner;
                            g_star[6] = a_op4 * nenner_re / nenner;
                            g[0] = frequence * (zaehler_re - nenner_re) / nenner + 2 * frequence * imag * nenner_im / nenner2;
                            g[1] = aomega * zaehler_im / nenner - 2 * aomega * imag * nenner_re / nenner2;
                            g[2] = -a_op3 * zaehler_re / nenner - 2 * a_op3 * imag * nenner_im / nenner2;
                            g[3] = -a_op4 * zaehler_im / nenner + 2 * a_op4 * imag * nenner_re / nenner2;
                            g[4] = -aomega * nenner_im / nenner;
                            g[5] = a_op3 * nenner_re / nenner;
                            g[6] = a_op4 * nenner_im / nenner;

                            for (n = 0; n < aop; n++)
                            {
                                for (m2 = 0; m2 < aop; m2++)
                                {
                                    H[n, m2] = H[n, m2] + (g_star[n] * g_star[m2]) + (g[n] * g[m2]);
                                }
                            }
                        }

                        // Undamped copy of the 7 by 7 normal matrix.
                        for (k = 0; k < aop; k++)
                        {
                            for (m = 0; m < aop; m++)
                            {
                                Hinv[k, m] = H[k, m];
                            }
                        }

                        ident_loop = true;
                        i = 0;

                        // Same damping rule as the other fits, here with seven parameters per
                        // step.
                        while ((ident_loop == true) && (i < Constants.Fitting_MaxIter_Lambda))
                        {
                            for (k = 0; k < aop; k++)
                            {
                                for (m = 0; m < aop; m++)
                                {
                                    if (k == m)
                                    {
                                        H[k, k] = Hinv[k, k] * (1 + ident_mue_basis); //Diagonalenglied wird mit Faktor besetzt
                                    }
                                    else
                                    {
                                        H[k, m] = Hinv[k, m];
                                    }
                                }
                            }

                            Ident_MatrixInvert(H, aop); //Invertierung der Matrix
                            Ident_MatrixVectorMul(dx, H, dg, aop, aop); //Berechnung der zu addierenden Parameterwerte

                            // Trial values for the seven coefficients, tested before they replace
                            // the current ones.
                            A1_neu = ident_A1 + dx[0]; // temporäre Speicherung der Schätzwerte
                            A2_neu = ident_A2 + dx[1];
                            A3_neu = ident_A3 + dx[2];
                            A4_neu = ident_A4 + dx[3];
                            B2_neu = ident_B2 + dx[4];
                            B3_neu = ident_B3 + dx[5];
                            B4_neu = ident_B4 + dx[6];

                            chi2 = 0;

                            for (k = 0; k < samplecount; k++)
                            {
                                frequence = Frequency[k] * 2 * Math.PI;
                                aomega = frequence * frequence;
                                a_op3 = aomega * frequence;
                                a_op4 = aomega * aomega;
                                zaehler_im = frequence * A1_neu - a_op3 * B3_neu;
                                nenner_im = frequence * A1_neu - a_op3 * A3_neu;
                                zaehler_re = 1 - aomega * B2_neu + a_op4 * B4_neu;
                                nenner_re = 1 - aomega * A2_neu + a_op4 * A4_neu;
                                nenner = nenner_re * nenner_re + nenner_im * nenner_im;
                                real = zaehler_re * nenner_re + zaehler_im * nenner_im;
                                imag = zaehler_im * nenner_re - zaehler_re * nenner_im;
                                ampl = Math.Pow(10, (0.05 * Amp_dash[k])) * Math.Cos((Ph_dash[k] * Math.PI) / 180);
                                phase = Math.Pow(10, (0.05 * Amp_dash[k])) * Math.Sin((Ph_dash[k] * Math.PI) / 180);
                                fehler_re = real / nenner - ampl; //Realteil
                                fehler_im = imag / nenner - phase; //Imaginärteil
                                chi2 = chi2 + fehler_re * fehler_re + fehler_im * fehler_im;
                            }

                            // A worse trial raises the damping tenfold; the last permitted attempt
                            // is adopted anyway.
                            if (chi2 > ident_mue)
                            {
                                ident_mue_basis = ident_mue_basis * 10;
                                i = i + 1;
                                if (i == Constants.Fitting_MaxIter_Lambda)
                                {
                                    ident_A1 = A1_neu; // Kopie der Schätzwerte
                                    ident_A2 = A2_neu;
                                    ident_A3 = A3_neu;
                                    ident_A4 = A4_neu;
                                    ident_B2 = B2_neu;
                                    ident_B3 = B3_neu;
                                    ident_B4 = B4_neu;
                                }
                            }
                            else
                            {
                                ident_mue_basis = ident_mue_basis * 0.5;
                                ident_A1 = A1_neu; // Kopie der Schätzwerte
                                ident_A2 = A2_neu;
                                ident_A3 = A3_neu;
                                ident_A4 = A4_neu;
                                ident_B2 = B2_neu;
                                ident_B3 = B3_neu;
                                ident_B4 = B4_neu;
                                ident_loop = false;
                            }
                        }

                        // Absolute change of the error between held points, compared with 1e-9
                        // below.
                        delchi2 = chi2 - chi2_old;
                        chi2_old = chi2;

                        if (delchi2 < 0)
                        {
                            delchi2 = -delchi2;
                        }

                        if (iter > 0)
                        {
                            // The run stops at a change of at most 1e-9 or at the iteration limit,
                            // after the first iteration.
                            if ((delchi2 <= 0.000000001) || (iter == Constants.Fitting_MaxIter))
                            {
                                if (iter == Constants.Fitting_MaxIter)
                                {
                                    // Keine Konvergenz: Ergebnisse sind wertlos
                                    converged = false;
                                }
                                else
                                {
                                    // Konvergenz
                                    if (ident_B4 != 0)
                                    {
                                        // A stop by the error criterion counts as converged only
                                        // when B4 is not zero.
                                        converged = true;
                                    }
                                    else
                                    {
                                        converged = false;
                                    }
                                }

                                go_next = true;
                            }
                        }

                        iter = iter + 1;
                    }

                    // Coefficients are stored for every run, converged or not.
                    koeff_A1[l_min_index] = ident_A1;
                    koeff_A2[l_min_index] = ident_A2;
                    koeff_A3[l_min_index] = ident_A3;
                    koeff_A4[l_min_index] = ident_A4;
                    koeff_B2[l_min_index] = ident_B2;
                    koeff_B3[l_min_index] = ident_B3;
                    koeff_B4[l_min_index] = ident_B4;
                    chi2_local[l_min_index] = chi2;
                    converged_local[l_min_index] = converged;

                    // The strictly smallest final error wins among the 45 runs, and ties keep the
                    // earlier one.
                    if (l_min_index > 0)
                    {
                        if (chi2_local[l_min_index] < chi2_local[l_min])
                            l_min = l_min_index;
                    }
                    l_min_index++;
                }
            }

            // Damping values are derived only when the winning run converged; otherwise every
            // coefficient in the result is 0.
            if (converged_local[l_min])
            {
                koeffizient.A1 = koeff_A1[l_min];
                koeffizient.A2 = koeff_A2[l_min];
                koeffizient.A3 = koeff_A3[l_min];
                koeffizient.A4 = koeff_A4[l_min];
                // B1 is not a fitted parameter and is set equal to A1.
                koeffizient.B1 = koeffizient.A1;
                koeffizient.B2 = koeff_B2[l_min];
                koeffizient.B3 = koeff_B3[l_min];
                koeffizient.B4 = koeff_B4[l_min];
                // D1 and D2 solve A1 = 2·D1/ωmax1 + 2·D2/ωmax2 together with A3 =
                // 2·D1/(ωmax1·ωmax2²) + 2·D2/(ωmax1²·ωmax2), the relations fitDMS2 uses to build
                // A1 and A3. DF1 and DF2 do the same with B1, B3 and the dip frequencies. Equal
                // peak frequencies, or equal dip frequencies, make the denominator zero.
                koeffizient.D2 = 0.5 * (koeffizient.A3 * omega_max2 * omega_max2 * omega_max2 * omega_max1 * omega_max1 - koeffizient.A1 * omega_max2 * omega_max1 * omega_max1) / (omega_max2 * omega_max2 - omega_max1 * omega_max1);
                // Example: ωmax1 = 10, ωmax2 = 100, A1 = 0.022 and A3 = 2.2e-5 give D2 = 0.5·(2200
                // - 220)/9900 = 0.1 and D1 = 0.5·0.022·10 - 0.1·10/100 = 0.1.
                koeffizient.D1 = 0.5 * koeffizient.A1 * omega_max1 - koeffizient.D2 * omega_max1 / omega_max2;
                koeffizient.DF2 = 0.5 * (koeffizient.B3 * omega_min2 * omega_min2 * omega_min2 * omega_min1 * omega_min1 - koeffizient.B1 * omega_min2 * omega_min1 * omega_min1) / (omega_min2 * omega_min2 - omega_min1 * omega_min1);
                koeffizient.DF1 = 0.5 * koeffizient.B1 * omega_min1 - koeffizient.DF2 * omega_min1 / omega_min2;
            }
            else
            {
                // A run that did not converge yields a zero coefficient set rather than the fitted
                // values.
                koeffizient.A1 = 0;
                koeffizient.A2 = 0;
                koeffizient.A3 = 0;
                koeffizient.A4 = 0;
                koeffizient.B1 = 0;
                koeffizient.B2 = 0;
                koeffizient.B3 = 0;
                koeffizient.B4 = 0;
                koeffizient.D1 = 0;
                koeffizient.D2 = 0;
                koeffizient.DF1 = 0;
                koeffizient.DF2 = 0;
            }

            // The resonance search result is returned beside the coefficients, together with the
            // estimate and the lag parameters as passed in.
            ergebnis = new FittingResult()
            {
                Tsi = Ttot,
                T1 = T1,
                T2 = T2,
                Th = Th,
                summe_h = summe_h,
                TM = 0,
                TL = 0,
                TC = 0,
                D = 0,
                converged = converged_local[l_min],
                resonanz = H2,
                koeffizient = koeffizient
            };

            return ergebnis;
        }
        // Funktion identifiziert eine beidseitige Anbindung aus den Resonanzstellen und anschließender erweiterter Identifikation (Resonanzauswertung) 
        public static FittingResult fitDMS2(double[] Frequency, double[] Amplitude, double[] Phase, double T1, double T2, double Ttot)
        {
            // Solves for four damping values directly instead of fitting the whole curve. N and D
            // are each a product of two second-order factors, one per dip frequency and one per
            // peak frequency, and the magnitude of N/D must equal the measured level at each of
            // the four frequencies from ResonanzfrequenzenSuchen. Twenty Newton steps from 0.1
            // solve these four equations, and the damping values then give the coefficients A1 to
            // A4 and B1 to B4. T1, T2 and Ttot are only passed through, and converged is always
            // true.
            int aop = 4;
            int k, ii;

            double[,] H = new double[aop, aop];
            double[] g = new double[aop];
            double[] dx = new double[aop];
            double[] delta = new double[aop];

            double y0, y1, y2, y3, y4, y5, y6, y7, y8, y9, y10, y11, y12;
            double y13, y14, y15, y16, y17, y18, y19, y20, y21, y22, y23, y24, y25, y26, y27, y28, y29;
            double y30, y31, y32, y33, y34, y35, y36, y37, y38, y39, y40, y41, y42, y43, y44, y45, y46;
            double y47, y48, y49, y50, y51;

            double omega_min1, omega_min2, omega_max1, omega_max2;

            double Ident_D1, Ident_D2, Ident_DF1, Ident_DF2;

            Hochlaufzeit H1;
            Koeffizienten resonanz = new Koeffizienten();
            Resonanzstellen H2;

            // The four peak and dip frequencies and their levels drive every equation below.
            H2 = ResonanzfrequenzenSuchen(Frequency, Amplitude, Phase);

            double summe_h; //für Rückgabe benötigt
            double Th; //für Rückgabe benötigt

            FittingResult ergebnis;

            // Th and summe_h of the estimate are used only in the result.
            H1 = Th_schaetzen(Frequency, Amplitude, Phase, Constants.Uebertragungsfunktion.MMS_allgemein);

            Th = H1.Tges;
            summe_h = H1.summe_h;

            omega_min1 = 2 * Math.PI * H2.Freq_min1;
            omega_min2 = 2 * Math.PI * H2.Freq_min2;
            omega_max1 = 2 * Math.PI * H2.Freq_max1;
            omega_max2 = 2 * Math.PI * H2.Freq_max2;

            // Measured levels at the four frequencies in linear units, taken from the comp values
            // of the resonance search: amplitude plus 20·log10(f), without subtracting summe_h.
            y0 = Math.Pow(10, (H2.Ampl_min1 / 20));
            y2 = Math.Pow(10, (H2.Ampl_min2 / 20));
            y1 = Math.Pow(10, (H2.Ampl_max1 / 20));
            y3 = Math.Pow(10, (H2.Ampl_max2 / 20));

            // For a frequency ωi and another frequency ωj, the values 1 - ωi²/ωj² and 2·ωi/ωj are
            // the real part and the damping factor of the imaginary part of 1 + 2·D·s/ωj + s²/ωj²
            // at s = jωi, so its squared magnitude is (1 - ωi²/ωj²)² + (2·D·ωi/ωj)². Example: ωi =
            // 10 and ωj = 20 give 0.75 and 1.
            y4 = 1 - omega_min1 * omega_min1 / (omega_max1 * omega_max1);
            y5 = 2 * omega_min1 / omega_max1;
            y6 = 1 - omega_min1 * omega_min1 / (omega_min2 * omega_min2);
            y7 = 2 * omega_min1 / omega_min2;
            y8 = 1 - omega_min1 * omega_min1 / (omega_max2 * omega_max2);
            y9 = 2 * omega_min1 / omega_max2;
            // Equation at the first dip. Its own factor has no real part there, so |N|² =
            // 4·DF1²·(y6² + y7²·DF2²) must equal y0² times the product of the two peak factors.
            // y10 to y15 are the expanded products, with the unknowns DF1, DF2, D1 and D2 in dx[0]
            // to dx[3].
            y10 = y0 * y0 * y4 * y4 * y8 * y8;
            y11 = 4 * y6 * y6;
            y12 = 4 * y7 * y7;
            y13 = -y0 * y0 * y5 * y5 * y8 * y8;
            y14 = -y0 * y0 * y4 * y4 * y9 * y9;
            y15 = -y0 * y0 * y5 * y5 * y9 * y9;

            // Equation at the first peak, built the same way. Here the first peak factor has no
            // real part, so the D side reduces to y1²·4·D1²·(y20² + y21²·D2²), while the N side is
            // the full product of both dip factors.
            y16 = 1 - omega_max1 * omega_max1 / (omega_min1 * omega_min1);
            y17 = 2 * omega_max1 / omega_min1;
            y18 = 1 - omega_max1 * omega_max1 / (omega_min2 * omega_min2);
            y19 = 2 * omega_max1 / omega_min2;
            y20 = 1 - omega_max1 * omega_max1 / (omega_max2 * omega_max2);
            y21 = 2 * omega_max1 / omega_max2;
            // y22 is the negated constant term of |N|², so subtracting it in g[1] adds that term
            // back.
            y22 = -y16 * y16 * y18 * y18;
            y23 = y17 * y17 * y18 * y18;
            y24 = y16 * y16 * y19 * y19;
            y25 = y17 * y17 * y19 * y19;
            y26 = -y1 * y1 * 4 * y20 * y20;
            y27 = -y1 * y1 * 4 * y21 * y21;

            // Equation at the second dip, built like the first with the roles of DF1 and DF2
            // swapped.
            y28 = 1 - omega_min2 * omega_min2 / (omega_min1 * omega_min1);
            y29 = 2 * omega_min2 / omega_min1;
            y30 = 1 - omega_min2 * omega_min2 / (omega_max1 * omega_max1);
            y31 = 2 * omega_min2 / omega_max1;
            y32 = 1 - omega_min2 * omega_min2 / (omega_max2 * omega_max2);
            y33 = 2 * omega_min2 / omega_max2;
            // y34 is the constant term y2²·|D|² at zero damping, and y37 to y39 are its negated
            // damping terms.
            y34 = y2 * y2 * y30 * y30 * y32 * y32;
            y35 = 4 * y28 * y28;
            y36 = 4 * y29 * y29;
            y37 = -y2 * y2 * y31 * y31 * y32 * y32;
            y38 = -y2 * y2 * y30 * y30 * y33 * y33;
            y39 = -y2 * y2 * y31 * y31 * y33 * y33;

            // Equation at the second peak, built like the first with the roles of D1 and D2
            // swapped.
            y40 = 1 - omega_max2 * omega_max2 / (omega_min1 * omega_min1);
            y41 = 2 * omega_max2 / omega_min1;
            y42 = 1 - omega_max2 * omega_max2 / (omega_max1 * omega_max1);
            y43 = 2 * omega_max2 / omega_max1;
            y44 = 1 - omega_max2 * omega_max2 / (omega_min2 * omega_min2);
            y45 = 2 * omega_max2 / omega_min2;
            // y46 is the negated constant term of |N|², as y22 is for the first peak.
            y46 = -y40 * y40 * y44 * y44;
            y47 = y41 * y41 * y44 * y44;
            y48 = y40 * y40 * y45 * y45;
            y49 = y41 * y41 * y45 * y45;
            y50 = -y3 * y3 * 4 * y42 * y42;
            y51 = -y3 * y3 * 4 * y43 * y43;

            // All four unknowns start at 0.1. In this method dx holds the current solution, not a
            // step.
            for (k = 0; k < aop; k++)
            {
                dx[k] = 0.1;
            }

            // Twenty Newton steps with no stopping test.
            for (ii = 0; ii < 20; ii++)
            {
                // H is the Jacobian of the four residuals: row r holds the derivatives of g[r]
                // with respect to DF1, DF2, D1 and D2.
                H[0, 0] = 2 * dx[0] * (y12 * dx[1] * dx[1] + y11);
                H[0, 1] = 2 * dx[0] * dx[0] * dx[1] * y12;
                H[0, 2] = 2 * dx[2] * (y15 * dx[3] * dx[3] + y13);
                H[0, 3] = 2 * dx[3] * (y15 * dx[2] * dx[2] + y14);
                H[1, 0] = 2 * dx[0] * (y25 * dx[1] * dx[1] + y23);
                H[1, 1] = 2 * dx[1] * (y25 * dx[0] * dx[0] + y24);
                H[1, 2] = 2 * dx[2] * (y27 * dx[3] * dx[3] + y26);
                H[1, 3] = 2 * dx[2] * dx[2] * dx[3] * y27;
                H[2, 0] = 2 * dx[0] * dx[1] * dx[1] * y36;
                H[2, 1] = 2 * dx[1] * (y36 * dx[0] * dx[0] + y35);
                H[2, 2] = 2 * dx[2] * (y39 * dx[3] * dx[3] + y37);
                H[2, 3] = 2 * dx[3] * (y39 * dx[2] * dx[2] + y38);
                H[3, 0] = 2 * dx[0] * (y49 * dx[1] * dx[1] + y47);
                H[3, 1] = 2 * dx[1] * (y49 * dx[0] * dx[0] + y48);
                H[3, 2] = 2 * dx[2] * dx[3] * dx[3] * y51;
                H[3, 3] = 2 * dx[3] * (y51 * dx[2] * dx[2] + y50);

                // Each g[r] is |N|² minus the measured level squared times |D|² at one frequency,
                // and is zero when the magnitude matches there.
                g[0] = y11 * dx[0] * dx[0] + y12 * dx[0] * dx[0] * dx[1] * dx[1] + y13 * dx[2] * dx[2] + y14 * dx[3] * dx[3] + y15 * dx[2] * dx[2] * dx[3] * dx[3] - y10;
                g[1] = y23 * dx[0] * dx[0] + y24 * dx[1] * dx[1] + y25 * dx[0] * dx[0] * dx[1] * dx[1] + y26 * dx[2] * dx[2] + y27 * dx[2] * dx[2] * dx[3] * dx[3] - y22;
                g[2] = y35 * dx[1] * dx[1] + y36 * dx[0] * dx[0] * dx[1] * dx[1] + y37 * dx[2] * dx[2] + y38 * dx[3] * dx[3] + y39 * dx[2] * dx[2] * dx[3] * dx[3] - y34;
                g[3] = y47 * dx[0] * dx[0] + y48 * dx[1] * dx[1] + y49 * dx[0] * dx[0] * dx[1] * dx[1] + y50 * dx[3] * dx[3] + y51 * dx[2] * dx[2] * dx[3] * dx[3] - y46;

                // The Jacobian is inverted in place and rebuilt in the next step, so no copy is
                // needed.
                Ident_MatrixInvert(H, aop); //Invertierung der Matrix

                Ident_MatrixVectorMul(delta, H, g, aop, aop);

                // Newton update: each unknown moves by -H⁻¹·g.
                for (k = 0; k < aop; k++)
                {
                    dx[k] = dx[k] - delta[k];
                }
            }

            // dx[0] and dx[1] are the dip damping values and dx[2] and dx[3] the peak damping
            // values.
            Ident_DF1 = dx[0];
            Ident_DF2 = dx[1];
            Ident_D1 = dx[2];
            Ident_D2 = dx[3];
            resonanz.D1 = Ident_D1;
            resonanz.D2 = Ident_D2;
            resonanz.DF1 = Ident_DF1;
            resonanz.DF2 = Ident_DF2;
            // The coefficients are the product (1 + 2·D1·s/ωmax1 + s²/ωmax1²)(1 + 2·D2·s/ωmax2 +
            // s²/ωmax2²) expanded in powers of s. Example: ωmax1 = 10, ωmax2 = 100 and D1 = D2 =
            // 0.1 give A1 = 0.022, A2 = 0.01 + 0.0001 + 0.00004 = 0.01014 and A4 = 1e-6.
            resonanz.A1 = 2 * Ident_D1 / omega_max1 + 2 * Ident_D2 / omega_max2;
            resonanz.A2 = 1 / (omega_max1 * omega_max1) + 1 / (omega_max2 * omega_max2) + 4 * Ident_D1 * Ident_D2 / (omega_max1 * omega_max2);
            resonanz.A3 = 2 * Ident_D1 / (omega_max1 * omega_max2 * omega_max2) + 2 * Ident_D2 / (omega_max1 * omega_max1 * omega_max2);
            resonanz.A4 = 1 / (omega_max1 * omega_max1 * omega_max2 * omega_max2);
            // B1 to B4 follow from DF1, DF2 and the dip frequencies in the same way; unlike in
            // fitDMS1, B1 is not tied to A1 here.
            resonanz.B1 = 2 * Ident_DF1 / omega_min1 + 2 * Ident_DF2 / omega_min2;
            resonanz.B2 = 1 / (omega_min1 * omega_min1) + 1 / (omega_min2 * omega_min2) + 4 * Ident_DF1 * Ident_DF2 / (omega_min1 * omega_min2);
            resonanz.B3 = 2 * Ident_DF1 / (omega_min1 * omega_min2 * omega_min2) + 2 * Ident_DF2 / (omega_min1 * omega_min1 * omega_min2);
            resonanz.B4 = 1 / (omega_min1 * omega_min1 * omega_min2 * omega_min2);

            // Rückgabe
            ergebnis = new FittingResult()
            {
                Tsi = Ttot,
                T1 = T1,
                T2 = T2,
                Th = Th,
                summe_h = summe_h,
                TM = 0,
                TL = 0,
                TC = 0,
                D = 0,
                converged = true,
                resonanz = H2,
                koeffizient = resonanz
            };

            return ergebnis;
        }

        // Funktion identifiziert einen Allpass (Parameter aus der Zug-MS-Identifikation)
        public static FittingResult fitZMS_Allpass(double[] Frequency, double[] Amplitude, double[] Phase, double T1, double T2, double Ttot, double TL1, double TC1, double D1, double Tm, double Tges, double summe_h)
        {
            // Repeats the two-mass fit of fitZMS1 on data from which one more factor has been
            // removed, using values passed in instead of a new estimate. summe_h normalizes the
            // data, and T1, T2 and Ttot give the lag with dead time to remove. TL1, TC1, D1, Tm
            // and Tges give the extra factor (1 - ω²·TL1·TC1 + jω·TC1·D1)/(1 - ω²·TL1·Tm·TC1/Tges
            // + jω·TC1·D1). The sixteen runs, the model and the conversion are those of fitZMS1,
            // with Tges in place of Th.
            bool go_next, ident_loop;
            int k, i, m, iter, l_min;
            int samplecount;
            double rvTsi, rvTL, rvTC, rvD;
            double ampl, phase, frequence, aomega, a_op3, a_op4, a_op5;
            double ident_b, ident_mue, ident_d, ident_e, ident_mue_basis, chi2_old, delchi2, chi2;
            double ident_b_neu, ident_d_neu, ident_e_neu;
            int aop = 3;

            double[] g_star = new double[aop];
            double[] g = new double[aop];
            double[,] Hinv = new double[aop, aop];
            double[,] H = new double[aop, aop];
            double[] dg = new double[aop];
            double[] dx = new double[aop];
            double T_a, T_b, T_c, T_d, T_e, T_f, T_g, T_h, T_n, T_m;
            uint n, m2;
            double Tges_end;

            // Sixteen slots, one for each combination of start value and ratio.
            double[] T_load_mech = new double[16];
            double[] T_load = new double[16];
            double[] T_couplt = new double[16];
            double[] T_couplt_rel = new double[16];
            double[] chi2_local = new double[16];
            bool[] converged_local = new bool[16];
            int l_min_index = 0;
            l_min = 0;

            // Start values for b and d, as in fitZMS1.
            double[] chi2_min = { 0.01, 0.001, 0.0001, 0.00001 };
            // Each run starts with e = start/ratio.
            double[] T_load_according_to_T_motor = { 1, 10, 100, 1000 };

            bool converged;
            FittingResult ergebnis;
            converged = false;

            samplecount = Frequency.Length;

            for (i = 0; i < 16; i++)
            {
                T_load_mech[i] = 0;
                T_load[i] = 0;
                T_couplt_rel[i] = 0;
                T_couplt[i] = 0;
                chi2_local[i] = 0;
                converged_local[i] = false;
            }

            double[] Amp_dash = new double[samplecount];
            double[] Ph_dash = new double[samplecount];

            // Same +90° shift and single wrap as in fitZMS1.
            for (i = 0; i < samplecount; i++)
            {
                phase = Phase[i] + 90;
                if (phase >= 180)
                {
                    phase = phase - 360;
                }
                else if (phase <= -180)
                {
                    phase = phase + 360;
                }
                else
                {
                }
                Ph_dash[i] = phase;

                // The same normalization as fitZMS1, but with the summe_h passed in.
                Amp_dash[i] = Amplitude[i] + 20 * Math.Log10(Frequency[i]) - summe_h;
            }

            // Berechnung des Ausgabewinkels
            for (i = 0; i < samplecount; i++)
            {
                // Divides out the lag with dead time given by T1, T2 and Ttot exactly as in
                // fitZMS1.
                frequence = Frequency[i] * 2 * Math.PI;
                aomega = frequence * frequence;
                T_b = 1 - aomega * T2 * T2;
                T_c = frequence * T1;
                T_a = T_b * T_b + T_c * T_c;
                T_f = Math.Cos(frequence * Ttot);
                T_e = Math.Sin(frequence * Ttot);
                T_d = (T_b * T_f - T_c * T_e) / T_a;
                T_e = -(T_c * T_f + T_b * T_e) / T_a;
                T_n = Math.Sqrt(T_d * T_d + T_e * T_e);
                phase = Ph_dash[i] - Math.Atan2(T_e, T_d) * 180 / Math.PI;
                if (phase >= 180)
                {
                    phase = phase - 360;
                }
                else if (phase <= -180)
                {
                    phase = phase + 360;
                }
                else
                {
                }
                Ph_dash[i] = phase;
                Amp_dash[i] = Amp_dash[i] - 20 * Math.Log10(T_n);
            }

            // Abzug des Zug-MS-Anteils
            for (i = 0; i < samplecount; i++)
            {
                // Removes the extra factor described in the method comment.
                frequence = Frequency[i] * 2 * Math.PI;
                aomega = frequence * frequence;
                // T_b + j·T_c and T_e + j·T_c are the denominator and numerator of the factor.
                T_b = 1 - aomega * TL1 * Tm * TC1 / Tges;
                T_c = frequence * TC1 * D1;
                T_e = 1 - aomega * TL1 * TC1;
                T_a = T_b * T_b + T_c * T_c;
                // T_f + j·T_n is their quotient and T_m its magnitude; subtracting its phase and
                // dB level divides it out. Example: Tm = Tges gives T_b = T_e, a quotient of 1,
                // and no change.
                T_f = (T_b * T_e + T_c * T_c) / T_a;
                T_n = (T_b * T_c - T_c * T_e) / T_a;
                T_m = Math.Sqrt(T_f * T_f + T_n * T_n);
                phase = Ph_dash[i] - Math.Atan2(T_n, T_f) * 180 / Math.PI;
                if (phase >= 180)
                {
                    phase = phase - 360;
                }
                else if (phase <= -180)
                {
                    phase = phase + 360;
                }
                else
                {
                }

                Ph_dash[i] = phase;
                Amp_dash[i] = Amp_dash[i] - 20 * Math.Log10(T_m);
            }

            rvTsi = 0;
            rvD = 0;
            rvTL = 0;
            rvTC = 0;
            l_min_index = 0;

            // Outer loop over start values and inner loop over ratios, so slot index = start
            // index·4 + ratio index.
            foreach (double chi2_min_i in chi2_min)
            {
                foreach (double TL in T_load_according_to_T_motor)
                {
                    rvTsi = 0;
                    rvD = 0;
                    rvTL = 0;
                    rvTC = 0;

                    ident_mue_basis = 0.001;
                    chi2 = 0;
                    chi2_old = 0;
                    // b and d start at the start value and e at the start value divided by the
                    // ratio.
                    ident_b = chi2_min_i;
                    ident_e = chi2_min_i / TL;
                    ident_d = chi2_min_i;
                    iter = 0;

                    go_next = false;
                    while (go_next == false)
                    {
                        ident_mue = 0;

                        for (k = 0; k < aop; k++)
                        {
                            dg[k] = 0;
                            for (m = 0; m < aop; m++)
                            {
                                H[k, m] = 0;
                            }
                        }

                        for (k = 0; k < samplecount; k++)
                        {
                            frequence = Frequency[k] * 2 * Math.PI;
                            aomega = frequence * frequence;
                            a_op3 = aomega * frequence;
                            // The same model (1 + jωb - dω²)/(1 + jωb - eω²) as in fitZMS1, with
                            // real part T_e/T_f and imaginary part T_a/T_f.
                            T_b = aomega * ident_e - 1;
                            T_c = aomega * ident_d - 1;
                            T_d = aomega * ident_b * ident_b;
                            T_f = T_b * T_b + T_d;
                            T_e = T_b * T_c + T_d;
                            T_a = ident_b * (ident_d - ident_e) * a_op3;
                            ampl = Math.Pow(10, (0.05 * Amp_dash[k])) * Math.Cos((Ph_dash[k] * Math.PI) / 180);
                            phase = Math.Pow(10, (0.05 * Amp_dash[k])) * Math.Sin((Ph_dash[k] * Math.PI) / 180);
                            a_op4 = ampl - T_e / T_f; //Realteil
                            a_op5 = phase - T_a / T_f; //Imaginärteil
                            ident_mue = ident_mue + (a_op4 * a_op4) + (a_op5 * a_op5);
                            // Residuals are divided by T_f once, so each dg term equals the
                            // residual times the matching derivative.
                            a_op4 = a_op4 / T_f;
                            a_op5 = a_op5 / T_f;
                            T_g = a_op4 * 2 * ident_b * aomega * (1 - T_e / T_f);
                            T_h = a_op5 * ((ident_d - ident_e) * a_op3 - 2 * ident_b * aomega * T_a / T_f);
                            dg[0] = dg[0] + T_g + T_h;
                            T_g = a_op4 * (aomega * T_c - 2 * aomega * T_b * T_e / T_f);
                            T_h = a_op5 * (-a_op3 * ident_b - 2 * aomega * T_b * T_a / T_f);
                            dg[1] = dg[1] + T_g + T_h;
                            T_g = a_op4 * (aomega * T_b);
                            T_h = a_op5 * (a_op3 * ident_b);
                            dg[2] = dg[2] + T_g + T_h;
                            // Derivatives with respect to b, e and d, the order of dx[0] to dx[2].
                            g_star[0] = 2 * ident_b * aomega / T_f - 2 * ident_b * aomega * T_e / (T_f * T_f);
                            g_star[1] = aomega * T_c / T_f - 2 * aomega * T_b * T_e / (T_f * T_f);
                            g_star[2] = aomega * T_b / T_f;

                            g[0] = (ident_d - ident_e) * a_op3 / T_f - 2 * ident_b * aomega * T_a / (T_f * T_f);
                            g[1] = -a_op3 * ident_b / T_f - 2 * aomega * T_b * T_a / (T_f * T_f);
                            g[2] = ident_b * a_op3 / T_f;

                            for (n = 0; n < aop; n++)
                            {
                                for (m2 = 0; m2 < aop; m2++)
                                {
                                    H[n, m2] = H[n, m2] + (g_star[n] * g_star[m2]) + (g[n] * g[m2]);
                                }
                            }
                        }

                        // Undamped copy for the damping attempts.
                        for (k = 0; k < aop; k++)
                        {
                            for (m = 0; m < aop; m++)
                            {
                                Hinv[k, m] = H[k, m];
                            }
                        }

                        ident_loop = true;
                        i = 0;

                        // Same damping rule as fitZMS1.
                        while ((ident_loop == true) && (i < Constants.Fitting_MaxIter_Lambda))
                        {
                            for (k = 0; k < aop; k++)
                            {
                                for (m = 0; m < aop; m++)
                                {
                                    if (k == m)
                                    {
                                        H[k, k] = Hinv[k, k] * (1 + ident_mue_basis); //Diagonalenglied wird mit Faktor besetzt
                                    }
                                    else
                                    {
                                        H[k, m] = Hinv[k, m];
                                    }
                                }
                            }

                            Ident_MatrixInvert(H, aop); //Invertierung der Matrix
                            Ident_MatrixVectorMul(dx, H, dg, aop, aop); //Berechnung der zu addierenden Parameterwerte

                            // dx[1] belongs to e and dx[2] to d.
                            ident_b_neu = ident_b + dx[0]; // temporäre Speicherung der Schätzwerte;
                            ident_e_neu = ident_e + dx[1]; // temporäre Speicherung der Schätzwerte;
                            ident_d_neu = ident_d + dx[2]; // temporäre Speicherung der Schätzwerte;

                            chi2 = 0;

                            for (k = 0; k < samplecount; k++)
                            {
                                frequence = Frequency[k] * 2 * Math.PI;
                                aomega = frequence * frequence;
                                a_op3 = aomega * frequence;
                                T_b = aomega * ident_e_neu - 1;
                                T_c = aomega * ident_d_neu - 1;
                                T_d = aomega * ident_b_neu * ident_b_neu;
                                T_f = T_b * T_b + T_d;
                                T_e = T_b * T_c + T_d;
                                T_a = ident_b_neu * (ident_d_neu - ident_e_neu) * a_op3;
                                ampl = Math.Pow(10, (0.05 * Amp_dash[k])) * Math.Cos((Ph_dash[k] * Math.PI) / 180);
                                phase = Math.Pow(10, (0.05 * Amp_dash[k])) * Math.Sin((Ph_dash[k] * Math.PI) / 180);
                                a_op4 = ampl - T_e / T_f; //Realteil
                                a_op5 = phase - T_a / T_f; //Imaginärteil
                                chi2 = chi2 + a_op4 * a_op4 + a_op5 * a_op5;
                            }

                            // A worse trial raises the damping tenfold; the last permitted attempt
                            // is adopted anyway.
                            if (chi2 > ident_mue)
                            {
                                ident_mue_basis = ident_mue_basis * 10;
                                i = i + 1;
                                if (i == Constants.Fitting_MaxIter_Lambda)
                                {
                                    ident_b = ident_b_neu; // Kopie der Schätzwerte
                                    ident_e = ident_e_neu; // Kopie der Schätzwerte
                                    ident_d = ident_d_neu; // Kopie der Schätzwerte
                                }
                            }
                            else
                            {
                                ident_mue_basis = ident_mue_basis * 0.5;
                                ident_b = ident_b_neu; // Kopie der Schätzwerte
                                ident_e = ident_e_neu; // Kopie der Schätzwerte
                                ident_d = ident_d_neu; // Kopie der Schätzwerte
                                ident_loop = false;
                            }
                        }

                        delchi2 = chi2 - chi2_old;
                        chi2_old = chi2;

                        if (delchi2 < 0)
                        {
                            delchi2 = -delchi2;
                        }

                        if (iter > 0)
                        {
                            // Stop threshold 1e-9, or the iteration limit, after the first
                            // iteration.
                            if ((delchi2 <= 0.000000001) || (iter == Constants.Fitting_MaxIter))
                            {
                                // At the iteration limit the run keeps no split: rvTC takes Tges
                                // and the other values are 0.
                                if (iter == Constants.Fitting_MaxIter)
                                {   // Keine Konvergenz: Ergebnisse sind wertlos
                                    rvTsi = 0;
                                    rvD = 0;
                                    rvTL = 0;
                                    rvTC = Tges;
                                    converged = false;
                                }
                                else
                                {   // Konvergenz
                                    // A result needs e·d > 0, and the conversion then follows
                                    // fitZMS1 with Tges in place of Th.
                                    if ((ident_e * ident_d) > 0)
                                    {   // Konvergenz mit Ergebnissen
                                        // Tges_end = e·Tges and TC = Tges_end/d. Example: Tges =
                                        // 1, e = 0.02 and d = 0.1 give TC = 0.2.
                                        Tges_end = ident_e * Tges;
                                        rvTC = Tges_end / ident_d;
                                        // TL = Tges - TC and D = Tges_end/(TC·TL). When TC is not
                                        // below Tges, TL and D are 0 and TC takes Tges.
                                        if (Tges > rvTC)
                                        {
                                            rvTL = Tges - rvTC;
                                            rvD = Tges_end / (rvTC * rvTL);
                                        }
                                        else
                                        {
                                            rvTL = 0;
                                            rvD = 0;
                                            rvTC = Tges;
                                        }
                                        // Tsi = |b/D|. A zero D gives an infinite or NaN value,
                                        // which the check below turns into 0.
                                        rvTsi = Math.Abs(ident_b / rvD);

                                        if (double.IsNaN(rvTsi) || double.IsPositiveInfinity(rvTsi) || double.IsNegativeInfinity(rvTsi))
                                            rvTsi = 0;
                                        if (double.IsNaN(rvTC) || double.IsPositiveInfinity(rvTC) || double.IsNegativeInfinity(rvTC))
                                            rvTC = 0;
                                        if (double.IsNaN(rvTL) || double.IsPositiveInfinity(rvTL) || double.IsNegativeInfinity(rvTL))
                                            rvTL = 0;
                                        if (double.IsNaN(rvD) || double.IsPositiveInfinity(rvD) || double.IsNegativeInfinity(rvD))
                                            rvD = 0;
                                        converged = true;
                                    }
                                    else
                                    {   // Konvergenz ohne Ergebnisse
                                        rvTsi = 0;
                                        rvD = 0;
                                        rvTL = 0;
                                        rvTC = Tges;
                                        converged = false;
                                    }
                                }
                                go_next = true;
                            }
                        }
                        iter = iter + 1;
                    }

                    // The stored values map as TM = rvTC, TL = rvTL, TC = rvD and D = rvTsi.
                    T_load_mech[l_min_index] = rvTC;
                    T_load[l_min_index] = rvTL;
                    T_couplt[l_min_index] = rvD;
                    T_couplt_rel[l_min_index] = rvTsi;
                    chi2_local[l_min_index] = chi2;
                    converged_local[l_min_index] = converged;

                    // The strictly smallest final error among the sixteen runs wins, and ties keep
                    // the earlier combination.
                    if (l_min_index > 0)
                    {
                        if (chi2_local[l_min_index] < chi2_local[l_min])
                        {
                            l_min = l_min_index;
                        }
                    }
                    l_min_index++;
                }
            }

            // Th returns the Tges passed in, and T1, T2 and Ttot are returned as passed in.
            ergebnis = new FittingResult()
            {
                Tsi = Ttot,
                T1 = T1,
                T2 = T2,
                Th = Tges,
                TM = T_load_mech[l_min],
                TL = T_load[l_min],
                TC = T_couplt[l_min],
                D = T_couplt_rel[l_min],
                converged = converged_local[l_min]
            };
            return ergebnis;
        }
    }
}
