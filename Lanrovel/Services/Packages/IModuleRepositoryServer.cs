using Lanrovel.Engineering;

namespace Lanrovel.Services.Packages
{
    /// <summary>
    /// Keeps the processes that use the module repository (engineering tools) and those that install into it.
    /// </summary>
    [Service]
    public interface IModuleRepositoryServer
    {
        bool IsClientRegistered();

        void RegisterInstallation(int processId);

        void UnregisterInstallation(int processId);
    }
}
