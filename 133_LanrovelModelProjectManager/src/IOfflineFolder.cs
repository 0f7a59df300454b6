namespace Lanrovel.Model.ProjectManager
{
    public interface IOfflineFolder
    {
    }
}
