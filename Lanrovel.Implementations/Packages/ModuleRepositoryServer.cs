using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Services.Packages;

namespace Lanrovel.Implementations.Packages
{
    /// <summary>
    /// Plain stand-in for the module repository server, a service process of the installed product
    /// that is not among the parts: it keeps the installation processes that register in this
    /// process; no engineering tool registers as a client here, so the repository is never locked.
    /// </summary>
    [Component]
    internal class ModuleRepositoryServer : IModuleRepositoryServer
    {
        private readonly HashSet<int> installations = new HashSet<int>();

        public bool IsClientRegistered()
        {
            return false;
        }

        public void RegisterInstallation(int processId)
        {
            this.installations.Add(processId);
        }

        public void UnregisterInstallation(int processId)
        {
            this.installations.Remove(processId);
        }
    }
}
