namespace Lanrovel.Model.ProjectManager
{
    /// <summary>
    /// Provides the ability to load data from a project element.
    /// </summary>
	public interface IDataElement
	{
        /// <summary>
        /// Initializes this data element by the given <paramref name="projectElement"/>.
        /// </summary>
        /// <param name="projectElement">the <see cref="IProjectElement"/> of this data element.</param>
		void Initialize(IProjectElement projectElement );
    }

    /// <summary>
    /// Interface of the project element.
    /// Project element are the project, network, device and application.
    /// </summary>
	public interface IProjectElement
	{
        /// <summary>
        /// Gets the id.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        string DisplayName { get; }


    }
}
