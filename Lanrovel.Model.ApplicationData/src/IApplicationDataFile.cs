namespace Lanrovel.Model.ApplicationData
{
    using System.Collections.Generic;
    using Lanrovel.Engineering;
    using Xceed.FileSystem;

    /// <summary>
    /// One loaded application file, together with the member files it contains, its info lines, its
    /// password state and whether it is compatible with the target.
    /// </summary>
    public interface IApplicationDataFile
    {
        /// <summary>
        /// Gets the full name of the file.
        /// </summary>
        /// <value>The full name of the file.</value>
        string FullFileName { get; }

        /// <summary>
        /// Gets the type of the data.
        /// </summary>
        /// <value>The type of the data.</value>
        ApplicationDataType DataType { get; }

        /// <summary>
        /// Gets the application data files.
        /// </summary>
        /// <value>The application data files.</value>
        Lanrovel.Engineering.IReadOnlyCollection<string> ApplicationDataFiles { get; }

        /// <summary>
        /// Gets the application data abstract files.
        /// </summary>
        /// <value>The application data abstract files.</value>
        Lanrovel.Engineering.IReadOnlyCollection<AbstractFile> ApplicationDataAbstractFiles { get; }

        /// <summary>
        /// Gets the safety data abstract Files
        /// </summary>
        /// <value>
        /// The safety data abstract files
        /// </value>
        IDictionary<AbstractFile, string> SafetyDataAbstractFiles { get; }

        /// <summary>
        /// Gets the number of appearance.
        /// </summary>
        /// <value>The number of appearance.</value>
        int NumberOfAppearance { get; }

        /// <summary>
        /// Addables the specified application data files.
        /// </summary>
        /// <param name="applicationDataFiles">The application data files.</param>
        /// <returns>Number of conditions matching</returns>
        IResult<int> Addable(IApplicationDataSet applicationDataFiles);

        /// <summary>
        /// Somethings the addable.
        /// </summary>
        /// <param name="applicationDataFiles">The application data files.</param>
        /// <returns>true if something is addable</returns>
        bool SomethingAddable(IApplicationDataSet applicationDataFiles);

        /// <summary>
        /// Gets the file info.
        /// </summary>
        /// <value>The file info.</value>
        Lanrovel.Engineering.IReadOnlyCollection<IApplicationFileDisplayData> FileInfo { get; }

        /// <summary>
        /// Gets the specified data description.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>Index content as text</returns>
        string GetDataText(ApplicationDataIndex index);

        /// <summary>
        /// Gets a value indicating whether [file state].
        /// </summary>
        /// <value><c>true</c> if [file state]; otherwise, <c>false</c>.</value>
        bool FileState { get; }

        /// <summary>
        /// Gets the file state error index.
        /// </summary>
        /// <value>The file state error index.</value>
        int FileStateErrorIndex { get; }

        /// <summary>
        /// Gets a value indicating whether this instance has password.
        /// </summary>
        /// <value><c>true</c> if this instance has password; otherwise, <c>false</c>.</value>
        bool HasPassword { get; }

        /// <summary>
        /// Gets the password.
        /// </summary>
        /// <value>The password.</value>
        string Password { get; }

        /// <summary>
        /// Gets a value indicating whether [requires loader password].
        /// </summary>
        /// <value><c>true</c> if [requires loader password]; otherwise, <c>false</c>.</value>
        bool RequiresLoaderPassword { get; }

        /// <summary>
        /// Gets a value indicating if this .LDA file has safety data.
        /// </summary>
        /// <value><c>true</c> if this .LDA has safety data; otherwise, <c>false</c>.</value>
        bool LdaHasSocSafetyData { get; }

        /// <summary>
        /// Gets a value indicating where safety files are configured
        /// </summary>
        /// <value><c>true</c> if app includes safety. <c>false</c> if app includes no safety.</value>
        bool SafetyFilesConfigured { get; }

        /// <summary>
        /// Gets a value indicating whether this instance has a loader password.
        /// </summary>
        /// <value><c>true</c> if this instance has loader password; otherwise, <c>false</c>.</value>
        bool HasLoaderPassword { get; }

        /// <summary>
        /// Gets the loader password.
        /// </summary>
        /// <value>The loader password.</value>
        byte[] LoaderPassword { get; }

        /// <summary>
        /// Gets the current version with which the hardware does not support the download
        /// </summary>
        /// <value>The incompatible version reasons</value>
        VersionInCompatibleReasons CurrentVersionDoesNotSupportThisDownload { get; }

        /// <summary>
        /// Gets the temp folder.
        /// </summary>
        DiskFolder TemporaryFolder { get; }
    }
}
