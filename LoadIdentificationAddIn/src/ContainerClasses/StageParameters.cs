/*
 * Carries the inputs and results of the identification stages: PRBS amplitudes, speeds and times
 * for the inertia, current and step stages, the stages to run, and actual versus calculated Vp/Tn.
 * It is handed to ProcessScopeData on the identification device.
 */
using System;

namespace LoadIdentificationAddIn.ContainerClasses
{
    public class StageParameters
    {
        public float PrbsAmplitude { get; set; }
        public double InertiaSpeed { get; set; }
        public double InertiaTime { get; set; }
        public double CurrentSpeed { get; set; }
        public double CurrentTime { get; set; }
        public double StepSpeed { get; set; }
        public bool InertiaSpeedIsRpm { get; set; }
        public bool CurrentSpeedIsRpm { get; set; }
        public bool StepSpeedIsRpm { get; set; }
        public int StepTolerance { get; set; }
        /// <summary>
        /// Stages is a flags enum, so several stages combine in one value, e.g. Prbs | Inertia
        /// gives 0x6.
        /// </summary>
        public Stages StagesToExecute { get; set; }
        public float StepVpActual { get; set; }
        public float StepTnActual { get; set; }
        public float StepVpCalculated { get; set; }
        public float StepTnCalculated { get; set; }
        public double BrakeTime { get; set; }
        public float PrbsAmplitudeDrz { get; set; }
        public float PrbsAmplitudePos { get; set; }

        public StageParameters() { }

        public override string ToString()
        {
            // Placeholders do not follow argument order: {4} to {6} are the IsRpm flags printed
            // after each speed, StepTolerance gets a "%" sign, and InertiaTime and CurrentTime are
            // not printed.
            return String.Format("PRBS: Ampl {0}. Inertia speed: {1}. Is Rpm: {4}. Current stage speed: {2}. Is Rpm: {5}. Step resp. stage speed: {3}. Is Rpm: {6}. Toler. f. step resp. is {7}%. Executing stages: {8}. Vp_act: {9}. Tn_act: {10}. Vp_opt: {11}. Tn_opt: {12}. Brake time: {13}. PRBS_Drz: Ampl {14}. PRBS_Pos: Ampl {15}", PrbsAmplitude, InertiaSpeed, CurrentSpeed, StepSpeed, InertiaSpeedIsRpm, CurrentSpeedIsRpm, StepSpeedIsRpm, StepTolerance, StagesToExecute, StepVpActual, StepTnActual, StepVpCalculated, StepTnCalculated, BrakeTime, PrbsAmplitudeDrz, PrbsAmplitudePos);
        }
    }
}
