namespace LoadIdentificationAddIn.Evol_Algo
{
    /// <summary>
    /// One candidate of the evolutionary optimiser: a set of plant parameters and its fitness, the
    /// weighted deviation of its simulated step from the measured one (lower is better).
    /// </summary>
    internal class CIndividuum
    {
        private double[] Parameter = new double[0];
        private double Fitness;

        /// <summary>Draws each of the anzahl parameters evenly between its pair of limits in Grenzen (minimum, maximum).</summary>
        public void Initialisieren(int anzahl, ref double[] Grenzen)
        {
            Parameter = new double[anzahl];
            for (int i = 0; i < anzahl; i++)
                Parameter[i] = Grenzen[2 * i] + Cevol_Alg.Zufall.NextDouble() * (Grenzen[2 * i + 1] - Grenzen[2 * i]);
        }

        public double get_Parameter(int index) { return Parameter[index]; }

        public void set_Parameter(int index, double wert) { Parameter[index] = wert; }

        public void set_Fitness(double fitness) { Fitness = fitness; }

        public double GetFitness() { return Fitness; }

        /// <summary>Takes over another individual's parameters and fitness.</summary>
        public void Kopieren(CIndividuum quelle)
        {
            Parameter = (double[])quelle.Parameter.Clone();
            Fitness = quelle.Fitness;
        }
    }
}
