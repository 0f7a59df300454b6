namespace Lanrovel.Model.ProjectManager
{
    /// <summary>
    /// A folder of project elements.
    /// </summary>
    public interface IFolder : IProjectElement
    {
    }
}
