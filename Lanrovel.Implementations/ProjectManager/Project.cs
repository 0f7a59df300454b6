using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Implementations.ProjectManager
{
    /// <summary>
    /// The root of a project's element tree.
    /// </summary>
    internal class Project : ProjectElement, IProject
    {
        public Project(string displayName)
            : base(displayName)
        {
        }
    }
}
