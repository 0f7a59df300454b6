/*
 * Gives the controls of this library typed access to their localized texts and one bitmap, all
 * read from the embedded resources named Lanrovel.Implementations.SliceIO.Controls.Resources in
 * this assembly. Every property passes a key to one shared ResourceManager, together with the
 * Culture property, and returns what the manager finds. Nothing is cached apart from the manager,
 * so each read is a fresh lookup. Setting Culture before a read changes which satellite resources
 * are consulted; leaving it null follows the calling thread's current UI culture.
 */
namespace Lanrovel.Implementations.SliceIO.Controls
{
    /// <summary>
    /// The texts and images of the controls here (written: texts from their names, blank images).
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Stays null until ResourceManager is first read; from then on this one instance serves
        /// every property below.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// The base name must match the embedded resource's name exactly, or the first lookup
        /// throws MissingManifestResourceException. The assembly comes from typeof(Resources), so
        /// the search covers this library and its satellite assemblies, not the caller's.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("Lanrovel.Implementations.SliceIO.Controls.Resources", typeof(Resources).Assembly));

        /// <summary>
        /// Null by default, and then ResourceManager falls back to CultureInfo.CurrentUICulture of
        /// the calling thread. A culture assigned here takes effect on the very next read. For
        /// example, setting German and then reading AllOk tries the German satellite first, then
        /// its parent cultures, then the neutral resources.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// Each string property passes a key that is written out here, the same text as the
        /// property's name. GetString returns null when no resource set in the fallback chain holds
        /// that key, so a caller can get null instead of an exception.
        /// </summary>
        internal static string AlarmComparison => ResourceManager.GetString("AlarmComparison", Culture);

        internal static string AlarmDownStream => ResourceManager.GetString("AlarmDownStream", Culture);

        internal static string AlarmEndValue => ResourceManager.GetString("AlarmEndValue", Culture);

        internal static string AlarmGateClosed => ResourceManager.GetString("AlarmGateClosed", Culture);

        internal static string AlarmGateOpen => ResourceManager.GetString("AlarmGateOpen", Culture);

        internal static string AlarmOverflow => ResourceManager.GetString("AlarmOverflow", Culture);

        internal static string AllOk => ResourceManager.GetString("AllOk", Culture);

        internal static string AnalogInput => ResourceManager.GetString("AnalogInput", Culture);

        internal static string AnalogOutput => ResourceManager.GetString("AnalogOutput", Culture);

        internal static string Baudrate => ResourceManager.GetString("Baudrate", Culture);

        internal static string BitLenEncoder => ResourceManager.GetString("BitLenEncoder", Culture);

        internal static string CancelGateFunction => ResourceManager.GetString("CancelGateFunction", Culture);

        internal static string ChannelInverting => ResourceManager.GetString("ChannelInverting", Culture);

        internal static string ChannelState => ResourceManager.GetString("ChannelState", Culture);

        internal static string Coding => ResourceManager.GetString("Coding", Culture);

        internal static string CommunicationSetup => ResourceManager.GetString("CommunicationSetup", Culture);

        internal static string ComparisonBitSet => ResourceManager.GetString("ComparisonBitSet", Culture);

        internal static string ContinuousCount => ResourceManager.GetString("ContinuousCount", Culture);

        internal static string Counter => ResourceManager.GetString("Counter", Culture);

        internal static string CounterDisabled => ResourceManager.GetString("CounterDisabled", Culture);

        internal static string CounterEqualToCompare => ResourceManager.GetString("CounterEqualToCompare", Culture);

        internal static string CounterFunction => ResourceManager.GetString("CounterFunction", Culture);

        internal static string CounterLessThenCompare => ResourceManager.GetString("CounterLessThenCompare", Culture);

        internal static string CounterMoreThenCompare => ResourceManager.GetString("CounterMoreThenCompare", Culture);

