/*
 * Callback that configures scaling of a signal source and returns a bool.
 */
namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
    public delegate bool ConfigureScaling(IScalableSignalSource signalSource);
}
