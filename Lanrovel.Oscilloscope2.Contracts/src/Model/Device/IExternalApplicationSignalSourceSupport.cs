/*
 * Optional capability that loads application signal sources from raw file bytes.
 */
namespace Lanrovel.Oscilloscope2.Contracts.Model.Device
{
    public interface IExternalApplicationSignalSourceSupport
    {
        void LoadApplicationSignalSources(byte[] content);
    }
}
