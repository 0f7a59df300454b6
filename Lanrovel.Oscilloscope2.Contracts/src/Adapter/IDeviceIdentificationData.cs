/*
 * Read-only identity of a device: type, version, name and address path.
 */
namespace Lanrovel.Oscilloscope2.Contracts.Adapter
{
    public interface IDeviceIdentificationData
    {
        string Type { get; }

        string Version { get; }

        string Name { get; }

        string AddressPath { get; }
    }
}
