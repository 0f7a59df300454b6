namespace Lanrovel.AddIn.I700MotorCommissioning
{
    /// <summary>
    /// Enumerates the result state of the wizard report.
    /// </summary>
    internal enum WizardReportResult
    {
        /// <summary>
        /// Default value (0), so an unassigned result reads as Undefined.
        /// </summary>
        Undefined,
        Finished,
        AbortedAfterErrors,
        AbortedByUserRequest
    }
}
