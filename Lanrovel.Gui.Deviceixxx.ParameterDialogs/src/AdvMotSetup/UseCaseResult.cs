/*
 * Enumerates use-case outcomes; Undefined is value 0, the default before any outcome is set.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AdvMotSetup {
    internal enum UseCaseResult
    {
        Undefined,
        Success,
        WithErrors,
        Aborted
    }
}
