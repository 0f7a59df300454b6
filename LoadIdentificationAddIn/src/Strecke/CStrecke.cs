/*
 * Fits a simulated current-control response to a measured one with an evolutionary search.
 * Streckennachbildung stores the data object in ICtrlData, splits the measured trace into time
 * ranges, fills Population with random individuals inside fixed bounds, and lets Cevol_Alg cross,
 * mutate and rank them for a fixed number of generations. Fitness_berechnen scores each individual
 * by simulating the controlled loop with its parameters and summing weighted deviations from the
 * measurement. The top individual is then simulated once more with saving enabled, which writes
 * its traces and parameters into ICtrlData, and progress is reported through ProgressChanged.
 */
using System;
using System.IO;
using Lanrovel.Engineering;
using LoadIdentificationAddIn.ContainerClasses;
using LoadIdentificationAddIn.Evol_Algo;
using LoadIdentificationAddIn.Manager;
using LoadIdentificationAddIn.Tools;

namespace LoadIdentificationAddIn.Strecke
{
	/// <summary>
	/// Klasse zur Bestimmung der Streckenparameter (R_s, L_ss, L_h)
	/// </summary>
	internal class CStrecke
	{

		/// <summary>
		/// Obtained from SystemManager in the constructor and used for entry, exit and debug
		/// traces.
		/// </summary>
		ITracing Tracer;

		/// <summary>
		/// Assigned only at the start of Streckennachbildung; Fitness_berechnen reads and writes
		/// it, so it must not run before that assignment.
		/// </summary>
		CurrentCtrlDataStorage ICtrlData;

