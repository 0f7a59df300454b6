using System;

namespace LoadIdentificationAddIn
{
	public static class Constants
	{
        /// <summary>
        /// The values 0 and 1 are passed as int kindOfExitation arguments elsewhere.
        /// </summary>
        public enum KindOfExitation
        {
            PRBS = 0,
            MFE = 1
        }

	    /// <summary>
	    /// set the path for reading data
	    /// </summary>
        public const string READDATAPATH = @"C:\Temp\20150428_115728\";

        #region calculation constants
        /// <summary>
        /// Kept at full double precision instead of computing Math.Sqrt(2) each time.
        /// </summary>
        public const Double Sqrt2 = 1.41421356237309504880;

        public const double PI = 3.141592653589793;

        public const int StageDelay = 200;

        public const int DriveHaltThreshold = 5;

        /// <summary>
        /// The minimum major firmware version for using 8400 TopLine modules
        /// </summary>
        public const int MinimumFirmwareMajor8400 = 15;

        /// <summary>
        /// The minimum major firmware version for using 9400 HighLine modules
        /// </summary>
        public const int MinimumFirmwareMajor9400 = 12;

        /// <summary>
        /// The minimum major firmware version for using i700 modules
        /// </summary>
        public const float MinimumFirmwareMajori700 = 1.07f;

        /// <summary>
        /// The minimum major firmware version for using i900 modules
        /// </summary>
        public const float MinimumFirmwareMajori900 = 0.13f;

        /// <summary>
        /// Lanrovel_9400_HighLine_FG_App_LoadIdent.eof
        /// </summary>
        public const string IdentApplicationChecksum9400 = "5EF5CE7756A561AC3307D1DB3F45FBD5";

        /// <summary>
        /// The value is stored in an int constant; its unit is not stated where it is defined.
        /// </summary>
        public const int PrbsScopeDelayPre = 1000;

        /// <summary>
        /// sampling rate in µs (used in prbs analysis)
        /// </summary>
        public const int PrbsSampleRate = 1000;

        /// <summary>
        /// like PrbsSampleRate, but related to the MFE (faster speed)
        /// </summary>
        public const double MfeSampleRatei900 = 62.5;

        /// <summary>
        /// like MfeSampleRatei900, but for low frequency evaluation
        /// </summary>
        public const double MfeSampleRatei900LowFreq = 2000;

        /// <summary>
        /// like MfeSampleRatei900, but related to the i700
        /// </summary>
        public const double MfeSampleRatei700 = 62.5;

        /// <summary>
        /// like MfeSampleRatei700, but for low frequencies
        /// </summary>
        public const double MfeSampleRatei700LowFreq = 2000;

        public const int PrbsCheckDelay = 100;

        /// <summary>
        /// The threshold is an int; its unit is not stated here.
        /// </summary>
        public const int PhaseResponseJumpThreshold = 120;

        /// <summary>
        /// number of samples the PT1 element (time constant analysis) is taking into account
        /// </summary>
        public const int SamplesToEvaluate = 300;
        #endregion

        #region DC Brake
        /// <summary>
        /// This value is in seconds if it matches the float time passed to WeBrakeForNobody.
        /// </summary>
        public const float DCBrakeTime = 2.0f;
        #endregion

        /// <summary>
        /// Computation factor like a 5% overshoot of speed over settled speed value.
        /// </summary>
        public const double ReserveUeberhoehung = 5.0;

        /// <summary>
        /// Determines delay for the drive to have sufficient
        /// time to react on the current position profile
        /// </summary>
        public const int ProfileCheckDelay = 100;

        #region Current Analysis Stage Constants

        /// <summary>
        /// Constant saving the sample rate for the current analysis stage.
        /// </summary>
        public const int CurrentSampleRate = 1000;

        /// <summary>
        /// Constant saving time for a constant speed in current analysis stage.
        /// </summary>
        public const double CurrentConstSpeedTime = 5.0;

        /// <summary>
        /// Constant taken for tolerance in current analysis stage.
        /// </summary>
        public const int CurrentSpeedTolerance = 50; //tolerance in rpm
        #endregion

        #region Step Response Stage Constants
        /// <summary>
        /// Constant saving the sample rate of the speed step response stage.
        /// </summary>
        public const int StepSampleRate = 1000;

