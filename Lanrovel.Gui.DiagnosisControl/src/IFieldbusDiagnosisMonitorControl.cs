namespace Lanrovel.Gui.DiagnosisControl
{
    /// <summary>
    /// Represents a diagnosis monitor control for classic and drive based fieldbus solutions.
    /// </summary>
    public interface IFieldbusDiagnosisMonitorControl : IDiagnosisMonitorControl
    {
        /// <summary>
        /// Sets the parameter offset of device specific Fieldbus erros. The server parameter of classic fieldbus projects start at a different position than on drive based
        /// fieldbuses. This is not taken into account for the preset values, so they must be explicitly specified.
        /// </summary>
        /// <param name="diagnosisTitle">Title of the diagnos page.</param>
        /// <param name="parameterOffset">Value as offset to the resulting parameter.</param>
        void Init(string diagnosisTitle, int parameterOffset);

        /// <summary>
        /// Gets a value indicating whether this instance is validated. Signalize a valid 
        /// fieldbus enumeration (e.g. CAN adapter)
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is validated; otherwise, <c>false</c>.
        /// </value>
        bool IsValidated { get; }
    }
}
