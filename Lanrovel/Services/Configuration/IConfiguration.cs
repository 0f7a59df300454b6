using Lanrovel.Engineering;

namespace Lanrovel.Services.Configuration
{
    /// <summary>
    /// The program's configuration values.
    /// </summary>
    [Service]
    public interface IConfiguration
    {
        string GetValue(string key, string defaultValue);
    }
}
