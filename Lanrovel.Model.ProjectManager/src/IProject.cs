namespace Lanrovel.Model.ProjectManager
{
    /// <summary>
    /// The root element of a project.
    /// </summary>
    public interface IProject : IProjectElement
    {
    }
}
