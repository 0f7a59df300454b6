using Lanrovel.Engineering;
using System;
using System.Collections.Generic;

namespace Lanrovel.Model.ProjectManager
{
    /// <summary>
    /// Event arguments for events that are related to multiple project elements.
    /// </summary>
	public partial class ProjectElementsEventArgs : EventArgs
	{
		/// <summary>
		/// Constructor of ProjectElementsEventArgs.
		/// </summary>
		/// <param name="projectElements">The readonly list of project elements.</param>
		public ProjectElementsEventArgs(ReadOnlyCollection<IProjectElement> projectElements )
		{
			// The collection is stored as passed, without a null check, so callers that already
			// hold a read-only collection add no extra wrapping.
			this.ProjectElements = projectElements;
		}

        /// <summary>
        /// Constructor of ProjectElementsEventArgs.
        /// </summary>
        /// <param name="projectElements">The enumerable list of project elements.</param>
        public ProjectElementsEventArgs(IEnumerable<IProjectElement> projectElements)
        {
            this.ProjectElements = new ReadOnlyCollection<IProjectElement>( projectElements);
        }

        /// <summary>
        /// Constructor of ProjectElementsEventArgs.
        /// </summary>
        /// <param name="projectElement">The project element.</param>
        public ProjectElementsEventArgs(IProjectElement projectElement)
        {
            // Wraps the single element in a one-item array so handlers get the same collection
            // shape as multi-element events. A null argument yields one null entry, not an empty
            // list.
            this.ProjectElements = new ReadOnlyCollection<IProjectElement>(new IProjectElement[] { projectElement });
        }
    }
}
