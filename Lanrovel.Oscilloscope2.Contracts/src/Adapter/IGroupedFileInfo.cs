namespace Lanrovel.Oscilloscope2.Contracts.Adapter
{
    /// <summary>
    /// A project file that belongs to a named group inside the project.
    /// </summary>
    public interface IGroupedFileInfo : IFileInfo
    {
        /// <summary>
        /// Returns the group name.
        /// </summary>
        string GroupName { get; }
    }
}
