/*
 * Device adapter that can also load a named project file as bytes.
 */
namespace Lanrovel.Oscilloscope2.Contracts.Adapter
{
    public interface IProjectFileAccessDeviceAdapter : IDeviceAdapter
    {
        byte[] LoadFileFromProject(string fileName);
    }
}
