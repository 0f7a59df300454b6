/*
 * Builds and serves an in-memory catalogue of device, device module and application descriptions
 * read from LDP package files. LoadDescriptionIndex must run first: it scans the local LDP folder
 * synchronously and then starts a background thread that scans three module repository categories.
 * The members that read the description lists join that thread, so their callers block until
 * loading has finished. The four lists share one lock, the descriptionIndex list, which also
 * records the package files that produced descriptions so that no file is parsed twice.
 * Descriptions attached to project objects are read back from their DescriptionDataElement, where
 * ApplicationManager.InsertApplication stores an application's description.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using Lanrovel.Engineering;
using Lanrovel.Implementations.Device.Description;
using Lanrovel.Model.Device;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.Device;
using Lanrovel.Services.Packages;
using Lanrovel.Services.ProjectManager;

using LanrovelDocumentPackage;
using DorsaVo;

using Unity;

namespace Lanrovel.Implementations.Device.Components
{
    /// <summary>
    /// Implementation of IDescriptionManager.
    /// </summary>
    [Component]
    internal class DescriptionManager : IDescriptionManager
    {
        private readonly ITracing tracing;
        /// <summary>
        /// Holds a package's full path once for each description taken from it, so a package with
        /// two previews appears twice; it is also the lock object for this list and the three
        /// description lists below.
        /// </summary>
        private readonly List<string> descriptionIndex = new List<string>();
        private readonly List<IDeviceDescription> deviceDescriptions = new List<IDeviceDescription>();
        private readonly List<IDeviceModuleDescription> moduleDescriptions = new List<IDeviceModuleDescription>();
        private readonly List<IApplicationDescription> applicationDescriptions = new List<IApplicationDescription>();
        /// <summary>
        /// Set by LoadDescriptionIndex and null until then, so the Join calls in the list accessors
        /// need that method to have run first.
        /// </summary>
        private Thread loadDescriptionsThread;
        private IModuleRepositoryAccess moduleRepositoryAccess;
        private IProjectManager projectManager;

        /// <summary>
        /// Initializes a new instance of the DescriptionManager class.
        /// </summary>
        public DescriptionManager()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Access to the module repository service.
        /// </summary>
        [Dependency]
        public IModuleRepositoryAccess ModuleRepositoryAccess
        {
            get
            {
                if (this.moduleRepositoryAccess == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.moduleRepositoryAccess;
            }

            set
            {
                this.moduleRepositoryAccess = value;
            }
        }

        /// <summary>
        /// Access to the project management service.
        /// </summary>
        [Dependency]
        public IProjectManager ProjectManager
        {
            get
            {
                if (this.projectManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.projectManager;
            }

            set
            {
                this.projectManager = value;
            }
        }

        /// <summary>
        /// Starts loading of the descriptions.
        /// </summary>
        public void LoadDescriptionIndex()
        {
            // Local files are loaded on the caller's thread before the background thread starts,
            // so their paths are already indexed and a repository file with the same full path is
            // skipped.
            this.tracing.EnterService();
            this.LoadLocalFiles();
            // Calling this again replaces the thread reference, so later joins wait only for the
            // newest load.
            this.loadDescriptionsThread = new Thread(this.StartLoadDescriptions);
            this.loadDescriptionsThread.Start();
            this.tracing.LeaveService();
        }

        private void StartLoadDescriptions()
        {
            this.tracing.Info("{0}: Loading descriptions started at: {1}", "DescriptionManager", DateTime.Now.ToLongTimeString());
            // Categories are scanned in a fixed order, device descriptions, then user device
            // descriptions, then device module descriptions; each file goes through LoadPreviews,
            // which skips paths that are already indexed.
            foreach (var file in this.ModuleRepositoryAccess.GetModules("*.ldp", "DeviceDescription"))
            {
                this.LoadPreviews(file);
            }

            foreach (var file in this.ModuleRepositoryAccess.GetModules("*.ldp", "UserDeviceDescription"))
            {
                this.LoadPreviews(file);
            }

            foreach (var file in this.ModuleRepositoryAccess.GetModules("*.ldp", "DeviceModuleDescription"))
            {
                this.LoadPreviews(file);
            }

            this.tracing.Info("{0}: Loading descriptions finished at: {1}", "DescriptionManager", DateTime.Now.ToLongTimeString());

            // This counts index entries, one per stored description, not the number of distinct
            // files.
            this.tracing.Info("{0}: Count of descriptions: {1}", "DescriptionManager", this.descriptionIndex.Count);
        }

        /// <summary>
        /// Gets device descriptions.
        /// </summary>
        public ReadOnlyCollection<IDeviceDescription> DeviceDescriptions
        {
            get
            {
                this.tracing.EnterService();
                // Blocks until the background load has finished; after that, Join returns at once.
                this.loadDescriptionsThread.Join();

                ReadOnlyCollection<IDeviceDescription> deviceDescription;
                // The lock is taken on descriptionIndex because every writer in LoadPreviews locks
                // that same object.
                lock (this.descriptionIndex)
                {
                    deviceDescription = new ReadOnlyCollection<IDeviceDescription>(this.deviceDescriptions);
                }

                this.tracing.LeaveService(deviceDescription);
                return deviceDescription;
            }
        }

        /// <summary>
        /// Gets the description of a specified device.
        /// </summary>
        /// <param name="device">A device.</param>
        /// <returns>A description or null.</returns>
        public IDeviceDescription GetDescription(IDevice device)
        {
            this.tracing.EnterService(device);
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            // The description is the one stored on the device's DescriptionDataElement; the as
            // cast gives null when nothing is stored or when the stored description is of another
            // kind.
            var deviceDescription = DescriptionDataElement.GetInstance(device).Description as IDeviceDescription;

            this.tracing.LeaveService(deviceDescription);
            return deviceDescription;
        }
        
        /// <summary>
        /// Gets device module descriptions that are compatible to a specified device.
        /// </summary>
        /// <param name="deviceDescription">A device description.</param>
        /// <returns>All device module descriptions, that are compatible to the specified device.</returns>
        public ReadOnlyCollection<IDeviceModuleDescription> GetDeviceModuleDescriptions(IDeviceDescription deviceDescription)
        {
            this.tracing.EnterService(deviceDescription);
            if (deviceDescription == null)
            {
                throw new ArgumentNullException("deviceDescription");
            }

            this.loadDescriptionsThread.Join();

            var deviceModuleDescriptions = new List<IDeviceModuleDescription>();
            // The cast requires an LxdDeviceDescription; any other implementation throws
            // InvalidCastException here.
            var lxdDeviceDescription = (LxdDeviceDescription)deviceDescription;
            // Passive module descriptions come from the device description itself and are listed
            // first, ahead of any repository module.
            foreach (var passiveDeviceModuleDescription in lxdDeviceDescription.PassiveDeviceModuleDescriptions)
            {
                deviceModuleDescriptions.Add(passiveDeviceModuleDescription);
            }

            // add only the module descriptions with a matching slot type
            lock (this.descriptionIndex)
            {
                foreach (var deviceModuleDescription in this.moduleDescriptions)
                {
                    // A module is compatible when its slot type equals the slot type of at least
                    // one device slot, ignoring case; a device without slots accepts no active
                    // modules.
                    if (IsDeviceModuleCompatible(lxdDeviceDescription, deviceModuleDescription))
                    {
                        deviceModuleDescriptions.Add(deviceModuleDescription);
                    }
                }
            }

            this.tracing.LeaveService(deviceModuleDescriptions);
            return new ReadOnlyCollection<IDeviceModuleDescription>(deviceModuleDescriptions);
        }

        /// <summary>
        /// Gets the description of a specified device module.
        /// </summary>
        /// <param name="deviceModule">A device module.</param>
        /// <returns>A description or null.</returns>
        public IDeviceModuleDescription GetDescription(IDeviceModule deviceModule)
        {
            this.tracing.EnterService(deviceModule);
            if (deviceModule == null)
            {
                throw new ArgumentNullException("deviceModule");
            }

            // Same lookup as for devices, giving null when no description or one of another kind
            // is stored.
            var deviceModuleDescription = DescriptionDataElement.GetInstance(deviceModule).Description as IDeviceModuleDescription;

            this.tracing.LeaveService(deviceModuleDescription);
            return deviceModuleDescription;
        }

        /// <summary>
        /// Gets slots available for the preset device.
        /// </summary>
        /// <param name="deviceDescription">Description of the device, for which theslots will be searched.</param>
        /// <returns>Collection of the slots available for the device.</returns>
        public ReadOnlyCollection<ISlotDescription> GetSlotDescriptions(IDeviceDescription deviceDescription)
        {
            this.tracing.EnterService(deviceDescription);

            if (deviceDescription == null)
            {
                throw new ArgumentNullException("deviceDescription");
            }

            // Slots are copied into a new list in the order the LxdDeviceDescription gives them.
            var description = (LxdDeviceDescription)deviceDescription;
            var slotDescriptions = new List<ISlotDescription>();
            foreach (var slot in description.SlotDescriptions)
            {
                slotDescriptions.Add(slot);
            }

            this.tracing.LeaveService(slotDescriptions);
            return new ReadOnlyCollection<ISlotDescription>(slotDescriptions);
        }

        /// <summary>
        /// Resolves the preview of a device, device module or application description.
        /// </summary>
        /// <param name="description">A device, device module or application description.</param>
        public void ResolvePreview(IDescription description)
        {
            this.tracing.EnterService(description);

            if (description == null)
            {
                throw new ArgumentNullException("description");
            }

            // A description that is not an LxdDescription makes this cast throw; an already
            // resolved one is left alone.
            var lxdDescription = (LxdDescription)description;

            if (lxdDescription.IsPreview)
            {
                lxdDescription.ResolvePreview();
            }

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Gets application descriptions.
        /// </summary>
        public ReadOnlyCollection<IApplicationDescription> ApplicationDescriptions
        {
            get
            {
                this.tracing.EnterService();
                this.loadDescriptionsThread.Join();

                ReadOnlyCollection<IApplicationDescription> applicationDescription;
                lock (this.descriptionIndex)
                {
                    applicationDescription = new ReadOnlyCollection<IApplicationDescription>(this.applicationDescriptions);
                }

                this.tracing.LeaveService(applicationDescription);
                return applicationDescription;
            }
        }

        /// <summary>
        /// Gets the description of a specified application.
        /// </summary>
        /// <param name="application">An application.</param>
        /// <returns>A description or null.</returns>
        public IApplicationDescription GetDescription(IApplication application)
        {
            this.tracing.EnterService(application);
            if (application == null)
            {
                throw new ArgumentNullException("application");
            }

            // Returns what ApplicationManager.InsertApplication stored on the application's
            // DescriptionDataElement, or null if no application description is there.
            var applicationDescription = DescriptionDataElement.GetInstance(application).Description as IApplicationDescription;

            this.tracing.LeaveService(applicationDescription);
            return applicationDescription;
        }

        /// <summary>
        /// Gets the EnclosingDocumentPackageFile of the device description.
        /// </summary>
        /// <param name="deviceDescription">Wanted device description.</param>
        /// <returns>The EnclosingDocumentPackageFile of the description.</returns>
        public FileInfo GetDescriptionFile(IDescription deviceDescription)
        {
            // A null input and a non-Lxd description both give null rather than an exception.
            var device = deviceDescription as LxdDescription;

            if (device == null)
            {
                return null;
            }

            return device.EnclosingDocumentPackageFile;
        }

        private void LoadLocalFiles()
        {
            // Each missing piece (the configuration service, the ApplicationDirectory value or its
            // LDP subfolder) ends local loading quietly.
            var configuration = SystemManager.GetService<IConfiguration>();
            if (configuration == null)
            {
                return;
            }

            var appdir = configuration.GetValue("ApplicationDirectory", (string)null);
            if (appdir == null)
            {
                return;
            }

            // Only *.ldp files directly inside the LDP subfolder of the application directory are
            // scanned, not files in nested folders.
            var directory = new DirectoryInfo(Path.Combine(appdir, "LDP"));

            if (!directory.Exists)
            {
                return;
            }

            foreach (var file in directory.GetFiles("*.ldp"))
            {
                this.LoadPreviews(file);
            }
        }

        private void LoadPreviews(FileInfo file)
        {
            this.tracing.EnterMethod(file);

            // The check is made under the shared lock; a path enters the index only after at least
            // one description was taken from it, so a package without usable previews is opened
            // again on the next scan.
            lock (this.descriptionIndex)
            {
                if (this.descriptionIndex.Contains(file.FullName))
                {
                    this.tracing.LeaveMethod("EnclosingDocumentPackageFile already loaded.");
                    return;
                }
            }

            var ldpFile = new LDP();

            try
            {
                ldpFile.Open(file.FullName, FileAccess.Read);
            }
            catch (Exception ex)
            {
                this.tracing.Exception("Can not open LDP", ex);
                // A file that cannot be opened is traced and skipped without being indexed.
                return;
            }

            try
            {
                // Each preview is checked in the order device, device module, application; the
                // continue statements mean that a preview carrying both a device and a module is
                // stored only as a device description.
                foreach (var preview in ldpFile.GetPreviewList())
                {
                    if (preview != null)
                    {
                        if (preview.Device != null)
                        {
                            this.tracing.Debug("Device found. Storing description.");
                            var deviceDescription = new LxdDeviceDescription(preview.Device, file);
                            lock (this.descriptionIndex)
                            {
                                // The path and the description are added together under one lock,
                                // so readers never see one without the other.
                                this.descriptionIndex.Add(file.FullName);
                                this.deviceDescriptions.Add(deviceDescription);
                            }

                            continue;
                        }

                        if (preview.DeviceModule != null)
                        {
                            this.tracing.Debug("Device module found. Storing description.");
                            var moduleDescription = new LxdActiveDeviceModuleDescription(preview.DeviceModule, file);
                            lock (this.descriptionIndex)
                            {
                                this.descriptionIndex.Add(file.FullName);
                                this.moduleDescriptions.Add(moduleDescription);
                            }

                            continue;
                        }

                        if (preview.IsApplicationDocument)
                        {
                            this.tracing.Debug("Device found. Storing description.");
                            // The package's property bag is passed while the file is still open,
                            // before the finally block closes it.
                            var applicationDescription = new LxdApplicationDescription(preview.Application, file, ldpFile.PropertyBag);
                            lock (this.descriptionIndex)
                            {
                                this.descriptionIndex.Add(file.FullName);
                                this.applicationDescriptions.Add(applicationDescription);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A package whose previews cannot be read is traced and skipped, so one bad file
                // does not stop the rest.
                this.tracing.Exception("Can not read LDP", ex);
            }
            finally
            {
                // The package is closed even when reading a preview throws.
                ldpFile.Close();
            }

            this.tracing.LeaveMethod();
        }

        /// <summary>
        /// Compares against every slot of the device and stops at the first match; the cast means
        /// only LxdDeviceDescription instances are accepted.
        /// </summary>
        private static bool IsDeviceModuleCompatible(IDeviceDescription deviceDescription, IDeviceModuleDescription deviceModuleDescription)
        {
            var deviceDescriptionLocal = (LxdDeviceDescription)deviceDescription;
            foreach (var slotDescription in deviceDescriptionLocal.SlotDescriptions)
            {
                // string.Compare with OrdinalIgnoreCase returns 0 for text that differs only in
                // case, so "Slot" and "SLOT" count as the same slot type.
                if (string.Compare(slotDescription.SlotType, deviceModuleDescription.SlotType, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
