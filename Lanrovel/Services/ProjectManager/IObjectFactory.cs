using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Services.ProjectManager
{
    /// <summary>
    /// Creates the project and its folders.
    /// </summary>
    [Service]
    public interface IObjectFactory
    {
        IProject CreateProject(string name);

        IOnlineFolder CreateOnlineFolder(string name);

        IOfflineFolder CreateOfflineFolder(string name, DirectoryInfo sourceDirectory);
    }
}
