namespace Lanrovel.Model.ProjectManager
{
    /// <summary>
    /// The folder of the devices opened from files (offline).
    /// </summary>
    public interface IOfflineFolder : IFolder
    {
    }
}
