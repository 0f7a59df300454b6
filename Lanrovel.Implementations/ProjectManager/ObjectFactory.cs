using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.Implementations.ProjectManager
{
    /// <summary>
    /// Creates the project and its folders.
    /// </summary>
    [Component]
    internal class ObjectFactory : IObjectFactory
    {
        public IProject CreateProject(string name) => new Project(name);

        public IOnlineFolder CreateOnlineFolder(string name) => new OnlineFolder(name);

        public IOfflineFolder CreateOfflineFolder(string name, DirectoryInfo sourceDirectory) => new OfflineFolder(name, sourceDirectory);
    }
}