		/// <summary>
		/// Scores one individual by simulating the loop from STARTSAMPLE to step 1599 with its
		/// parameters 0 to 3 and summing weighted absolute differences to the measured trace. With
		/// Nachbildung_speichern the per-sample traces and final parameters are also written to
		/// ICtrlData, and the sum is stored on the individual via set_Fitness in every case.
		/// </summary>
		private void Fitness_berechnen(ref CIndividuum Streckenfkt, bool Nachbildung_speichern, int t_Auf, int t_Ein, double max_Fitness, CurrentCtrlScopeData scopedata)
		{
			/*local variables*/
			double VpIReg_eff;
			double Tn_VpIReg;
			double Regelverstaerkung = 0;
			double DC_Tastverhaeltnis = 0;
			double Laenge_Ts_Regler = 0;
			double Integratoranteil = 0;
			double Proportionalanteil = 0;
			double[] Sollverlauf = new double[2];
			double[] Istverlauf_nachbildung = new double[2];
			int PWM_Taktfrequenz;
			double I_w = 0;
			double U_out = 0;
			double i_wrk = 0;
			double Rs = ICtrlData.Motor_Rotorwiderstand; //Messwert für die Flußbildung
			double Flussanfang = 0; //Messwert für die Flußbildung
			double Fluss = 0; //Messwert für die Flußbildung
			double Lm = 0; //Messwert für die Flußbildung
			double Lm_gesaettigt = 0; //Messwert für die Flußbildung
			double[] Koeffizienten = new double[3];
			double[] Nominator = new double[1];
			double[] inputs = new double[2];
			int pwm_start;

			double Rs_ph;
			double Lss_ph;
			double Lh_ph;
			double T1;
			double lsat_faktor;
			int zaehler = 0;
			double fitness_vergleich = 0;
			double fitness_sum = 0;    //Summe der Fitnesswerte

			VpIReg_eff = ICtrlData.Geraet_VpIRegler;
			// The reset time is scaled by 1/1000 before use, so 5 becomes 0.005.
			Tn_VpIReg = ICtrlData.Geraet_TnIRegler / 1000.0;

			Rs_ph = Streckenfkt.get_Parameter(0);
			Lss_ph = Streckenfkt.get_Parameter(1);
			Lh_ph = Streckenfkt.get_Parameter(2);
			T1 = Streckenfkt.get_Parameter(3);

			// pwm_start stays 1 and is only copied into PWM_Taktfrequenz and, when saving, into
			// Strecke_PWM_start; lsat_faktor starts at 1 and can be changed through ref by
			// staenderzeitkonstante_anpassen.
			pwm_start = 1;
			lsat_faktor = 1;


			PWM_Taktfrequenz = pwm_start;

			// With Regelungsart 1 the individual's main inductance is ignored: 0 goes into the
			// transfer function and, when saving, into Strecke_Hauptinduktivitaet.
			if (ICtrlData.Geraet_Regelungsart == 1) // verkettete Regelung
				Lh_ph = 0;

			// Produces Koeffizienten and Nominator for the integrator plus waTs1, Detleff,
			// obereGrenze and Lsuntersaettigt for the saturation helpers, so it has to run before
			// the loop.
			Fitness_berechnen_hilfsdaten.uebertragungsfunktion_bilden(ref Lss_ph, ref Lh_ph, out double waTs1, out double Detleff, ref VpIReg_eff, ref Tn_VpIReg, ref Regelverstaerkung,  ref Rs_ph, ref T1, ref Koeffizienten, ref Nominator, out double obereGrenze, out double Lsuntersaettigt, ref ICtrlData);

			double iAmplitude = ICtrlData.StromAmplitude;

			// Each pass is one integration step of 6.25e-6; the measured trace is indexed by
			// currentIndex / 10, so one measured sample spans up to ten steps and step 1599 reads
			// sample 159.
			for (int currentIndex = Constants.STARTSAMPLE; currentIndex < 1600; currentIndex++)
			{
				// zaehler counts down from 10, so the controller output and U_out are recomputed
				// on the first step and on every tenth step after it, and held in between.
				if (zaehler == 0)
				{
					zaehler = 10;
					Sollverlauf[0] = Fitness_berechnen_hilfsdaten.Reglerausgangsspannung_berechnen(ref VpIReg_eff, ref Regelverstaerkung, ref DC_Tastverhaeltnis, ref Proportionalanteil, ref Integratoranteil, ref Laenge_Ts_Regler, ref Istverlauf_nachbildung, ref PWM_Taktfrequenz, ref I_w, ref U_out, ref i_wrk, ref currentIndex, ref ICtrlData);
				}
				zaehler--;

				// These helpers adjust the step input and the saturation-dependent values through
				// ref arguments; Sollverlauf[1] is assigned nowhere in this method, so the
				// integrator gets whatever wrk_anpassung leaves there, otherwise 0.
				var wrk_anteil = Fitness_berechnen_hilfsdaten.wrk_anpassung(ref Sollverlauf, ref i_wrk, ref Lm, ref ICtrlData);
				Fitness_berechnen_hilfsdaten.Lss_saetigung(ref i_wrk, ref Rs_ph, ref Lss_ph, ref Lh_ph, ref waTs1, ref Detleff, ref Lsuntersaettigt, ref ICtrlData);
				Fitness_berechnen_hilfsdaten.staenderzeitkonstante_anpassen(ref i_wrk, ref Detleff, ref lsat_faktor, ref obereGrenze, ref Lsuntersaettigt, ref T1, ref Koeffizienten, ref ICtrlData);

				// Runs after the helpers so that it uses the coefficients as they may have been
				// changed through ref on this step.
				i_wrk = RungeKutta.Runge_Kutta(ref inputs, ref Koeffizienten, ref Nominator, 2, 0, Sollverlauf[1], 0.00000625);
				Fitness_berechnen_hilfsdaten.aufmagnetisierung(ref i_wrk, ref Lh_ph, ref Rs, ref Fluss, ref Flussanfang, ref Lm, ref Lm_gesaettigt, ref ICtrlData);

				// U_out, not i_wrk, is compared with the measurement, and only
				// Reglerausgangsspannung_berechnen changes it.
				fitness_vergleich = scopedata.Passes[0].ActualDirectCurrent[currentIndex / 10];
				// Samples 0 to 40 get an extra double weight on top of the range weights below; an
				// error of 0.5 at sample 10 with t_Auf 20 adds 0.5·2 + 0.5·2 = 2.0 per step.
				if (currentIndex / 10 < 41)
				{
					fitness_sum = fitness_sum + 2 * Math.Abs(fitness_vergleich - U_out);
				}
				// Range weights: before t_Auf ×2, strictly between t_Auf and t_Ein ×4, otherwise
				// ×1; a sample equal to t_Auf falls to ×1, and if t_Ein ≤ t_Auf + 1 the ×4 range
				// is empty.
				if (currentIndex / 10 < t_Auf)
				{
					fitness_sum = fitness_sum + 2 * Math.Abs(fitness_vergleich - U_out);//Fehler im Aufschwingbereich wird doppelt gewertet
				}				
				else if (currentIndex / 10 > t_Auf && currentIndex / 10 < t_Ein)
				{
					fitness_sum = fitness_sum + 4 * Math.Abs(fitness_vergleich - U_out);//Fehler im Schwingungsbereich wird vierfach gewertet
				}				
				else
				{
					fitness_sum = fitness_sum + Math.Abs(fitness_vergleich - U_out);//Fehler ausserhalb der Aufschwingbereiches wird einfach gewertet
				}				

				// Stops early once the sum passes max_Fitness and replaces it with
				// FITNESS_MAX_STRECKE; every caller here passes that same constant, so an aborted
				// individual scores exactly the cap.
				if (fitness_sum > max_Fitness)
				{
					fitness_sum = Constants.FITNESS_MAX_STRECKE;
					break;//Abbruch der Schleife
				}

				// A sample slot is written on each of its steps, so the stored value is that of
				// the last step reaching it, or of the step where the loop broke.
				if (Nachbildung_speichern)
				{
					ICtrlData.Nachbildung_set_Istverlauf_approx(currentIndex / 10, U_out);
					ICtrlData.Nachbildung_set_Uout_ctrl_sim(currentIndex / 10, Sollverlauf[0]);
					ICtrlData.Nachbildung_set_i_anteil_sim(currentIndex / 10, Integratoranteil);
					ICtrlData.Nachbildung_set_p_anteil_sim(currentIndex / 10, Proportionalanteil);
					ICtrlData.Nachbildung_set_U_WRK_sim(currentIndex / 10, wrk_anteil);
					ICtrlData.Nachbildung_set_daten_kanal_1(currentIndex / 10, Fluss);
					ICtrlData.Nachbildung_set_daten_kanal_2(currentIndex / 10, Lm_gesaettigt);
					ICtrlData.Nachbildung_set_daten_kanal_3(currentIndex / 10, Lm);
				}

			}//Ende for

			// Stores the parameters as left after the helpers received them by ref, together with
			// the possibly capped fitness.
			if (Nachbildung_speichern)
			{
				ICtrlData.Strecke_Staenderwiderstand = Rs_ph;
				ICtrlData.Strecke_Streuinduktivitaet = Lss_ph;
				ICtrlData.Strecke_Hauptinduktivitaet = Lh_ph;
				ICtrlData.Strecke_Filterzeit_T1 = T1;
				ICtrlData.Strecke_PWM_start = pwm_start;
				ICtrlData.Strecke_Lsat_faktor = lsat_faktor;
				ICtrlData.Strecke_Fitness = fitness_sum;
			}

			Streckenfkt.set_Fitness(fitness_sum);
		}//Ende Funktion

