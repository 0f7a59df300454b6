/*
 * Connects the oscilloscope tool to one drive device: it builds and caches the lists of signals
 * that can be recorded, writes a recording setup into device parameters, and reads settings and
 * recorded traces back. Signal lists come from four places: an application archive, the device's
 * internal symbol database, external XML symbol files, and built-in math placeholders. Lists are
 * stored in a cache keyed by collection name, and the cache is cleared whenever the connection
 * goes online or offline. Recording setups are written under parameter code 730 plus the channel
 * or trigger number. WriteOscillogramSettings stops recording, writes one committed parameter
 * block and then starts charging. UploadOscillogramData reads the channel configuration first,
 * then the trace buffer, and starts charging again when it finishes.
 */
namespace Lanrovel.Oscilloscope2.Tool.D9400.Device {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.ExceptionServices;
    using System.Xml;
    using Adapter;
    using Common;
    using Communication;
    using Contracts;
    using Contracts.Adapter;
    using Contracts.Exceptions;
    using Contracts.Model;
    using Contracts.Model.Data;
    using Contracts.Model.Device;
    using Contracts.Model.Oscillogram;
    using Contracts.View;
    using Service_Tools_PlcDesignerSymbolDatabase;
    using Xceed.FileSystem;
    using Xceed.Zip;

    /// <summary>
    /// Device Selection class.
    /// </summary>
    internal class DeviceFacade9400 : IChargeableDeviceFacade, IExternalSignalSourceSupport, IExternalApplicationSignalSourceSupport
    {
        /// <summary>
        /// Device path of the uncompressed trace buffer. UploadOscillogramData reads it only for
        /// device types outside the tested prefix when the firmware is below 5.0.
        /// </summary>
        private const string OscillogramDeviceFilename = @"Device:\RAM\GDOData.bin";

        /// <summary>
        /// Device path of the compressed trace buffer, unpacked with LzwReader.Unzip. It is used
        /// for devices with the tested type prefix and for firmware 5.0 or later.
        /// </summary>
        private const string OscillogramZippedDeviceFilename = @"Device:\RAM\GDOZipData.bin";

        /// <summary>
        /// These three names make up _signalSourceCollectionNames, serve as cache keys, and select
        /// the branch taken in GetSignalSourceCollection.
        /// </summary>
        private const string ApplicationVariablesCollectionName = "ApplicationVariables";

        private const string InternalVariablesCollectionName = "InternalVariables";

        private const string MathFormulasCollectionName = "Formulae";

        /// <summary>
        /// Shared tool services used by every member. Cleanup sets this to null, so the facade
        /// cannot be used after Cleanup.
        /// </summary>
        private IToolBase _toolBase;

        /// <summary>
        /// Upper bound used by ValidateSampleRate and SampleRateHintText. It starts at
        /// 2,000,000,000,000 and is replaced only once, in the constructor, when the device is
        /// online at that moment.
        /// </summary>
        private ulong _maximumSampleRate;

        /// <summary>
        /// Cache of loaded signal source collections, keyed by collection name. It holds
        /// application variables, non-empty internal variables, and external files stored under
        /// keys that start with "ExternalSignalSources" plus an optional numeric suffix. The math
        /// collection is never stored here. The cache is emptied on Online and Offline connection
        /// events and in Cleanup.
        /// </summary>
        private readonly Dictionary<string, ISignalSourceCollection> _signalSourceCache = new Dictionary<string, ISignalSourceCollection>();

        /// <summary>
        /// Symbol name of system event 'Message'
        /// </summary>
        private const string SystemEventNameMessage = "Message";

        /// <summary>
        /// Symbol name of system event 'Warning'
        /// </summary>
        private const string SystemEventNameWarning = "Warning";

        /// <summary>
        /// Symbol name of system event 'TRIP'
        /// </summary>
        private const string SystemEventNameTrip = "TRIP";

        /// <summary>
        /// Symbol name of system event 'FQSP'
        /// </summary>
        private const string SystemEventNameFqsp = "FQSP";

        /// <summary>
        /// Symbol name of system event 'FAIL'
        /// </summary>
        private const string SystemEventNameFail = "FAIL";

        /// <summary>
        /// Holds the context object which is used to access appropriate data.
        /// </summary>
        private WeakReference _contextObject = new WeakReference(null);

        /// <summary>
        /// Holds all signal source collection names.
        /// </summary>
        private readonly string[] _signalSourceCollectionNames = { ApplicationVariablesCollectionName, InternalVariablesCollectionName, MathFormulasCollectionName };

        /// <summary>
        /// Initializes a new instance of the DeviceFacade class.
        /// </summary>
        /// <param name="toolBase">Provides base tool functionality.</param>
        /// <param name="deviceObject">Device object that contains appropriate data.</param>
        public DeviceFacade9400(IToolBase toolBase, object deviceObject)
        {
            _toolBase = toolBase;
            ContextObject = deviceObject;
            // The adapter is created for the same device object. Every parameter read, parameter
            // write and file upload in this class goes through it.
            DeviceAdapter = toolBase.FrameAdapterFactory.CreateDeviceAdapter(_toolBase, deviceObject);
            // Sets the zip library licence before LoadApplicationVariables opens any archive.
            Licenser.LicenseKey = "<XCEED_ZIP_LICENSE_KEY>";
            // Lets the cache be dropped on connection changes. Cleanup removes this handler.
            DeviceAdapter.ConnectionStateChanged += DeviceAdapter_ConnectionStateChanged;
            // Default used when the device is not online during construction.
            _maximumSampleRate = 2000000000000;
            // The repetition time is read only here. A connection that comes up later does not
            // update _maximumSampleRate.
            if (DeviceAdapter.ConnectionState == ConnectionState.Online)
            {
                // Read time basis of sample at device startup
                int peRepetitionTimeBase = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(739, 4)).ToInt32();
                int peRepetitionTimeInc = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(739, 3)).ToInt32();
                // Both factors are widened to ulong before they are multiplied, so large products
                // do not overflow int; for example, 1000 × 250 gives 250000.
                ulong peRepetitionTimeComplete = (ulong)peRepetitionTimeBase * (ulong)peRepetitionTimeInc;

