/*
 * Classifies the modules of a SliceIO device by kind (digital, analog, counter or a given
 * SliceIOModuleType) and by direction, reads and writes their data as untyped objects, and
 * supplies the channel and index offsets that the CAN station's module grid reads.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Strategies.SliceIO
{
    /// <summary>
    /// Reads and classifies the modules of a SliceIO device.
    /// </summary>
    [Strategy]
    public interface IModuleDataAccess
    {
        object GetData(IDeviceModule module);
        void SetData(IDeviceModule module, object data);
        bool IsDigital(IDeviceModule module);
        bool IsAnalog(IDeviceModule module);
        bool IsCounter(IDeviceModule module);
        bool IsSpecifiedModule(IDeviceModule module, SliceIOModuleType sliceIOModuleType);
        bool IsInput(IDeviceModule module);
        bool IsOutput(IDeviceModule module);
        int GetNumberOfChannels(IDeviceModule module);

        // The CAN station's index offsets, which its module grid reads.
        int GetChannelOffset(IDeviceModule module);
        /// <summary>
        /// Takes one flag for each kind and direction that the classification methods above test
        /// for.
        /// </summary>
        int GetModuleOffset(IDeviceModule module, bool digitalModules, bool analogModules, bool inputModules, bool outputModules, bool counterModules);
        int GetCounterIndexOffset(IDeviceModule module, int index);
        int GetCounterIndex5400Offset(IDeviceModule module);
        int GetCounterIndex5410Offset(IDeviceModule module);
    }
}
