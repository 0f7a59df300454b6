/*
 * Advances a transfer function B(s)/A(s) by one RK4 step of length dt and returns its output for
 * input Xe. Xn is the state vector, updated in place, so the caller must keep it between calls. A
 * needs den+1 coefficients and B needs num+1. Each stage builds a trial state, derives its slopes
 * and stores them in k; their weighted sum updates Xn, and B then maps the new state to the
 * output.
 */
using System;

namespace LoadIdentificationAddIn.Tools
{
    /// <summary>
    /// A fixed-step RK4 integration of a transfer function B(s)/A(s) in controllable canonical
    /// form.
    /// </summary>
    class RungeKutta
    {
        /// <summary>
        /// Runge-Kutta Regelstrecke
        /// </summary>
        public static double Runge_Kutta(  ref double[] Xn, ref  double[] A, ref double[] B,
                                    int den, int num, double Xe, double dt)
        {
            double Sum;
            int Stufe, Index;
            double[] ZwischenVektor = new double[den];
            double[] dXn = new double[den];
            // k holds den slopes per stage; stage s starts at offset s*den.
            double[] k = new double[4 * den];
            // Stage 1 uses Xn itself, stages 2 and 3 add half the previous slope, and stage 4 adds
            // the full third slope.
            double[] cr = { 0, 0.5, 0.5, 1.0 };

            // With den 0 there is no state, and the result is the static gain B[0]/A[0] times Xe.
            if (den > 0)
            {
                for (Stufe = 0; Stufe < 4; Stufe++)
                {
                    for (Index = 0; Index < den; Index++)
                    {
                        if (Stufe == 0)
                            ZwischenVektor[Index] = Xn[Index];
                        else
                            ZwischenVektor[Index] = Xn[Index] + k[(Stufe - 1) * den + Index] * cr[Stufe];
                    }
                    // Each state's derivative is the next state, as in the canonical chain.
                    for (Index = 0; Index < den - 1; Index++)
                        dXn[Index] = ZwischenVektor[Index + 1];
                    // The highest derivative solves A[den]·x^(den) = Xe - sum A[i]·x^(i); A[den]
                    // must be non-zero.
                    dXn[den - 1] = Xe / A[den];
                    for (Index = 0; Index < den; Index++)
                        dXn[den - 1] -= A[Index] * ZwischenVektor[Index] / A[den];

                    for (Index = 0; Index < den; Index++)
                        k[Stufe * den + Index] = dt * dXn[Index];
                }

                // Classic RK4 weighting of the slopes as 1, 2, 2, 1 over 6.
                for (Index = 0; Index < den; Index++)
                    Xn[Index] += (k[Index] + 2 * k[den + Index] + 2 * k[2 * den + Index] + k[3 * den + Index]) / 6.0;

                // The direct feedthrough term exists only for biproper systems, where num equals
                // den.
                if (den == num)
                    Sum = B[den] / A[den] * Xe;
                else Sum = 0;
                
                Index = 0;
                // For the plant A = {1, Ts+T1, Ts*T1}, B = {Ks} with den 2 and num 0, the loop
                // runs once and the output is Ks·Xn[0].
                while (!(Index > num) && Index < den)  { Sum +=  (den == num ? B[Index] - B[den] * A[Index] / A[den] : B[Index]) * Xn[Index]; ++Index; }

            }
            else
                Sum = Xe * B[0] / A[0];

            dXn = null;
            ZwischenVektor = null;
            k = null;

            return Sum;

        }
    }
}