        internal static string Counting => ResourceManager.GetString("Counting", Culture);

        internal static string CountingInverted => ResourceManager.GetString("CountingInverted", Culture);

        internal static string CountingNonInverted => ResourceManager.GetString("CountingNonInverted", Culture);

        internal static string CurrentCounterValue => ResourceManager.GetString("CurrentCounterValue", Culture);

        internal static string CurrentNumber => ResourceManager.GetString("CurrentNumber", Culture);

        internal static string CycleDuration => ResourceManager.GetString("CycleDuration", Culture);

        internal static string CycleLength => ResourceManager.GetString("CycleLength", Culture);

        internal static string DataBitLength => ResourceManager.GetString("DataBitLength", Culture);

        internal static string Databits => ResourceManager.GetString("Databits", Culture);

        internal static string DiagnoseAlarm => ResourceManager.GetString("DiagnoseAlarm", Culture);

        internal static string DigitalInput => ResourceManager.GetString("DigitalInput", Culture);

        internal static string DigitalOutput => ResourceManager.GetString("DigitalOutput", Culture);

        internal static string EdgeClockSignal => ResourceManager.GetString("EdgeClockSignal", Culture);

        internal static string EncoderDirection => ResourceManager.GetString("EncoderDirection", Culture);

        internal static string EncoderFourFold => ResourceManager.GetString("EncoderFourFold", Culture);

        internal static string EncoderOneFold => ResourceManager.GetString("EncoderOneFold", Culture);

        internal static string EncoderTwoFold => ResourceManager.GetString("EncoderTwoFold", Culture);

        internal static string EndValue => ResourceManager.GetString("EndValue", Culture);

        /// <summary>
        /// The only non-string entry. GetObject returns an object that is cast to Bitmap, so a
        /// missing entry yields null, while an entry of another type throws InvalidCastException on
        /// the cast.
        /// </summary>
        internal static System.Drawing.Bitmap EPM_S700_250x325 => (System.Drawing.Bitmap)ResourceManager.GetObject("EPM_S700_250x325", Culture);

        internal static string ErrorState => ResourceManager.GetString("ErrorState", Culture);

        internal static string ErrorStateSelection => ResourceManager.GetString("ErrorStateSelection", Culture);

        /// <summary>
        /// ErrorStateSelection0 and ErrorStateSelection1 are separate keys, not an index into one
        /// resource. Code that chooses a text by number has to select the matching property itself.
        /// </summary>
        internal static string ErrorStateSelection0 => ResourceManager.GetString("ErrorStateSelection0", Culture);

        internal static string ErrorStateSelection1 => ResourceManager.GetString("ErrorStateSelection1", Culture);

        internal static string EvaluationFallingEdge => ResourceManager.GetString("EvaluationFallingEdge", Culture);

        internal static string EvaluationRisingEdge => ResourceManager.GetString("EvaluationRisingEdge", Culture);

        internal static string Even => ResourceManager.GetString("Even", Culture);

        internal static string FIFOFull => ResourceManager.GetString("FIFOFull", Culture);

        internal static string FallingEdge => ResourceManager.GetString("FallingEdge", Culture);

        internal static string Flowcontrol => ResourceManager.GetString("Flowcontrol", Culture);

        internal static string FrequencyGate => ResourceManager.GetString("FrequencyGate", Culture);

        internal static string FrequencyLatch => ResourceManager.GetString("FrequencyLatch", Culture);

        internal static string FrequencyReset => ResourceManager.GetString("FrequencyReset", Culture);

        internal static string FrequencyTrackA => ResourceManager.GetString("FrequencyTrackA", Culture);

        internal static string FrequencyTrackB => ResourceManager.GetString("FrequencyTrackB", Culture);

        internal static string FrequencyZ0TrackA => ResourceManager.GetString("FrequencyZ0TrackA", Culture);

        internal static string FrequencyZ0TrackB => ResourceManager.GetString("FrequencyZ0TrackB", Culture);

