using System.IO;
using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Implementations.ProjectManager
{
    /// <summary>
    /// The folder of the devices opened from the files of one directory.
    /// </summary>
    internal class OfflineFolder : ProjectElement, IOfflineFolder
    {
        public OfflineFolder(string displayName, DirectoryInfo sourceDirectory)
            : base(displayName)
        {
            this.SourceDirectory = sourceDirectory;
        }

        public DirectoryInfo SourceDirectory { get; }
    }
}
