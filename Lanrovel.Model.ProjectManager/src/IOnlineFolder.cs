namespace Lanrovel.Model.ProjectManager
{
    /// <summary>
    /// The folder of the devices found online.
    /// </summary>
    public interface IOnlineFolder : IFolder
    {
    }
}