                if (peRepetitionTimeComplete >= 0)
                {
                    // This becomes MaximumSampleRate. For example, 4,000,000 makes
                    // SampleRateHintText show 4, because the hint divides by 1,000,000.
                    _maximumSampleRate = peRepetitionTimeComplete;
                }
            }
        }

        #region Implementation of IDeviceFacade

        /// <summary>
        /// Gets the context object.
        /// </summary>
        public object ContextObject
        {
            get
            {
                // A weak reference does not keep the device object alive, so once the object has
                // been collected this getter returns null.
                if (!_contextObject.IsAlive)
                {
                    return null;
                }

                return _contextObject.Target;
            }

            // Every assignment wraps the value in a new WeakReference. Cleanup uses this setter to
            // drop the object.
            private set => _contextObject = new WeakReference(value);
        }

        /// <summary>
        /// Gets the adapter to control the device object.
        /// </summary>
        public IDeviceAdapter DeviceAdapter { get; }

        /// <summary>
        /// Cleanup this device facade and relieves memory.
        /// </summary>
        public void Cleanup()
        {
            // Order matters: the event handler is detached and the adapter cleaned up while
            // _toolBase is still set, and _toolBase is cleared last because the first statement
            // reaches the adapter through it.
            _toolBase.DeviceFacade.DeviceAdapter.ConnectionStateChanged -= DeviceAdapter_ConnectionStateChanged;
            DeviceAdapter.Cleanup();
            ContextObject = null;
            _signalSourceCache.Clear();
            _toolBase = null;
        }

        /// <summary>
        /// Gets the amount of channels this device supports.
        /// </summary>
        public int ChannelCount => 8;

        /// <summary>
        /// Gets the maximum sample rate this device can record with.
        /// </summary>
        public ulong MaximumSampleRate => _maximumSampleRate;

        /// <summary>
        /// Gets the minimum sample rate this device can record with.
        /// </summary>
        public ulong MinimumSampleRate => 62500;

        /// <summary>
        /// Gets the default sample rates that are allowed by this device.
        /// </summary>
        public ReadOnlyCollection<ulong> DefaultSampleRates => new List<ulong>
        {
            62500, //default value for legacy devices E94APB (EJ) & E94AS-RCJ
            250000//default value for legacy device E94AS-BTJ (woffset) & new devices (with genuine device firmware or... M300/M400/...)
        }.AsReadOnly();

        /// <summary>
        /// Gets a short description of the hints regarding to sample rates.
        /// </summary>
        public string SampleRateHintText => string.Format(Resources.SampleRateHintText, MaximumSampleRate / 1000000u);

        /// <summary>
        /// Gets the collection of all known signal source collections.
        /// </summary>
        public IEnumerable<string> SignalSourceCollectionNames => _signalSourceCollectionNames;

        /// <summary>
        /// Gets a signal source collection by its name.
        /// </summary>
        /// <param name="name">Name of the signal source collection.</param>
        /// <returns>Signal source collection object.</returns>
        public ISignalSourceCollection GetSignalSourceCollection(string name)
        {
            // Popups are allowed, so this call may show decision or file dialogs.
            return GetSignalSourceCollection(name, true);
        }

        /// <summary>
        /// Load the variable project.
        /// </summary>
        /// <param name="content">Content of the project as array of bytes.</param>
        public void LoadApplicationSignalSources(byte[] content)
        {
            // A null array is reported as FileTransferException. LoadApplicationVariablesFromFile
            // catches exactly that type and shows an error.
            if (content == null)
            {
                throw new FileTransferException("File is empty or has invalid content.");
            }

            // A null result is reported as a project identifier error. Otherwise the collection is
            // stored in the cache.
            ISignalSourceCollection signalSourceCollection = LoadApplicationVariables(ApplicationVariablesCollectionName, content);

            if (signalSourceCollection == null)
            {
                throw new FileTransferException("Project Id wrong.");
            }

            // An existing entry is removed first, so a newly loaded project replaces the old one
            // without a duplicate-key exception from Add.
            if (_signalSourceCache.ContainsKey(ApplicationVariablesCollectionName))
            {
                _signalSourceCache.Remove(ApplicationVariablesCollectionName);
            }

            _signalSourceCache.Add(ApplicationVariablesCollectionName, signalSourceCollection);
        }

        /// <summary>
        /// Gets a signal source collection by its name.
        /// </summary>
        /// <param name="name">Name of the signal source collection.</param>
        /// <param name="popUpAllowed">Flag if it is allowed to pop up views.</param>
        /// <returns>Signal source collection object.</returns>
        public ISignalSourceCollection GetSignalSourceCollection(string name, bool popUpAllowed)
        {
            // Any exception from the branches below is turned into an empty collection with the
            // requested name. Callers therefore get a collection instead of an exception, except
            // on the external branch, which can return null.
            try
            {
                // A null or empty name gives an unnamed empty collection, which is not cached.
                if (string.IsNullOrEmpty(name))
                {
                    List<ISignalSource> emptyList = new List<ISignalSource>();
                    return _toolBase.ModelFactory.CreateSignalSourceCollection<ISignalSourceCollection>(string.Empty, emptyList);
                }

                // A cache hit returns the stored instance, so repeated calls share one object and
                // do not upload or prompt again.
                if (_signalSourceCache.Keys.Contains(name))
                {
                    return _signalSourceCache[name];
                }
                else if (name == MathFormulasCollectionName)
                {
                    // Builds four math placeholders on each call. The first keeps the operator the
                    // factory gives it, and the others are set to subtraction, multiplication and
                    // division. The result is not cached and is marked as not reloadable.
                    List<ISignalSource> mathSources = new List<ISignalSource>();
                    IMathSignalSource mathSource = _toolBase.ModelFactory.CreateSignalSource<IMathSignalSource>();
                    mathSources.Add(mathSource);
                    mathSource = _toolBase.ModelFactory.CreateSignalSource<IMathSignalSource>();
                    mathSource.Operator = MathOperator.Subtraction;
                    mathSources.Add(mathSource);
                    mathSource = _toolBase.ModelFactory.CreateSignalSource<IMathSignalSource>();
                    mathSource.Operator = MathOperator.Multiplication;
                    mathSources.Add(mathSource);
                    mathSource = _toolBase.ModelFactory.CreateSignalSource<IMathSignalSource>();
                    mathSource.Operator = MathOperator.Division;
                    mathSources.Add(mathSource);
                    ISignalSourceCollection signalSourceCollection = _toolBase.ModelFactory.CreateSignalSourceCollection<ISignalSourceCollection>(name, mathSources);
                    signalSourceCollection.IsReloadable = false;

                    return signalSourceCollection;
                }
                else if (name.StartsWith("ExternalSignalSources", StringComparison.Ordinal))
                {
                    // External collections open a file dialog, so without popup permission this
                    // branch returns null rather than an empty collection.
                    // OpenExternalSignalSourceCollection stores the result under a key that may
                    // differ from name.
                    return popUpAllowed ? OpenExternalSignalSourceCollection(name) : null;
                }
                else if (name == ApplicationVariablesCollectionName)
                {
                    // Application variables are loaded in one of three ways. Adapters with project
                    // file access let the user choose between project and device. Environments
                    // with the automotive add-on try a linked offline device and then ask the
                    // user. Otherwise the archive is uploaded from the device directly.
                    var projectFileAccessDeviceAdapter = DeviceAdapter as IProjectFileAccessDeviceAdapter;
                    if (projectFileAccessDeviceAdapter != null)
                    {
                        // The dialog's own control buttons are hidden, so the user commits the
                        // choice through the decision view.
                        var popup = _toolBase.ViewFactory.CreatePopupDialog<IViewContainerPopupDialog>(_toolBase);
                        var decisionView = _toolBase.ViewFactory.CreateView<ILoadSourceFromProjectDecisionView>(_toolBase);
                        popup.Title = Resources.Oscilloscope + " - " + Resources.LoadApplicationVariables;
                        popup.IsControlButtonGroupVisible = false;
                        popup.View = decisionView;
                        popup.ShowPopupDialog();

                        if (popup.IsCommitted)
                        {
                            if (decisionView.IsLoadingFromProjectDecided)
                            {
                                // An empty project file gives no collection and nothing is cached.
                                // The lookup at the end of this branch then fails and becomes an
                                // empty collection.
                                byte[] content = projectFileAccessDeviceAdapter.LoadFileFromProject("ApplInfo.zip");
                                ISignalSourceCollection signalSourceCollection = content.Length > 0
                                                                                     ? LoadApplicationVariables(name, content)
                                                                                     : null;
                                if (signalSourceCollection != null)
                                {
                                    _signalSourceCache.Add(name, signalSourceCollection);
                                }
                            }
                            else if (decisionView.IsLoadingFromDeviceDecided)
                            {
                                // Add is used without removing anything first. This works because
                                // a cached entry for this name would already have been returned by
                                // the cache check above.
                                byte[] content = DeviceAdapter.UploadFile(@"Device:\NVM\Projects\AP00001\APPINFO.ZIP");
                                ISignalSourceCollection signalSourceCollection = LoadApplicationVariables(name, content);
                                if (signalSourceCollection != null)
                                {
                                    _signalSourceCache.Add(name, signalSourceCollection);
                                }
                            }
                        }
                    }
                    else if (_toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsAutomotiveAddOnInstalled)
                    {
                        // Records whether the linked offline device supplied the archive. If it
                        // did not, the user is asked where to load from.
                        bool symbolFileLoaded = false;
                        var linkableOfflineDeviceAdapter = DeviceAdapter as ILinkableOfflineDeviceAdapter;
                        if (linkableOfflineDeviceAdapter != null && linkableOfflineDeviceAdapter.HasLinkedOfflineDevice)
                        {
                            // Load application data by linked offline device
                            byte[] content = linkableOfflineDeviceAdapter.GetApplicationFileFromLinkedOfflineDevice();
                            if (content != null && content.Length > 0)
                            {
                                // Whatever LoadApplicationVariables returns is cached directly,
                                // with no null check on the result.
                                _signalSourceCache.Add(name, LoadApplicationVariables(name, content));
                                symbolFileLoaded = true;
                            }
                        }

                        if (!symbolFileLoaded)
                        {
                            // Let user decide by decision popup
                            var popup = _toolBase.ViewFactory.CreatePopupDialog<IViewContainerPopupDialog>(_toolBase);
                            var decisionView = _toolBase.ViewFactory.CreateView<ILoadSourceDecisionView>(_toolBase);
                            popup.Title = Resources.Oscilloscope + " - " + Resources.LoadApplicationVariables;
                            popup.IsControlButtonGroupVisible = false;
                            popup.View = decisionView;
                            popup.ShowPopupDialog();

                            if (popup.IsCommitted)
                            {
                                if (decisionView.IsLoadingFromDeviceDecided)
                                {
                                    // Uploads the archive from the device's project folder in
                                    // non-volatile memory.
                                    byte[] content = DeviceAdapter.UploadFile(@"Device:\NVM\Projects\AP00001\APPINFO.ZIP");
                                    _signalSourceCache.Add(name, LoadApplicationVariables(name, content));
                                }
                                else if (decisionView.IsLoadingFromOfflineDeviceDecided)
                                {
                                    // The adapter is checked again because the user can pick the
                                    // offline option even when no device is linked. In that case
                                    // nothing is cached.
                                    var deviceAdapter = DeviceAdapter as ILinkableOfflineDeviceAdapter;
                                    if (deviceAdapter != null && deviceAdapter.HasLinkedOfflineDevice)
                                    {
                                        byte[] content = deviceAdapter.GetApplicationFileFromLinkedOfflineDevice();
                                        _signalSourceCache.Add(name, LoadApplicationVariables(name, content));
                                    }
                                }
                                else
                                {
                                    // The file branch caches through LoadApplicationSignalSources,
                                    // under ApplicationVariablesCollectionName, which is the same
                                    // key as name in this branch.
                                    LoadApplicationVariablesFromFile();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Load signal sources for the actual device.
                        byte[] content = DeviceAdapter.UploadFile(@"Device:\NVM\Projects\AP00001\APPINFO.ZIP");
                        _signalSourceCache.Add(name, LoadApplicationVariables(name, content));
                    }

                    // If no branch stored an entry, for example because the dialog was cancelled
                    // or the content was empty, this indexer throws KeyNotFoundException. The
                    // catch below then returns an empty collection.
                    return _signalSourceCache[name];
                }
                else if (name == InternalVariablesCollectionName)
                {
                    // Load signal sources for the actual device.
                    byte[] content = DeviceAdapter.UploadFile(@"Device:\ROM\MCTRL.SDB");

                    ISignalSourceCollection signalSourceCollection = LoadInternalVariables(name, content);
                    // Only a non-empty result is cached. An empty one, such as the result of a
                    // read error, is returned but uploaded again on the next call.
                    if (signalSourceCollection.Any())
                    {
                        _signalSourceCache.Add(name, signalSourceCollection);
                    }
                    else
                    {
                        return signalSourceCollection;
                    }

                    return _signalSourceCache[name];
                }
                else
                {
                    // Load all other signal source types for the actual device.
                    return DeviceAdapter.GetSignalSourceCollection(name);
                }
            }
            catch (Exception)
            {
                // The name was already checked by string.IsNullOrEmpty at the top. This line still
                // guards against null before the name is used for the empty collection.
                name = string.IsNullOrEmpty(name) ? string.Empty : name;
                List<ISignalSource> emptyList = new List<ISignalSource>();
                return _toolBase.ModelFactory.CreateSignalSourceCollection<ISignalSourceCollection>(name, emptyList);
            }
        }

        /// <summary>
        /// Loads application variables from file.
        /// </summary>
        private void LoadApplicationVariablesFromFile()
        {
            // The file dialog accepts only .lda application description files.
            var popup = _toolBase.ViewFactory.CreatePopupDialog<IFileOpenPopupDialog>(_toolBase);
            popup.Title = Resources.OpenApplicationDescriptionFile;
            popup.IsOptionVisible = false;
            popup.Filter = Resources.ApplicationDescriptionFile + " (*.lda)|*.lda";
            popup.ShowPopupDialog();
            if (popup.IsCommitted)
            {
                // If the chosen file does not exist, nothing is reported and the cache stays
                // unchanged.
                if (File.Exists(popup.FileName))
                {
                    try
                    {
                        // Only FileTransferException is shown to the user here. Other exceptions
                        // from reading or loading propagate to the caller.
                        byte[] content = DeviceAdapter.LoadSymbolFile(popup.FileName);
                        LoadApplicationSignalSources(content);
                    }
                    catch (FileTransferException)
                    {
                        _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter()
                                 .ShowError(Resources.ErrorWhileLoadingApplicationFile);
                    }
                }
            }
        }

        /// <summary>
        /// Gets all signal source collections.
        /// </summary>
        /// <returns>Collection of <seealso cref="ISignalSourceCollection"/>s.</returns>
        public ReadOnlyCollection<ISignalSourceCollection> GetAllSignalSourceCollections()
        {
            // Includes the math formula collection.
            return GetAllSignalSourceCollections(true);
        }

        /// <summary>
        /// Open external signal source collection.
        /// </summary>
        /// <param name="name">Name of collection.</param>
        /// <returns>Newly created external signal source collection.</returns>
        public IExternalSignalSourceCollection OpenExternalSignalSourceCollection(string name)
        {
            // Finds a free cache key by appending an increasing counter. For example, if
            // "ExternalSignalSources" and "ExternalSignalSources1" are taken, the key becomes
            // "ExternalSignalSources2". The key is chosen before the dialog opens.
            string collectionName = name;
            int counter = 0;
            while (_signalSourceCache.ContainsKey(collectionName))
            {
                counter++;
                collectionName = name + counter;
            }

            IFileOpenPopupDialog popup = _toolBase.ViewFactory.CreatePopupDialog<IFileOpenPopupDialog>(_toolBase);
            popup.Title = Resources.LoadSymbolFile;
            popup.IsOptionVisible = false;
            popup.Filter = Resources.SymbolFile + " (*.sym_xml)|*.sym_xml|" + Resources.AllFiles + " (*.*)|*.*";
            popup.ShowPopupDialog();

            // Cancelling returns null and caches nothing.
            if (!popup.IsCommitted)
            {
                return null;
            }

            // A name for a file that no longer exists also returns null without a message.
            if (!File.Exists(popup.FileName))
            {
                return null;
            }

            // LoadExternalVariables returns null only when the XML document as a whole fails to
            // parse. A missing or non-numeric attribute raises InvalidDataException, which is not
            // caught on the way out of this method.
            IExternalSignalSourceCollection collection = LoadExternalVariables(collectionName, popup.FileName);
            if (collection == null)
            {
                return null;
            }

            // Caching makes the file appear in GetAllSignalSourceCollections until it is removed
            // or the connection changes.
            _signalSourceCache.Add(collectionName, collection);

            return collection;
        }

        /// <summary>
        /// Gets all signal source collections.
        /// </summary>
        /// <param name="includeVirtualSignalSources">Include virtual signal sources e.g. variable formulas.</param>
        /// <returns>Collection of <seealso cref="ISignalSourceCollection"/>s.</returns>
        public ReadOnlyCollection<ISignalSourceCollection> GetAllSignalSourceCollections(bool includeVirtualSignalSources)
        {
            // Collects the default collections first, then the cached external ones.
            List<ISignalSourceCollection> listOf = new List<ISignalSourceCollection>();

            // Add default signal source collections
            foreach (string signalSourceCollectionName in _toolBase.DeviceFacade.SignalSourceCollectionNames)
            {
                // Each name is resolved through the tool base's device facade with popups allowed.
                // This loop can therefore show dialogs and fill the cache.
                ISignalSourceCollection signalSourceCollection = _toolBase.DeviceFacade.GetSignalSourceCollection(signalSourceCollectionName);

                // SignalSources is virtual
                if (!includeVirtualSignalSources && signalSourceCollection.Name == MathFormulasCollectionName)
                {
                    continue;
                }

                // Add not empty signal source collections
                if (signalSourceCollection.Any())
                {
                    // Empty collections, such as those returned after failed loads, are left out
                    // of the result.
                    listOf.Add(signalSourceCollection);
                }
            }

            // Add external signal sources
            foreach (string name in _signalSourceCache.Keys)
            {
                // External collections exist only in the cache, so they are found by key prefix.
                // Every key from OpenExternalSignalSourceCollection matches this prefix.
                if (name.StartsWith("ExternalSignalSources", StringComparison.Ordinal))
                {
                    // Get external signal source collection
                    ISignalSourceCollection signalSourceCollection = _signalSourceCache[name];
                    if (signalSourceCollection != null)
                    {
                        listOf.Add(signalSourceCollection);
                    }
                }
            }

            // Convert intermediate list to read only collections.
            return listOf.AsReadOnly();
        }

        /// <summary>
        /// Removes a signal source collection from cache by its name.
        /// </summary>
        /// <param name="name">Name of signal source collection.</param>
        public void RemoveSignalSourceFromCache(string name)
        {
            // Does nothing if the name is not cached.
            if (_signalSourceCache.Keys.Contains(name))
            {
                _signalSourceCache.Remove(name);
            }
        }

        #endregion

        #region Implementation of IExternalSignalSourceSupport

        /// <summary>
        /// Reads the option from a new environment adapter each time it is queried, so changes to
        /// the option are seen immediately.
        /// </summary>
        public bool IsExternalSignalSourceFileLoadSupported => _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsExternalSymbolFileLoadOptionActive;

        #endregion

        #region Signal Source Read Helper

        /// <summary>
        /// Loads all variable information from the given project file.
        /// </summary>
        /// <param name="listName">Name of the signal source collection.</param>
        /// <param name="appInfoFileContent">Content of the project.</param>
        /// <returns>Signal Source Collection</returns>
        [HandleProcessCorruptedStateExceptions]
        private ISignalSourceCollection LoadApplicationVariables(string listName, byte[] appInfoFileContent)
        {
            // Opens the archive bytes, takes the first .ECI entry, copies it to the temporary
            // directory and reads it with EciFileReader. Each accepted variable becomes a source
            // with hardware zone 0, addressed by RefId and Offset. The method returns a PLC
            // collection that also carries the task list.
            List<ISignalSource> signalSources = new List<ISignalSource>();
            // Starts empty, so if both archive attempts fail the method falls back to the
            // adapter's collection.
            AbstractFile[] sourceFileList = { };
            try
            {
                // The archive is read from memory. Only entries matching *.ECI are listed.
                ZipArchive sourceZFile = new ZipArchive(new StreamFile(new MemoryStream(appInfoFileContent)));
                sourceFileList = sourceZFile.GetFiles(false, "*.ECI");
            }
            catch (Exception exception)
            {
                // Error in zip file structure.
                _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(Resources.ErrorCorruptFileStructure, exception);

                try
                {
                    // Fix error in zip file structure with help of ZIP_Repair.
                    appInfoFileContent[appInfoFileContent.Length - 1] = 0;
                    ZipArchive sourceZFile = new ZipArchive(new StreamFile(new MemoryStream(appInfoFileContent)));
                    _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(Resources.ErrorFixedCorruptFileStructure);

                    // Try to read variables for a second time.
                    sourceFileList = sourceZFile.GetFiles(false, "*.ECI");
                }
                catch (Exception)
                {
                    // Production of dummy data frame.
                    _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(Resources.ErrorCorruptFileStructure, exception);
                }
            }

            if (sourceFileList.Length == 0)
            {
                // With no ECI entry, the adapter's own collection for this name is returned.
                return DeviceAdapter.GetSignalSourceCollection(listName);
            }

            // Only the first matching entry is used, even if the archive has several.
            string fileName = Path.GetFileName(sourceFileList[0].FullName);
            if (fileName == null)
            {
                // Path.GetFileName returns null only for a null path. In that case an empty PLC
                // collection with no tasks is returned.
                return _toolBase.ModelFactory.CreateSignalSourceCollection<IPlcSignalSourceCollection>(listName, signalSources, new List<ITask>());
            }

            string tempPath = Path.Combine(_toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().TemporaryDirectoryPath, fileName);

            // The copy overwrites any earlier file with the same name in the temporary directory.
            sourceFileList[0].CopyTo(new DiskFile(tempPath), true);

            // The reader is disposed once the collection has been built, so the temporary file is
            // not held open.
            using (EciFileReader reader = new EciFileReader(tempPath))
            {
                foreach (EciVariableUser variableData in reader.GetEciVariables().Values)
                {
                    // Function-block entries are skipped unless they are flagged FAKE or HISTORY,
                    // or their variable has ARRAY type. The type check is exact, so subclasses of
                    // EciVariableFunctionBlock are not skipped here.
                    if (variableData.GetType() == typeof(EciVariableFunctionBlock) && !variableData.GetFlag(EciVariableFlag.FAKE) && !variableData.GetFlag(EciVariableFlag.HISTORY) &&
                        (variableData.Variable == null || variableData.Variable.TypeClass != EciTypeClass.ARRAY))
                    {
                        continue;
                    }

                    // Names with the "L_" prefix are excluded, ignoring case.
                    if (variableData.Name.StartsWith("L_", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    // A second reserved prefix is excluded the same way, ignoring case.
                    if (variableData.Name.StartsWith("LANROVEL_", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    // Application variables use hardware zone 0, segment RefId and the variable
                    // offset. UploadChannelConfiguration matches channels against this address.
                    IIec1131VariableAddress address = _toolBase.ModelFactory.CreateAddress<IIec1131VariableAddress>(0, (int)variableData.RefId, (int)variableData.Offset);
                    INumberSet numberSet = _toolBase.GetNumberSet(variableData.TypeName);

                    if (numberSet == null)
                    {
                        // Variables whose type name has no known number set are dropped without a
                        // message.
                        continue;
                    }

                    string unit = GetUnit(variableData.Name);
                    // The qualified name and the project id from the reader identify the source.
                    // The unit comes from the name pattern.
                    var signalSource = _toolBase.ModelFactory.CreateSignalSource<IIec1131VariableSignalSource>(variableData.QualifiedName, numberSet, address, reader.ProjectId, unit);

                    try
                    {
                        // The scaling callback is attached before UpdateScalingValues runs. A
                        // failure is shown quietly and the source is still added, without scaling.
                        signalSource.ConfigureScaling = ConfigureScaling;
                        signalSource.IsConfigurationEnabled = signalSource.UpdateScalingValues();
                    }
                    catch (Exception exception)
                    {
                        _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(Resources.ErrorReadingScalingInformation, exception);
                    }

                    signalSources.Add(signalSource);
                }

                // The tasks are kept in the collection so uploaded channels can get their task
                // context back by index.
                List<ITask> tasks = reader.GetTasks();

                return _toolBase.ModelFactory.CreateSignalSourceCollection<IPlcSignalSourceCollection>(listName, signalSources, tasks);
            }
        }

        /// <summary>
        /// Loads all variable information from the device symbol file.
        /// </summary>
        /// <param name="listName">Name of the signal source collection.</param>
        /// <param name="symbolFileContent">Content of the symbol file.</param>
        /// <returns>Signal Source Collection</returns>
        [HandleProcessCorruptedStateExceptions]
        private ISignalSourceCollection LoadInternalVariables(string listName, byte[] symbolFileContent)
        {
            // Writes the symbol database bytes to DUMP.SDB in the temporary directory, opens it
            // with the symbol database reader, and turns each named variable into a source with
            // hardware zone 1 and project id 0. Every failure is shown as a quiet error, and
            // whatever was collected is returned.
            List<ISignalSource> signalSources = new List<ISignalSource>();

            try
            {
                string tempFile = Path.Combine(_toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().TemporaryDirectoryPath, "DUMP.SDB");

                if (File.Exists(tempFile))
                {
                    // Any earlier dump is deleted first, so a leftover file is never read if the
                    // write fails.
                    File.Delete(tempFile);
                }

                File.WriteAllBytes(tempFile, symbolFileContent);

                // These checks throw IOException. The outer catch shows it, and an empty
                // collection is returned.
                if (!File.Exists(tempFile))
                {
                    throw new IOException("Symbol file not found.");
                }

                FileInfo fileInfo = new FileInfo(tempFile);
                if (fileInfo.Length == 0)
                {
                    throw new IOException("Symbol file has no content.");
                }
                
                PlcDesignerSymbolDatabase symbolDatabase = new PlcDesignerSymbolDatabase();

                // Any return code other than SDB_NONE counts as a read failure.
                if (symbolDatabase.LoadSymbolFile(tempFile) != (int)SymbolDataBaseError.SDB_NONE)
                {
                    throw new IOException("Symbol file read error.");
                }

                int variableCount = symbolDatabase.CountVariables;
                for (int index = 0; index < variableCount; index++)
                {
                    // Each variable has its own try block, so one bad entry is reported and
                    // skipped while the loop continues.
                    try
                    {
                        int dataSegment = symbolDatabase.GetDataSegment(index);
                        int offset = symbolDatabase.GetOffset(index);
                        // The type name returned here, not the variable name, is used below to
                        // look up the number set.
                        string variableName = symbolDatabase.GetVariableTypeAsName(index);
                        string nameOfVariable = symbolDatabase.VariableNames[index];

                        if (string.IsNullOrEmpty(nameOfVariable))
                        {
                            // skip empty variable names
                            continue;
                        }

                        // Internal variables use hardware zone 1, which keeps their addresses
                        // apart from application variables in zone 0.
                        IIec1131VariableAddress address = _toolBase.ModelFactory.CreateAddress<IIec1131VariableAddress>(1, dataSegment, offset);
                        INumberSet numberSet = _toolBase.GetNumberSet(variableName);

                        if (numberSet == null)
                        {
                            // An unknown type is thrown and caught by the per-variable handler, so
                            // that variable is reported and skipped.
                            throw new InvalidDataException("Unknown number type");
                        }

                        string unit = GetUnit(nameOfVariable);
                        var signalSource = _toolBase.ModelFactory.CreateSignalSource<IIec1131VariableSignalSource>(nameOfVariable, numberSet, address, 0u, unit);

                        try
                        {
                            signalSource.ConfigureScaling = ConfigureScaling;
                            signalSource.IsConfigurationEnabled = signalSource.UpdateScalingValues();
                        }
                        catch (Exception exception)
                        {
                            _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(Resources.ErrorReadingScalingInformation, exception);
                        }

                        signalSources.Add(signalSource);
                    }
                    catch (Exception exception)
                    {
                        _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError("Read error in SDB file.", exception);
                    }
                }

                symbolDatabase.Destroy();
            }
            catch (Exception exception)
            {
                _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError("Read error in SDB file.", exception);
            }

            // Always returns a collection, which may be empty. GetSignalSourceCollection caches it
            // only when it is not empty.
            return _toolBase.ModelFactory.CreateSignalSourceCollection<ISignalSourceCollection>(listName, signalSources);
        }

        /// <summary>
        /// Loads all variable information from a device independent symbol file.
        /// </summary>
        /// <param name="listName">Name of the signal source collection.</param>
        /// <param name="fileName">Name of the symbol file.</param>
        /// <returns>Signal Source Collection</returns>
        [HandleProcessCorruptedStateExceptions]
        private IExternalSignalSourceCollection LoadExternalVariables(string listName, string fileName)
        {
            // Reads an XML symbol file in which each SymbolVarList/Var element gives a variable
            // name as inner text. Four integer attributes form the address, and a Type attribute
            // gives the number type. Sources are created with project id 0 and no unit.
            List<ISignalSource> signalSources = new List<ISignalSource>();

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(fileName);

                XmlNodeList variableNodes = xmlDoc.SelectNodes("//SymbolVarList/Var");
                // If the query yields null, an empty collection that still records the file name
                // is returned.
                if (variableNodes == null)
                {
                    // No variable nodes exist.
                    IExternalSignalSourceCollection signalSourceCollection = _toolBase.ModelFactory.CreateSignalSourceCollection<IExternalSignalSourceCollection>(listName, signalSources);
                    signalSourceCollection.FileName = fileName;
                    return signalSourceCollection;
                }

                // Every matched node is cast to XmlElement by the foreach.
                foreach (XmlElement planModeNode in variableNodes)
                {
                    try
                    {
                        if (planModeNode == null)
                        {
                            continue;
                        }

                        var variableName = planModeNode.InnerText;

                        // GetAttribute returns an empty string for a missing attribute, so a
                        // missing or non-numeric value fails TryParse with the invariant culture.
                        // The InvalidDataException is not caught by the XmlException handlers and
                        // leaves the method.
                        if (!int.TryParse(
                            planModeNode.GetAttribute("LanrovelHWIndex"),
                            NumberStyles.Integer,
                            CultureInfo.InvariantCulture,
                            out var lanrovelHwIndexValue))
                        {
                            throw new InvalidDataException(
                                string.Format(
                                    _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture,
                                    Resources.ErrorParsingTag,
                                    "LanrovelHWIndex",
                                    variableName));
                        }

                        if (!int.TryParse(
                            planModeNode.GetAttribute("RefId"),
                            NumberStyles.Integer,
                            CultureInfo.InvariantCulture,
                            out var refIdValue))
                        {
                            throw new InvalidDataException(
                                string.Format(
                                    _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture,
                                    Resources.ErrorParsingTag,
                                    "RefId",
                                    variableName));
                        }

                        if (!int.TryParse(
                            planModeNode.GetAttribute("Offset"),
                            NumberStyles.Integer,
                            CultureInfo.InvariantCulture,
                            out var offsetValue))
                        {
                            throw new InvalidDataException(
                                string.Format(
                                    _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture,
                                    Resources.ErrorParsingTag,
                                    "Offset",
                                    variableName));
                        }

                        if (!int.TryParse(
                            planModeNode.GetAttribute("LanrovelSourceAddressType"),
                            NumberStyles.Integer,
                            CultureInfo.InvariantCulture,
                            out var lanrovelSourceAddressType))
                        {
                            throw new InvalidDataException(
                                string.Format(
                                    _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture,
                                    Resources.ErrorParsingTag,
                                    "LanrovelSourceAddressType",
                                    variableName));
                        }

                        // The Type attribute is upper-cased before the number-set lookup.
                        var typeName = planModeNode.GetAttribute("Type").ToUpperInvariant();

                        // External addresses carry all four parts, including the address type,
                        // which is later written to subindex 9 for channels and 39 for triggers.
                        IIec1131VariableAddress address = _toolBase.ModelFactory.CreateAddress<IIec1131VariableAddress>(lanrovelHwIndexValue, refIdValue, offsetValue, lanrovelSourceAddressType);
                        INumberSet numberSet = _toolBase.GetNumberSet(typeName);

                        if (numberSet != null)
                        {
                            var signalSource = _toolBase.ModelFactory.CreateSignalSource<IIec1131VariableSignalSource>(variableName, numberSet, address, 0u, string.Empty);

                            signalSources.Add(signalSource);
                        }
                        else
                        {
                            // Unknown types are shown quietly and the variable is skipped. The
                            // other variables are still loaded.
                            _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(
                                string.Format(
                                    _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture,
                                    Resources.ErrorUnknownVariableNumberType,
                                    typeName));
                        }
                    }
                    catch (XmlException exception)
                    {
                        // An XmlException for one element is reported and the loop moves on to the
                        // next element.
                        _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(exception.Message, exception);
                    }
                }
            }
            catch (XmlException exception)
            {
                // A document-level parse failure returns null, so
                // OpenExternalSignalSourceCollection caches nothing.
                _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(exception.Message, exception);
                return null;
            }

            // The collection remembers its source file name.
            IExternalSignalSourceCollection externalSignalSourceCollection = _toolBase.ModelFactory.CreateSignalSourceCollection<IExternalSignalSourceCollection>(listName, signalSources);
            externalSignalSourceCollection.FileName = fileName;
            return externalSignalSourceCollection;
        }

        /// <summary>
        /// Configures the scaling of the given signal source.
        /// </summary>
        /// <param name="signalSource">Instance to configure scaling of.</param>
        /// <returns>Returns true when the user value is scalable, otherwise false.</returns>
        private bool ConfigureScaling(IScalableSignalSource signalSource)
        {
            // Sets display limits from the variable name. Suffix rules are checked before prefix
            // rules. Only the _P, TORQUE., CURRENT. and POWER. branches return true; the others
            // set fixed limits and return false. A name matching no rule keeps its existing
            // limits, and those are still copied into the defaults.
            bool signalSourceScalable = false;
            if (signalSource == null)
            {
                throw new ArgumentNullException(nameof(signalSource));
            }

            string signalSourceName = signalSource.Name;

            // Because suffixes are tested first, a name such as "SPEED.X_A" gets the ±200 limits
            // rather than the ±480000 speed limits.
            if (signalSourceName.EndsWith("_A", StringComparison.OrdinalIgnoreCase) ||
                signalSourceName.EndsWith("_A", StringComparison.OrdinalIgnoreCase) ||
                signalSourceName.EndsWith("_N", StringComparison.OrdinalIgnoreCase))
            {
                // Suffix limits are created through the source's own number set, while the prefix
                // limits below use _toolBase.CreateNumber.
                signalSource.LowerLimit = signalSource.NumberSet.CreateNumber(-200d);
                signalSource.UpperLimit = signalSource.NumberSet.CreateNumber(200d);
            }
            else if (signalSourceName.EndsWith("_S", StringComparison.OrdinalIgnoreCase))
            {
                signalSource.LowerLimit = signalSource.NumberSet.CreateNumber(-480000d);
                signalSource.UpperLimit = signalSource.NumberSet.CreateNumber(480000d);
            }
            else if (signalSourceName.EndsWith("_B", StringComparison.OrdinalIgnoreCase))
            {
                signalSource.LowerLimit = signalSource.NumberSet.CreateNumber(0.0d);
                signalSource.UpperLimit = signalSource.NumberSet.CreateNumber(1.0d);
            }
            else if (signalSourceName.EndsWith("_P", StringComparison.OrdinalIgnoreCase))
            {
                // Reads code 100 subindex 0, using 16 when the read returns null, and divides the
                // number set's range by 2 to that power. With 16 and a signed 32-bit set, the
                // limits become −2147483648 / 65536 = −32768 and about 32767.99998.
                INumber cyclesPerRevolution = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(100, 0)) ?? _toolBase.CreateNumber(16d);
                INumber scalingFactor = Common.Math.Pow(_toolBase.CreateNumber(2d), cyclesPerRevolution.ToInt32());
                signalSource.LowerLimit = signalSource.NumberSet.MinValue.Div(scalingFactor);
                signalSource.UpperLimit = signalSource.NumberSet.MaxValue.Div(scalingFactor);
                signalSourceScalable = true;
            }
            else if (signalSourceName.EndsWith("_X", StringComparison.OrdinalIgnoreCase))
            {
                // Gives limits of ±7.68e9.
                signalSource.LowerLimit = _toolBase.CreateNumber(-7.68e10d / 10);
                signalSource.UpperLimit = _toolBase.CreateNumber(7.68e10d / 10);
            }
            else if (signalSourceName.StartsWith("POSITION.", StringComparison.OrdinalIgnoreCase))
            {
                // Covers the full signed 32-bit range.
                signalSource.LowerLimit = _toolBase.CreateNumber(-2.147483648e9d);
                signalSource.UpperLimit = _toolBase.CreateNumber(2.147483647e9d);
            }
            else if (signalSourceName.StartsWith("SPEED.", StringComparison.OrdinalIgnoreCase))
            {
                signalSource.LowerLimit = _toolBase.CreateNumber(-480000d);
                signalSource.UpperLimit = _toolBase.CreateNumber(480000d);
            }
            else if (signalSourceName.StartsWith("TORQUE.", StringComparison.OrdinalIgnoreCase))
            {
                // Limits are twice the value at code 57 subindex 1, rounded to 3 decimals. For
                // example, 2.72 gives ±5.44. When the value is null or zero, fixed limits of ±5.44
                // are used.
                INumber ratedTorque = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(57, 1));
                if (ratedTorque != null && !ratedTorque.IsEqualTo(0))
                {
                    signalSource.LowerLimit = Common.Math.Round(ratedTorque.Mul(-2.0d), 3);
                    signalSource.UpperLimit = Common.Math.Round(ratedTorque.Mul(2.0d), 3);
                }
                else
                {
                    signalSource.LowerLimit = _toolBase.CreateNumber(-5.44d);
                    signalSource.UpperLimit = _toolBase.CreateNumber(5.44d);
                }

                signalSourceScalable = true;
            }
            else if (signalSourceName.StartsWith("CURRENT.", StringComparison.OrdinalIgnoreCase))
            {
                // Limits are the value at code 789 subindex 0 times ±2.8284, rounded to 2
                // decimals. For example, 6 gives ±16.97. When the value is null or zero, fixed
                // limits of ±16.97 are used.
                INumber ratedCurrent = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(789, 0));
                if (ratedCurrent != null && !ratedCurrent.IsEqualTo(0))
                {
                    signalSource.LowerLimit = Common.Math.Round(ratedCurrent.Mul(-2.8284d), 2);
                    signalSource.UpperLimit = Common.Math.Round(ratedCurrent.Mul(2.8284d), 2);
                }
                else
                {
                    signalSource.LowerLimit = _toolBase.CreateNumber(-16.97d);
                    signalSource.UpperLimit = _toolBase.CreateNumber(16.97d);
                }

                signalSourceScalable = true;
            }
            else if (signalSourceName.StartsWith("VOLTAGE.", StringComparison.OrdinalIgnoreCase))
            {
                signalSource.LowerLimit = _toolBase.CreateNumber(-2000d);
                signalSource.UpperLimit = _toolBase.CreateNumber(2000d);
            }
            else if (signalSourceName.StartsWith("FREQUENCY.", StringComparison.OrdinalIgnoreCase))
            {
                signalSource.LowerLimit = _toolBase.CreateNumber(-8000d);
                signalSource.UpperLimit = _toolBase.CreateNumber(8000d);
            }
            else if (signalSourceName.StartsWith("COMMON.", StringComparison.OrdinalIgnoreCase))
            {
                signalSource.LowerLimit = _toolBase.CreateNumber(-200d);
                signalSource.UpperLimit = _toolBase.CreateNumber(200d);
            }
            else if (signalSourceName.StartsWith("PHASE.", StringComparison.OrdinalIgnoreCase))
            {
                signalSource.LowerLimit = _toolBase.CreateNumber(-180d);
                signalSource.UpperLimit = _toolBase.CreateNumber(180d);
            }
            else if (signalSourceName.StartsWith("POWER.", StringComparison.OrdinalIgnoreCase))
            {
                // Limits are twice the value at code 57 subindex 0, rounded to 1 decimal. When the
                // value is null or zero, ±100 from the number set are used.
                INumber ratedPower = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(57, 0));
                if (ratedPower != null && !ratedPower.IsEqualTo(0))
                {
                    signalSource.LowerLimit = Common.Math.Round(ratedPower.Mul(-2.0d), 1);
                    signalSource.UpperLimit = Common.Math.Round(ratedPower.Mul(2.0d), 1);
                }
                else
                {
                    signalSource.LowerLimit = signalSource.NumberSet.CreateNumber(-100d);
                    signalSource.UpperLimit = signalSource.NumberSet.CreateNumber(100d);
                }

                signalSourceScalable = true;
            }

            // Stores the chosen limits as defaults, so a later reset returns to them.
            signalSource.DefaultLowerLimit = signalSource.LowerLimit;
            signalSource.DefaultUpperLimit = signalSource.UpperLimit;

            return signalSourceScalable;
        }

        /// <summary>
        /// Gets the unit of a signal source from the name of the corresponding variable.
        /// </summary>
        /// <param name="variableName">Name of the variable which signal source uses.</param>
        /// <returns>Unit as a string.</returns>
        private static string GetUnit(string variableName)
        {
            // Returns a unit from the same name patterns, again checking suffixes before prefixes.
            // A name matching no pattern gets an empty string. _V and _W have units here but no
            // scaling branch in ConfigureScaling.
            string unit = string.Empty;
            if (variableName.EndsWith("_P", StringComparison.OrdinalIgnoreCase))
            {
                unit = "rev";
            }
            else if (variableName.EndsWith("_V", StringComparison.OrdinalIgnoreCase))
            {
                unit = "rpm";
            }
            else if (variableName.EndsWith("_S", StringComparison.OrdinalIgnoreCase))
            {
                unit = "rpm";
            }
            else if (variableName.EndsWith("_A", StringComparison.OrdinalIgnoreCase))
            {
                unit = "%";
            }
            else if (variableName.EndsWith("_N", StringComparison.OrdinalIgnoreCase))
            {
                unit = "%";
            }
            else if (variableName.EndsWith("_X", StringComparison.OrdinalIgnoreCase))
            {
                unit = "rpm/s";
            }
            else if (variableName.EndsWith("_W", StringComparison.OrdinalIgnoreCase))
            {
                unit = "W";
            }
            else if (variableName.StartsWith("POSITION.", StringComparison.OrdinalIgnoreCase))
            {
                unit = "rev";
            }
            else if (variableName.StartsWith("SPEED.", StringComparison.OrdinalIgnoreCase))
            {
                unit = "rpm";
            }
            else if (variableName.StartsWith("TORQUE.", StringComparison.OrdinalIgnoreCase))
            {
                unit = "Nm";
            }
            else if (variableName.StartsWith("CURRENT.", StringComparison.OrdinalIgnoreCase))
            {
                unit = "A";
            }
            else if (variableName.StartsWith("VOLTAGE.", StringComparison.OrdinalIgnoreCase))
            {
                unit = "V";
            }
            else if (variableName.StartsWith("FREQUENCY.", StringComparison.OrdinalIgnoreCase))
            {
                unit = "Hz";
            }
            else if (variableName.StartsWith("COMMON.", StringComparison.OrdinalIgnoreCase))
            {
                unit = "%";
            }
            else if (variableName.StartsWith("PHASE.", StringComparison.OrdinalIgnoreCase))
            {
                unit = "°";
            }
            else if (variableName.StartsWith("POWER.", StringComparison.OrdinalIgnoreCase))
            {
                unit = "kW";
            }

            return unit;
        }

        #endregion

        #region Device Write Helper

        /// <summary>
        /// Create the device oscillogram parameters.
        /// </summary>
        /// <param name="oscillogram">Oscillogram to use its parameters for create device oscillogram.</param>
        public void WriteOscillogramSettings(IOnlineOscillogram oscillogram)
        {
            if (oscillogram == null)
            {
                // A null oscillogram writes nothing and leaves the device state as it is.
                return;
            }

            try
            {
                // Stop an already ongoing oscillogram recording,
                // this modifies write parameter as well because parameters are reset to default by this operation.
                StopRecording();

                // The writes that follow are collected as one parameter block and committed
                // together below.
                DeviceAdapter.IsParameterBlockWritingActive = true;

                // Each channel gets six writes. Channels without a source, or with a virtual
                // source, are handled inside each writer.
                foreach (IChannel channel in oscillogram.Channels)
                {
                    WriteChannelDatatypeAndLength(channel);
                    WriteChannelDataSegment(channel);
                    WriteChannelDataOffset(channel);
                    WriteChannelHwZone(channel);
                    WriteChannelTaskContext(channel as IPlcChannel);
                    WriteChannelAddressType(channel);
                }

                // The sample rate is written before the data size derived from the time base and
                // sample rate.
                WriteSampleRate(oscillogram.SampleRate);
                WriteChannelsDataSize(oscillogram.TimeBase, oscillogram.SampleRate);

                WriteTriggerCondition();
                WriteTriggerDelay(oscillogram.Trigger);
                WriteTrigger(1, oscillogram.Trigger);

                // Coupling is currently not supported. Send something to prevent any defaults from old parameterizations.
                WriteTrigger(2, null);

                // The block is committed and block mode is switched off before StartCharging, so
                // the charging command is not part of the block.
                DeviceAdapter.CommitWritingParameterValues();
                DeviceAdapter.IsParameterBlockWritingActive = false;

                StartCharging();
            }
            finally
            {
                // Block mode is also switched off when any write throws.
                DeviceAdapter.IsParameterBlockWritingActive = false;
            }
        }

        /// <summary>
        /// Write the data type and length of a given channel to device parameters.
        /// </summary>
        /// <param name="channel">Channel to write its data type and length to device parameters.</param>
        private void WriteChannelDatatypeAndLength(IChannel channel)
        {
            // A null channel writes nothing. A channel without a number set, or with a virtual
            // source, writes 0. UploadChannelConfiguration later treats 0 as an unused channel.
            if (channel == null)
            {
                return;
            }

            int datatype = 0;
            if (channel.SignalSource?.NumberSet != null && !(channel.SignalSource is IVirtualSignalSource))
            {
                // Build up the integer for the device:
                //
                // |3           |2         |1           |0 (byte)
                // |33222222222211111111110000000000
                // |10987654321098765432109876543210
                //  |                   ||      |||
                //  |                   ||      \ / <- Datatype (0 == unsigned, 1 == signed, 2 == not signed and float)
                //   |                   \ / <-  Datatype byte length
                //    XXXXXXXXXXXXXXXXXXXX <- reserved
                byte dataTypeBitMask = channel.SignalSource.NumberSet.IsFloat ? (byte)DataType.Float : channel.SignalSource.NumberSet.IsSigned ? (byte)DataType.Signed : (byte)DataType.Unsigned;
                // The type code goes in byte 1 and the byte length in byte 0. On a little-endian
                // host, a 4-byte signed set (code 1, as in the diagram) gives bytes {4, 1, 0, 0},
                // which is 0x0104 = 260.
                datatype = BitConverter.ToInt32(new[] { channel.SignalSource.NumberSet.ByteLength, dataTypeBitMask, (byte)0, (byte)0 }, 0);
            }

            // Stored at code 730 plus the channel number, subindex 12. ReadChannelDataType and
            // UploadChannelConfiguration read the same place.
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730 + (int)channel.Number, 12), _toolBase.CreateNumber(datatype));
        }

        /// <summary>
        /// Write the data segment of a given channel to device parameters.
        /// </summary>
        /// <param name="channel">Channel to write its data segment to device parameters.</param>
        private void WriteChannelDataSegment(IChannel channel)
        {
            if (channel?.SignalSource == null)
            {
                return;
            }

            if (channel.SignalSource is IVirtualSignalSource)
            {
                // For Variable formula only.
                return;
            }

            if (channel.SignalSource.NumberSet == null)
            {
                return;
            }

            IIec1131VariableAddress variableAddress = channel.SignalSource.Address as IIec1131VariableAddress;
            if (variableAddress == null)
            {
                return;
            }

            // The segment goes to subindex 10.
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730 + (int)channel.Number, 10), _toolBase.CreateNumber(variableAddress.Segment));
        }

        /// <summary>
        /// Write the data offset of a given channel to device parameters.
        /// </summary>
        /// <param name="channel">Channel to write its data offset to device parameters.</param>
        private void WriteChannelDataOffset(IChannel channel)
        {
            if (channel?.SignalSource == null)
            {
                return;
            }

            if (channel.SignalSource is IVirtualSignalSource)
            {
                // For Variable formula only.
                return;
            }

            if (channel.SignalSource.NumberSet == null)
            {
                return;
            }

            IIec1131VariableAddress variableAddress = channel.SignalSource.Address as IIec1131VariableAddress;
            if (variableAddress == null)
            {
                return;
            }

            // The offset is split into two 16-bit halves. For example, 0x00012345 writes 0x2345 to
            // subindex 11 and 0x0001 to subindex 43. Upload joins them again as low | high << 16.
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730 + (int)channel.Number, 11), _toolBase.CreateNumber(variableAddress.Offset & 0x0000FFFF));
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730 + (int)channel.Number, 43), _toolBase.CreateNumber((int)((variableAddress.Offset & 0xFFFF0000) >> 16)));
        }

        /// <summary>
        /// Write the HW zone of a given channel to device parameters.
        /// </summary>
        /// <param name="channel">Channel to write its HW zone to device parameters.</param>
        private void WriteChannelHwZone(IChannel channel)
        {
            if (channel?.SignalSource == null)
            {
                return;
            }

            if (channel.SignalSource is IVirtualSignalSource)
            {
                // For Variable formula only.
                return;
            }

            if (channel.SignalSource.NumberSet == null)
            {
                return;
            }

            IIec1131VariableAddress variableAddress = channel.SignalSource.Address as IIec1131VariableAddress;
            if (variableAddress == null)
            {
                return;
            }

            // The hardware zone goes to subindex 7.
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730 + (int)channel.Number, 7), _toolBase.CreateNumber(variableAddress.HWZone));
        }

        /// <summary>
        /// Write the task context of a given channel to device parameters.
        /// </summary>
        /// <param name="channel">Channel to write its task context to device parameters.</param>
        private void WriteChannelTaskContext(IPlcChannel channel)
        {
            // WriteOscillogramSettings passes the channel cast to IPlcChannel, so other channel
            // types arrive as null and nothing is written for them.
            if (channel?.SignalSource == null)
            {
                return;
            }

            if (channel.SignalSource is IVirtualSignalSource)
            {
                // For Variable formula only.
                return;
            }

            // Subindex 8 receives the task index, or 0 when the channel has no task context.
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730 + (int)channel.Number, 8), _toolBase.CreateNumber(channel.TaskContext?.Index ?? 0));
        }

        /// <summary>
        /// Write the address type of a given channel to device parameters.
        /// </summary>
        /// <param name="channel">Channel to write its address type to device parameters.</param>
        private void WriteChannelAddressType(IChannel channel)
        {
            if (channel?.SignalSource == null)
            {
                return;
            }

            if (channel.SignalSource is IVirtualSignalSource)
            {
                // For Variable formula only.
                return;
            }

            // Addresses of other types write address type 0 to subindex 9.
            IIec1131VariableAddress variableAddress = channel.SignalSource?.Address as IIec1131VariableAddress;
            if (variableAddress != null)
            {
                DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730 + (int)channel.Number, 9), _toolBase.CreateNumber(variableAddress.AddressType));
            }
            else
            {
                DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730 + (int)channel.Number, 9), _toolBase.CreateNumber(0));
            }
        }

        /// <summary>
        /// Write the sample rate to device parameters.
        /// </summary>
        /// <param name="sampleRate">Sample rate to write to device parameters.</param>
        private void WriteSampleRate(ulong sampleRate)
        {
            // Splits the rate into 24-bit parts. For example, 2,000,000,000 (0x77359400) writes
            // 3,511,296 (0x359400) to subindex 13 and 119 (0x77) to subindex 14. Upload keeps only
            // the low 8 bits of the high part.
            int sampleRateLow = (int)(sampleRate & 0x0000000000FFFFFF);
            int sampleRateHigh = (int)((sampleRate & 0x0000FFFFFF000000) >> 24);

            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730, 13), _toolBase.CreateNumber(sampleRateLow));
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730, 14), _toolBase.CreateNumber(sampleRateHigh));
        }

        /// <summary>
        /// Write the channel data size to device parameters.
        /// </summary>
        /// <param name="timebase">Timebase of the sample rate.</param>
        /// <param name="sampleRate">Sample rate to write to device parameters.</param>
        private void WriteChannelsDataSize(ulong timebase, ulong sampleRate)
        {
            // e.g.: dataSize = 1000 * 10ms / 200ms = 50 + 1
            int dataSize = Convert.ToInt32(timebase * 10 / sampleRate + 1);
            // Subindex 24 holds the number of samples. For example, a time base of 10,000,000 at a
            // rate of 1,000,000 gives 100 + 1 = 101. UploadOscillogramData reads it back to
            // rebuild the time base.
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730, 24), _toolBase.CreateNumber(dataSize));
        }

        /// <summary>
        /// Write the trigger condition to device parameters.
        /// </summary>
        private void WriteTriggerCondition()
        {
            // Trigger condition is always infinite length
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730, 25), _toolBase.CreateNumber(1));
        }

        /// <summary>
        /// Write the trigger delay to device parameters.
        /// </summary>
        /// <param name="trigger">Trigger to write its delay to device parameters.</param>
        private void WriteTriggerDelay(ITrigger trigger)
        {
            // Delays outside −100 to 400 are replaced by 0. For example, 450 becomes 0. Upload
            // applies the same range.
            int delay = trigger.Delay;

            if (delay < -100 || delay > 400)
            {
                delay = 0;
            }

            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730, 18), _toolBase.CreateNumber(delay));
        }

        /// <summary>
        /// Write the given <paramref name="trigger"/> to the given <paramref name="index"/> in device data base.
        /// </summary>
        /// <remarks>
        /// Index is one or two, referencing the trigger (or coupled) trigger.
        /// </remarks>
        /// <param name="index">Index of trigger in database; so the trigger and the coupled trigger.</param>
        /// <param name="trigger">Trigger to write.</param>
        private void WriteTrigger(int index, ITrigger trigger)
        {
            // Index 1 is the main trigger. The settings write also calls this with index 2 and
            // null, which takes the final branch and switches that trigger off.
            if (trigger is IForcedTrigger)
            {
                // A forced trigger writes mode 0 with value 0, and no address or type.
                WriteTriggerValue(index, TriggerMode.Forced, default(long));
            }
            else if (trigger is IChannelTrigger channelTrigger)
            {
                WriteTriggerValueDatatypeAndLength(index, channelTrigger);
                // The edge maps to the device mode: rising to 1, falling to 2, and any other edge
                // to 3 (value changed). The value is written as a 64-bit integer.
                WriteTriggerValue(index, channelTrigger.TriggerEdge == TriggerEdge.Rising ? TriggerMode.RisingEdge : channelTrigger.TriggerEdge == TriggerEdge.Falling ? TriggerMode.FallingEdge : TriggerMode.ValueChanged, channelTrigger.TriggerValue.ToInt64());
                // The address comes from the trigger channel's source. A non-IEC address becomes
                // null and is not written.
                WriteTriggerAddress(index, channelTrigger.TriggerChannel.SignalSource.Address as IIec1131VariableAddress);
                WriteTriggerTaskContext(index, channelTrigger.TriggerChannel as IPlcChannel);
            }
            else if (trigger is ISystemEventTrigger systemEventTrigger)
            {
                if (systemEventTrigger.SystemEvent == SystemEventNameMessage)
                {
                    WriteTriggerValue(index, TriggerMode.OnMessage, 0);
                }
                else if (systemEventTrigger.SystemEvent == SystemEventNameWarning)
                {
                    WriteTriggerValue(index, TriggerMode.OnWarning, 0);
                }
                else if (systemEventTrigger.SystemEvent == SystemEventNameTrip)
                {
                    WriteTriggerValue(index, TriggerMode.OnTrip, 0);
                }
                else if (systemEventTrigger.SystemEvent == SystemEventNameFqsp)
                {
                    WriteTriggerValue(index, TriggerMode.OnFqsp, 0);
                }
                else if (systemEventTrigger.SystemEvent == SystemEventNameFail)
                {
                    WriteTriggerValue(index, TriggerMode.OnFail, 0);
                }
                else
                {
                    // An unknown event name is written as a forced trigger.
                    WriteTriggerValue(index, TriggerMode.Forced, 0);
                }
            }
            else if (trigger is ISignalSourceTrigger signalSourceTrigger)
            {
                WriteTriggerValueDatatypeAndLength(index, signalSourceTrigger);
                WriteTriggerValue(index, signalSourceTrigger.TriggerEdge == TriggerEdge.Rising ? TriggerMode.RisingEdge : signalSourceTrigger.TriggerEdge == TriggerEdge.Falling ? TriggerMode.FallingEdge : TriggerMode.ValueChanged, signalSourceTrigger.TriggerValue.ToInt64());
                WriteTriggerAddress(index, signalSourceTrigger.SignalSource.Address as IIec1131VariableAddress);
                // Signal source triggers have no channel, so task context 0 is written.
                WriteTriggerTaskContext(index, null);
            }
            else
            {
                // Writes type 0 and mode Off (0xFF). Upload reads type 0 at subindex 42 as no
                // trigger definition.
                WriteTriggerValueDatatypeAndLength(index, null);
                WriteTriggerValue(index, TriggerMode.Off, 0);
            }
        }

        /// <summary>
        /// Write the datatype and length of the given trigger value to the given <paramref name="triggerIndex"/> in device data base.
        /// </summary>
        /// <param name="triggerIndex">Index of trigger in database; so the trigger and the coupled trigger.</param>
        /// <param name="trigger">Trigger to write its value datatype and length to device parameters.</param>
        private void WriteTriggerValueDatatypeAndLength(int triggerIndex, ITriggerWithValue trigger)
        {
            // Uses the same byte packing as the channel type and stores it at subindex 42.
            int datatype = 0;
            if (trigger?.TriggerValue?.NumberSet != null)
            {
                // Build up the integer for the device:
                //
                // |3           |2         |1           |0 (byte)
                // |33222222222211111111110000000000
                // |10987654321098765432109876543210
                //  |                   ||      |||
                //  |                   ||      \ / <- Datatype (0 == unsigned, 1 == signed, 2 == not signed and float)
                //   |                   \ / <-  Datatype byte length
                //    XXXXXXXXXXXXXXXXXXXX <- reserved
                byte dataTypeBitMask = trigger.TriggerValue.NumberSet.IsFloat ? (byte)DataType.Float : trigger.TriggerValue.NumberSet.IsSigned ? (byte)DataType.Signed : (byte)DataType.Unsigned;
                datatype = BitConverter.ToInt32(new[] { trigger.TriggerValue.NumberSet.ByteLength, dataTypeBitMask, (byte)0, (byte)0 }, 0);
            }

            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730 + triggerIndex, 42), _toolBase.CreateNumber(datatype));
        }

        /// <summary>
        /// Write the given <paramref name="mode"/> along with the set of trigger values to the given <paramref name="triggerIndex"/> in device data base.
        /// </summary>
        /// <param name="triggerIndex">Index of trigger in database; so the trigger and the coupled trigger.</param>
        /// <param name="mode">Trigger mode to write.</param>
        /// <param name="value">Trigger value.</param>
        private void WriteTriggerValue(int triggerIndex, TriggerMode mode, long value)
        {
            // Packs the mode into the upper half and bits 0–15 of the value into the lower half of
            // subindex 26. Bits 16–39 go to subindex 27 and bits 40–63 to subindex 28. For
            // example, mode 1 with value 0x123456789A writes 0x0001789A, 0x123456 and 0.
            int intermediate = Convert.ToInt32(mode, CultureInfo.InvariantCulture);
            intermediate <<= 16;
            intermediate |= Convert.ToInt32(value & 0xFFFF, CultureInfo.InvariantCulture);
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730 + triggerIndex, 26), _toolBase.CreateNumber(intermediate));

            intermediate = Convert.ToInt32((value & 0x000000FF_FFFF0000) >> 16);
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730 + triggerIndex, 27), _toolBase.CreateNumber(intermediate));

            // The arithmetic shift keeps the sign. For value −1, subindex 28 receives −1 and
            // subindex 27 receives 0xFFFFFF.
            intermediate = Convert.ToInt32((value & unchecked((long)0xFFFFFF00_00000000)) >> 40);
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730 + triggerIndex, 28), _toolBase.CreateNumber(intermediate));
        }

        /// <summary>
        /// Write the given <paramref name="address"/> to the given <paramref name="triggerIndex"/> in device data base.
        /// </summary>
        /// <param name="triggerIndex">Index of trigger in database; so the trigger and the coupled trigger.</param>
        /// <param name="address">Source address to write.</param>
        /// <remarks>
        /// Write address just to device parameters when its type is IIec1131VariableAddress, other address types are ignored.
        /// </remarks>
        private void WriteTriggerAddress(int triggerIndex, IIec1131VariableAddress address)
        {
            if (address == null)
            {
                // With no IEC address nothing is written, so earlier address parameters for this
                // trigger stay unchanged.
                return;
            }

            // The address parts go to subindex 37 (zone), 40 (segment), 41 and 44 (offset halves)
            // and 39 (type). UploadTriggerConfiguration reads the same subindices.
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730 + triggerIndex, 37), _toolBase.CreateNumber(address.HWZone));
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730 + triggerIndex, 40), _toolBase.CreateNumber(address.Segment));
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730 + triggerIndex, 41), _toolBase.CreateNumber(address.Offset & 0x0000FFFF));
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730 + triggerIndex, 44), _toolBase.CreateNumber((int)((address.Offset & 0xFFFF0000) >> 16)));
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730 + triggerIndex, 39), _toolBase.CreateNumber(address.AddressType));
        }

        /// <summary>
        /// Write the task context of a given channel to the given <paramref name="triggerIndex"/> in device data base.
        /// </summary>
        /// <param name="triggerIndex">Index of trigger in database; so the trigger and the coupled trigger.</param>
        /// <param name="channel">Trigger channel to write its task context to device parameters.</param>
        private void WriteTriggerTaskContext(int triggerIndex, IPlcChannel channel)
        {
            // Subindex 38 receives the task index, or 0 when there is no channel or task.
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730 + triggerIndex, 38), channel?.TaskContext == null ? _toolBase.CreateNumber(0) : _toolBase.CreateNumber(channel.TaskContext.Index));
        }

        /// <summary>
        /// Start the charging phase of the oscillogram.
        /// </summary>
        public void StartCharging()
        {
            // Writes the command value 732 to code 2 subindex 0. StartRecording and StopRecording
            // write 730 and 731 to the same address.
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(2, 0), _toolBase.CreateNumber((short)732));
        }

        /// <summary>
        /// Sends command value 730 to code 2 subindex 0.
        /// </summary>
        public void StartRecording()
        {
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(2, 0), _toolBase.CreateNumber((short)730));
        }

        /// <summary>
        /// Sends command value 731. WriteOscillogramSettings calls this first.
        /// </summary>
        public void StopRecording()
        {
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(2, 0), _toolBase.CreateNumber((short)731));
        }
        #endregion

        #region Device Read Helper

        /// <summary>
        /// Read the data type of a given channel out of the device symbol file / application file.
        /// </summary>
        /// <param name="channel">Channel to read its data type for.</param>
        /// <returns>String containing the data type.</returns>
        private string ReadChannelDataType(IChannel channel)
        {
            // Turns the packed value at subindex 12 back into a type name by comparing it with
            // length | type << 8. For example, 4 | 1 << 8 = 260 gives "DINT". A 4-byte float and
            // any unmatched value give an empty string.
            if (channel == null)
            {
                return string.Empty;
            }

            int dataType = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730 + (int)channel.Number, 12)).ToInt32();

            if (dataType == (1 | ((int)DataType.Unsigned << 8)))
            {
                return "BOOL";
            }
            else if (dataType == (1 | ((int)DataType.Signed << 8)))
            {
                return "SINT";
            }
            else if (dataType == (2 | ((int)DataType.Unsigned << 8)))
            {
                return "UINT";
            }
            else if (dataType == (2 | ((int)DataType.Signed << 8)))
            {
                return "INT";
            }
            else if (dataType == (4 | ((int)DataType.Unsigned << 8)))
            {
                return "UDINT";
            }
            else if (dataType == (4 | ((int)DataType.Signed << 8)))
            {
                return "DINT";
            }
            else if (dataType == (8 | ((int)DataType.Unsigned << 8)))
            {
                return "ULINT";
            }
            else if (dataType == (8 | ((int)DataType.Signed << 8)))
            {
                return "LINT";
            }
            else if (dataType == (8 | ((int)DataType.Float << 8)))
            {
                return "DOUBLE";
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads the device oscilloscope status from the device.
        /// </summary>
        /// <returns>The read oscilloscope status.</returns>
        public OscilloscopeStates ReadOscilloscopeStatus()
        {
            try
            {
                // Code 739 subindex 13 holds the status bits. Only communication errors become
                // Corrupt; other exceptions propagate.
                INumber value = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(739, 13));
                return TranslateDeviceValue(value);
            }
            catch (CommunicationException exception)
            {
                _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(Resources.ErrorReadingOscilloscopeState, exception);
                return OscilloscopeStates.Corrupt;
            }
        }

        /// <summary>
        /// Translates the given device value into oscilloscope states.
        /// </summary>
        /// <param name="number">Device value.</param>
        /// <returns>Appropriate <seealso cref="OscilloscopeStates"/>.</returns>
        public OscilloscopeStates TranslateDeviceValue(INumber number)
        {
            if (number == null)
            {
                throw new ArgumentNullException("number");
            }

            // Converts the number to an unsigned value whose bits are tested one by one.
            uint value = Convert.ToUInt32(number.Value, CultureInfo.InvariantCulture);

            OscilloscopeStates returnValue = OscilloscopeStates.Undefined;

            // Maps bits 0–5; bits 3 and 4 both give RequestIsPending. For example, 0x21 gives
            // OscillogramIsAvailable | DeviceIsReady, and 0 stays Undefined.
            if (IsBitSet(value, 0))
            {
                returnValue |= OscilloscopeStates.OscillogramIsAvailable;
            }

            if (IsBitSet(value, 1))
            {
                returnValue |= OscilloscopeStates.RequestIsActive;
            }

            if (IsBitSet(value, 2))
            {
                returnValue |= OscilloscopeStates.RequestInterrupted;
            }

            if (IsBitSet(value, 3))
            {
                returnValue |= OscilloscopeStates.RequestIsPending;
            }

            if (IsBitSet(value, 4))
            {
                returnValue |= OscilloscopeStates.RequestIsPending;
            }

            if (IsBitSet(value, 5))
            {
                returnValue |= OscilloscopeStates.DeviceIsReady;
            }

            return returnValue;
        }

        /// <summary>
        /// Checks if the device is recording.
        /// </summary>
        /// <returns>TRUE if the device is recording, otherwise FALSE.</returns>
        public bool CheckIfDeviceIsRecording()
        {
            return CheckIfDeviceIsRecording(ReadOscilloscopeStatus());
        }

        /// <summary>
        /// Checks if the device is recording by the given flags.
        /// </summary>
        /// <param name="state">Oscilloscope state.</param>
        /// <returns>TRUE if the device is recording, otherwise FALSE.</returns>
        public bool CheckIfDeviceIsRecording(OscilloscopeStates state)
        {
            // The device counts as recording when at least one flag is set and none of charging,
            // pending or available is set. For example, 0x22 (active, ready) is recording, while
            // 0x21 is not.
            bool isRecording = state != OscilloscopeStates.Undefined &&
                               !state.HasFlag(OscilloscopeStates.DeviceIsCharging) &&
                               !state.HasFlag(OscilloscopeStates.RequestIsPending) &&
                               !state.HasFlag(OscilloscopeStates.OscillogramIsAvailable);

            return isRecording;
        }

        /// <summary>
        /// Check if reconfiguration of Recording settings is currently allowed.
        /// </summary>
        /// <remarks>
        /// If the device does not provide the ability to change its oscillogram settings,
        /// this method shows an error message and returns false.</remarks>
        public bool CheckIfRecordingConfigurationIsAllowed()
        {
            // Online devices may be reconfigured. Offline, an information popup that cannot be
            // cancelled is shown and false is returned.
            if (DeviceAdapter.ConnectionState == ConnectionState.Online)
            {
                return true;
            }

            IViewContainerPopupDialog popup = _toolBase.ViewFactory.CreatePopupDialog<IViewContainerPopupDialog>(_toolBase);
            ISimpleRequestView view = _toolBase.ViewFactory.CreateView<ISimpleRequestView>(_toolBase);
            view.RequestText = Resources.ConfigurationOnlinePossibleOnly;
            popup.Title = Resources.Oscilloscope;
            popup.View = view;
            popup.IsCancelable = false;
            popup.ShowPopupDialog();

            return false;
        }

        /// <summary>
        /// Uploads the actual values of a given oscillogram from device memory into PC memory.
        /// </summary>
        /// <param name="oscillogram">Oscillogram to write to.</param>
        public void UploadOscillogramData(IOnlineOscillogram oscillogram)
        {
            // Reads both settings and trace values.
            UploadOscillogramData(oscillogram, false);
        }

        /// <summary>
        /// Uploads the actual settings (without values) of a given oscillogram from device
        /// memory into PC memory.
        /// </summary>
        /// <param name="oscillogram">Oscillogram to write to.</param>
        public void UploadOscillogramSettings(IOnlineOscillogram oscillogram)
        {
            // Reads the same buffers and quality bytes but does not assign values to the channels.
            UploadOscillogramData(oscillogram, true);
        }

        /// <summary>
        /// Uploads the actual data of a given oscillogram from device memory into PC memory.
        /// </summary>
        /// <param name="oscillogram">Oscillogram to write to.</param>
        /// <param name="loadSettingsOnly">Only load setting without traces.</param>
        private void UploadOscillogramData(IOnlineOscillogram oscillogram, bool loadSettingsOnly)
        {
            if (oscillogram == null)
            {
                // A null oscillogram throws before the cursor changes. All later errors are caught
                // and shown.
                throw new ArgumentNullException("oscillogram");
            }

            try
            {
                // A wait cursor is shown and toolbar hints are paused; the finally block restores
                // both.
                _toolBase.OscilloscopeControl.MouseCursorShape = MouseCursorShape.Wait;
                _toolBase.OscilloscopeControl.ToolBarView.IsUserHintReactive = false;

                foreach (IChannel channel in oscillogram.Channels)
                {
                    if (channel.SignalSource is IVirtualSignalSource)
                    {
                        continue;
                    }

                    // Clears old traces on all non-virtual channels, so a failed upload leaves
                    // empty traces rather than stale ones.
                    channel.RecordedValues = new List<IRecordedValue>().AsReadOnly();
                }

                // Resets the trigger position before the device configuration replaces it.
                oscillogram.Trigger.Delay = 0;
                oscillogram.Trigger.TriggerIndex = 0;
                // The channel configuration is read before the data, because decoding uses each
                // channel's number-set byte length.
                UploadChannelConfiguration(oscillogram);

                byte[] data;
                // Devices with the tested type prefix, and others with firmware 5.0 or later, send
                // the compressed buffer. Older firmware sends the raw file. When no oscillogram is
                // available, data is null and only settings are read.
                if (DeviceAdapter.GetEncodedType().ToUpperInvariant().StartsWith("E94AFPB"))
                {
                    data = CheckIfOscillogramIsAvailable() ? LzwReader.Unzip(DeviceAdapter.UploadFile(OscillogramZippedDeviceFilename)) : null;
                }
                else
                {
                    Version firmVer = new Version(5, 0);
                    data = CheckIfOscillogramIsAvailable() ? DeviceAdapter.FirmwareVersion() >= firmVer ? LzwReader.Unzip(DeviceAdapter.UploadFile(OscillogramZippedDeviceFilename)) : DeviceAdapter.UploadFile(OscillogramDeviceFilename) : null;
                }

                _toolBase.OscilloscopeControl.MouseCursorShape = MouseCursorShape.Wait;

                // Get number of recclassics in the queue
                int rechnetclassicsInQueue = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(739, 9)).ToInt32();
                rechnetclassicsInQueue = (rechnetclassicsInQueue == 0) ? 1 : rechnetclassicsInQueue;

                // Get data length of the oscillogram trace.
                uint dataLength = Convert.ToUInt32(DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(739, 10)).Value, CultureInfo.InvariantCulture);

                // Get trigger index.
                int triggerIndex = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(739, 11)).ToInt32();

                // Get data length that of recclassicc.
                int dataLengthrecclassic = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730, 24)).ToInt32();

                // Get sample rate.
                int sampleRateLowValue = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730, 13)).ToInt32() & 0x00FFFFFF;
                int sampleRateHighValue = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730, 14)).ToInt32() & 0x000000FF;
                // Joins the 24-bit low part and the 8-bit high part. For example, 3,511,296 and
                // 119 give 2,000,000,000.
                oscillogram.SampleRate = (ulong)sampleRateLowValue | ((ulong)sampleRateHighValue << 24);

                // Calculate time base
                ulong dataTimeSpan = (ulong)((dataLengthrecclassic - 1) / 10) * oscillogram.SampleRate;

                ulong timeBase = dataTimeSpan;
                // The allowed list is ascending, so the first entry not below the span is the
                // smallest time base that fits. If none fits, the raw span is kept.
                var allowedTimeBases = CalculateAllowedTimeBaseValues(oscillogram);
                foreach (var currentTimeBase in allowedTimeBases)
                {
                    if (currentTimeBase >= dataTimeSpan)
                    {
                        timeBase = currentTimeBase;
                        break;
                    }
                }
                oscillogram.TimeBase = timeBase;
                oscillogram.ViewTimeBase = oscillogram.TimeBase;

                // Get trigger mode.
                oscillogram.Trigger = _toolBase.ModelFactory.CreateTrigger<IForcedTrigger>();
                // The mode is taken from bits 16–23 of trigger 1's subindex 26, where
                // WriteTriggerValue put it.
                int triggerMode = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(731, 26)).ToInt32() >> 16 & 0xFF;
                if (triggerMode == (int)TriggerMode.OnMessage)
                {
                    ISystemEventTrigger systemEventTrigger = _toolBase.ModelFactory.CreateTrigger<ISystemEventTrigger>();
                    systemEventTrigger.SystemEvent = SystemEventNameMessage;
                    oscillogram.Trigger = systemEventTrigger;
                }
                else if (triggerMode == (int)TriggerMode.OnWarning)
                {
                    ISystemEventTrigger systemEventTrigger = _toolBase.ModelFactory.CreateTrigger<ISystemEventTrigger>();
                    systemEventTrigger.SystemEvent = SystemEventNameWarning;
                    oscillogram.Trigger = systemEventTrigger;
                }
                else if (triggerMode == (int)TriggerMode.OnFail)
                {
                    ISystemEventTrigger systemEventTrigger = _toolBase.ModelFactory.CreateTrigger<ISystemEventTrigger>();
                    systemEventTrigger.SystemEvent = SystemEventNameFail;
                    oscillogram.Trigger = systemEventTrigger;
                }
                else if (triggerMode == (int)TriggerMode.OnFqsp)
                {
                    ISystemEventTrigger systemEventTrigger = _toolBase.ModelFactory.CreateTrigger<ISystemEventTrigger>();
                    systemEventTrigger.SystemEvent = SystemEventNameFqsp;
                    oscillogram.Trigger = systemEventTrigger;
                }
                else if (triggerMode == (int)TriggerMode.OnTrip)
                {
                    ISystemEventTrigger systemEventTrigger = _toolBase.ModelFactory.CreateTrigger<ISystemEventTrigger>();
                    systemEventTrigger.SystemEvent = SystemEventNameTrip;
                    oscillogram.Trigger = systemEventTrigger;
                }
                else if (triggerMode == (int)TriggerMode.RisingEdge ||
                        triggerMode == (int)TriggerMode.FallingEdge ||
                        triggerMode == (int)TriggerMode.ValueChanged)
                {
                    // Edge modes rebuild a channel or signal source trigger. If no matching source
                    // is found, the forced trigger stays.
                    UploadTriggerConfiguration(1, oscillogram, triggerMode);
                }

                // Delays outside −100 to 400 are read as 0, as they are when written.
                int triggerDelay = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730, 18)).ToInt32();
                if (triggerDelay > 400 || triggerDelay < -100)
                {
                    triggerDelay = 0;
                }

                oscillogram.Trigger.Delay = triggerDelay;
                oscillogram.Trigger.TriggerIndex = triggerIndex;

                // The setup is backed up before data decoding and again at the end, so an early
                // return still leaves a backed-up setup.
                oscillogram.BackupSetup();

                if (data != null)
                {
                    // When the device reports more points than the configured sample count, the
                    // method returns here. This happens before decoding, before IsUploaded is set
                    // and before charging restarts.
                    if (dataLengthrecclassic < dataLength)
                    {
                        return;
                    }

                    // GDO Data Point counter
                    int gdoDataPointPos = 0;
                    int gdoIndex = 0;
                    int offsetDataUpload = 0;

                    // Array with HighByte
                    List<byte> highByteList = new List<byte>();

                    // Array with data from all channels
                    foreach (IChannel channel in oscillogram.Channels)
                    {
                        if (channel.SignalSource == null || channel.SignalSource is IVirtualSignalSource)
                        {
                            // Skip VirCh
                            continue;
                        }

                        // Number of bytes from the current channel
                        int numChannelBytes = channel.SignalSource.NumberSet.ByteLength * (int)dataLength;

                        // Adds the channel's size rounded up to 4 bytes. For example, 202 bytes
                        // count as 204. The total gives the start of the quality area.
                        gdoDataPointPos += GetNextMultipleOfN(4, numChannelBytes);

                        // Copies the channel's bytes starting at the ring start and wrapping
                        // within the channel. For example, with 3 two-byte points and a start
                        // index of 1, the byte order is 2, 3, 4, 5, 0, 1.
                        int endOfChannelData = (rechnetclassicsInQueue - 1) * channel.SignalSource.NumberSet.ByteLength;
                        for (int dataPointCount = 1; dataPointCount <= numChannelBytes; dataPointCount++)
                        {
                            highByteList.Add(data[offsetDataUpload + endOfChannelData]);
                            endOfChannelData = (endOfChannelData + 1) % numChannelBytes;
                        }

                        // needed to fill up to 4 byte boundaries
                        int numPadding = GetNextMultipleOfN(4, numChannelBytes);
                        // Holds the last decoded channel's byte count minus its padded size: 0
                        // when already aligned, or for example 202 − 204 = −2.
                        gdoIndex = numChannelBytes - numPadding;
                        // Moves to the next channel's padded block in the raw buffer.
                        offsetDataUpload += numPadding;
                    }

                    // Converting Array
                    byte[] highByteArray = highByteList.ToArray();

                    // The quality area is addressed at gdoDataPointPos plus this adjustment.
                    offsetDataUpload = gdoIndex;

                    // Array with quality values of all channels.
                    List<byte> qualityValues = new List<byte>();
                    foreach (IChannel channel in oscillogram.Channels)
                    {
                        if (channel.SignalSource == null || channel.SignalSource is IVirtualSignalSource)
                        {
                            // Skip VirCh
                            continue;
                        }

                        // Quality bytes are one per point, rotated by the same start index modulo
                        // the point count.
                        int pos = rechnetclassicsInQueue - 1;

                        // Copy Quality Values in List
                        for (int dataLengthCount = 1; dataLengthCount <= dataLength; dataLengthCount++)
                        {
                            qualityValues.Add(data[offsetDataUpload + pos + gdoDataPointPos]);
                            pos = (int)((pos + 1) % dataLength);
                        }

                        offsetDataUpload += (int)dataLength;
                    }

                    // In settings-only mode the decoded bytes are discarded.
                    if (!loadSettingsOnly)
                    {
                        // Import Data to Channels
                        int sourceOffset = 0;
                        int qualityCounter = 0;
                        foreach (IChannel channel in oscillogram.Channels)
                        {
                            if (channel.SignalSource == null || channel.SignalSource is IVirtualSignalSource)
                            {
                                // Skip VirCh
                                continue;
                            }

                            // Each value is paired with the next quality byte. The quality counter
                            // and the source offset both advance over channels in the same order
                            // the buffers were built.
                            channel.RecordedValues = ReadChannelDataPoints(highByteArray, sourceOffset, dataLength, channel.SignalSource.NumberSet).Select(value => new RecordedValue() { Value = channel.SignalSource.NumberSet.CreateNumber(value), Quality = qualityValues[qualityCounter++] }).Cast<IRecordedValue>().ToList().AsReadOnly();
                            sourceOffset += Convert.ToInt32(channel.SignalSource.NumberSet.ByteLength * dataLength);
                        }
                    }
                }

                // Calculate value of the trigger
                // TriggerIndex must not be set to 0 in order to keep trigger values calculated from ReadChannelDataPoints.
                Common.Tools.InitializeTriggerSetPointValue(_toolBase, oscillogram.Trigger as ITriggerWithValue, 3);

                // The identification data is read from the tool base's device facade adapter.
                oscillogram.DeviceIdentificationData = _toolBase.DeviceFacade.DeviceAdapter.DeviceIdentificationData;
                oscillogram.UploadTime = DateTime.Now;
                oscillogram.BackupSetup();
                oscillogram.IsUploaded = true;
                oscillogram.IsChangedByUser = false;
                oscillogram.InitializeCursorPositions();

                // Charging restarts only when the upload finishes without an exception and without
                // the early return.
                StartCharging();
            }
            catch (Exception e)
            {
                // Any failure is shown as an error and not rethrown, so callers cannot tell a
                // failed upload from a successful one by exceptions.
                _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(Resources.ErrorUploadingOscillogram, e);
            }
            finally
            {
                _toolBase.OscilloscopeControl.MouseCursorShape = MouseCursorShape.Arrow;
                _toolBase.OscilloscopeControl.ToolBarView.IsUserHintReactive = true;
            }
         }

        /// <summary>
        /// Read the channel configuration of device and update channels of given oscillogram with it.
        /// </summary>
        /// <param name="oscillogram">Oscillogram to configure.</param>
        private void UploadChannelConfiguration(IOnlineOscillogram oscillogram)
        {
            // Runs without the math collection, but may still load collections, show dialogs and
            // fill the cache.
            ReadOnlyCollection<ISignalSourceCollection> allSignalSourceCollections = this.GetAllSignalSourceCollections(false);
            foreach (IChannel channel in oscillogram.Channels)
            {
                int channelOffset = 730 + (int)channel.Number;

                // Datatype is incorrect if not set... so no signalsource uploaded.
                if (DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(channelOffset, 12)).IsEqualTo(0))
                {
                    if (!(channel.SignalSource is IVirtualSignalSource))
                    {
                        channel.SignalSource = null;
                    }

                    continue;
                }
 
                INumber hwZone = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(channelOffset, 7));
                INumber segment = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(channelOffset, 10));
                INumber offsetLowPart = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(channelOffset, 11));
                INumber offsetHighPart = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(channelOffset, 43));
                INumber taskContext = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(channelOffset, 8));
                INumber addressType = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(channelOffset, 9));

                // Joins the offset halves, the reverse of WriteChannelDataOffset.
                int offset = offsetLowPart.ToInt32() | (offsetHighPart.ToInt32() << 16);
                IIec1131VariableAddress variableAddress = _toolBase.ModelFactory.CreateAddress<IIec1131VariableAddress>(hwZone.ToInt32(), segment.ToInt32(), offset, addressType.ToInt32());

                ISignalSource signalSource = null;
                // The first collection holding the address wins, in the order application,
                // internal, then external.
                foreach (ISignalSourceCollection collection in allSignalSourceCollections)
                {
                    signalSource = collection[variableAddress];
                    if (signalSource != null)
                    {
                        break;
                    }
                }

                if (signalSource != null)
                {
                    // The clone keeps channel-specific changes away from the cached collection.
                    signalSource = signalSource.Clone();
                }
                else
                {
                    // The signal source has not been found in GDOZIP or SDB file. Construct one from the read parameters.
                    string typeName = this.ReadChannelDataType(channel);
                    INumberSet numberSet = _toolBase.GetNumberSet(typeName);
                    if (numberSet != null)
                    {
                        IScalableSignalSource deviceSignalSource = _toolBase.ModelFactory.CreateSignalSource<IScalableSignalSource>(
                            $"{typeName} [{variableAddress.AsText()}]", 
                            numberSet, 
                            variableAddress, 
                            numberSet.MinValue, 
                            numberSet.MaxValue, 
                            string.Empty);

                        // Boolean sources default to 0 to 1. Other types default to their full
                        // range.
                        if (numberSet.IsBool)
                        {
                            deviceSignalSource.DefaultLowerLimit = _toolBase.CreateNumber(0d);
                            deviceSignalSource.DefaultUpperLimit = _toolBase.CreateNumber(1d);
                        }
                        else
                        {
                            deviceSignalSource.DefaultLowerLimit = _toolBase.CreateNumber(Convert.ToDouble(numberSet.MinValue.Value, CultureInfo.InvariantCulture));
                            deviceSignalSource.DefaultUpperLimit = _toolBase.CreateNumber(Convert.ToDouble(numberSet.MaxValue.Value, CultureInfo.InvariantCulture));
                        }

                        signalSource = deviceSignalSource;
                    }
                }
                
                // Assign the channel if the signalsource has changed or if the channel had no signal source.
                if (signalSource != null && channel.SignalSource != null)
                {
                    // An existing source with the same address is kept, so its settings survive
                    // the upload.
                    if (!signalSource.Address.IsEqual(channel.SignalSource.Address))
                    {
                        channel.SignalSource = signalSource;
                    }
                }
                else
                {
                    // Also runs when nothing was found, which clears the channel's source.
                    channel.SignalSource = signalSource;
                }

                // Update the scaling values if the source does not have some.
                var configurableScaling = channel.SignalSource as IConfigurableScaling;
                // Scaling is recomputed only for sources that allow configuration and ask for it
                // after upload.
                if (configurableScaling != null && configurableScaling.IsConfigurationEnabled && configurableScaling.ConfigureScalingAfterUpload)
                {
                    configurableScaling.UpdateScalingValues();
                }

                if (signalSource != null)
                {
                    if (channel is IPlcChannel plcChannel)
                    {
                        // The task is looked up by index in the found source's parent collection.
                        // It is null when that parent is not a PLC collection or has no such
                        // index.
                        plcChannel.TaskContext = (signalSource.Parent as IPlcSignalSourceCollection)?.Tasks.FirstOrDefault(x => x.Index == taskContext.ToInt32());
                        plcChannel.LoadedTaskContext = plcChannel.TaskContext;
                    }
                } 
            }
        }

        /// <summary>
        /// Read the trigger configuration of device and update trigger of given oscillogram with it.
        /// </summary>
        /// <param name="triggerIndex">Trigger index.</param>
        /// <param name="oscillogram">Oscillogram to configure.</param>
        /// <param name="mode">Mode.</param>
        private void UploadTriggerConfiguration(int triggerIndex, IOnlineOscillogram oscillogram, int mode)
        {
            // Rebuilds the trigger for triggerIndex from the same parameters that WriteTrigger
            // writes.
            int triggerOffset = 730 + triggerIndex;

            // Datatype is incorrect if not set... so no trigger definition exists.
            if (DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(triggerOffset, 42)).IsEqualTo(0))
            {
                // Type 0 at subindex 42 means no trigger definition exists, so the forced trigger
                // stays.
                return;
            }

            INumber hwZone = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(triggerOffset, 37));
            INumber segment = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(triggerOffset, 40));
            INumber offsetLowPart = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(triggerOffset, 41));
            INumber offsetHighPart = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(triggerOffset, 44));
            INumber taskContext = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(triggerOffset, 38));
            INumber addressType = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(triggerOffset, 39));

            int offset = offsetLowPart.ToInt32() | (offsetHighPart.ToInt32() << 16);
            IIec1131VariableAddress variableAddress = _toolBase.ModelFactory.CreateAddress<IIec1131VariableAddress>(hwZone.ToInt32(), segment.ToInt32(), offset, addressType.ToInt32());

            ReadOnlyCollection<ISignalSourceCollection> allSignalSourceCollections = this.GetAllSignalSourceCollections(false);
            ISignalSource signalSource = null;
            foreach (ISignalSourceCollection collection in allSignalSourceCollections)
            {
                signalSource = collection[variableAddress];
                if (signalSource != null)
                {
                    break;
                }
            }

            if (signalSource == null)
            {
                // An address that no collection knows also leaves the forced trigger.
                return;
            }

            // Reconstruct trigger mode
            long modeLow = (DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730 + triggerIndex, 26)).ToInt64() & 0xFFFF);
            long modeMid = (DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730 + triggerIndex, 27)).ToInt64() << 16) & 0x000000FF_FFFF0000;
            long modeHigh = (DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(730 + triggerIndex, 28)).ToInt64() << 40) & unchecked((long)0xFFFFFF0000000000);
            // Rebuilds the value written by WriteTriggerValue. For example, 0x0001789A, 0x123456
            // and 0 give 0x123456789A.
            long value = modeLow | modeMid | modeHigh;
            ulong checktriggercounter = 0;

            // Mode 1 maps to rising, mode 2 to falling, and anything else to value change.
            TriggerEdge triggerMode = mode == (int)TriggerMode.RisingEdge ? TriggerEdge.Rising : mode == (int)TriggerMode.FallingEdge ? TriggerEdge.Falling : TriggerEdge.ValueChange;

            foreach (IChannel channel in oscillogram.Channels)
            {
                if (channel is IPlcChannel plcChannel)
                {
                    // A channel with no task matches only task context 0, and a channel with a
                    // task matches only its own index.
                    if ((plcChannel.TaskContext == null) && (taskContext.ToInt32() != 0))
                    {
                        continue;
                    }

                    if (plcChannel.TaskContext != null && (plcChannel.TaskContext.Index != taskContext.ToInt32()))
                    {
                        continue;
                    }

                    // The channel must hold an IEC variable source with the same name and address
                    // as the found source.
                    if (plcChannel?.SignalSource is IIec1131VariableSignalSource && plcChannel.SignalSource.Name == signalSource.Name &&   plcChannel.SignalSource.Address.IsEqual(signalSource.Address))
                    {
                        IChannelTrigger channelTrigger = _toolBase.ModelFactory.CreateTrigger<IChannelTrigger>();
                        channelTrigger.TriggerChannel = channel;
                        channelTrigger.TriggerEdge = triggerMode;
                        // Marks that a channel trigger was created, so the signal source fallback
                        // below is skipped.
                        checktriggercounter = 0x1;
                        channelTrigger.TriggerValue = channel.SignalSource.NumberSet.CreateNumber(value);
                        oscillogram.Trigger = channelTrigger;
                        break;
                    }
                }
            }

            if (checktriggercounter == 0x1)
            {
                return;
            }

            // If no channel matches, the trigger refers to the source directly.
            var signalSourceTrigger = _toolBase.ModelFactory.CreateTrigger<ISignalSourceTrigger>();
            signalSourceTrigger.SignalSource = signalSource;
            signalSourceTrigger.TriggerEdge = triggerMode;
            signalSourceTrigger.TriggerValue = signalSourceTrigger.SignalSource.NumberSet.CreateNumber(value);
            oscillogram.Trigger = signalSourceTrigger;
        }

        /// <summary>
        /// Rounds value up to a multiple of n. For example, with n = 4, 202 becomes 204 and 404
        /// stays 404.
        /// </summary>
        private static int GetNextMultipleOfN(int n, int value)
        {
            // Calculates the next multiple of n for the given value
            int residual = value % n;
            if (residual != 0)
            {
                value += n - residual;
            }

            return value;
        }

        /// <summary>
        /// Reads the actual data point values of a given channel out of device parameters.
        /// </summary>
        /// <param name="sourceByteArray">Source byte array with trace data</param>
        /// <param name="offset">offset in byte array</param>
        /// <param name="dataLength">Number of data points to read.</param>
        /// <param name="numberSet">Number set of the data point.</param>
        /// <returns>Data point values</returns>
        private IEnumerable<INumber> ReadChannelDataPoints(byte[] sourceByteArray, int offset, uint dataLength, INumberSet numberSet)
        {
            // Reads dataLength values of the set's width from offset, using BitConverter's host
            // byte order. Unsupported widths give an empty list. An exception, such as reading
            // past the array, is shown quietly and the values read so far are returned.
            var returnValue = new List<INumber>();

            try
            {
                if (sourceByteArray == null)
                {
                    return returnValue;
                }

                // Float sets are handled first and return, so only integer sets reach the signed
                // and unsigned switches.
                if (numberSet.IsFloat)
                {
                    switch (numberSet.ByteLength)
                    {
                        case 4:
                            for (int i = 0; i < dataLength; i++)
                            {
                                returnValue.Add(numberSet.CreateNumber((double)BitConverter.ToSingle(sourceByteArray, offset)));
                                offset += 4;
                            }

                            break;
                        case 8:
                            for (int i = 0; i < dataLength; i++)
                            {
                                returnValue.Add(numberSet.CreateNumber(BitConverter.ToDouble(sourceByteArray, offset)));
                                offset += 8;
                            }

                            break;
                    }

                    return returnValue;
                }

                if (numberSet.IsSigned)
                {
                    switch (numberSet.ByteLength)
                    {
                        case 1:
                            for (int i = 0; i < dataLength; i++)
                            {
                                // The sbyte cast keeps the sign of one-byte values. For example,
                                // 0xFF becomes −1.
                                returnValue.Add(numberSet.CreateNumber((sbyte)sourceByteArray[offset]));
                                offset += 1;
                            }

                            break;
                        case 2:
                            for (int i = 0; i < dataLength; i++)
                            {
                                returnValue.Add(numberSet.CreateNumber(BitConverter.ToInt16(sourceByteArray, offset)));
                                offset += 2;
                            }

                            break;
                        case 4:
                            for (int i = 0; i < dataLength; i++)
                            {
                                returnValue.Add(numberSet.CreateNumber(BitConverter.ToInt32(sourceByteArray, offset)));
                                offset += 4;
                            }

                            break;
                        case 8:
                            for (int i = 0; i < dataLength; i++)
                            {
                                returnValue.Add(numberSet.CreateNumber(BitConverter.ToInt64(sourceByteArray, offset)));
                                offset += 8;
                            }

                            break;
                    }
                }

                if (!numberSet.IsSigned)
                {
                    switch (numberSet.ByteLength)
                    {
                        case 1:
                            for (int i = 0; i < dataLength; i++)
                            {
                                returnValue.Add(numberSet.CreateNumber(sourceByteArray[offset]));
                                offset += 1;
                            }

                            break;
                        case 2:
                            for (int i = 0; i < dataLength; i++)
                            {
                                returnValue.Add(numberSet.CreateNumber(BitConverter.ToUInt16(sourceByteArray, offset)));
                                offset += 2;
                            }

                            break;
                        case 4:
                            for (int i = 0; i < dataLength; i++)
                            {
                                returnValue.Add(numberSet.CreateNumber(BitConverter.ToUInt32(sourceByteArray, offset)));
                                offset += 4;
                            }

                            break;
                        case 8:
                            for (int i = 0; i < dataLength; i++)
                            {
                                returnValue.Add(numberSet.CreateNumber(BitConverter.ToUInt64(sourceByteArray, offset)));
                                offset += 8;
                            }

                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // The values read before the failure are returned.
                _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError("Reading channel data failed.", e);
            }

            return returnValue;
        }

        private static bool IsBitSet(uint statusValue, short bitNumber)
        {
            // For example, bit 5 tests the mask 32.
            return ((statusValue & (1 << bitNumber)) != 0);
        }

        #endregion

        /// <summary>
        /// Determines whether an oscillogram is ready on device.
        /// </summary>
        /// <remarks>
        /// This method only check the device state which expects that the
        /// oscillogram is finished recording. In other cases use method
        /// <see cref="CheckIfDeviceIsRecording"/> to determin if recording
        /// is finished.
        /// </remarks>
        /// <returns><c>true</c> if oscillogram is available on device; otherwise <c>false</c>.</returns>
        public bool CheckIfOscillogramIsAvailable()
        {
            // Offline devices report no oscillogram without reading anything.
            if (DeviceAdapter.ConnectionState != ConnectionState.Online)
            {
                return false;
            }

            OscilloscopeStates state = ReadOscilloscopeStatus();

            // E94AP trend recording does not end in ready state
            return state.HasFlag(OscilloscopeStates.OscillogramIsAvailable);
        }

        /// <summary>
        /// Validates the given sample rate.
        /// </summary>
        /// <param name="sampleRate">Sample rate in ns.</param>
        /// <returns>True when supported, otherwise false.</returns>
        public bool ValidateSampleRate(ulong sampleRate)
        {
            // 62,500 and 250,000 are accepted and return before the multiple test. Other rates
            // must be multiples of 1,000,000 between 1,000,000 and MaximumSampleRate. For example,
            // 3,000,000 passes when the maximum allows it, and 1,500,000 fails.
            bool validFlag = false;

            if (sampleRate == 62500)
            {
                // Set valid for E94AP750RS and below
                validFlag = true;
            }

            if (sampleRate == 250000)
            {
                // Set valid for E94AP1100RS and above
                validFlag = true;
            }

            if (sampleRate % 1000000 != 0)
            {
                return validFlag;
            }

            if (sampleRate >= 1000000 && sampleRate <= MaximumSampleRate)
            {
                // Set valid for all othe valid multiples of 1000000
                validFlag = true;
            }

            return validFlag;
        }

        /// <summary>
        /// Creates a new set of triggers that match the following conditions:
        /// - A given trigger is always included in the returned set (the given trigger is added to the return set).
        /// - A forced trigger is included in the return set (relevant if the current trigger is of type channel trigger for example).
        /// - A channel trigger is included in the return set.
        /// - A system event trigger is included in the return set.
        /// The existance of various trigger types is mandatory to be able to create user interfaces for example that
        /// allow to switch between trigger types, even if the current oscillogram data does not provide a corresponding
        /// trigger instance (for example to switch the trigger type from channel trigger to system event trigger).
        /// </summary>
        /// <param name="activeTrigger">The trigger that shall be used to create the set.</param>
        /// <returns>A set of <see cref="ITrigger"/> as a <see cref="ReadOnlyCollection{ITrigger}"/></returns>
        public ReadOnlyCollection<ITrigger> CreateTriggerSet(ITrigger activeTrigger)
        {
            // Always returns four triggers in the order forced, channel, signal source, system
            // event. The active trigger takes its type's slot, and new instances fill the others.
            var set = new List<ITrigger>();

            if (activeTrigger is IForcedTrigger)
            {
                set.Add(activeTrigger);
            }
            else
            {
                set.Add(_toolBase.ModelFactory.CreateTrigger<IForcedTrigger>());
            }

            if (activeTrigger is IChannelTrigger)
            {
                set.Add(activeTrigger);
            }
            else
            {
                set.Add(_toolBase.ModelFactory.CreateTrigger<IChannelTrigger>());
            }

            if (activeTrigger is ISignalSourceTrigger)
            {
                set.Add(activeTrigger);
            }
            else
            {
                set.Add(_toolBase.ModelFactory.CreateTrigger<ISignalSourceTrigger>());
            }

            if (activeTrigger is ISystemEventTrigger)
            {
                set.Add(activeTrigger);
            }
            else
            {
                set.Add(_toolBase.ModelFactory.CreateTrigger<ISystemEventTrigger>());
            }

            return set.AsReadOnly();
        }

        /// <summary>
        /// Gets the allowed trigger edges from this device facade.
        /// </summary>
        public IEnumerable<TriggerEdge> AllowedTriggerEdges => new List<TriggerEdge> { TriggerEdge.Rising, TriggerEdge.Falling, TriggerEdge.ValueChange }.AsReadOnly();

        /// <summary>
        /// Gets a string that represents the trigger condition according to the rate chosen
        /// </summary>
        public string TriggerConditionLabel => string.Empty;

        /// <summary>
        /// Gets the list of known system event names.
        /// </summary>
        public ReadOnlyCollection<string> SystemEventNames => new List<string> { SystemEventNameMessage, SystemEventNameWarning, SystemEventNameTrip, SystemEventNameFqsp, SystemEventNameFail }.AsReadOnly();

        /// <summary>
        /// Gets the name last settings file name.
        /// </summary>
        public string OscilloscopeLastSettingsFileName => "Last GDO_Configuration";

        /// <summary>
        /// Gets the name of the oscillogram resource group.
        /// </summary>
        public string OscillogramGroupName => "GDO_Files";

        /// <summary>
        /// Determines the allowed time base values for a given oscillogram.
        /// </summary>
        /// <param name="oscillogram">Used oscillogram.</param>
        /// <returns>Allowed time base value collection.</returns>
        public IEnumerable<ulong> CalculateAllowedTimeBaseValues(IOscillogram oscillogram)
        {
            var allowedTimeBaseValues = new List<ulong>();
            // A null oscillogram gives an empty list.
            if (oscillogram == null)
            {
                return allowedTimeBaseValues;
            }

            // Merged oscillograms offer only the distinct time bases of their source oscillograms,
            // using each online source's recorded setup, in ascending order.
            IMergedOscillogram mergedOscillogram = oscillogram as IMergedOscillogram;
            if (mergedOscillogram != null)
            {
                // In case of merged oscillograms only the time base steps of the contained
                // oscillograms are returned.
                foreach (IChannel channel in mergedOscillogram.Channels)
                {
                    if (channel.SignalSource == null)
                    {
                        continue;
                    }

                    var timeBase = channel.ParentOscillogram.TimeBase;

                    if (channel.ParentOscillogram is IOnlineOscillogram onlineOscillogram)
                    {
                        timeBase = onlineOscillogram.RecordSetup.TimeBase;
                    }

                    if (!allowedTimeBaseValues.Contains(timeBase))
                    {
                        allowedTimeBaseValues.Add(timeBase);
                    }
                }

                return allowedTimeBaseValues.OrderBy(x => x);
            }

            int maxParams = 0;
            foreach (var channel in oscillogram.Channels)
            {
                if (channel.SignalSource != null && !(channel.SignalSource is IMathSignalSource))
                {
                    // Adds 8 minus the byte length for each recorded channel. For example, two
                    // 4-byte channels and one 2-byte channel add 4 + 4 + 6 = 14.
                    maxParams += 8 - channel.SignalSource.NumberSet.ByteLength;
                }
            }

            int dataSize = 0;
            foreach (var channel in oscillogram.Channels)
            {
                if (channel.SignalSource != null && !(channel.SignalSource is IMathSignalSource))
                {
                    // Bytes per sample point across channels, plus one quality byte each. For the
                    // same channels: 5 + 5 + 3 = 13.
                    dataSize = dataSize + channel.SignalSource.NumberSet.ByteLength + 1;
                }
            }

            int maxChannelDataSize;
            try
            {
                // Code 739 subindex 2 gives the buffer size. A communication error falls back to
                // 32768.
                maxChannelDataSize = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<ICodeAddress>(739, 2)).ToInt32();
            }
            catch (CommunicationException exception)
            {
                _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter()
                         .ShowQuietError(Resources.ErrorReadingMemorySize, exception);
                maxChannelDataSize = 32768;
            }

            // Space left after subtracting the per-channel amount.
            maxParams = maxChannelDataSize - maxParams;

            // The point count is the space divided by the bytes per point, times the rate, divided
            // by 10. For example, (32768 − 14) / 13 = 2519, and × 1,000,000 / 10 = 251,900,000.
            // With no channels, MinimumSampleRate is used as the point count.
            ulong dataTimeSpan = (dataSize > 0 ? (ulong)maxParams / (ulong)dataSize : (ulong)MinimumSampleRate) * oscillogram.SampleRate / 10;

            // Calculate the allowed time bases for given sample rate.
            // With the parameterization in steps of 1 2 5 we can get a timebase out of the following range:
            // 1. The actual dwellscount (.0) multiple by the sample rate.
            // 2. Times 1, 2 or 5 multiples (n)
            ulong sampleRate = oscillogram.SampleRate;
            // Steps through 1-2-5 multiples of powers of ten. Only values above the sample rate
            // and below the span are added. With rate 1,000,000 and span 251,900,000, this adds
            // 2M, 5M, 10M, 20M, 50M, 100M and 200M, then stops at 500M.
            ulong timeBaseFactor = 1;
            ulong[] factors = { 1, 2, 5 };

            // The loop ends once a step reaches the span. A span of 0 ends it on the first step.
            while (true)
            {
                ulong timeBase = 0;

                foreach (ulong factor in factors)
                {
                    timeBase = timeBaseFactor * factor;
                    if (timeBase >= dataTimeSpan)
                    {
                        // Fast break here because we are over the calculated value.
                        break;
                    }

                    if (timeBase > sampleRate)
                    {
                        allowedTimeBaseValues.Add(timeBase);
                    }
                }

                if (timeBase >= dataTimeSpan)
                {
                    // Fast break here because we are over the calculated value.
                    break;
                }

                timeBaseFactor *= 10;
            }

            // The span itself is added last. Every earlier entry is smaller, so the list stays
            // ascending.
            if (!allowedTimeBaseValues.Contains(dataTimeSpan))
            {
                allowedTimeBaseValues.Add(dataTimeSpan);
            }

            return allowedTimeBaseValues;
        }

        private void DeviceAdapter_ConnectionStateChanged(object sender, ConnectionStateEventArgs args)
        {
            // Any Online or Offline transition empties the cache, so collections are loaded again
            // for the device as it is now.
            if (args.ConnectionState == ConnectionState.Online)
            {
                _signalSourceCache.Clear();
            }

            if (args.ConnectionState == ConnectionState.Offline)
            {
                _signalSourceCache.Clear();
            }
        }

        /// <summary>
        /// Recorded value with its quality.
        /// </summary>
        private class RecordedValue : IRecordedValue
        {
            /// <summary>
            /// Gets or sets value.
            /// </summary>
            public INumber Value { get; set; }

            /// <summary>
            /// Gets or sets quality.
            /// </summary>
            public int Quality { get; set; }
        }

        /// <summary>
        /// TriggerMode of device
        /// </summary>
        private enum TriggerMode
        {
            /// <summary>
            /// These values are written into bits 16–23 of subindex 26 and read back with &gt;&gt;
            /// 16 &amp; 0xFF. Off (0xFF) fits in that byte.
            /// </summary>
            Forced = 0,
            RisingEdge = 1,
            FallingEdge = 2,
            ValueChanged = 3,
            OnMessage = 4,
            OnWarning = 5,
            OnTrip = 6,
            OnFqsp = 7,
            OnFail = 8,
            Off = 0xFF
        }
    }
}
