using Lanrovel.Engineering;

namespace Lanrovel.Model.ProjectManager
{
    public partial class ProjectElementsEventArgs
    {
        /// <summary>
        /// Gets the project elements the event is about.
        /// </summary>
        public ReadOnlyCollection<IProjectElement> ProjectElements { get; private set; }
    }
}
