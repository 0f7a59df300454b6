namespace Lanrovel.Services.ApplicationLogic
{
    using System.Collections.Generic;
    using System.ComponentModel;

    using Lanrovel.Model.ProjectManager;

    /// <summary>
    /// Event arguments of the <see cref="IApplicationLogic.RemovingProjectElements" /> event.
    /// </summary>
    /// <seealso cref="System.ComponentModel.CancelEventArgs" />
    public class RemovingProjectElementsEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Initializes the class.
        /// </summary>
        /// <param name="removingElements">The project elements which will be removed.</param>
        public RemovingProjectElementsEventArgs(IEnumerable<IProjectElement> removingElements)
        {
            // Cancel starts as false here, as with the parameterless CancelEventArgs; handlers set
            // it to true to stop the removal.
            this.RemovingElements = removingElements;
        }

        /// <summary>
        /// Initializes the class.
        /// </summary>
        /// <param name="cancel">if set to <c>true</c>, the operation is canceled.</param>
        /// <param name="removingElements">The project elements which will be removed.</param>
        public RemovingProjectElementsEventArgs(bool cancel, IEnumerable<IProjectElement> removingElements)
            : base(cancel)
        {
            // The sequence is kept as given, not copied, so it is enumerated lazily and reflects
            // later changes to its source; null is also accepted.
            this.RemovingElements = removingElements;
        }

        /// <summary>
        /// Gets the project elements which will be removed.
        /// </summary>
        public IEnumerable<IProjectElement> RemovingElements { get; }
    }
}
