using Lanrovel.Engineering;

namespace Lanrovel.Services.Configuration
{
    /// <summary>
    /// Reads and writes a settings class as an XML file.
    /// </summary>
    [Service]
    public interface IXmlConfigurationAccess
    {
        T Read<T>(string filePath) where T : class, new();

        void Write<T>(string filePath, T config) where T : class, new();
    }
}