		//Instanziierung von weiteren Objektvariablen

		/// <summary>
		/// Array aus Individuen, lebenswichtig für den Evolutionären Algorithmus, der die Werte bestimmt
		/// </summary>
		private CIndividuum[] Population = new CIndividuum[Constants.ANZ_GESAMTIND_STRECKE];
		/// <summary>
		/// Minima und Maxima für die Streckenparameter
		/// </summary>
		private double[] Grenzen_par = new double[12];
		/// <summary>
		/// Die Stellen im Vektor der Strecke, ab der gekreuzt wird. Außerdem die Wahrscheinlichkeit, wie ein Individuum gekreuzt wird.
		/// </summary>
		private int[] Kreuzungsraten = new int[2];
		/// <summary>
		/// Die Schrittweiten, die für die Mutation der Individuen benötigt werden
		/// </summary>
		private int[] Mutationsraten = new int[4];
		/// <summary>
		/// Die Faktoren, mit denen die Streuparameter multipliziert werden.
		/// </summary>
		private double[] Streubereich = new double[6];
		/// <summary>
		/// Der Evolutionäre Algorithmus, der die Parameter des Motors annähert.
		/// </summary>
		private Cevol_Alg evolutionaerer_Algorithmus = new Cevol_Alg();

		/// <summary>
		/// Konstruktor, initialisiert die Population, die Kreuzungs- und Mutationsraten sowie den Streubereich
		/// </summary>
		public CStrecke()
		{
			// The tracer is fetched first because every following step in the constructor logs
			// through it.
			Tracer = SystemManager.GetTracing(this);
			Tracer.EnterMethod();

			Tracer.Debug("Call CIndividuum..ctor: Anzahl der Aufrufe: " + Constants.ANZ_GESAMTIND_STRECKE.ToString());
			
			// Every slot gets an individual up front, since Streckennachbildung calls
			// Initialisieren on each of them without creating new ones.
			for (int schleifenzaehler = 0; schleifenzaehler < Constants.ANZ_GESAMTIND_STRECKE; schleifenzaehler++)
				// Instanzierung des Population-Arrays
				Population[schleifenzaehler] = new CIndividuum();
			// Both crossover rates are set to 60 and all four mutation rates to 300; they are
			// passed by ref to Kreuzung and Mutation each generation.
			for (int schleifenzaehler = 0; schleifenzaehler < 2; schleifenzaehler++)
				// Initialisierung der Kreuzungsraten
				Kreuzungsraten[schleifenzaehler] = 60;
			for (int schleifenzaehler = 0; schleifenzaehler < 4; schleifenzaehler++)
				// Initialisierung der Mutationsraten
				Mutationsraten[schleifenzaehler] = 300;

			// All six factors are 1.0; they are written to the log and handed to Mutation every
			// generation.
			Streubereich[0] = 1.0;
			Streubereich[1] = 1.0;
			Streubereich[2] = 1.0;
			Streubereich[3] = 1.0;
			Streubereich[4] = 1.0;
			Streubereich[5] = 1.0;

			Tracer.LeaveMethod();
		}

