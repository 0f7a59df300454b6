namespace Lanrovel.Model.ProjectManager
{
    public interface IFolder
    {
    }
}
