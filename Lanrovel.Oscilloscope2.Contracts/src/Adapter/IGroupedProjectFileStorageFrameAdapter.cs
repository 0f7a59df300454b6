using System.ComponentModel;

namespace Lanrovel.Oscilloscope2.Contracts.Adapter
{
    /// <summary>
    /// Host adapter that stores files in named groups inside the host's project.
    /// </summary>
    public interface IGroupedProjectFileStorageFrameAdapter : IFrameEnvironmentAdapter
    {
        /// <summary>
        /// The projectEditor event which can be cancelled by the Oscilloscope tool if the last saved file shall be stored to the project folder.
        /// If the event is cancelled, the last saved file will get lost if the file was not explicitly saved to the project folder.
        /// In the other case or if no last saved oscillogram is available, no further programm logic is required to not clean up the last saved file.
        /// </summary>
        event CancelEventHandler SavingProject;

        /// <summary>
        /// Marks the project as changed so the host asks to save it.
        /// </summary>
        void SetProjectDirty(IToolBase toolBase);

        /// <summary>
        /// Lists the files stored in one group of the project.
        /// </summary>
        IGroupedFileInfo[] GetFileInfoFromProject(IToolBase toolBase, string groupName);

        /// <summary>
        /// Returns the whole file content as one byte array.
        /// </summary>
        byte[] GetFileFromProject(IToolBase toolBase, IGroupedFileInfo fileInfo);

        /// <summary>
        /// Stores the content under the given group and file name.
        /// </summary>
        void SaveFileToProject(IToolBase toolBase, string groupName, string fileName, byte[] content);

        /// <summary>
        /// Removes a single file from its group.
        /// </summary>
        void DeleteFileFromProject(IToolBase toolBase, IGroupedFileInfo fileInfo);

        /// <summary>
        /// Removes the group together with all files it holds.
        /// </summary>
        void DeleteGroupFromProject(IToolBase toolBase, string groupName);
    }
}