		~CStrecke()
		{
		}

		/// <summary>
		/// Raised with stage CurrentController at 20 after the initial population and at 20 +
		/// 2·generation after each generation, so 40 after generation 10.
		/// </summary>
		public event ProgressReportEventHandler ProgressChanged;
		/// <summary>
		/// Sagt Bescheid, sobald sich etwas an der Nachbildung ändert
		/// </summary>
		private void OnProgressChanged(Stages activeStage, int stageProgress)
		{
			// The null-conditional call makes raising with no subscribers a no-op.
			ProgressChanged?.Invoke(this, new ProgressReportEventArgs(activeStage, stageProgress));
		}

		/// <summary>
		/// Berechnet die Streckennachbildung auf Basis der gemessenen Daten
		/// </summary>
		public bool Streckennachbildung(CurrentCtrlScopeData scopedata, CurrentCtrlDataStorage Data)
		{
			// Returns false when the best fitness reaches 128 times the current amplitude,
			// otherwise true; on both paths ICtrlData ends up holding the fitted parameters of
			// Population[0].
			Tracer.EnterMethod();

			// Must precede every Fitness_berechnen call, since that method reads and writes
			// ICtrlData.
			this.ICtrlData = Data;

			/*local variables*/
			int schleifenzaehler;
			int t_Aufschwingen = 0;
			int t_Einschwingen = 0;
			double[] istverlauf = scopedata.Passes[0].ActualDirectCurrent; //Sprungantwort aus Read-Ortho-File
			double I_ziel_messung = ICtrlData.StromAmplitude; //Angabe aus Read-Ortho-File
			int generationszaehler;
			// Min/max pairs, one per parameter, used by Initialisieren, Init and Mutation; the
			// first three are 0.1 to 5 times the motor values, so a stator resistance of 2.0 gives
			// 0.2 to 10.0; Fitness_berechnen reads only the first four parameters.
			double[] Parameter_Minima_Maxima = new double[12]
			{ 0.1 * ICtrlData.Motor_Staenderwiderstand, 5.0 * ICtrlData.Motor_Staenderwiderstand,
			  0.1 * ICtrlData.Motor_Streuinduktivitaet, 5.0 * ICtrlData.Motor_Streuinduktivitaet,
			  0.1 * ICtrlData.Motor_Hauptinduktivitaet, 5.0 * ICtrlData.Motor_Hauptinduktivitaet,
			  3.5e-05, 0.0002,
			  0.1, ICtrlData.Geraet_GetPwmFaktor() + 0.9,
			  0.5, 2.5 };


			// Every log write reopens c#_log.txt with append true, so runs accumulate in one file;
			// foldername is concatenated directly and therefore has to end with a path separator.
			using (StreamWriter sw = new StreamWriter(ICtrlData.foldername + "c#_log.txt", true))
			{
				sw.WriteLine("Selektionswahrscheinlichkeit;" + 0.2.ToString());
				sw.WriteLine("Startindividuen;" + Constants.ANZ_STARTIND_STRECKE.ToString());
				sw.WriteLine("Kreuzungsrate;" + Constants.P_KREUZUNG_STRECKE.ToString());
				sw.WriteLine("Mutationsrate;" + Constants.P_MUTATION_STRECKE.ToString());
				for (int i = 0; i < 6; i++) sw.WriteLine("Streubereich;" + Streubereich[i].ToString());
				for (schleifenzaehler = 0; schleifenzaehler < 12; schleifenzaehler++)
					sw.WriteLine("Grenzen_par[{0}] ; {1:F6}", schleifenzaehler, Parameter_Minima_Maxima[schleifenzaehler]);
			}


			// Stromverlauf in drei Bereiche einteilen, da je nach Phase verschiedene Formeln gelten (aufschwingen, Schwingungsbereich und einschwingen)
			Tracer.Debug("Sprung in drei Bereiche einteilen");
			// t_Aufschwingen becomes the first sample above 75% of the target and t_Einschwingen
			// the last sample deviating more than 5% from it: target 10 with samples 2, 6, 8,
			// 10.2, 9.4, 10 gives 2 and 4. A crossing at sample 0 is not kept, because 0 also
			// means not found, and without any crossing it stays 0.
			for (schleifenzaehler = 0; schleifenzaehler < Constants.ANZ_MESSWERTE_I_SPRUNG; schleifenzaehler++)
			{
				if (t_Aufschwingen == 0 && istverlauf[schleifenzaehler] > I_ziel_messung * 0.75)
					t_Aufschwingen = schleifenzaehler;

				if (Math.Abs(istverlauf[schleifenzaehler] - I_ziel_messung) / I_ziel_messung > 0.05)
					t_Einschwingen = schleifenzaehler;
			}

			using (var writer = new StreamWriter(ICtrlData.foldername + "c#_log.txt", append: true))
			{
				writer.WriteLine("t_Aufschwingen ; {0}", t_Aufschwingen);
				writer.WriteLine("t_Einschwingen ; {0}", t_Einschwingen);
			}

			Tracer.Debug("Populationen initialisieren und Fitness berechnen");

			Tracer.Debug("Call CIndividuum.Initialisieren and Fitness_berechnen " + 6.ToString() + " times");
			// Every individual, including the slots later refilled with offspring, gets random
			// parameters within the bounds and a fitness before the first selection.
			for (schleifenzaehler = 0; schleifenzaehler < Constants.ANZ_GESAMTIND_STRECKE; schleifenzaehler++)
			{
				Population[schleifenzaehler].Initialisieren(Constants.ANZ_PARAMETER_STRECKE, ref Parameter_Minima_Maxima);
				Fitness_berechnen(ref Population[schleifenzaehler], false, t_Aufschwingen, t_Einschwingen, Constants.FITNESS_MAX_STRECKE, scopedata);
			}
			OnProgressChanged(Stages.CurrentController, 20);

			Tracer.Debug("evolutionäre Algorithmen initialisieren");
			evolutionaerer_Algorithmus.Init(Constants.ANZ_GESAMTIND_STRECKE, Constants.ANZ_STARTIND_STRECKE, Constants.ANZ_PARAMETER_STRECKE, ref Parameter_Minima_Maxima);

			Tracer.Debug("Starte Individuen selektieren");
			// After each Rang_Selektion the code reads Population[0] as the best entry, both for
			// logging and for the final save.
			evolutionaerer_Algorithmus.Rang_Selektion(ref Population, Constants.ANZ_GESAMTIND_STRECKE, Constants.ANZ_STARTIND_STRECKE);

			Tracer.Debug("Generationen durchlaufen");
			for (generationszaehler = 1; generationszaehler <= Constants.GENERATIONEN_STRECKE; generationszaehler++)
			{
				Tracer.Debug("Individuen kreuzen");
				evolutionaerer_Algorithmus.Kreuzung(ref Population, Constants.ANZ_STARTIND_STRECKE, ref Kreuzungsraten);

				Tracer.Debug("Individuen mutieren");
				evolutionaerer_Algorithmus.Mutation(ref Population, Constants.ANZ_STARTIND_STRECKE, ref Mutationsraten, ref Parameter_Minima_Maxima, generationszaehler, Constants.GENERATIONEN_STRECKE, ref Streubereich);

				Tracer.Debug("Fitnesswerte der neuen Individuen berechnen");
				// Only slots from ANZ_STARTIND_STRECKE upward are re-scored after crossover and
				// mutation; the lower slots keep their earlier fitness values.
				for (schleifenzaehler = Constants.ANZ_STARTIND_STRECKE; schleifenzaehler < Constants.ANZ_GESAMTIND_STRECKE; schleifenzaehler++)
				{
					Fitness_berechnen(ref Population[schleifenzaehler], false, t_Aufschwingen, t_Einschwingen, Constants.FITNESS_MAX_STRECKE, scopedata);
				}

				evolutionaerer_Algorithmus.Rang_Selektion(ref Population, Constants.ANZ_GESAMTIND_STRECKE, Constants.ANZ_STARTIND_STRECKE);

				string ausgabe = string.Format("Generation[{0}]: {1:F6}\n", generationszaehler, Population[0].GetFitness());
				Tracer.Debug(ausgabe);

				using (var writer = new StreamWriter(ICtrlData.foldername + "c#_log.txt", append: true))
				{
					writer.WriteLine("Generation[{0}] Population[0].get_Fitness ; {1:F6}", generationszaehler, Population[0].GetFitness());
				}

				OnProgressChanged(Stages.CurrentController, 20 + generationszaehler * 2);
			}

			Tracer.Debug("Streckenparameter (Methode: Fitness_berechnen) speichern");

			// Re-simulates the best individual with saving on; this is what fills the Strecke_
			// values and traces in ICtrlData that the following lines log.
			Fitness_berechnen(ref Population[0], true, t_Aufschwingen, t_Einschwingen, Constants.FITNESS_MAX_STRECKE, scopedata);

			Tracer.Debug("Rs = " + ICtrlData.Strecke_Staenderwiderstand.ToString());
			Tracer.Debug("Lss = " + ICtrlData.Strecke_Streuinduktivitaet.ToString());
			Tracer.Debug("Lh = " + ICtrlData.Strecke_Hauptinduktivitaet.ToString());
			Tracer.Debug("T1 = " + ICtrlData.Strecke_Filterzeit_T1.ToString());
			Tracer.Debug("pwm_start = " + ICtrlData.Strecke_PWM_start.ToString());
			Tracer.Debug("Lsat_faktor = " + ICtrlData.Strecke_Lsat_faktor.ToString());
			Tracer.Debug("Fitness = " + ICtrlData.Strecke_Fitness.ToString());


			using (var writer = new StreamWriter(ICtrlData.foldername + "c#_log.txt", append: true))
			{
				writer.WriteLine("Rs ; " + ICtrlData.Strecke_Staenderwiderstand.ToString());
				writer.WriteLine("Lss ; " + ICtrlData.Strecke_Streuinduktivitaet.ToString());
				writer.WriteLine("Lh ; " + ICtrlData.Strecke_Hauptinduktivitaet.ToString());
				writer.WriteLine("T1 ; " + ICtrlData.Strecke_Filterzeit_T1.ToString());
				writer.WriteLine("pwm_start ; " + ICtrlData.Strecke_PWM_start.ToString());
				writer.WriteLine("Lsat_faktor ; " + ICtrlData.Strecke_Lsat_faktor.ToString());
				writer.WriteLine("Fitness ; " + ICtrlData.Strecke_Fitness.ToString());
			}

			// The fit is rejected when the best fitness reaches 2·64·amplitude, which is 640 for
			// an amplitude of 5.
			if (Population[0].GetFitness() >= 2.0 * 64 * ICtrlData.StromAmplitude)
			{
				// Abbruch
				return false;
			}
			else
			{
				// weitermachen 

				Tracer.LeaveMethod();
				return true;
			}
		}
	}
}
