namespace Lanrovel.Engineering.Settings.Contracts.Service
{
    /// <summary>
    /// Custom settings of the installation: a value and a tag for each key.
    /// </summary>
    [Service]
    public interface ICustomSettings
    {
        bool HasSetting(string key);

        string GetValue(string key);

        string GetTag(string key);

        void SetTag(string key, string tag);
    }
}
