/*
 * Declares two calibration kinds, NonEnergized and Energized, with NonEnergized as the default
 * value 0.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AdvMotSetup
{
    internal enum CalibrationType
    {
        NonEnergized,
        Energized
    }
}
