/*
 * Manages the offline part of a project. It finds device files on disk (.lda and .gdc) and reads
 * them into DeviceFile objects. Each file becomes a device element under a tree of offline folders
 * that mirrors the source directory, and the data can later be saved back or exported. Every tree
 * access goes through the injected ProjectManager, and per-element state lives in
 * OfflineFolderDataElement and OfflineDeviceDataElement data elements rather than in this class.
 * OpenOfflineData is the main entry: it creates a project if none exists, reuses or builds the
 * root offline folder, builds subfolders through CreatePath, and can connect and link matching
 * online devices. Saving walks the tree recursively into each folder's source directory, while
 * exporting writes copies elsewhere and leaves each device's stored file location as it was.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Implementations.ApplicationLogic.DataElements;
using Lanrovel.Implementations.ApplicationLogic.DeviceFiles;
using Lanrovel.Model.Communication;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Licenses;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Implementations.ApplicationLogic.Properties;
using Lanrovel.Model.ApplicationLogic;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.Device;
using Lanrovel.Services.DeviceApplication;
using Lanrovel.Services.Licenses;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.ProjectManager;
using Unity;

namespace Lanrovel.Implementations.ApplicationLogic
{
    /// <summary>
    /// Implementation of offline frame facade entry point for existing services in frames.
    /// </summary>
    [Component]
    internal class OfflineFrameFacade : IComponent, IOfflineFrameFacade
    {
        #region Fields

        /// <summary>
        /// Tracing sink obtained once in the constructor. Service methods wrap their work in
        /// EnterService/LeaveService pairs and send caught exceptions here instead of rethrowing
        /// them.
        /// </summary>
        private readonly ITracing tracing;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OfflineFrameFacade"/> class.
        /// </summary>
        public OfflineFrameFacade()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the object factory.
        /// </summary>
        [Dependency]
        public IObjectFactory ObjectFactory { get; set; }

        /// <summary>
        /// Gets or sets the project manager.
        /// </summary>
        [Dependency]
        public IProjectManager ProjectManager { get; set; }

        /// <summary>
        /// Gets or sets the description manager.
        /// </summary>
        [Dependency]
        public IDescriptionManager DescriptionManager { get; set; }

        /// <summary>
        /// Gets or sets the device manager.
        /// </summary>
        [Dependency]
        public IDeviceManager DeviceManager { get; set; }

        /// <summary>
        /// Gets or sets the navigator.
        /// </summary>
        [Dependency]
        public INavigator Navigator { get; set; }

        /// <summary>
        /// Gets or sets the communication.
        /// </summary>
        [Dependency]
        public ICommunication Communication { get; set; }

        /// <summary>
        /// Gets or sets the connection manager.
        /// </summary>
        [Dependency]
        public IConnectionManager ConnectionManager { get; set; }

        /// <summary>
        /// Gets or sets the application logic.
        /// </summary>
        [Dependency]
        public IApplicationLogic ApplicationLogic { get; set; }

        /// <summary>
        /// Gets or sets the device links.
        /// </summary>
        [Dependency]
        public IDeviceLinks DeviceLinks { get; set; }

        /// <summary>
        /// Gets or sets the device application manager.
        /// </summary>
        [Dependency]
        public IDeviceApplicationManager DeviceApplicationManager { get; set; }

        /// <summary>
        /// Gets or sets the license manager.
        /// </summary>
        [Dependency]
        public ILicenseManager LicenseManager { get; set; }

        /// <summary>
        /// Gets or sets the configuration.
        /// </summary>
        [Dependency]
        public IConfiguration Configuration { get; set; }

        #endregion Properties

        #region IOfflineFrameFacade methods

        /// <summary>
        /// Starts up.
        /// </summary>
        public void StartUp()
        {
            // Hands this instance to SystemManager.InjectServices. The [Dependency] properties
            // above are dereferenced without null checks by nearly every member, so they must be
            // populated before the facade is used.
            SystemManager.InjectServices(this);
        }

        /// <summary>
        /// Returns true if the specified directory contains device files.
        /// </summary>
        /// <param name="directory">The directory.</param>
        /// <returns>True if the specified directory contains device files.</returns>
        public bool ContainsDeviceFiles(DirectoryInfo directory)
        {
            // Only the top directory is searched. A true result means at least one file passed the
            // same extension and OEM flag filter that GetDeviceFiles uses, not that the file will
            // read successfully.
            return GetDeviceFileList(directory, false).Any();
        }

        /// <summary>
        /// Gets the device files contained in the specified directory.
        /// </summary>
        /// <param name="directory">The directory.</param>
        /// <param name="includeSubDirectories">Specifies if all sub directories shall be read too.</param>
        /// <returns>The device files contained in the specified directory.</returns>
        public IEnumerable<IDeviceFile> GetDeviceFiles(DirectoryInfo directory, bool includeSubDirectories)
        {
            // Files that fail to construct or read are traced and skipped, so the result can be
            // shorter than the candidate list; an empty directory yields an empty list.
            var list = new List<IDeviceFile>();

            foreach (var fileInfo in this.GetDeviceFileList(directory, includeSubDirectories))
            {
                try
                {
                    DeviceFile deviceFile = null;

                    // Extension includes the leading dot, so "plant.lda" or "PLANT.GDC" match
                    // without regard to case. LDA files are accepted only when the OEMSettings
                    // function "AddLDAOffline" is added; otherwise deviceFile stays null and the
                    // file is dropped.
                    if (fileInfo.Extension.EndsWith(".lda", StringComparison.InvariantCultureIgnoreCase)
                        && OEMSettings.Functions.IsFunctionAdded("AddLDAOffline"))
                    {
                        deviceFile = new DeviceFileLda(fileInfo);
                    }

                    if (fileInfo.Extension.EndsWith(".gdc", StringComparison.InvariantCultureIgnoreCase))
                    {
                        deviceFile = new DeviceFileGdc(fileInfo);
                    }

                    if (deviceFile != null)
                    {
                        // Read parses the file right away. Because the catch sits inside the loop,
                        // an exception here skips only this file and the loop goes on.
                        deviceFile.Read();

                       list.Add(deviceFile);
                    }
                }
                catch (Exception e)
                {
                    // The failure is only traced; callers get no notification about skipped files.
                    this.tracing.Exception(e);
                }
            }

            return list;
        }

        /// <summary>
        /// Restores the link for the specified offline device.
        /// </summary>
        /// <param name="offlineDevice">The device to link.</param>
        /// <param name="deviceFile">Information to restore the link.</param>
        public void RestoreLink(IDevice offlineDevice, IDeviceFile deviceFile)
        {
            // A link is made only when every check below passes, and any failed check returns
            // quietly. The file must be a DeviceFile, its connection must be creatable and already
            // in use, and exactly one connectable element must exist. That element must be an
            // IDevice without a link, and the two devices must be compatible.
            if (deviceFile != null)
            {
                // Only the concrete DeviceFile type exposes the ConnectionInformation used here,
                // so other IDeviceFile implementations are ignored.
                var deviceFileGdc = deviceFile as DeviceFile;
                if (deviceFileGdc != null)
                {
                    var connection = this.ConnectionManager.CreateConnection(deviceFileGdc.ConnectionInformation);
                    if (connection != null && this.ApplicationLogic.IsConnectionInUse(connection))
                    {
                        var elements = this.ConnectionManager.GetConnectableElements(connection);
                        // With zero or several connectable elements the online counterpart is
                        // ambiguous, so nothing is linked.
                        if (elements.Count == 1)
                        {
                            var onlineDevice = elements[0] as IDevice;
                            if (onlineDevice != null)
                            {
                                if (!this.DeviceLinks.HasLink(onlineDevice) && this.ApplicationLogic.AreDevicesCompatible(offlineDevice, onlineDevice))
                                {
                                    this.DeviceLinks.AddDeviceLink(offlineDevice, onlineDevice);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Selects the specified device description in the device file.
        /// Not all device description parameters are read from the file. If the exact device description is not available, alternatives are determined.
        /// </summary>
        /// <param name="deviceFile">The device file.</param>
        /// <param name="deviceDescription">The device description.</param>
        public void SelectDeviceDescription(IDeviceFile deviceFile, IDeviceDescription deviceDescription)
        {
            ((DeviceFile)deviceFile).SelectDeviceDescription(deviceDescription);
        }

        /// <summary>
        /// Gets the root folder of the offline devices in project. Returns null if no offline devices are contained in current project.
        /// </summary>
        public IOfflineFolder OfflineFolderRoot
        {
            get
            {
                var project = this.ProjectManager.CurrentProject;

                // Returns the first IOfflineFolder the project manager gives for the current
                // project, or null when no project is open or it holds no offline folder. Several
                // members compare elements against this value, so it serves as the single offline
                // root.
                return project == null ? null : this.ProjectManager.GetElementsByType<IOfflineFolder>(project, false).FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the offline devices.
        /// </summary>
        public IEnumerable<IDevice> OfflineDevices
        {
            get
            {
                // Lazy iterator: nothing is queried until enumeration starts. Each enumeration
                // recomputes the root, so the result reflects the project at that moment, and with
                // no project or no root the sequence is empty.
                if (this.ProjectManager.CurrentProject == null)
                {
                }
                else
                {
                    var folder = this.OfflineFolderRoot;
                    if (folder == null)
                    {
                        yield break;
                    }

                    // Devices are gathered starting from the offline root, not from the project,
                    // so online devices kept elsewhere in the project are not listed.
                    foreach (var offlineDevice in this.ProjectManager.GetElementsByType<IDevice>(folder, true))
                    {
                        yield return offlineDevice;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true if the specified element is an offline element, false otherwise.
        /// </summary>
        /// <param name="projectElement">The project element.</param>
        /// <returns>
        /// True if the specified element is an offline element, false otherwise.
        /// </returns>
        public bool IsOfflineElement(IProjectElement projectElement)
        {
            // Walks up the parent chain recursively until it meets the offline root (true) or runs
            // out of parents (null, false). For example, a device in subfolder "Line1" under the
            // root returns true after two steps: device, then Line1, then root. Each step reads
            // OfflineFolderRoot again.
            if (projectElement == null)
            {
                return false;
            }

            if (projectElement == this.OfflineFolderRoot)
            {
                return true;
            }

            return this.IsOfflineElement(this.ProjectManager.GetParent(projectElement));
        }

        /// <summary>
        /// Gets the folder of the specified element.
        /// </summary>
        /// <param name="projectElement">The project element.</param>
        /// <returns>The folder of the specified element.</returns>
        public IFolder GetFolder(IProjectElement projectElement)
        {
            // Returns the element itself if it is a folder, otherwise the nearest folder ancestor
            // reached through GetParent, or null when there is none. Saving a device uses this to
            // find the offline folder that owns its directory.
            if (projectElement == null)
            {
                return null;
            }

            var folder = projectElement as IFolder;
            if (folder != null)
            {
                return folder;
            }

            return this.GetFolder(this.ProjectManager.GetParent(projectElement));
        }

        /// <summary>
        /// Gets the source directory.
        /// </summary>
        /// <param name="projectElement">The project element.</param>
        /// <returns>
        /// Directory.
        /// </returns>
        public DirectoryInfo GetSourceDirectory(IProjectElement projectElement)
        {
            this.tracing.EnterService(projectElement);

            // Only the element itself and its direct parent are considered. For a device directly
            // inside an offline folder, the folder's source directory comes back; for an element
            // nested deeper or outside offline folders, the result is null.
            var offlineFolder = projectElement as IOfflineFolder;
            if (offlineFolder == null)
            {
                offlineFolder = this.ProjectManager.GetParent(projectElement) as IOfflineFolder;
            }

            DirectoryInfo sourceDirectory = null;
            if (offlineFolder != null)
            {
                // The source directory is kept in the folder's OfflineFolderDataElement, where
                // CreateOfflineFolder, saving and SetTargetDirectory update it.
                var data = this.ProjectManager.GetDataElement<OfflineFolderDataElement>(offlineFolder);
                sourceDirectory = data.SourceDirectory;
            }

            this.tracing.LeaveService(sourceDirectory);
            return sourceDirectory;
        }

        /// <summary>
        /// Gets the description of the specified offline folder.
        /// </summary>
        /// <param name="offlineFolder">The offline folder.</param>
        /// <returns>
        /// The description of the offline folder.
        /// </returns>
        public string GetDescription(IOfflineFolder offlineFolder)
        {
            this.tracing.EnterService(offlineFolder);

            // Reads the description kept in the folder's OfflineFolderDataElement, the same store
            // UpdateDescription writes to.
            var data = this.ProjectManager.GetDataElement<OfflineFolderDataElement>(offlineFolder);
            var description = data.Description;

            this.tracing.LeaveService(description);
            return description;
        }

        /// <summary>
        /// Updates the description of the specified offline folder.
        /// </summary>
        /// <param name="offlineFolder">The offline folder.</param>
        /// <param name="description">The description.</param>
        public void UpdateDescription(IOfflineFolder offlineFolder, string description)
        {
            this.tracing.EnterService(offlineFolder, description);

            // Both arguments are required; an empty description string is accepted, and only null
            // is rejected.
            if (offlineFolder == null)
            {
                throw new ArgumentNullException("offlineFolder");
            }

            if (description == null)
            {
                throw new ArgumentNullException("description");
            }

            var data = this.ProjectManager.GetDataElement<OfflineFolderDataElement>(offlineFolder);
            data.UpdateData(description);

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Closes and removes the current offline data from the project.
        /// </summary>
        public void CloseOfflineData()
        {
            // Only the offline root is removed. The navigator selection is cleared in every case,
            // even when no offline data was open, so no removed element stays selected.
            if (this.OfflineFolderRoot != null)
            {
                this.ProjectManager.Remove(this.OfflineFolderRoot);
            }

            this.Navigator.SelectElement(null);
        }

        /// <summary>
        /// Reads the device file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <returns>Device file if the file could be read.</returns>
        public IDeviceFile ReadDeviceFile(FileInfo file)
        {
            this.tracing.EnterService(file);
            // Delegates with allowsOnlyLda set to false, so both LDA and GDC files are accepted.
            var result = this.ReadDeviceFile(file, false);
            this.tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Reads the device file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="allowsOnlyLda">True if only the LDA are allowed.</param>
        /// <returns>Device file if the file could be read or null otherwise.</returns>
        public IDeviceFile ReadDeviceFile(FileInfo file, bool allowsOnlyLda)
        {
            this.tracing.EnterService(file, allowsOnlyLda);

            // Stays null for any other extension, for .lda when the OEM flag is off, for .gdc when
            // allowsOnlyLda is true, and whenever construction or Read throws. In that last case
            // the exception is traced and not rethrown.
            DeviceFile result = null;

            try
            {
                if (file.Extension.EndsWith(".lda", StringComparison.InvariantCultureIgnoreCase)
                    && OEMSettings.Functions.IsFunctionAdded("AddLDAOffline"))
                {
                    result = new DeviceFileLda(file);
                }

                // Example: with allowsOnlyLda true, "unit.gdc" leaves the result null, while
                // "unit.lda" with the OEM flag set is read as a DeviceFileLda.
                if (!allowsOnlyLda && file.Extension.EndsWith(".gdc", StringComparison.InvariantCultureIgnoreCase))
                {
                    result = new DeviceFileGdc(file);
                }

                if (result != null)
                {
                    result.Read();
                }
            }
            catch (Exception e)
            {
                this.tracing.Exception(e);
                result = null;
            }

            this.tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Opens the offline data.
        /// </summary>
        /// <param name="sourceDirectory">The source directory.</param>
        /// <param name="deviceFiles">The device files.</param>
        /// <param name="addOnlineDevices">Specifies whether online devices shall be connected too.</param>
        /// <param name="notificationHandler">The notification handler.</param>
        /// <param name="selectOfflineFolderRoot">A value indicating whether the offline folder root should be selected in the navigator or not. Defaults to <see langword="true"/>.</param>
        /// <returns>
        /// The offline devices contained in the directory.
        /// </returns>
        public IEnumerable<IDevice> OpenOfflineData(DirectoryInfo sourceDirectory, IEnumerable<IDeviceFile> deviceFiles, bool addOnlineDevices, IProjectNotificationHandler notificationHandler, bool selectOfflineFolderRoot = true)
        {
            this.tracing.EnterService(sourceDirectory, deviceFiles, addOnlineDevices, notificationHandler);

            // Null arguments throw. An empty deviceFiles sequence is allowed: the root folder is
            // still created, reset and selected, and an empty list is returned.
            if (sourceDirectory == null)
            {
                throw new ArgumentNullException("sourceDirectory");
            }

            if (deviceFiles == null)
            {
                throw new ArgumentNullException("deviceFiles");
            }

            var project = this.ProjectManager.CurrentProject;
            if (project == null)
            {
                // With no open project, an unnamed project is created and made current, so the
                // root folder always has a parent to be inserted into.
                project = this.ProjectManager.CurrentProject = this.ObjectFactory.CreateProject(string.Empty);
            }

            IOfflineFolder rootFolder;
            try
            {
                // An existing offline root is reused, so later files are placed under it. Their
                // subfolders are measured by CreatePath against the source directory stored in
                // that root.
                rootFolder = this.OfflineFolderRoot ?? this.CreateOfflineFolder(sourceDirectory, notificationHandler);
            }
            catch (Exception e)
            {
                // If creating the root fails, the error and the finish notice are both sent. An
                // empty list is returned without further changes, and a project created just above
                // stays current.
                this.tracing.Exception(e);

                if (notificationHandler != null)
                {
                    notificationHandler.NotifyError(string.Format(CultureInfo.CurrentUICulture, Resources.OpenFolderFailed, sourceDirectory.FullName));
                }

                if (notificationHandler != null)
                {
                    notificationHandler.NotifyFinished();
                }

                return new List<IDevice>();
            }

            // The root is inserted into the project only when it was newly created here; a reused
            // root is already in the tree.
            if (this.OfflineFolderRoot == null)
            {
                this.ProjectManager.Insert(project, rootFolder);
            }

            var counter = 0;

            List<DeviceFile> files;

            // Without the ConfigCreation license, only the first DeviceFile in the sequence is
            // opened and the rest are ignored. In both branches, IDeviceFile objects that are not
            // DeviceFile instances are left out.
            if (this.LicenseManager.HasLicense(LicenseLevel.ConfigCreation))
            {
                files = deviceFiles.OfType<DeviceFile>().ToList();
            }
            else
            {
                // Materialises the sequence once, so Any and First do not enumerate a lazy source
                // twice.
                var deviceFileArray = deviceFiles as IDeviceFile[] ?? deviceFiles.ToArray();
                files = !deviceFileArray.Any() ? new List<DeviceFile>() : new List<DeviceFile> { deviceFileArray.OfType<DeviceFile>().First() };
            }

            // max counts one progress step per file, plus one per file with connection information
            // when online devices are added. Example: 3 files, 2 of them with connection
            // information and addOnlineDevices true, give max 5. counter reaches 5 when every file
            // yields a device.
            var max = files.Count;
            if (addOnlineDevices)
            {
                foreach (var file in files)
                {
                    if (file.ConnectionInformation != null)
                    {
                        max++;
                    }
                }
            }

            var devices = new List<IDevice>();

            if (addOnlineDevices)
            {
                // Data change processing is suspended while connections are opened and devices
                // added. The finally block below resumes it even if the loop throws.
                this.Communication.SuspendDataChange();
            }

            try
            {
                foreach (var file in files)
                {
                    try
                    {
                        // Progress is reported before work on the file starts; in the example
                        // above, the handler gets counter 1 and max 5 for the first file.
                        counter++;

                        if (notificationHandler != null)
                        {
                            notificationHandler.NotifyProgress(counter, max, string.Format(CultureSettings.InvariantSettings, Resources.OpeningFiles, counter, max));
                        }

                        // Builds or reuses the offline subfolders matching the file's directory
                        // relative to the root source directory, so the project tree mirrors the
                        // directory layout.
                        var folder = this.CreatePath(rootFolder, file.File.Directory, notificationHandler);

                        // A file that yields no device is skipped without any error notice, and no
                        // connection step is counted for it.
                        var device = file.CreateDevice(notificationHandler);
                        if (device == null)
                        {
                            continue;
                        }

                        this.ProjectManager.Insert(folder, device);
                        // The DeviceFile is stored in the device's data element, where saving,
                        // exporting, GetFile and SupportsDeviceApplication later read it.
                        var data = this.ProjectManager.GetDataElement<OfflineDeviceDataElement>(device);
                        data.DeviceFile = file;
                        devices.Add(device);

                        // Online devices are added only for files that carry connection
                        // information; the offline device is already in the returned list at this
                        // point.
                        if (addOnlineDevices && file.ConnectionInformation != null)
                        {
                            counter++;

                            var connection = this.ConnectionManager.CreateConnection(file.ConnectionInformation);
                            if (connection != null)
                            {
                                // A connection the application is not yet using is opened, channel
                                // first and then the connection itself, and a new online device is
                                // identified on it. That online device is added to the returned
                                // list and is linked to the offline device only when the two are
                                // compatible.
                                if (!this.ApplicationLogic.IsConnectionInUse(connection))
                                {
                                    if (!connection.Channel.IsOpen)
                                    {
                                        this.Communication.Open(connection.Channel);
                                    }

                                    if (!connection.IsOpen)
                                    {
                                        this.Communication.Open(connection);
                                    }

                                    // The notification handler is passed on for identification
                                    // only if it also implements IIdentificationProcessHandler;
                                    // otherwise null is passed.
                                    var processHandler = notificationHandler as IIdentificationProcessHandler;
                                    var onlineDevice = this.ApplicationLogic.AddDevice(connection, processHandler);
                                    if (onlineDevice != null)
                                    {
                                        devices.Add(onlineDevice);
                                        if (this.ApplicationLogic.AreDevicesCompatible(device, onlineDevice))
                                        {
                                            this.DeviceLinks.AddDeviceLink(device, onlineDevice);
                                        }
                                    }
                                }
                                else
                                {
                                    // When the connection is already in use, the existing online
                                    // device is reused. If it is the single connectable element
                                    // and has no link yet, it is linked to the new offline device.
                                    // It is not added to the returned list.
                                    var elements = this.ConnectionManager.GetConnectableElements(connection);
                                    if (elements.Count == 1)
                                    {
                                        var onlineDevice = elements[0] as IDevice;
                                        if (onlineDevice != null)
                                        {
                                            if (!this.DeviceLinks.HasLink(onlineDevice))
                                            {
                                                this.DeviceLinks.AddDeviceLink(device, onlineDevice);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure on one file is traced and reported with that file's path, and
                        // the loop moves on. A device already inserted for this file remains in
                        // the project.
                        this.tracing.Exception(e);

                        if (notificationHandler != null)
                        {
                            notificationHandler.NotifyError(string.Format(CultureInfo.CurrentUICulture, Resources.OpenDeviceApplicationFileFailed, file.File.FullName));
                        }
                    }
                }
            }
            finally
            {
                if (addOnlineDevices)
                {
                    this.Communication.ResumeDataChange(false);
                }
            }

            // Resets the modified state on the root folder once every file has been processed.
            this.ProjectManager.ResetIsModified(rootFolder, true);

            if (selectOfflineFolderRoot)
            {
                this.Navigator.SelectElement(rootFolder);
            }

            // NotifyFinished is sent on both the success path and the root-creation failure path.
            if (notificationHandler != null)
            {
                notificationHandler.NotifyFinished();
            }

            this.tracing.LeaveService(devices);
            return devices;
        }

        /// <summary>
        /// Saves the offline data.
        /// </summary>
        /// <param name="projectElement">The offline element.</param>
        /// <param name="saveModifiedOnly">Specifies whether the modified device files only shall be saved.</param>
        /// <param name="notificationHandler">The notification handler.</param>
        public void SaveOfflineData(IProjectElement projectElement, bool saveModifiedOnly, IProjectNotificationHandler notificationHandler)
        {
            this.tracing.EnterService(projectElement, notificationHandler);

            // Both arguments are required, unlike OpenOfflineData where the handler is optional,
            // because the private save helpers call the handler without null checks.
            if (projectElement == null)
            {
                throw new ArgumentNullException("projectElement");
            }

            if (notificationHandler == null)
            {
                throw new ArgumentNullException("notificationHandler");
            }

            // An offline folder is saved together with its subtree, and a device is saved alone.
            // Any other element saves nothing but still raises OfflineDataSaved and gets
            // NotifyFinished.
            var offlineFolder = projectElement as IOfflineFolder;
            if (offlineFolder != null)
            {
                this.SaveOfflineData(offlineFolder, saveModifiedOnly, notificationHandler);
            }

            var device = projectElement as IDevice;
            if (device != null)
            {
                this.SaveOfflineData(device, saveModifiedOnly, notificationHandler);
            }

            this.OnOfflineDataSaved();

            notificationHandler.NotifyFinished();

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Sets the target directory to the root folder.
        /// </summary>
        /// <param name="targetDirectory">The target directory.</param>
        public void SetTargetDirectory(DirectoryInfo targetDirectory)
        {
            this.tracing.EnterService(targetDirectory);

            // Applies the new directory to the root and, recursively, to every subfolder; with no
            // offline root the call does nothing. Only stored directories change here, and nothing
            // is written to disk until a save.
            if (targetDirectory == null)
            {
                throw new ArgumentNullException("targetDirectory");
            }

            this.SetTargetDirectory(this.OfflineFolderRoot, targetDirectory);

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Sets the file name of the specified offline device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="fileName">Name of the file.</param>
        public void SetTargetFileName(IDevice device, string fileName)
        {
            this.tracing.EnterService(device, fileName);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            // Only devices directly inside an offline folder are accepted, and the file is placed
            // in that folder's source directory. Example: folder source "D:\Plant\Line1" with
            // fileName "pump.lda" gives "D:\Plant\Line1\pump.lda".
            var offlineFolder = this.ProjectManager.GetParent(device) as IOfflineFolder;
            if (offlineFolder == null)
            {
                throw new InvalidOperationException("No parent defined.");
            }

            var folder = this.GetSourceDirectory(offlineFolder);

            var data = this.ProjectManager.GetDataElement<OfflineDeviceDataElement>(device);

            // A device without a device file gets one through SetDeviceFile; an existing file is
            // pointed at the new location through UpdateFile.
            if (data.DeviceFile == null)
            {
                data.SetDeviceFile(new FileInfo(Path.Combine(folder.FullName, fileName)));
            }
            else
            {
                data.UpdateFile(new FileInfo(Path.Combine(folder.FullName, fileName)));
            }

            this.tracing.LeaveService();
        }

        #region Events

        /// <summary>
        /// Occurs when the offline data has been saved.
        /// </summary>
        public event EventHandler OfflineDataSaved;

        #endregion Events

        #endregion IOfflineFrameFacade methods

        #region Methods of IConnectionInformationProvider

        /// <summary>
        /// Gets the connection information.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>The connection information.</returns>
        public ConnectionInformation GetConnectionInformation(IDevice device)
        {
            this.tracing.EnterService(device);

            // Returns whatever the device's OfflineDeviceDataElement holds, which is null after
            // RemoveConnectionInformation.
            var data = this.ProjectManager.GetDataElement<OfflineDeviceDataElement>(device);

            this.tracing.LeaveService(data.ConnectionInformation);
            return data.ConnectionInformation;
        }

        /// <summary>
        /// Stores the connection information.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="connectionInformation">The connection information.</param>
        public void StoreConnectionInformation(IDevice device, ConnectionInformation connectionInformation)
        {
            this.tracing.EnterService(device, connectionInformation);

            var data = this.ProjectManager.GetDataElement<OfflineDeviceDataElement>(device);
            // Storing a value equal to the stored one changes nothing: no event is raised, links
            // stay as they are and the device is not marked modified. A different value first
            // removes any existing link of the device to an online device.
            if (data.ConnectionInformation != null)
            {
                if (data.ConnectionInformation.Equals(connectionInformation))
                {
                    return;
                }

                if (this.DeviceLinks.HasLink(device))
                {
                    this.DeviceLinks.RemoveLink(device);
                }
            }

            // Subscribers to ConnectionInformationChanged are told after the value is stored, and
            // the device is then marked modified through the device application manager.
            data.ConnectionInformation = connectionInformation;

            this.OnConnectionInformationChanged(new ConnectionInformationEventArgs(device, connectionInformation));

            this.DeviceApplicationManager.SetIsModified(device);

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Removes the connection information.
        /// </summary>
        /// <param name="device">The device.</param>
        public void RemoveConnectionInformation(IDevice device)
        {
            this.tracing.EnterService(device);

            // Runs unconditionally, even when nothing was stored. It clears the value, raises the
            // event with null, drops any link and marks the device modified.
            var data = this.ProjectManager.GetDataElement<OfflineDeviceDataElement>(device);
            data.ConnectionInformation = null;

            this.OnConnectionInformationChanged(new ConnectionInformationEventArgs(device, null));

            if (this.DeviceLinks.HasLink(device))
            {
                this.DeviceLinks.RemoveLink(device);
            }

            this.DeviceApplicationManager.SetIsModified(device);

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Occurs when the connection information has changed.
        /// </summary>
        public event EventHandler<ConnectionInformationEventArgs> ConnectionInformationChanged;

        #endregion Methods of IConnectionInformationProvider

        #region Methods of ISupportsDeviceApplication

        /// <summary>
        /// Returns true if the device supports the device application.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>
        /// True if the device supports the device application.
        /// </returns>
        public bool SupportsDeviceApplication(IDevice device)
        {
            this.tracing.EnterService(device);

            var data = this.ProjectManager.GetDataElement<OfflineDeviceDataElement>(device);

            // A device without a device file counts as supporting the device application;
            // otherwise the file's own SupportsDeviceApplication decides.
            var result = data.DeviceFile == null || data.DeviceFile.SupportsDeviceApplication;

            this.tracing.LeaveService(result);
            return result;
        }

        #endregion Methods of ISupportsDeviceApplication

        #region Methods of IDeviceFileInformation

        /// <summary>
        /// Gets the file of the offline device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>
        /// The file or null if device has no file.
        /// </returns>
        public FileInfo GetFile(IDevice device)
        {
            this.tracing.EnterService(device);

            var data = this.ProjectManager.GetDataElement<OfflineDeviceDataElement>(device);

            // Null when the device has no device file.
            var result = data.DeviceFile == null ? null : data.DeviceFile.File;

            this.tracing.LeaveService(result);
            return result;
        }

        #endregion Methods of IDeviceFileInformation

        #region Methods

        /// <summary>
        /// Creates a folder named after the directory and records the directory in its data
        /// element. Folder information is loaded from info.xml only when that file exists, so a
        /// missing info.xml is not an error.
        /// </summary>
        private IOfflineFolder CreateOfflineFolder(DirectoryInfo directory, IProjectNotificationHandler notificationHandler)
        {
            this.tracing.EnterMethod(directory, notificationHandler);

            var folder = this.ObjectFactory.CreateOfflineFolder(directory.Name, directory);
            var data = this.ProjectManager.GetDataElement<OfflineFolderDataElement>(folder);
            data.UpdateDirectory(directory);

            var fileInfo = new FileInfo(Path.Combine(directory.FullName, "info.xml"));
            if (fileInfo.Exists)
            {
                data.ReadInfo(directory, notificationHandler);
            }

            this.tracing.LeaveMethod(folder);
            return folder;
        }

        private IOfflineFolder CreatePath(IOfflineFolder rootFolder, DirectoryInfo directory, IProjectNotificationHandler notificationHandler)
        {
            // Precondition: directory lies inside the root's source directory, because the
            // relative part is found by cutting off the root path's length. Example: root
            // "C:\Data" and file directory "C:\Data\Line1\Cell2" give "\Line1\Cell2", split into
            // "", "Line1" and "Cell2".
            var rootDirectory = this.ProjectManager.GetDataElement<OfflineFolderDataElement>(rootFolder).SourceDirectory;
            var relativePath = directory.FullName.Substring(rootDirectory.FullName.Length);
            var directories = relativePath.Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

            var currentDirectory = rootDirectory;
            var currentParent = rootFolder;

            foreach (var item in directories)
            {
                // Empty segments come from the leading separator, or from a file directly in the
                // root whose relative path is "". In that second case the root itself is returned.
                if (string.IsNullOrEmpty(item))
                {
                    continue;
                }

                var currentFolder = new DirectoryInfo(Path.Combine(currentDirectory.FullName, item));
                // Each segment reuses an existing offline folder of that name under the current
                // parent, or creates and inserts one, so files in the same directory share a
                // folder. In the example, "Line1" is looked up under the root and "Cell2" under
                // "Line1", and the "Cell2" folder is returned.
                var offlineFolder = this.ProjectManager.GetElementByName<IOfflineFolder>(currentParent, item);
                if (offlineFolder == null)
                {
                    offlineFolder = this.CreateOfflineFolder(currentFolder, notificationHandler);
                    this.ProjectManager.Insert(currentParent, offlineFolder);
                }

                currentDirectory = currentFolder;
                currentParent = offlineFolder;
            }

            return currentParent;
        }

        private DirectoryInfo CreateTargetDirectory(IOfflineFolder offlineFolder, IProjectNotificationHandler notificationHandler)
        {
            // The folder's source directory doubles as its save target and is created on disk if
            // missing. On failure the error is traced and notified and null is returned, and the
            // folder save then skips writing that folder's info.
            DirectoryInfo result = null;

            try
            {
                try
                {
                    var data = this.ProjectManager.GetDataElement<OfflineFolderDataElement>(offlineFolder);
                    result = data.SourceDirectory;

                    if (!result.Exists)
                    {
                        result.Create();
                    }
                }
                catch (Exception e)
                {
                    this.tracing.Exception(e);
                    notificationHandler.NotifyError(Resources.CreateFolderFailed);
                    return null;
                }
            }
            catch (Exception e)
            {
                notificationHandler.NotifyError(string.Format(CultureInfo.CurrentUICulture, Resources.SaveFolderFailed, offlineFolder.DisplayName));
                this.tracing.Exception(e);
            }

            return result;
        }

        private void SaveOfflineData(IOfflineFolder offlineFolder, bool saveModifiedOnly, IProjectNotificationHandler notificationHandler)
        {
            // Folder info is written when saving everything or when the folder itself is modified.
            // Children are visited in either case, so modified devices inside unmodified folders
            // are still saved.
            if (!saveModifiedOnly || this.ProjectManager.IsModified(offlineFolder, false))
            {
                var directory = this.CreateTargetDirectory(offlineFolder, notificationHandler);
                if (directory == null)
                {
                    return;
                }

                var data = this.ProjectManager.GetDataElement<OfflineFolderDataElement>(offlineFolder);
                // The directory is stored in the data element before WriteInfo, so the recorded
                // location matches where the info is written.
                data.UpdateDirectory(directory);

                data.WriteInfo(directory, notificationHandler);

                // The folder's own modified state is reset once its info has been written.
                this.ProjectManager.ResetIsModified(offlineFolder, false);
            }

            // Devices and subfolders are saved depth-first, in the order GetElements returns them.
            foreach (var projectElement in this.ProjectManager.GetElements(offlineFolder))
            {
                var device = projectElement as IDevice;
                if (device != null)
                {
                    this.SaveOfflineData(device, saveModifiedOnly, notificationHandler);
                }

                var folder = projectElement as IOfflineFolder;
                if (folder != null)
                {
                    this.SaveOfflineData(folder, saveModifiedOnly, notificationHandler);
                }
            }
        }

        private void SaveOfflineData(IDevice device, bool saveModifiedOnly, IProjectNotificationHandler notificationHandler)
        {
            // filename stays empty until the target path is known, so an error raised before that
            // point is reported with an empty name.
            var filename = string.Empty;
            try
            {
                if (!saveModifiedOnly || this.ProjectManager.IsModified(device, true))
                {
                    // The nearest offline folder of the device supplies the target directory.
                    var offlineFolder = this.GetFolder(device) as IOfflineFolder;
                    var directory = this.CreateTargetDirectory(offlineFolder, notificationHandler);

                    var data = this.ProjectManager.GetDataElement<OfflineDeviceDataElement>(device);
                    var deviceFile = data.DeviceFile;
                    // A device that never had a file gets one named by GetDefaultFilename with
                    // ".lda", made unique within the target directory. Example: if "Pump_A.lda"
                    // already exists there, the new file is "Pump_A~1.lda".
                    if (deviceFile == null)
                    {
                        var name = this.GetDefaultFilename(device, ".lda", DeviceNameLayout.Default);
                        name = this.GetUniqueFilename(directory, name);
                        data.SetDeviceFile(new FileInfo(Path.Combine(directory.FullName, name)));
                        deviceFile = data.DeviceFile;
                    }

                    // The file keeps its own name but goes into the current target directory.
                    // UpdateFile runs only when that location differs from the stored one, for
                    // example after SetTargetDirectory changed the folder's directory.
                    var info = new FileInfo(Path.Combine(directory.FullName, deviceFile.FileName));
                    filename = info.FullName;
                    if (!IsSameLocation(deviceFile.File, info))
                    {
                        data.UpdateFile(info);
                    }

                    // Writes with true, whereas the export methods pass false, and then resets the
                    // device's modified state.
                    deviceFile.Write(device, true);
                    this.ProjectManager.ResetIsModified(device, true);
                }
            }
            catch (Exception e)
            {
                this.tracing.Exception(e);
                notificationHandler.NotifyError(string.Format(CultureInfo.CurrentUICulture, Resources.SaveDeviceFileFailed, filename));
            }
        }

        /// <summary>
        /// Gets a unique filename to store the device file in the target directory.
        /// </summary>
        /// <param name="targetDirectory">The target directory.</param>
        /// <param name="filename">The filename.</param>
        /// <returns>
        /// Unique filename.
        /// </returns>
        public string GetUniqueFilename(DirectoryInfo targetDirectory, string filename)
        {
            // Inserts "~n" before the last dot until no file of that name exists, always starting
            // again from the original name so indices do not pile up. Example: with "unit.lda" and
            // "unit~1.lda" present, the result is "unit~2.lda". A name without a dot is returned
            // as given, without checking the directory.
            var currentFilename = filename;
            var index = 1;

            if (filename.Contains("."))
            {
                while (File.Exists(Path.Combine(targetDirectory.FullName, currentFilename)))
                {
                    var filenameWithIndex = string.Format("~{0}", index);
                    // LastIndexOf picks the final dot, so "v1.2.lda" becomes "v1.2~1.lda".
                    currentFilename = filename.Insert(filename.LastIndexOf("."), filenameWithIndex);
                    index++;
                }
            }

            return currentFilename;
        }

        /// <summary>
        /// Gets the default filename for the specified device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="extension">The file extension.</param>
        /// <param name="layout">The device name layout. Default uses the layout defined in the configuration.</param>
        /// <returns>
        /// The file name.
        /// </returns>
        public string GetDefaultFilename(IDevice device, string extension, DeviceNameLayout layout = DeviceNameLayout.Default)
        {
            // Default is resolved through the "SuggestNewFilenames" configuration value, whose
            // default argument is "Devicetype_Devicename". That value maps to Productname and
            // "Devicename" maps to Invariant. Any other value leaves Default, which below uses the
            // device name alone, like Invariant.
            if (layout == DeviceNameLayout.Default)
            {
                var layoutConfigValue = this.Configuration.GetValue("SuggestNewFilenames", "Devicetype_Devicename");
                if (layoutConfigValue == "Devicetype_Devicename")
                {
                    layout = DeviceNameLayout.Productname;
                }
                else if (layoutConfigValue == "Devicename")
                {
                    layout = DeviceNameLayout.Invariant;
                }
            }

            var deviceName = this.DeviceManager.GetDeviceName(device);

            var name = deviceName;
            // Productname puts the description's product name in front. Product "XC 200" with
            // device name "Tank 1" gives "XC 200_Tank 1", and an empty device name gives "XC 200"
            // with no underscore. Without a description the product part is empty, giving "_Tank
            // 1".
            if (layout == DeviceNameLayout.Productname)
            {
                var productName = string.Empty;
                var description = this.DescriptionManager.GetDescription(device);
                if (description != null)
                {
                    productName = description.ProductName;
                }

                name = productName;
                if (!string.IsNullOrEmpty(deviceName))
                {
                    name += "_" + deviceName;
                }
            }

            // Invalid file name characters are removed, then '.', ',' and ';' become '_' and
            // parentheses are dropped. Example: "Pump.A (B)" becomes "Pump_A B".
            foreach (var c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c.ToString(CultureInfo.InvariantCulture), string.Empty);
            }

            name = name.Replace('.', '_');
            name = name.Replace(',', '_');
            name = name.Replace(';', '_');
            name = name.Replace(")", string.Empty);
            name = name.Replace("(", string.Empty);

            // The extension is accepted with or without its dot: "lda" and ".lda" both yield
            // ".lda". Because dots in the name were replaced, the name's last dot is the one
            // before the extension, which is where GetUniqueFilename inserts "~n".
            if (!extension.StartsWith(".", StringComparison.InvariantCultureIgnoreCase))
            {
                extension = "." + extension;
            }

            return name + extension;
        }

        /// <summary>
        /// Determines whether the specified file info objects have the same location.
        /// </summary>
        /// <param name="info1">The first information object.</param>
        /// <param name="info2">The second information object.</param>
        /// <returns>
        /// True if the specified file info objects have the same location.
        /// </returns>
        public static bool IsSameLocation(FileSystemInfo info1, FileSystemInfo info2)
        {
            // Two nulls count as the same location and one null as different. Otherwise the full
            // paths are compared with exact, case-sensitive string equality.
            if (info1 == null)
            {
                return info2 == null;
            }

            if (info2 == null)
            {
                return false;
            }

            return info1.FullName == info2.FullName;
        }

        private void SetTargetDirectory(IOfflineFolder offlineFolder, DirectoryInfo targetDirectory)
        {
            // Stopping at a null folder makes the public overload a no-op when no offline root
            // exists.
            if (offlineFolder == null)
            {
                return;
            }

            var data = this.ProjectManager.GetDataElement<OfflineFolderDataElement>(offlineFolder);
            data.UpdateDirectory(targetDirectory);

            foreach (var projectElement in this.ProjectManager.GetElements(offlineFolder))
            {
                var folder = projectElement as IOfflineFolder;
                if (folder != null)
                {
                    // Each subfolder's directory is its parent's target plus the subfolder's
                    // display name. Devices are not touched here; their paths are rebuilt from the
                    // folder directory when saved.
                    var folderDirectory = new DirectoryInfo(Path.Combine(targetDirectory.FullName, folder.DisplayName));
                    this.SetTargetDirectory(folder, folderDirectory);
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="OfflineDataSaved" /> event.
        /// </summary>
        protected virtual void OnOfflineDataSaved()
        {
            // Null-conditional invoke, so raising the event without subscribers does nothing.
            OfflineDataSaved?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises the <see cref="ConnectionInformationChanged" /> event.
        /// </summary>
        /// <param name="e">The <see cref="ConnectionInformationChanged" /> instance containing the event data.</param>
        protected virtual void OnConnectionInformationChanged(ConnectionInformationEventArgs e)
        {
            // Same pattern: with no subscribers the call does nothing.
            ConnectionInformationChanged?.Invoke(this, e);
        }

        private IEnumerable<FileInfo> GetDeviceFileList(DirectoryInfo directory, bool includeSubdirectories)
        {
            var files = new List<FileInfo>();

            try
            {
                // Lists every file first and then filters by extension; the OEM flag is checked
                // for each LDA file.
                foreach (var item in directory.GetFiles("*.*", includeSubdirectories ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
                {
                    try
                    {
                        if (item.Extension.EndsWith(".lda", StringComparison.InvariantCultureIgnoreCase)
                            && OEMSettings.Functions.IsFunctionAdded("AddLDAOffline"))
                        {
                            files.Add(item);
                        }

                        if (item.Extension.EndsWith(".gdc", StringComparison.InvariantCultureIgnoreCase))
                        {
                            files.Add(item);
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure while filtering one entry is traced, and that entry is
                        // skipped.
                        this.tracing.Exception(e);
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                // GetFiles builds its array before any file is added, so a denied access anywhere
                // in the searched tree yields an empty list. Other I/O exceptions, such as a
                // missing directory, reach the caller.
                return files;
            }

            return files;
        }

        #endregion Methods

        #region Methods of IExportOfflineData

        /// <summary>
        /// Exports the offline data.
        /// </summary>
        /// <param name="projectElement">The offline element.</param>
        /// <param name="targetDirectory">The target directory.</param>
        /// <param name="notificationHandler">The notification handler.</param>
        public void ExportOfflineData(IProjectElement projectElement, DirectoryInfo targetDirectory, IProjectNotificationHandler notificationHandler)
        {
            this.tracing.EnterService(projectElement, targetDirectory, notificationHandler);

            if (projectElement == null)
            {
                throw new ArgumentNullException("projectElement");
            }

            if (targetDirectory == null)
            {
                throw new ArgumentNullException("targetDirectory");
            }

            if (notificationHandler == null)
            {
                throw new ArgumentNullException("notificationHandler");
            }

            // As with saving, a folder exports its subtree and a device exports one file. Other
            // element types export nothing but still get NotifyFinished.
            var offlineFolder = projectElement as IOfflineFolder;
            if (offlineFolder != null)
            {
                this.ExportOfflineData(offlineFolder, targetDirectory, notificationHandler);
            }

            var device = projectElement as IDevice;
            if (device != null)
            {
                this.ExportOfflineData(device, targetDirectory, notificationHandler);
            }

            notificationHandler.NotifyFinished();

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Exports the specified offline folder.
        /// </summary>
        /// <param name="offlineFolder">The offline folder.</param>
        /// <param name="targetDirectory">The target directory.</param>
        /// <param name="notificationHandler">The notification handler.</param>
        public void ExportOfflineData(IOfflineFolder offlineFolder, DirectoryInfo targetDirectory, IProjectNotificationHandler notificationHandler)
        {
            try
            {
                // Creates the target directory, writes the folder info there and puts devices
                // directly into it; each subfolder goes into a subdirectory named by its display
                // name. An exception raised in this frame stops the rest of this folder and is
                // reported with this folder's name.
                if (!targetDirectory.Exists)
                {
                    targetDirectory.Create();
                }

                var offlineFolderData = this.ProjectManager.GetDataElement<OfflineFolderDataElement>(offlineFolder);
                offlineFolderData.WriteInfo(targetDirectory, notificationHandler);

                foreach (var projectElement in this.ProjectManager.GetElements(offlineFolder))
                {
                    var device = projectElement as IDevice;
                    if (device != null)
                    {
                        this.ExportOfflineData(device, targetDirectory, notificationHandler);
                    }

                    var folder = projectElement as IOfflineFolder;
                    if (folder != null)
                    {
                        // CreateSubdirectory returns the subdirectory when it already exists, so
                        // exporting again into the same target reuses it.
                        this.ExportOfflineData(folder, targetDirectory.CreateSubdirectory(folder.DisplayName), notificationHandler);
                    }
                }
            }
            catch (Exception e)
            {
                notificationHandler.NotifyError(string.Format(CultureInfo.CurrentUICulture, Resources.SaveFolderFailed, offlineFolder.DisplayName));
                this.tracing.Exception(e);
            }
        }

        /// <summary>
        /// Exports the specified offline device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="targetDirectory">The target directory.</param>
        /// <param name="notificationHandler">The notification handler.</param>
        public void ExportOfflineData(IDevice device, DirectoryInfo targetDirectory, IProjectNotificationHandler notificationHandler)
        {
            var filename = string.Empty;
            try
            {
                // Export leaves the project unchanged. A missing device file is created standalone
                // and not stored in the data element, and an existing file has its File swapped to
                // the target only for the Write, then set back.
                var data = this.ProjectManager.GetDataElement<OfflineDeviceDataElement>(device);

                var deviceFile = data.DeviceFile;
                if (deviceFile == null)
                {
                    var name = this.GetDefaultFilename(device, ".lda", DeviceNameLayout.Default);
                    name = this.GetUniqueFilename(targetDirectory, name);
                    deviceFile = OfflineDeviceDataElement.CreateDeviceFile(new FileInfo(Path.Combine(targetDirectory.FullName, name)));
                }

                // filename is used only for the error message. The copy itself gets a unique name
                // derived from the original file name: if the target already holds "pump.lda", the
                // copy is written as "pump~1.lda".
                filename = new FileInfo(Path.Combine(targetDirectory.FullName, deviceFile.FileName)).FullName;
                var originalFile = deviceFile.File;
                deviceFile.File = new FileInfo(Path.Combine(targetDirectory.FullName, this.GetUniqueFilename(targetDirectory, originalFile.Name)));
                // Writes with false, whereas saving passes true.
                deviceFile.Write(device, false);
                deviceFile.File = originalFile;
            }
            catch (Exception e)
            {
                this.tracing.Exception(e);
                notificationHandler.NotifyError(string.Format(CultureInfo.CurrentUICulture, Resources.SaveDeviceFileFailed, filename));
            }
        }

        /// <summary>
        /// Exports the specified offline device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="targetFile">The target file.</param>
        /// <param name="notificationHandler">The notification handler.</param>
        public void ExportOfflineData(IDevice device, FileInfo targetFile, IProjectNotificationHandler notificationHandler)
        {
            var filename = string.Empty;
            try
            {
                // The requested name is made unique within its own directory before anything is
                // written, so an existing file of that name is not reused. "report.lda" becomes
                // "report~1.lda" when that file is present, and errors report this computed path.
                filename = Path.Combine(targetFile.Directory.FullName, this.GetUniqueFilename(targetFile.Directory, targetFile.Name));
                var data = this.ProjectManager.GetDataElement<OfflineDeviceDataElement>(device);
                var deviceFile = data.DeviceFile;
                if (deviceFile == null)
                {
                    deviceFile = OfflineDeviceDataElement.CreateDeviceFile(new FileInfo(filename));
                }

                var originalFile = deviceFile.File;
                deviceFile.File = new FileInfo(filename);
                deviceFile.Write(device, false);
                deviceFile.File = originalFile;
            }
            catch (Exception e)
            {
                this.tracing.Exception(e);
                notificationHandler.NotifyError(string.Format(CultureInfo.CurrentUICulture, Resources.SaveDeviceFileFailed, filename));
            }
        }

        #endregion Methods of IExportOfflineData
    }
}
