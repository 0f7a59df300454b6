using System;

namespace Lanrovel.Model.ProjectManager
{
    /// <summary>
    /// Event arguments for events that are related to a single project element.
    /// </summary>
    public class ProjectElementEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor of ProjectElementEventArgs.
        /// </summary>
        /// <param name="projectElement">The project element.</param>
        public ProjectElementEventArgs(IProjectElement projectElement)
        {
            // Stored as given with no null check, so handlers must cope with a null element. The
            // private setter keeps the value fixed after construction.
            this.ProjectElement = projectElement;
        }


        /// <summary>
        /// Gets the project element.
        /// </summary>
        public IProjectElement ProjectElement { get; private set; }
    }
}
