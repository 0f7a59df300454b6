/*
 * Links generic descriptions, devices, device modules and applications to their LXD model objects,
 * and builds descriptions from LXD documents and LDP packages. Device, module and application
 * lookups first ask the injected description manager for the description, then type-test it, so
 * any description that is not the expected LXD subtype gives null rather than an exception. The
 * LDP factory methods scan the package's preview list or its main documents and tie each
 * description to the package file path. Export opens the package itself and closes it in all
 * cases, while GetLdp hands an open package to its caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using LanrovelDocumentPackage;
using DorsaVo;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using Lanrovel.Implementations.Device.Description;
using Unity;

namespace Lanrovel.Implementations.Device.Components
{
    /// <summary>
    /// Provides access to the LXD-related objects for the <see cref="IDescription"/>.
    /// </summary>
    [Component]
    internal class LxdDescriptionManager : ILxdDescriptionManager
    {
        #region - Dependencies -

        /// <summary>
        /// Gets the device description manager
        /// </summary>
        [Dependency]
        public IDescriptionManager DescriptionManager
        {
            set { descriptionManager = value; }
            get
            {
                // The setter is the injection target; when nothing has been set yet, the getter
                // asks SystemManager to inject this instance's services and then returns whatever
                // the field holds.
                if (descriptionManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return descriptionManager;
            }
        }

        #endregion - Dependencies -

        #region - Initialization/Termination -

        /// <summary>
        /// Default constructor.
        /// </summary>
        public LxdDescriptionManager()
        {
            // get tracing or create noop instance if tracing not enabled
            tracing = SystemManager.GetTracing(this);
        }

        #endregion - Initialization/Termination -

        #region - ILxdDescriptionManager implementation -

        /// <summary>
        /// Gets the <see cref="LXD"/> from <see cref="IDescription"/>.
        /// </summary>
        /// <param name="description">The description.</param>
        /// <returns>The LXD object associated with the description.</returns>
        public LXD GetLxd(IDescription description)
        {
            tracing.EnterService(description);

            // The null check comes after EnterService, so a null argument is still traced before
            // the exception is thrown.
            if (description == null)
            {
                throw new ArgumentNullException("description");
            }

            LXD lxd = null;

            // Any other IDescription implementation is not an error here; the method simply
            // returns null.
            if (description is LxdDescription dsc)
            {
                lxd = dsc.Lxd;
            }

            tracing.LeaveService(lxd);
            return lxd;
        }

        /// <summary>
        /// Gets the <see cref="LDP"/> from <see cref="IDescription"/>.
        /// </summary>
        /// <param name="description">The description.</param>
        /// <returns>The LDP object associated with the description.</returns>
        public LDP GetLdp(IDescription description)
        {
            tracing.EnterService(description);

            if (description == null)
            {
                throw new ArgumentNullException("description");
            }

            LDP ldp = null;

            // Null is returned when the description is not an LxdDescription or has no enclosing
            // package file.
            if (description is LxdDescription dsc)
            {
                FileInfo pkgFile = dsc.EnclosingDocumentPackageFile;
                if (pkgFile != null)
                {
                    tracing.Debug("Opening LDP file {0} ...", pkgFile.FullName);
                    // A new package object is opened read-only on every call and is not closed
                    // here, so the caller owns it and must close it.
                    ldp = new LDP();
                    ldp.Open(pkgFile.FullName, FileAccess.Read);
                }
            }

            tracing.LeaveService(ldp);
            return ldp;
        }

        /// <summary>
        /// Gets the <see cref="LXDDevice"/> from <see cref="IDevice"/>.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>The LXD device object associated with the device.</returns>
        public LXDDevice GetLxd(IDevice device)
        {
            tracing.EnterService(device);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            LXDDevice lxd = null;

            // The device's description comes from the description manager, so a device described
            // by something other than an LxdDeviceDescription yields null.
            if (DescriptionManager.GetDescription(device) is LxdDeviceDescription dsc)
            {
                lxd = dsc.LxdDevice;
            }

            tracing.LeaveService(lxd);
            return lxd;
        }

        /// <summary>
        /// Gets the <see cref="LXDDeviceModuleBase"/> from <see cref="IDeviceModule"/>.
        /// </summary>
        /// <param name="deviceModule">The device module.</param>
        /// <returns>The LXD device module object associated with the device module.</returns>
        public LXDDeviceModuleBase GetLxd(IDeviceModule deviceModule)
        {
            tracing.EnterService(deviceModule);

            if (deviceModule == null)
            {
                throw new ArgumentNullException("deviceModule");
            }

            LXDDeviceModuleBase lxd = null;

            // Resolved the same way as the device overload, but the module description must be an
            // LxdDeviceModuleDescription.
            if (DescriptionManager.GetDescription(deviceModule) is LxdDeviceModuleDescription dsc)
            {
                lxd = dsc.LxdDeviceModuleBase;
            }

            tracing.LeaveService(lxd);
            return lxd;
        }

        /// <summary>
        /// Gets LXD related XMLElment.
        /// </summary>
        /// <param name="description"> IDecription is LxdDescription </param>
        /// <returns>Returns LXD RootElement</returns>
        public LXDElement GetLxdElement(IDescription description)
        {
            tracing.EnterService(description);

            if (description == null)
            {
                throw new ArgumentNullException("description");
            }

            LXDElement lxd = null;

            if (description is LxdDescription dsc)
            {
                // Returns the description's root XML element rather than the parsed LXD object
                // that GetLxd returns.
                lxd = dsc.RootElement;
            }

            tracing.LeaveService(lxd);
            return lxd;
        }

        /// <summary>
        /// Creates a description object from the LXD object.
        /// </summary>
        /// <param name="lxd">The LXD object.</param>
        /// <returns>Description object</returns>
        public IDescription CreateDescription(LXD lxd)
        {
            tracing.EnterService(lxd);

            if (lxd == null)
            {
                throw new ArgumentNullException("lxd");
            }

            IDescription description = null;

            // A device document takes precedence; an application is only used when Device is null,
            // and if both are null the result is null.
            if (lxd.Device != null)
            {
                description = new LxdDeviceDescription(lxd.Device, lxd.FileInfo);
            }
            else if (lxd.Application != null)
            {
                // An empty property dictionary is passed, unlike CreateApplicationDescription,
                // which passes the package's PropertyBag.
                description = new LxdApplicationDescription(lxd.Application, lxd.FileInfo, new Dictionary<string, string>());
            }

            tracing.LeaveService(description);
            return description;
        }

        /// <summary>
        /// Gets the <see cref="LXDApplication"/> from <see cref="IApplication"/>.
        /// </summary>
        /// <param name="application">The application.</param>
        /// <returns>The LXD application object associated with the application.</returns>
        public LXDApplication GetLxd(IApplication application)
        {
            tracing.EnterService(application);

            if (application == null)
            {
                throw new ArgumentNullException("application");
            }

            LXDApplication lxd = null;

            if (DescriptionManager.GetDescription(application) is LxdApplicationDescription dsc)
            {
                lxd = dsc.LxdApplication;
            }

            tracing.LeaveService(lxd);
            return lxd;
        }

        /// <summary>
        /// Export the data files of the LDP file containing the device through the IDevice interface.
        /// </summary>
        /// <param name="device">the device.</param>
        /// <param name="dataFileNamePattern">the data file namen pattern for regular expression matching.</param>
        /// <param name="targetDirectory">the targetdirectory.</param>
        /// <returns>returns a list of the exported file names, otherwise NULL.</returns>
        public IList<string> ExportDataFilesFromRelatedLDP(IDevice device, string dataFileNamePattern, string targetDirectory)
        {
            tracing.EnterService(device, dataFileNamePattern, targetDirectory);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            // An empty pattern or directory is rejected with the same exception type as a null
            // one.
            if (string.IsNullOrEmpty(dataFileNamePattern))
            {
                throw new ArgumentNullException("dataFileNamePattern");
            }

            if (string.IsNullOrEmpty(targetDirectory))
            {
                throw new ArgumentNullException("targetDirectory");
            }

            IList<string> exportedFiles = null;

            // If the device has no LXD device description, nothing is opened and null is returned.
            if (DescriptionManager.GetDescription(device) is LxdDeviceDescription deviceDescription)
            {
                tracing.Debug("Opening LDP file {0} ...", deviceDescription.EnclosingDocumentPackageFile.FullName);
                LDP ldp = new LDP();
                try
                {
                    ldp.Open(deviceDescription.EnclosingDocumentPackageFile.FullName, FileAccess.Read);

                    // Only the file name part of the LXD path is used as the key into the package,
                    // for example a FileName of "C:\\p\\drive.lxd" gives "drive.lxd".
                    string lxdName = System.IO.Path.GetFileName(deviceDescription.Lxd.FileName);
                    IList<string> allDataFiles = ldp.GetDataFileNames(lxdName);
                    // The pattern is built inside the try, so an invalid regular expression is
                    // caught below and the method returns null. IsMatch is unanchored: the pattern
                    // "csv" matches both "log.csv" and "csvdata.txt", so use "\\.csv$" to match
                    // the extension only.
                    Regex fileNameRegex = new Regex(dataFileNamePattern);
                    List<string> dataFilesToExport = new List<string>();
                    foreach (string dataFileName in allDataFiles)
                    {
                        if (fileNameRegex.IsMatch(dataFileName))
                        {
                            dataFilesToExport.Add(dataFileName);
                        }
                    }

                    // When no data file name matches, ExportDataFiles is not called and the result
                    // stays null instead of becoming an empty list.
                    if (0 < dataFilesToExport.Count)
                    {
                        exportedFiles = ldp.ExportDataFiles(lxdName, dataFilesToExport, targetDirectory);
                    }
                }
                catch (Exception ex)
                {
                    tracing.Exception("Error while exporting data files from LDP.", ex);
                    // Any failure while opening, matching or exporting turns into a null result;
                    // the finally block still closes the package.
                    return null;
                }
                finally
                {
                    ldp.Close();
                }
            }

            tracing.LeaveService(exportedFiles);
            return exportedFiles;
        }

        /// <summary>
        /// Creates a device description from LDP object.
        /// </summary>
        /// <param name="ldp">Ldp object</param>
        /// <returns>Device description object</returns>
        public IDeviceDescription CreateDeviceDescription(LDP ldp)
        {
            try
            {
                // Returns a description for the first preview document that is a device document,
                // and only when the package has at least one main document; otherwise the loop
                // moves on to the next preview entry.
                foreach (LXD lxd in ldp.GetPreviewList())
                {
                    if (lxd != null && lxd.IsDeviceDocument)
                    {
                        tracing.Debug("Device found. Get device description.");

                        if (ldp.GetMainDocumentNames().Count > 0)
                        {
                            FileInfo fileInfo = new FileInfo(ldp.PackageFilePath);

                            return new LxdDeviceDescription(lxd.Device, fileInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the package are logged and swallowed, so callers cannot tell a
                // failure from a package that has no device document.
                tracing.Exception("CreateDeviceDescription", ex);
            }

            return null;
        }

        /// <summary>
        /// Creates a device module description from LDP object.
        /// </summary>
        /// <param name="ldp">Ldp object</param>
        /// <returns>Device module description object</returns>
        public IDeviceModuleDescription CreateDeviceModuleDescription(LDP ldp)
        {
            try
            {
                // Same search as CreateDeviceDescription, but for the first device module
                // document, which is wrapped as an active module description.
                foreach (LXD lxd in ldp.GetPreviewList())
                {
                    if (lxd != null && lxd.IsDeviceModuleDocument)
                    {
                        tracing.Debug("Device module found. Get device module description.");

                        if (ldp.GetMainDocumentNames().Count > 0)
                        {
                            FileInfo fileInfo = new FileInfo(ldp.PackageFilePath);

                            return new LxdActiveDeviceModuleDescription(lxd.DeviceModule, fileInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                tracing.Exception("CreateDeviceModuleDescription", ex);
            }

            return null;
        }

        /// <summary>
        /// Creates a list of passive device module descriptions from LDP object.
        /// </summary>
        /// <param name="ldp">Ldp object</param>
        /// <returns>List of passive device module description objects</returns>
        public ReadOnlyCollection<IDeviceModuleDescription> CreatePassiveDeviceModuleDescriptions(LDP ldp)
        {
            List<IDeviceModuleDescription> passiveDeviceModuleDescriptions = new List<IDeviceModuleDescription>();
            try
            {
                // Unlike the other factories, this walks the main documents rather than the
                // preview list and collects every non-null passive module of every device found.
                foreach (string docName in ldp.GetMainDocumentNames())
                {
                    LXDDevice lxdDevice = ldp.GetMainDocument(docName).Device;
                    if (lxdDevice != null)
                    {
                        LXDPassiveDeviceModuleList listOfModules = lxdDevice.PassiveDeviceModuleList;
                        if (listOfModules != null)
                        {
                            foreach (LXDPassiveDeviceModule lxdPassiveDeviceModule in listOfModules.PassiveDeviceModules)
                            {
                                if (lxdPassiveDeviceModule != null)
                                {
                                    tracing.Debug("Device module found. Get device module description.");

                                    FileInfo fileInfo = new FileInfo(ldp.PackageFilePath);

                                    LxdPassiveDeviceModuleDescription passiveDeviceModuleDescription = new LxdPassiveDeviceModuleDescription(lxdPassiveDeviceModule, fileInfo);

                                    passiveDeviceModuleDescriptions.Add(passiveDeviceModuleDescription);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception the modules collected so far are still returned, so the list may
                // be partial rather than empty.
                tracing.Exception("CreatePassiveDeviceModuleDescriptions", ex);
            }

            return new ReadOnlyCollection<IDeviceModuleDescription>(passiveDeviceModuleDescriptions);
        }

        /// <summary>
        /// Creates a application description from LDP object.
        /// </summary>
        /// <param name="ldp">Ldp object</param>
        /// <returns>Application description object</returns>
        public IApplicationDescription CreateApplicationDescription(LDP ldp)
        {
            try
            {
                foreach (LXD lxd in ldp.GetPreviewList())
                {
                    if (lxd != null && lxd.IsApplicationDocument)
                    {
                        tracing.Debug("Application found. Get application description.");

                        if (ldp.GetMainDocumentNames().Count > 0)
                        {
                            FileInfo fileInfo = new FileInfo(ldp.PackageFilePath);


                            // The package's PropertyBag is handed to the application description
                            // along with the application and the package file.
                            return new LxdApplicationDescription(lxd.Application, fileInfo, ldp.PropertyBag);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                tracing.Exception("CreateApplicationDescription", ex);
            }

            return null;
        }

        #endregion - ILxdDescriptionManager implementation -

        #region - Private interface -

        #region - Fields -

        /// <summary>
        /// Obtained once in the constructor and used for every enter, leave, debug and exception
        /// trace.
        /// </summary>
        private readonly ITracing tracing;
        /// <summary>
        /// Backing field for DescriptionManager; it stays null until it is set or filled on first
        /// access.
        /// </summary>
        private IDescriptionManager descriptionManager;

        #endregion - Fields -

        #endregion - Private interface -
    }
}
