namespace Lanrovel.Services.LflManagement
{
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.LflManagement;

    /// <summary>
    /// Creates a device's loader files and keeps the passwords last used for it.
    /// </summary>
    [Service]
    public interface ILflManager
    {
        ILoaderPasswords GetPasswords(IDevice device);

        void SetPasswords(IDevice device, ILoaderPasswords passwords);

        ILoaderFile CreateLoaderFile();
    }
}
