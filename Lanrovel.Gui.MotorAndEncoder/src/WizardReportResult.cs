/*
 * Names the outcomes a wizard run can report; Undefined, as value zero, is the default.
 */
namespace Lanrovel.Gui.MotorAndEncoder
{
    internal enum WizardReportResult
    {
        Undefined,
        Finished,
        AbortedAfterErrors,
        AbortedByUserRequest
    }
}
