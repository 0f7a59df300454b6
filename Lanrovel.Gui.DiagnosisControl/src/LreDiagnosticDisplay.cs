/*
 * Pairs a diagnosis control type with its page title, and lists the diagnosis page options, where
 * later members alias earlier ones by sharing their underlying value.
 */
namespace Lanrovel.Gui.DiagnosisControl
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
    public struct DiagnosisValueType
    {
        public Type DiagnosisControlType { get; set; }

        public string DiagnosisTitle { get; set; }
    }

    public enum DiagnosisOption
    {
        Logbook,

        FieldBus,

        IOTerminal,

        ProcessController,

        DeviceIdentification,

        TimersAndCounters,

        Sequencer,

        SafetyDiagnosis,

        TechnologyApplication,

        // The 9400 diagnosis tab's options.
        AlarmThresholds,

        Watchdog,

        /// <summary>
        /// Aliases share numbers, for example Safety equals SafetyDiagnosis (7) and Communication
        /// equals FieldBus (1), so ToString on such values may return either name.
        /// </summary>
        Safety = SafetyDiagnosis,

        LogbookParametersResource = Logbook,

        IO = IOTerminal,

        ApplicationController = ProcessController,

        // The i900 diagnosis tab's names.
        Communication = FieldBus,

        IoTerminalDiagnosis = IOTerminal
    }
}
