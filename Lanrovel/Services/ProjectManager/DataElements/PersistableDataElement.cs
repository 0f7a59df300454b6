using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Services.ProjectManager.DataElements
{
    /// <summary>
    /// A data element of a project element that is saved with the project.
    /// </summary>
    public abstract class PersistableDataElement : IDataElement
    {
        /// <summary>
        /// Gets the project element this data belongs to.
        /// </summary>
        protected IProjectElement ProjectElement { get; private set; }

        /// <summary>
        /// Gets whether the data changed since it was last saved.
        /// </summary>
        public bool IsModified { get; private set; }

        public virtual void Initialize(IProjectElement projectElement)
        {
            this.ProjectElement = projectElement;
        }

        /// <summary>
        /// Marks the data, and its project element in the project, as changed.
        /// </summary>
        public void SetIsModified()
        {
            this.IsModified = true;
            if (this.ProjectElement != null)
            {
                Lanrovel.Engineering.SystemManager.GetService<IProjectManager>().SetIsModified(this.ProjectElement, this);
            }
        }
    }
}