        internal static string FrequencyZ1TrackA => ResourceManager.GetString("FrequencyZ1TrackA", Culture);

        internal static string FrequencyZ1TrackB => ResourceManager.GetString("FrequencyZ1TrackB", Culture);

        internal static string GateActivate => ResourceManager.GetString("GateActivate", Culture);

        internal static string GateDeactivate => ResourceManager.GetString("GateDeactivate", Culture);

        internal static string GateFunction => ResourceManager.GetString("GateFunction", Culture);

        internal static string GrayCode => ResourceManager.GetString("GrayCode", Culture);

        internal static string Hardware => ResourceManager.GetString("Hardware", Culture);

        internal static string HardwareGate => ResourceManager.GetString("HardwareGate", Culture);

        internal static string HighLevel => ResourceManager.GetString("HighLevel", Culture);

        internal static string Hysteresis => ResourceManager.GetString("Hysteresis", Culture);

        internal static string IdleTime => ResourceManager.GetString("IdleTime", Culture);

        internal static string Inhibit => ResourceManager.GetString("Inhibit", Culture);

        internal static string InputDelay => ResourceManager.GetString("InputDelay", Culture);

        internal static string InterpulsePeriod => ResourceManager.GetString("InterpulsePeriod", Culture);

        internal static string LSBFirst => ResourceManager.GetString("LSBFirst", Culture);

        internal static string LatchValue => ResourceManager.GetString("LatchValue", Culture);

        internal static string ModuleFilter => ResourceManager.GetString("ModuleFilter", Culture);

        internal static string ModuleStatus => ResourceManager.GetString("ModuleStatus", Culture);

        internal static string ModuleUnitTemp => ResourceManager.GetString("ModuleUnitTemp", Culture);

        internal static string MSBFirst => ResourceManager.GetString("MSBFirst", Culture);

        internal static string MasterMode => ResourceManager.GetString("MasterMode", Culture);

        internal static string Mode => ResourceManager.GetString("Mode", Culture);

        internal static string ModeStatus => ResourceManager.GetString("ModeStatus", Culture);

        internal static string ModuleConfiguration => ResourceManager.GetString("ModuleConfiguration", Culture);

        internal static string Modules => ResourceManager.GetString("Modules", Culture);

        internal static string MonitoringMode => ResourceManager.GetString("MonitoringMode", Culture);

        internal static string Never => ResourceManager.GetString("Never", Culture);

        internal static string NoDetailDiagnosisAvailableToolTipText => ResourceManager.GetString("NoDetailDiagnosisAvailableToolTipText", Culture);

        internal static string NoNewETS => ResourceManager.GetString("NoNewETS", Culture);

        internal static string NoNextETS => ResourceManager.GetString("NoNextETS", Culture);

        internal static string None => ResourceManager.GetString("None", Culture);

        internal static string Normalization => ResourceManager.GetString("Normalization", Culture);

        internal static string NotDefined => ResourceManager.GetString("NotDefined", Culture);

        internal static string Odd => ResourceManager.GetString("Odd", Culture);

        internal static string OnceBackwards => ResourceManager.GetString("OnceBackwards", Culture);

        internal static string OnceForwards => ResourceManager.GetString("OnceForwards", Culture);

        internal static string OnceNoMainDirection => ResourceManager.GetString("OnceNoMainDirection", Culture);

        /// <summary>
        /// Like every property here, this does a full lookup on each access. Code that reads it in
        /// a loop or on every paint repeats the culture fallback search each time.
        /// </summary>
        internal static string OnlineConnectionNecessary => ResourceManager.GetString("OnlineConnectionNecessary", Culture);

        internal static string Option => ResourceManager.GetString("Option", Culture);

        internal static string Option1Setup => ResourceManager.GetString("Option1Setup", Culture);