        /// <summary>
        /// Constant saving time for a constant speed in step response stage.
        /// </summary>
        public const double StepConstSpeedTime = 2.0;

        #endregion

        #region Settings for Güteidentifikation
        public const string SCHALTFREQUENZ = "8kHz fest";

        /// <summary>
        /// Stored as fractions, e.g. 0.1 means 10% overshoot.
        /// </summary>
        public const double MAXUEBERSCHWINGEN    = 0.1;

        public const double MAXAUSREGELZEIT      = 1.2;

        public const double MAXANREGELZEIT       = 0.7;

        public const double TOLERANZBAND = 0.005;
        #endregion
        #region Parametrisierungseinstellungen

        #region GA-Strecke
          public const int GENERATIONEN_STRECKE = 15;

          public const int ANZ_STARTIND_STRECKE = 600;

          public const double P_KREUZUNG_STRECKE = 0.1;

        /// <summary>
        /// Mutation probability (50%)
        /// </summary>
        public const double P_MUTATION_STRECKE = 0.5;
        #endregion

        #region GA-Regler
          public const int GENERATIONEN_REGLER = 15;

          public const int ANZ_STARTIND_REGLER = 600;

          public const double P_KREUZUNG_REGLER = 0.1;

          public const double P_MUTATION_REGLER = 0.5;

          public const double SELEKTIONSFAKTOR = 0.2;

        #endregion

          public const double STRAFTERM        = 500.0;

        public const int PRIORITAET_HOCH = 2;

        public const int PRIORITAET_MITTEL = 1;

        public const int PRIORITAET_NIEDRIG = 0;

        public const int BETRIEB = 0;

        public const int ERROR = -1;

        public const int SM_CTRL = 1;

        public const int ASM_CTRL = 2;

        public const int SLVC_CTRL = 4;

        public const int VFC_CONV = 6;

        public const int VFC_CTRL = 7;

        public const int ANZ_MESSWERTE_I_SPRUNG = 160;

        #region GA-Strecke
          public const int ANZ_KREUZUNGSMETHODEN = 2;

          public const int ANZ_MUTATIONSMETHODEN = 4;

          public const int ANZ_IND_PRO_MUTMETH_STRECKE = 300;

          public const int ANZ_IND_PRO_KREUZMETH_STRECKE = 60;

          /// <summary>
          /// Works out to 300 * 4 = 1200 individuals.
          /// </summary>
          public const int ANZ_MUTIND_STRECKE = (ANZ_IND_PRO_MUTMETH_STRECKE*ANZ_MUTATIONSMETHODEN);

          /// <summary>
          /// 240 is 60 * 4, even though there are only ANZ_KREUZUNGSMETHODEN = 2 crossover methods;
          /// the value is kept as a literal.
          /// </summary>
          public const int ANZ_KREUZIND_STRECKE = 240;

          /// <summary>
          /// 2040 = 1200 mutated + 240 crossed + ANZ_STARTIND_STRECKE 600.
          /// </summary>
          public const int ANZ_GESAMTIND_STRECKE = 2040;
        #endregion

        #region GA-Regler
        public const int ANZ_PARAMETER_REGLER = 2;
        
          public const int ANZ_IND_PRO_KREUZMETH_REGLER = 60;

          public const int ANZ_IND_PRO_MUTMETH_REGLER = 300;

          public const int ANZ_MUTIND_REGLER = (ANZ_IND_PRO_MUTMETH_REGLER*ANZ_MUTATIONSMETHODEN);

          public const int ANZ_KREUZIND_REGLER = 240;

          /// <summary>
          /// Follows the same breakdown as ANZ_GESAMTIND_STRECKE: 1200 + 240 + 600.
          /// </summary>
          public const int ANZ_GESAMTIND_REGLER = 2040;

          public const double FITNESS_MAX_REGLER = 10000000.0;
        #endregion

          /// <summary>
          /// 62.5 µs, written in seconds.
          /// </summary>
          public const double ZYKLUSZEIT_I_REGLER = 62.5 * 1e-06;

          /// <summary>
          /// The constant it depends on is declared below it, which is allowed for const fields;
          /// the result is 6.25e-6 s, i.e. a ten times finer simulation step.
          /// </summary>
          public const double ZYKLUSZEIT_I_SIM = ZYKLUSZEIT_I_REGLER/FAKTOR_ABTASTZEIT;

