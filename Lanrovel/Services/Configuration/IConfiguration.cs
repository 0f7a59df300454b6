using Lanrovel.Engineering;

namespace Lanrovel.Services.Configuration
{
    /// <summary>
    /// The program's settings by key.
    /// </summary>
    [Service]
    public interface IConfiguration
    {
        T GetValue<T>(string key, T defaultValue);
    }
}