        internal static string OptionsSettings => ResourceManager.GetString("OptionsSettings", Culture);

        internal static string OutputPulseDuration => ResourceManager.GetString("OutputPulseDuration", Culture);

        internal static string OutputSwitches => ResourceManager.GetString("OutputSwitches", Culture);

        internal static string PulseDuration => ResourceManager.GetString("PulseDuration", Culture);

        internal static string PWM => ResourceManager.GetString("PWM", Culture);

        internal static string Parity => ResourceManager.GetString("Parity", Culture);

        internal static string PauseGateFunction => ResourceManager.GetString("PauseGateFunction", Culture);

        internal static string PauseTime => ResourceManager.GetString("PauseTime", Culture);

        internal static string PeriodicBackward => ResourceManager.GetString("PeriodicBackward", Culture);

        internal static string PeriodicForward => ResourceManager.GetString("PeriodicForward", Culture);

        internal static string PeriodicNoDirection => ResourceManager.GetString("PeriodicNoDirection", Culture);

        internal static string Protokoll => ResourceManager.GetString("Protokoll", Culture);

        internal static string PulseLength => ResourceManager.GetString("PulseLength", Culture);

        internal static string PulsePause => ResourceManager.GetString("PulsePause", Culture);

        internal static string RS232 => ResourceManager.GetString("RS232", Culture);

        internal static string RS485 => ResourceManager.GetString("RS485", Culture);

        internal static string Released => ResourceManager.GetString("Released", Culture);

        internal static string Reset => ResourceManager.GetString("Reset", Culture);

        internal static string ResetInputDisabled => ResourceManager.GetString("ResetInputDisabled", Culture);

        internal static string RisingEdge => ResourceManager.GetString("RisingEdge", Culture);

        internal static string RisingEdgeOnce => ResourceManager.GetString("RisingEdgeOnce", Culture);

        internal static string RunningNumber => ResourceManager.GetString("RunningNumber", Culture);

        internal static string Scaling => ResourceManager.GetString("Scaling", Culture);

        internal static string SSIFunction => ResourceManager.GetString("SSIFunction", Culture);

        internal static string SetValue => ResourceManager.GetString("SetValue", Culture);

        internal static string SignalFunction => ResourceManager.GetString("SignalFunction", Culture);

        internal static string SignalProcessing => ResourceManager.GetString("SignalProcessing", Culture);

        internal static string SlidingDirection => ResourceManager.GetString("SlidingDirection", Culture);

        internal static string StandardCode => ResourceManager.GetString("StandardCode", Culture);

        internal static string StartValue => ResourceManager.GetString("StartValue", Culture);

        internal static string Stopbits => ResourceManager.GetString("Stopbits", Culture);

        internal static string TickValueChannelStatus => ResourceManager.GetString("TickValueChannelStatus", Culture);

        internal static string TickValueCurrentChannelStatus => ResourceManager.GetString("TickValueCurrentChannelStatus", Culture);

        internal static string Title => ResourceManager.GetString("Title", Culture);

        /// <summary>
        /// Key lookup is case-sensitive unless ResourceManager.IgnoreCase is set. This lowercase
        /// key therefore has to match the stored name letter for letter.
        /// </summary>
        internal static string tsFieldBusText => ResourceManager.GetString("tsFieldBusText", Culture);

        internal static string tsFieldBusToolTipText => ResourceManager.GetString("tsFieldBusToolTipText", Culture);

        internal static string Unit => ResourceManager.GetString("Unit", Culture);

        /// <summary>
        /// The key is a literal, not taken from the property's name. Renaming a property without
        /// renaming its resource entry, or the other way round, makes the property return null.
        /// </summary>
        internal static string Value => ResourceManager.GetString("Value", Culture);

        internal static string X20p83ns => ResourceManager.GetString("X20p83ns", Culture);

        internal static string XonXoff => ResourceManager.GetString("XonXoff", Culture);
    }
}
