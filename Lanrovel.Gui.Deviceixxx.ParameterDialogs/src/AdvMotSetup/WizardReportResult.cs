/*
 * Enumerates wizard report outcomes; Undefined is value 0 and so the default value.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AdvMotSetup
{
    internal enum WizardReportResult
    {
        Undefined,
        Finished,
        AbortedAfterErrors,
        AbortedByUserRequest
    }
}
