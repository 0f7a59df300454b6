/*
 * Optional capability that opens an external signal source collection by name.
 */
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Device
{
    public interface IExternalSignalSourceSupport
    {
        IExternalSignalSourceCollection OpenExternalSignalSourceCollection(string name);
    }
}
