using System;

namespace LoadIdentificationAddIn.Evol_Algo
{
    /// <summary>
    /// The evolutionary optimiser of the plant parameters: the population is ranked by fitness and its
    /// best individuals are the parents; the places behind them are refilled by crossing two parents
    /// and mutating the child within the parameter limits, with steps that shrink over the generations.
    /// </summary>
    internal class Cevol_Alg
    {
        /// <summary>The random source of the population's start and of its offspring.</summary>
        internal static readonly Random Zufall = new Random();

        private int Populationsgroesse;
        private int Parameteranzahl;

        /// <summary>Sizes the population and its individuals; the limits come with each mutation.</summary>
        public void Init(int populationsgroesse, int eltern, int parameteranzahl, ref double[] grenzen)
        {
            Populationsgroesse = populationsgroesse;
            Parameteranzahl = parameteranzahl;
        }

        /// <summary>Sorts the first anzahl individuals by fitness, the best first: the first eltern of them are the next parents.</summary>
        public void Rang_Selektion(ref CIndividuum[] Population, int anzahl, int eltern)
        {
            Array.Sort(Population, 0, anzahl, new FitnessVergleich());
        }

        /// <summary>
        /// Fills each place behind the parents with a child of two parents drawn at random: with
        /// Kreuzungsraten[0] percent it is crossed, taking each parameter from the second parent with
        /// Kreuzungsraten[1] percent; otherwise it is a copy of the first.
        /// </summary>
        public void Kreuzung(ref CIndividuum[] Population, int eltern, ref int[] Kreuzungsraten)
        {
            for (int kind = eltern; kind < Populationsgroesse; kind++)
            {
                CIndividuum mutter = Population[Zufall.Next(eltern)], vater = Population[Zufall.Next(eltern)];
                Population[kind].Kopieren(mutter);
                if (Zufall.Next(100) >= Kreuzungsraten[0])
                    continue;
                for (int i = 0; i < Parameteranzahl; i++)
                    if (Zufall.Next(100) < Kreuzungsraten[1])
                        Population[kind].set_Parameter(i, vater.get_Parameter(i));
            }
        }

        /// <summary>
        /// Moves every parameter of each child by a normally distributed step and keeps it within its
        /// limits. The children fall into as many groups as Mutationsraten has entries; a group's step
        /// is its rate in per mille of the parameter's range, times the parameter's Streubereich, and
        /// shrinks evenly to 1/generationen of it in the last generation.
        /// </summary>
        public void Mutation(ref CIndividuum[] Population, int eltern, ref int[] Mutationsraten, ref double[] grenzen, int generation, int generationen, ref double[] Streubereich)
        {
            int kinder = Populationsgroesse - eltern;
            double abklingen = (generationen - generation + 1) / (double)generationen;
            for (int kind = eltern; kind < Populationsgroesse; kind++)
            {
                double schritt = Mutationsraten[(kind - eltern) * Mutationsraten.Length / kinder] / 1000.0 * abklingen;
                for (int i = 0; i < Parameteranzahl; i++)
                {
                    double min = grenzen[2 * i], max = grenzen[2 * i + 1];
                    double wert = Population[kind].get_Parameter(i) + Normal() * schritt * (max - min) * Streubereich[i];
                    Population[kind].set_Parameter(i, Math.Min(max, Math.Max(min, wert)));
                }
            }
        }

        /// <summary>A standard normal number (Box-Muller).</summary>
        private static double Normal()
        {
            return Math.Sqrt(-2 * Math.Log(1 - Zufall.NextDouble())) * Math.Cos(2 * Math.PI * Zufall.NextDouble());
        }

        private class FitnessVergleich : System.Collections.Generic.IComparer<CIndividuum>
        {
            public int Compare(CIndividuum x, CIndividuum y) { return x.GetFitness().CompareTo(y.GetFitness()); }
        }
    }
}