          public const int FAKTOR_ABTASTZEIT = 10;

        #region Allgemein
          public const int STARTSAMPLE = 320;

          public const int NENNERGRAD_STRECKE = 2;

          public const int ZAEHLERGRAD_STRECKE = 0;

          /// <summary>
          /// Given in µs, while ZYKLUSZEIT_I_REGLER holds the same 62.5 in seconds.
          /// </summary>
          public const double ABTASTZEIT_I_SPRUNG = 62.5;

          public const Double FITNESS_MAX_INIT = 400000.0;
          
          public const double FITNESS_MAX_STRECKE = 10000000.0;

          public const double TOTZEIT_I_STRECKE_8400 = 0.00034;

          public const double TOTZEIT_I_STRECKE_9400 = 0.00034;

          public const double TOTZEIT_I_STRECKE_I700 = 0.00034;

          /// <summary>
          /// Only the i900 uses a shorter dead time; the other series share 0.34 ms.
          /// </summary>
          public const double TOTZEIT_I_STRECKE_I900 = 0.000194;

          /// <summary>
          /// Bounds for T1 in seconds: 35 µs to 200 µs.
          /// </summary>
          public const double T1_MIN = 35.0 * 1e-06;

          public const double T1_MAX = 200.0 * 1e-06;

          public const double PWMSTART_MIN = 0.1;

          public const int ANZ_PARAMETER_STRECKE = 6;

          public const int C_IDENT_LSS_SAT_SCHRITTE = 17;

          public const int C_IDENT_ANZ_SCHRITTE = 16;

        // Code Bode-Kurven
        #region Bodekurven-Counter  

          public const int CurvesBodeCounterMax = 10;

          public const int CurvesBodeCounterDrzMax = 5;

          public const int CurvesFrictionCounterMax = 10;

          public const int CurvesSpeedStepCounterMax = 10;

          public const int CurvesCurrentAnalyseCounterMax = 10;
        #endregion                                     
        #endregion

        #region Fitting - Messkurveinapproximation
          public enum Uebertragungsfunktion
          {
            PT1 = 0, 
            PT2 = 1, 
            PT2_mTz = 2, 
            PT3 = 3, 
            EMS_und_PT2 = 4,
            EMS_und_PT2_mTz = 5,
            ZMS_und_PT2 = 6, 
            ZMS_und_PT2_mTz = 7,
            DMS_und_PT2_mTz = 8,
            /// <summary>
            /// The codes jump to 100 and 200, which keeps the general models apart from the
            /// numbered fixed-structure ones.
            /// </summary>
            EMS_allgemein = 100, 
            MMS_allgemein = 200
          } ;

          public const int Fitting_PT1_AnzPara = 2;

          public const int Fitting_PT2_AnzPara = 2;

          public const int Fitting_PT3_AnzPara = 3;

          public const int Fitting_EMS_AnzPara = 3;

          public const int Fitting_ZMS_AnzPara = 6;

          public const int Fitting_ZMS_AnzParaRed = 3;

          public const int Fitting_DMS_AnzParaRed = 7;

          public const int Fitting_DMS_AnzPara = 8;

          public const int Fitting_MaxIter_Lambda = 10;

          public const int Fitting_MaxIter = 300;

          /// <summary>
          /// This is a sentinel well below double.MaxValue, so later arithmetic on it still has
          /// headroom.
          /// </summary>
          public const double DOUBLE_MAX_VAL = 3.9916806190694387e292;

          public const double EPSILON = 1.0e-100;

        #endregion
        #endregion

        #region Scope
          /// <summary>Enumerationen
          /// 
          /// </summary>
          public enum VelocityProfile 
          {
            Triangel, 
            Trapezoid,
            Step
          }

          public enum KindOfPrbsAnalysis
          {
            MechPlant = 0,
            Current = 1,
            Speed = 2,
            Position = 3,
            /// <summary>
            /// -1 marks that no analysis is selected; values are passed on as ints.
            /// </summary>
            None = -1
          }

        #endregion

        /// <summary>
        /// The sample buffer length for the 9400, equal to 2^15.
        /// </summary>
        public const int ScopeDataSize9400 = 32768;
    }
}
