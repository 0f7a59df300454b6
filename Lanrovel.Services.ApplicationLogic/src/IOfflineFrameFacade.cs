namespace Lanrovel.Services.ApplicationLogic
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using Lanrovel.Engineering;
    using Lanrovel.Model.ApplicationLogic;
    using Lanrovel.Model.ConnectionManager;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.ProjectManager;

    /// <summary>
    /// Service providing access to offline data and related properties.
    /// </summary>
    [Service]
    public interface IOfflineFrameFacade
    {
        /// <summary>
        /// Determines whether the given directory contains any device files.
        /// </summary>
        /// <param name="directory">The directory to be searched</param>
        /// <returns><c>true</c> if the directory contains any device files, otherwise <c>false</c>.</returns>
        bool ContainsDeviceFiles(DirectoryInfo directory);

        /// <summary>
        /// Gets all device files contained in the given directory.
        /// </summary>
        /// <param name="directory">The directory to be searched.</param>
        /// <param name="includeSubDirectories">Determines whether sub-directories should be included.</param>
        /// <returns>All found device files in the given directory.</returns>
        IEnumerable<IDeviceFile> GetDeviceFiles(DirectoryInfo directory, bool includeSubDirectories);

        /// <summary>
        /// Attaches a given device type to a given device file.
        /// </summary>
        /// <param name="deviceFile">The device file to receive the updated device description.</param>
        /// <param name="deviceDescription">The new device description.</param>
        /// <exception cref="ArgumentNullException"><paramref name="deviceFile"/> equals null.</exception> 
        void SelectDeviceDescription(IDeviceFile deviceFile, IDeviceDescription deviceDescription);

        /// <summary>
        /// Gets the folder "Offline Data" showing content of the module: Offline Frame.
        /// </summary>
        IOfflineFolder OfflineFolderRoot { get; }

        /// <summary>
        /// Gets a list with all data of offline devices of the module: Offline Frame.
        /// </summary>
        IEnumerable<IDevice> OfflineDevices { get; }

        /// <summary>
        /// Determines whether the <paramref name="projectElement" /> is an offline element.
        /// </summary>
        /// <param name="projectElement">The project element.</param>
        /// <returns>
        /// <c>true</c> if an offline element, otherwise <c>false</c>.
        /// </returns>
        bool IsOfflineElement(IProjectElement projectElement);

        /// <summary>
        /// Gets the folder containing the specified element.
        /// </summary>
        /// <param name="projectElement">The project element which folder should be retrieved.</param>
        /// <returns>
        /// The containing folder.
        /// </returns>
        IFolder GetFolder(IProjectElement projectElement);

        /// <summary>
        /// Gets the source directory of a given project element.
        /// </summary>
        /// <param name="projectElement">The project element whose source directory should be retrieved.</param>
        /// <returns>The source directory.</returns>
        DirectoryInfo GetSourceDirectory(IProjectElement projectElement);

        /// <summary>
        /// Gets the description of offline folder root, displayed in status bar.
        /// </summary>
        /// <param name="offlineFolder">Offline folder root.</param>
        /// <returns>Text that is displayed in status bar.</returns>
        string GetDescription(IOfflineFolder offlineFolder);

        /// <summary>
        /// Updates description of offline folder root.
        /// </summary>
        /// <param name="offlineFolder">Offline folder root.</param>
        /// <param name="description">Text that is displayed in status bar.</param>
        void UpdateDescription(IOfflineFolder offlineFolder, string description);

        /// <summary>
        /// Closes the current offline data including containing devices etc.
        /// </summary>
        void CloseOfflineData();

        /// <summary>
        /// Reads device file with additional device information.
        /// </summary>
        /// <param name="file">The path to the device file.</param>
        /// <returns>Read device file (LynkDataFileWithAdditionalInformation of a LYNK or a LDAFileWithAdditionalInformation of an LDA file).</returns>
        IDeviceFile ReadDeviceFile(FileInfo file);

        /// <summary>
        /// Reads the device file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="allowsOnlyLda">If true only ldle files are read.</param>
        /// <returns>The device file with the meta data</returns>
        IDeviceFile ReadDeviceFile(FileInfo file, bool allowsOnlyLda);

        /// <summary>
        /// Opens and shows offline data in the project tree.
        /// </summary>
        /// <param name="sourceDirectory">Directory used to restore all offline data like module data, device data, and tool data.</param>
        /// <param name="deviceFiles">LDA or LYNK files used to restore offline data of the device only.</param>
        /// <param name="addOnlineDevices">If true devices in online state will be added to the offline root.</param>
        /// <param name="notificationHandler">Interface used to access optional notification provider options.</param>
        /// <returns> A list with all restored devices. </returns>
        /// <param name="selectOfflineFolderRoot">
        /// Select the offline folder root (default is <c>true</c>).
        /// </param>
        IEnumerable<IDevice> OpenOfflineData(
            DirectoryInfo sourceDirectory,
            IEnumerable<IDeviceFile> deviceFiles,
            bool addOnlineDevices,
            IProjectNotificationHandler notificationHandler,
            bool selectOfflineFolderRoot = true);

        /// <summary>
        /// Saves the changes of offline data completely or incompletely.
        /// </summary>
        /// <param name="projectElement">The project element which data should be saved.</param>
        /// <param name="saveModifiedOnly">If true only modified offline data will be saved (helps to spare time).</param>
        /// <param name="notificationHandler">Interface used to access optional notification provider options.</param>
        void SaveOfflineData(IProjectElement projectElement, bool saveModifiedOnly, IProjectNotificationHandler notificationHandler);

        /// <summary>
        /// Sets the target directory of offline device files.
        /// </summary>
        /// <param name="targetDirectory">The target directory.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="targetDirectory"/> equals <c>null</c>.
        /// </exception>
        void SetTargetDirectory(DirectoryInfo targetDirectory);

        /// <summary>
        /// Sets the file name of the offline data. If you want change the file name, If a device is exists in project.
        /// you have to call this method.
        /// </summary>
        /// <param name="device">The device</param>
        /// <param name="fileName">The file name to be set</param>
        void SetTargetFileName(IDevice device, string fileName);

        /// <summary>
        /// Occurs when the offline data has been saved.
        /// </summary>
        /// <remarks>
        /// Currently, only the LDA and LYNK device files are supported.
        /// </remarks>
        event EventHandler OfflineDataSaved;

        /// <summary>
        /// Gets the connection information.
        /// </summary>
        /// <param name="device">The device.</param>
        ConnectionInformation GetConnectionInformation(IDevice device);

        /// <summary>
        /// Stores the connection information.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="connectionInformation">The connection information.</param>
        void StoreConnectionInformation(
            IDevice device,
            ConnectionInformation connectionInformation);

        /// <summary>
        /// Removes the connection information from a device.
        /// </summary>
        /// <param name="device">The device.</param>
        void RemoveConnectionInformation(IDevice device);

        /// <summary>
        /// Occurs when the connection information has changed.
        /// </summary>
        event EventHandler<ConnectionInformationEventArgs> ConnectionInformationChanged;

        /// <summary>
        /// Determines whether the given device supports device application feature.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>
        /// <c>true</c> if given <paramref name="device"/> supports device application; otherwise, <c>false</c>.
        /// </returns>
        bool SupportsDeviceApplication(IDevice device);

        /// <summary>
        /// Gets the file.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>The device file.</returns>
        FileInfo GetFile(IDevice device);

        /// <summary>
        /// Gets the default device file name.
        /// </summary>
        /// <param name="device">The offline device.</param>
        /// <param name="extension">The file extension without leading dot.</param>
        /// <param name="layout">The device name layout.</param>
        /// <returns>The default device file name.</returns>
        string GetDefaultFilename(IDevice device, string extension, DeviceNameLayout layout = DeviceNameLayout.TypeDesignationOnly);

        /// <summary>
        /// Gets a unique offline file name.
        /// </summary>
        /// <param name="targetDirectory">The target directory.</param>
        /// <param name="filename">The file name.</param>
        /// <returns>The unique file name.</returns>
        string GetUniqueFilename(DirectoryInfo targetDirectory, string filename);

        /// <summary>
        /// Exports the offline data of a given project element into a control-specific format.
        /// </summary>
        /// <param name="projectElement">The project element.</param>
        /// <param name="targetDirectory">The target directory.</param>
        /// <param name="notificationHandler">Interface used to access optional notification provider options.</param>
        void ExportOfflineData(
            IProjectElement projectElement,
            DirectoryInfo targetDirectory,
            IProjectNotificationHandler notificationHandler);

        /// <summary>
        /// Exports the offline data of a given project element into a control-specific format.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="targetFile">The target file.</param>
        /// <param name="notificationHandler">Interface used to access optional notification provider options.</param>
        void ExportOfflineData(
            IDevice device,
            FileInfo targetFile,
            IProjectNotificationHandler notificationHandler);

        /// <summary>
        /// Restores the link between a given offline device and the device file.
        /// </summary>
        /// <param name="offlineDevice">The offline device which have been recorded with online mode.</param>
        /// <param name="deviceFile">The LDA/LYNK file for offline data.</param>
        void RestoreLink(IDevice offlineDevice, IDeviceFile deviceFile);
    }
}
