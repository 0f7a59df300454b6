namespace Lanrovel.Safety.Model
{
    using System.ComponentModel;

    /// <summary>The state of the muting of safety inputs on the device.</summary>
    public enum MutingState
    {
        NotInitialized,
        Missing,
        NotMuted,
        OnMuting,
        Muted,
        Active,
    }

    /// <summary>
    /// The formats a parameter set is exported to; the description names the exporter that
    /// writes it.
    /// </summary>
    public enum ExportFormat
    {
        [Description("CSV")]
        CSV,
        [Description("XML")]
        XML,
        [Description("Beckhoff")]
        Beckhoff,
    }

    /// <summary>
    /// Where an imported parameter list comes from: a device (an upload) or a file (a parameter
    /// list).
    /// </summary>
    public enum ImportWindowType
    {
        Device,
        File,
        Upload = Device,
        PARAMETERS = File,
    }

    /// <summary>Whether a parameter can be edited: a relation of the description can disable it.</summary>
    public class ParameterDisplayState
    {
        public ParameterDisplayState(ISafetyParameter parameter, bool isEnabled)
        {
            this.Parameter = parameter;
            this.IsEnabled = isEnabled;
        }

        public ISafetyParameter Parameter { get; private set; }

        public bool IsEnabled { get; private set; }
    }
}
