/*
 * Checks an HTTP update server for new content, downloads dictionaries, packages and tool hint
 * files from it, and keeps persisted options and hash lists in the global installation folder.
 * StartUp must run first: it injects the dependencies, loads the server and installed hash lists
 * (keyed by server address) and starts file watchers whose events reload options or refresh the
 * update and tools states. The update state comes from comparing the server hash with the
 * installed hash for the current server address, unless a lock file on the server marks the
 * content as locked. Most option properties re-read the options file on each read, and setters
 * write it back and refresh both states. Transfers run through Download objects whose events are
 * relayed to this manager's events, one transfer at a time per instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Permissions;
using System.Threading;
using System.Xml;
using Lanrovel.Engineering;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Engineering.Settings.Contracts.Service;
using Lanrovel.Implementations.Packages;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages;
using Lanrovel.SystemManagement.Utilities;
using Unity;

namespace Lanrovel.Implementations.DownloadManagement
{
    /// <summary>
    /// Interface to download objects from (a) remote location, the <see cref="DefaultServerAddress"/>. 
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    [Component(LifetimeType.PerSession)]
    public sealed class DownloadManager : MarshalByRefObject, IDownloadManager, IComponent
    {
        #region Fields

        /// <summary>
        /// Persisted under the InstallAutomatically node; LoadOptions sets it to false whenever it
        /// reads the file and the node is missing or does not parse.
        /// </summary>
        private bool installAutomatically;
        /// <summary>
        /// Static, so CopyStream calls from every instance in the process are serialized on this
        /// one lock, unlike the per-instance lockObject.
        /// </summary>
        private static readonly object LockObject = new object();

        /// <summary>
        /// Server-Adresse für Updates
        /// </summary>
        private const string LanrovelDefaultServerAddress = "https://update.vendor.example";

        /// <summary>
        /// Unterordner im Server, auf dem Inhalt liegt
        /// </summary>
        private const string ServerFolder = "/updates";

        /// <summary>
        /// Read from the updates folder on the server into the temp folder, and deleted again once
        /// it has been parsed.
        /// </summary>
        private const string ContentFoldersFileName = "ContentFolders.xml";
        /// <summary>
        /// Filled on the first ContentFolders access and not cleared anywhere in this class, so
        /// later server address changes keep the list read from the earlier server.
        /// </summary>
        private IEnumerable<string> contentFolders;

        /// <summary>
        /// Standard Unterordner zur Standard Produktion (LanrovelEngineering)
        /// </summary>
        private const string DefaultContent = "LanrovelEngineering";

        /// <summary>
        /// Fallback list used when the server offers no content folders file or the file yields no
        /// folder names.
        /// </summary>
        private readonly List<string> defaultContentFolders = new List<string>
            { 
                "LanrovelEngineering",
                "Help",
                "Firmware",
                "Motors",
                "PackagesAttributes",
                "Encoders",
                "ApplicationTemplate",
                "Libraries"
            };

        /// <summary>
        /// Its presence in the default content folder on the server puts the update state into
        /// Locked, and Connected also accepts it as proof of reachability.
        /// </summary>
        private const string LockfileName = "admin.lock";
        /// <summary>
        /// Base address; ServerFolder is appended without a separator, so an address "X" yields
        /// "X/updates", and an address ending in a slash yields a double slash.
        /// </summary>
        private string serverAddress;
        /// <summary>
        /// Starts as true and only changes through the setter or a parsed options file.
        /// </summary>
        private bool searchForUpdates = true;
        /// <summary>
        /// Last computed update state; RefreshState compares against it to decide whether
        /// StateChanged is raised.
        /// </summary>
        private DownloadState state;
        /// <summary>
        /// Last computed tools state, compared the same way by RefreshToolsState before
        /// ToolsStateChanged is raised.
        /// </summary>
        private ToolsState toolState;
        /// <summary>
        /// Watches the *.chk files in the global installation folder, which both hash list files
        /// match.
        /// </summary>
        private FileSystemWatcher hashWatcher;
        private AutoResetEvent autoResetEvent;
        /// <summary>
        /// Static but assigned in every constructor, so static members such as CopyStream and
        /// FileExists trace through the most recently created instance's tracing and fail if no
        /// instance exists yet.
        /// </summary>
        private static ITracing tracing;
        /// <summary>
        /// Per-instance lock serializing Download calls, the start of tool hint transfers and the
        /// content folders download.
        /// </summary>
        private readonly object lockObject = new object();
        /// <summary>
        /// Hash of the content last installed, per server address; RefreshState compares it with
        /// serverHashValues.
        /// </summary>
        private IHashValueList installedHashValues;
        /// <summary>
        /// Hash last read from each server, keyed by server address; its names also form
        /// ServerAddresses.
        /// </summary>
        private IHashValueList serverHashValues;
        /// <summary>
        /// Watches the tool hint file in the temp folder; DeleteToolHintFromTempFolder and
        /// DownloadToolHintFile switch its events off around their work.
        /// </summary>
        private FileSystemWatcher serverToolHintWatcher;

        #endregion

        #region Constructor

        /// <summary>
        /// Gets a new instance.
        /// </summary>
        public DownloadManager()
        {
            // Only tracing is set here; dependency properties and the watchers stay null until
            // StartUp runs.
            tracing = SystemManager.GetTracing(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// PackageManager
        /// </summary>
        [Dependency]
        public IPackageManager PackageManager { get; set; }

        /// <summary>
        /// PackageRepoitory
        /// </summary>
        [Dependency]
        public IPackageRepository PackageRepository { get; set; }

        /// <summary>
        /// The module repository
        /// </summary>
        [Dependency]
        public IModuleRepository ModuleRepository { get; set; }

        /// <summary>
        /// HashValues
        /// </summary>
        [Dependency]
        public IHashValues HashValues { get; set; }

        /// <summary>
        /// ToolsHintManager
        /// </summary>
        [Dependency]
        public IToolsHintManager ToolsHintManager { get; set; }

        /// <summary>
        /// CustomSettings
        /// </summary>
        [Dependency]
        public Lanrovel.Engineering.Settings.Contracts.Service.ICustomSettings CustomSettings { get; set; }
        #endregion

        #region Public Methods

        /// <inheritdoc />
        /// <remarks>
        /// Checks if a well known file (dictionary file) exists on the server. If not, we regard this as not connected to the server.
        /// </remarks>
        public bool Connected
        {
            // The options are reloaded first so the check targets the server address currently
            // stored in the options file.
            get
            {
                tracing.EnterService();
                LoadOptions();

                try
                {
                    // Looks for the dictionary hash file in the default content folder; any
                    // exception, including a failing FileExists or repository access, falls
                    // through to the catch and returns false.
                    bool connected = FileExists(GetFileAddress(DefaultContent, PackageRepository.DictionaryHashFileName));

                    if (!connected)
                    {
                        // A server that serves only the lock file still counts as reachable,
                        // matching the Locked state set by RefreshState.
                        connected = FileExists(GetFileAddress(DefaultContent, LockfileName));
                    }

                    tracing.LeaveService(connected);
                    return connected;
                }
                catch
                {
                    tracing.LeaveService(false);
                    return false;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether updates should be searched for automatically or not.
        /// </summary>
        public bool SearchForUpdates
        {
            // Reloading on each read lets changes written to the options file by another instance
            // show up without a watcher event.
            get
            {
                tracing.EnterService();
                LoadOptions();
                tracing.LeaveService(searchForUpdates);
                return searchForUpdates;
            }
            set
            {
                tracing.EnterService();
                // Nothing is saved or refreshed when the value is unchanged, so assigning the same
                // value raises no StateChanged or ToolsStateChanged.
                if (searchForUpdates != value)
                {
                    searchForUpdates = value;
                    SaveOptions();
                    // Both refreshes raise their events only when the computed state differs from
                    // the cached one.
                    RefreshState(true);
                    RefreshToolsState(true);
                }
                tracing.LeaveService();
            }
        }

        /// <summary>
        /// Gets or sets the server address.
        /// </summary>
        /// <remarks>
        /// Updates will be searched on the server specified.
        /// </remarks>
        public string ServerAddress
        {
            get
            {
                tracing.EnterService();
                LoadOptions();
                tracing.LeaveService(serverAddress);
                return serverAddress;
            }
            set
            {
                tracing.EnterService();
                // A changed address saves the options, drops the tool hint file fetched from the
                // old server and recomputes both states, since RefreshState looks up hashes under
                // the new address.
                if (serverAddress != value)
                {
                    serverAddress = value;
                    SaveOptions();
                    DeleteToolHintFromTempFolder();
                    RefreshState(true);
                    RefreshToolsState(true);
                }
                tracing.LeaveService();
            }
        }

        /// <summary>
        /// Watcher events are off while the file is removed so the temp folder watcher does not
        /// react to this change; it is called from the ServerAddress setter, so the watcher must
        /// already exist from StartUp.
        /// </summary>
        private void DeleteToolHintFromTempFolder()
        {
            this.serverToolHintWatcher.EnableRaisingEvents = false;
            // TempFolder creates the folder if it is missing, so this check passes whenever the
            // installation folder is reachable.
            if (TempFolder != null)
            {
                FileInfo toolHintFile = this.TempFolder.AddFileName("ToolHintFile.xml");
                try
                {
                    if (toolHintFile != null)
                    {
                        toolHintFile.Delete();
                    }
                }
                catch (IOException)
                {
                    // An IOException such as a lock held by another handle gets one retry after a
                    // second; a second failure is only traced and the file stays.
                    Thread.Sleep(1000);
                    try
                    {
                        if (toolHintFile != null)
                        {
                            toolHintFile.Delete();
                        }
                    }
                    catch (Exception exception)
                    {
                        tracing.Exception(exception);
                    }
                }
            }

            this.serverToolHintWatcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Resets the server address.
        /// </summary>
        public void ResetServerAddress()
        {
            // Goes through the property setter, so saving and refreshing happen only when the
            // stored address differs from the default.
            tracing.EnterService();
            ServerAddress = DefaultServerAddress;
            tracing.LeaveService();
        }

        /// <inheritdoc />
        public bool InstallAutomatically
        {
            get
            {
                tracing.EnterService();
                // Options are reloaded before the value is returned; the setter below only saves
                // and does not refresh either state.
                LoadOptions();
                tracing.LeaveService(searchForUpdates);
                return installAutomatically;
            }
            set
            {
                tracing.EnterService();
                if (installAutomatically != value)
                {
                    installAutomatically = value;
                    SaveOptions();
                }
                tracing.LeaveService();
            }
        }

        /// <summary>
        /// Its setter changes only memory and does not write the options file, so the next read
        /// reloads the file and replaces the value whenever the InstallAutomatically node parses as
        /// a boolean.
        /// </summary>
        public bool ActualStateInstallAutomatically
        {
            get
            {
                tracing.EnterService();
 
                LoadOptions();

                tracing.LeaveService(searchForUpdates);

                return actualStateInstallAutomatically;
            }
            set
            {
                actualStateInstallAutomatically = value;
            }
        }


        /// <summary>
        /// Stays true until a parsed InstallAutomatically node or the setter changes it.
        /// </summary>
        private bool actualStateInstallAutomatically = true;

        #endregion  

     

        #region Private Methods
        /// <summary>
        /// Writes all three options at once; if the file cannot be opened after one retry a second
        /// later, the method returns silently and the values exist only in memory.
        /// </summary>
        private  void SaveOptions()
        {
            tracing.EnterMethod();
            try
            {
                Stream stream;
                try
                {
                    stream = OptionsFile.Open(FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read);
                }
                catch (IOException)
                {
                    Thread.Sleep(1000);

                    try
                    {
                        stream = OptionsFile.Open(FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read);
                    }
                    catch
                    {
                        return;
                    }
                }
                catch
                {
                    return;
                }

                try
                {
                    // Truncating before writing prevents a shorter document from leaving the tail
                    // of an older, longer one behind in the file.
                    stream.SetLength(0);

                    var document = new XmlDocument();
                    // The root and child node names match the paths LoadOptions queries, such as
                    // PackageOptions/SearchForUpdates.
                    var root = document.CreateElement(PackageOptionsNode);
                    document.AppendChild(root);

                    // Invariant bool.ToString writes "True" or "False", which bool.TryParse in
                    // LoadOptions accepts on the way back.
                    root.Write(SearchUpdateNode, searchForUpdates.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                    root.Write(ServerAddressNode, serverAddress, CultureInfo.InvariantCulture);
                    root.Write(InstallAutomaticallyNode, installAutomatically.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                    document.Save(stream);
                }
                finally
                {
                    stream.Dispose();
                }
            }
            finally
            {
                tracing.LeaveMethod();
            }
        }

        /// <summary>
        /// Reads the options file into the fields; a missing file or a failed open leaves every
        /// field as it is.
        /// </summary>
        private void LoadOptions()
        {
            tracing.EnterMethod();
            try
            {
                if (!OptionsFile.Exists)
                {
                    return;
                }

                Stream stream;
                try
                {
                    // A failed open leaves the current in-memory options unchanged. A file that is
                    // not valid XML throws from Load, and the stream is still disposed.
                    stream = OptionsFile.Open(FileMode.Open, FileAccess.Read, FileShare.Read);
                }
                catch (IOException)
                {
                    // Same retry pattern as SaveOptions: one more attempt after a second, then
                    // give up quietly.
                    Thread.Sleep(1000);

                    try
                    {
                        stream = OptionsFile.Open(FileMode.Open, FileAccess.Read, FileShare.Read);
                    }
                    catch
                    {
                        return;
                    }
                }
                catch
                {
                    return;
                }

                XmlNode element;

                try
                {
                    var document = new XmlDocument();
                    document.Load(stream);

                    // A missing node keeps the current searchForUpdates value rather than
                    // resetting it.
                    element = document.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, "{0}/{1}", PackageOptionsNode, SearchUpdateNode));

                    if (element != null)
                    {
                        // TryParse already yields false on failure; for example the text "yes"
                        // sets searchForUpdates to false.
                        if (!bool.TryParse(element.InnerText, out searchForUpdates))
                        {
                            searchForUpdates = false;
                        }
                    }

                    // A missing node keeps the current address, while an empty node sets it to an
                    // empty string.
                    element = document.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, "{0}/{1}", PackageOptionsNode, ServerAddressNode));

                    if (element != null)
                    {
                        serverAddress = element.InnerText;
                    }

                    element = document.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, "{0}/{1}", PackageOptionsNode, InstallAutomaticallyNode));
                    // Reset before parsing, so a file without this node turns installAutomatically
                    // off, unlike the other two options.
                    installAutomatically = false;

                    if (element != null)
                    {
                        // Text that is not "True" or "False" keeps the previous value, while
                        // the TryParse below it falls back to false.
                        bool parsedActualState;
                        if (bool.TryParse(element.InnerText, out parsedActualState))
                        {
                            actualStateInstallAutomatically = parsedActualState;
                        }
                    }

                    if (element != null)
                    {
                        // Text that is not a boolean leaves installAutomatically false, as set
                        // above.
                        if (!bool.TryParse(element.InnerText, out installAutomatically))
                        {
                            installAutomatically = false;
                        }
                    }
                }
                finally
                {
                    stream.Dispose();
                }
            }
            finally
            {
                tracing.LeaveMethod();
            }
        }

        /// <summary>
        /// The same Packages.options file in the global installation folder is read and written by
        /// every instance pointing at that folder.
        /// </summary>
        private FileInfo OptionsFile
        {
            get { return ModuleRepository.GlobalInstallationFolder.AddFileName("Packages.options"); }
        }

        /// <summary>
        /// Marks the server hash for the address as installed by copying it into the installed list
        /// and saving it; nothing happens when the server list has no entry for the address.
        /// </summary>
        private void ResetHash(string address)
        {
            tracing.EnterService();
            if (serverHashValues.Contains(address))
            {
                HashValues.AddHashToList(installedHashValues, address, serverHashValues[address]);
                // Saving a .chk file can trigger hashWatcher, which then refreshes the state and
                // raises StateChanged if it changed.
                HashValues.SaveHashValueList(installedHashValues);
            }
            tracing.LeaveService();
        }

        #endregion 

        #region Internal Methods

        /// <summary>
        /// Copies the source stream to the target stream.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="target">The target.</param>
        public static void CopyStream(Stream source, Stream target)
        {
            // Tracing runs before the null checks, so the static tracing field must have been set
            // by a constructor before this is called.
            tracing.EnterMethod(source, target);
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            // The static lock serializes all copies across instances, including the shared buffer
            // work.
            lock (LockObject)
            {
                var bytes = new byte[4096];

                if (source.CanSeek)
                {
                    // Rewinding a seekable source copies it from the start, whatever its current
                    // position.
                    source.Position = 0;
                }

                if (target.CanSeek)
                {
                    // A seekable target is emptied first; a non-seekable target receives the data
                    // at its current position.
                    target.SetLength(0);
                }

                int bytesRead;
                // Copies in 4096-byte blocks until Read returns 0 at the end of the source.
                while ((bytesRead = source.Read(bytes, 0, 4096)) > 0)
                {
                    target.Write(bytes, 0, bytesRead);
                }

                target.Flush();
            }
            tracing.LeaveMethod();
        }
        #endregion 

        #region Private methods
        /// <summary>
        /// Gets the Temp folder to store temporary files.
        /// </summary>
        public DirectoryInfo TempFolder
        {
            // Resolves the Temp subfolder of the global installation folder and creates it when
            // missing, so each access after ClearTempFolder recreates it.
            get
            {
                var tempFolder = ModuleRepository.GlobalInstallationFolder.Combine("Temp");

                if (!tempFolder.Exists)
                {
                    tempFolder.Create();
                }

                return tempFolder;
            }
        }

        public FileSystemWatcher ToolHintsFileWatcher
        {
            get;
            private set;
        }
        /// <summary>
        /// Opens the file.
        /// </summary>
        /// <param name="content">The content the file lies in.</param>
        /// <param name="filename">The filename.</param>
        /// <returns>Stream with specified file.</returns>
        private Stream OpenFile(string content, string filename)
        {
            // Returns an open network stream that the caller has to close; GetHashFromServer does
            // so in its finally block.
            tracing.EnterMethod(filename);
            var webClient = new WebClient();
            // Builds the same "server/updates/content/file" address as GetFileAddress.
            var address = string.Format(CultureInfo.InvariantCulture, "{0}/{1}", GetContentFolderAddress(content), filename);
            tracing.LeaveMethod();
            return webClient.OpenRead(address);
        }

        /// <summary>
        /// Gets the server folder address.
        /// </summary>
        /// <value>The server folder address.</value>
        private string ServerFolderAddress
        {
            // Example: serverAddress "X" gives "X/updates", the base for the dictionary, file and
            // package addresses built below.
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}{1}", serverAddress, ServerFolder);
            }
        }

        /// <summary>
        /// Gets the content folder address.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns>Address of content folder.</returns>
        private string GetContentFolderAddress(string content)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}/{2}", serverAddress, ServerFolder, content);
        }

        /// <summary>
        /// Gets the file address.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>Address of file on server.</returns>
        private string GetFileAddress(string content, string fileName)
        {
            // Example: content "Help" and file "a.xml" give "X/updates/Help/a.xml" for
            // serverAddress "X".
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}/{2}/{3}", serverAddress, ServerFolder, content, fileName);
        }

        /// <summary>
        /// Downloads the specified download.
        /// </summary>
        /// <param name="download">The download.</param>
        /// <returns>True - if the transfer process works, otherwise False</returns>
        private bool Download(Download download)
        {
            // Runs one transfer at a time per instance and reports success as Error being null
            // after DoDownload returns.
            tracing.EnterMethod(download);
            lock (lockObject)
            {
                // Handlers are attached only for this transfer, so the manager's DownloadStarting,
                // DownloadProgressChanged and DownloadCompleted events relay exactly this
                // download's events.
                download.DownloadStarting += DownloadOnDownloadStarting;
                download.DownloadProgressChanged += DownloadOnDownloadProgressChanged;
                download.DownloadCompleted += DownloadOnDownloadCompleted;
                download.DoDownload();
                download.DownloadStarting -= DownloadOnDownloadStarting;
                download.DownloadProgressChanged -= DownloadOnDownloadProgressChanged;
                download.DownloadCompleted -= DownloadOnDownloadCompleted;
                tracing.LeaveMethod(download.Error == null);
                return download.Error == null;
            }
        }

        /// <summary>
        /// Handles the DownloadCompleted event of the download control.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="downloadEventArgs">The event arguments.</param>
        private void DownloadOnDownloadCompleted(object sender, DownloadEventArgs downloadEventArgs)
        {
            // Relays the download's completion with the original sender, so subscribers see the
            // Download object rather than the manager.
            if (DownloadCompleted != null)
            {
                DownloadCompleted(sender, downloadEventArgs);
            }
        }

        /// <summary>
        /// Handles the DownloadProgressChanged event of the download control.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="downloadEventArgs">Event arguments.</param>
        private void DownloadOnDownloadProgressChanged(object sender, DownloadEventArgs downloadEventArgs)
        {
            // Relays progress with the original sender and arguments unchanged.
            if (DownloadProgressChanged != null)
            {
                DownloadProgressChanged(sender, downloadEventArgs);
            }
        }

        /// <summary>
        /// Handles the DownloadStarting event of the download control.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="downloadEventArgs">The event arguments.</param>
        private void DownloadOnDownloadStarting(object sender, DownloadEventArgs downloadEventArgs)
        {
            // Relays the start notification with the original sender and arguments unchanged.
            if (DownloadStarting != null)
            {
                DownloadStarting(sender, downloadEventArgs);
            }
        }
        #endregion 

        #region Static Methods

        /// <summary>
        /// Determines if the file exists at the specified address.
        /// </summary>
        /// <param name="address">The file address.</param>
        /// <returns>boolean</returns>
        private static bool FileExists(string address)
        {
            // Sends a HEAD request with a ten-second timeout and reports true only for HTTP 200.
            tracing.EnterMethod(address);
            try
            {
                var request = WebRequest.Create(address);
                request.Method = "HEAD";
                request.Credentials = CredentialCache.DefaultCredentials;
                request.Timeout = 10000;
                tracing.Info("Starting 'get response'");
                var proxy = request.Proxy;

                // When a proxy applies to this address, it is replaced by a WebProxy to the same
                // proxy address that sends the default credentials.
                if (proxy != null && !proxy.IsBypassed(request.RequestUri))
                {
 
                    var proxyUri = proxy.GetProxy(request.RequestUri);
                    request.UseDefaultCredentials = true;
                    
                    var networkProxy = new WebProxy(proxyUri, false) 
                        { Credentials = CredentialCache.DefaultCredentials };

                    request.Proxy = networkProxy;
                }

                // Error statuses such as 404 make GetResponse throw a WebException, which is
                // traced and ends in false; other exception types from creating the request are
                // not caught here and reach the caller.
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    tracing.Debug("HTTP response: {0}", response.StatusCode);
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        tracing.LeaveMethod(true);
                        return true;
                    }
                }
            }
            catch (WebException webException)
            {
                tracing.Exception(webException);
            }

            tracing.LeaveMethod(false);
            return false;
        }
        #endregion 

        #region IDownloadManager Members

        public event EventHandler<DownloadEventArgs> DownloadStarting;
        public event EventHandler<DownloadEventArgs> DownloadProgressChanged;
        public event EventHandler<DownloadEventArgs> DownloadCompleted;
        public event EventHandler<DownloadContentEventArgs> DownloadContentCompleted;

        /// <inheritdoc />
        public DownloadState State
        {
            // Each read runs RefreshState, which performs at least one HEAD request, without
            // raising StateChanged.
            get
            {
                tracing.EnterService();
                RefreshState(false);
                tracing.LeaveService(state);
                return state;
            }
        }

        /// <inheritdoc />
        public ToolsState ToolState
        {
            // Each read recomputes the tools state through RefreshToolsState without raising
            // ToolsStateChanged.
            get
            {
                tracing.EnterService();
                RefreshToolsState(false);
                tracing.LeaveService(toolState);
                return toolState;
            }
        }
        #endregion 

        #region IDisposable Members

        /// <summary>
        /// Closes the event and releases the two hash lists created in StartUp.
        /// </summary>
        public void Dispose()
        {
            if (autoResetEvent != null)
            {
                autoResetEvent.Close();
            }

            autoResetEvent = null;
            installedHashValues.Dispose();
            serverHashValues.Dispose();
        }

        public event EventHandler<DownloadManagerStateEventArgs> StateChanged;
        public event EventHandler OptionsChanged;

        /// <inheritdoc/>
        [SecurityPermission(SecurityAction.Demand)]
        public void StartUp()
        {
            // The order matters: services must be injected before ModuleRepository and HashValues
            // are used, and serverAddress needs a value before LoadHashList may use it as a key.
            tracing.EnterMethod();
            SystemManager.InjectServices(this);
            // Set before the hash lists are loaded; the ServerAddress getter used by LoadHashList
            // reloads the options file and can still replace it with the stored address.
            serverAddress = DefaultServerAddress;
            var file = ModuleRepository.GlobalInstallationFolder.AddFileName(CurrentServerHashFileName);
            serverHashValues = HashValues.CreateHashValueList(file, true);
            LoadHashList(serverHashValues, file);

            var file2 = ModuleRepository.GlobalInstallationFolder.AddFileName(LastInstalledHashFileName);
            installedHashValues = HashValues.CreateHashValueList(file2, true);
            LoadHashList(installedHashValues, file2);

            // The *.chk filter covers both CurrentServer.chk and LastInstalled.chk, so saving
            // either list refreshes the update state.
            hashWatcher = new FileSystemWatcher
            {
                Path = ModuleRepository.GlobalInstallationFolder.FullName,
                Filter = string.Format(CultureInfo.InvariantCulture, "*{0}", ".chk"),
                EnableRaisingEvents = true
            };

            hashWatcher.Changed += hashWatcher_Changed;


            // Watches for the tool hint file in the installation folder; its changes reset the
            // tools tab visited flag and refresh the tools state.
            ToolHintsFileWatcher = new FileSystemWatcher
            {
                Path = ModuleRepository.GlobalInstallationFolder.FullName,
                Filter = string.Format(CultureInfo.InvariantCulture, "*{0}", "ToolHintFile.xml"),
                EnableRaisingEvents = true
            };

            ToolHintsFileWatcher.Changed += toolHintsFileWatcher_Changed;

            // TempFolder creates the folder if needed, which the watcher requires before it can be
            // enabled.
            this.serverToolHintWatcher = new FileSystemWatcher
            {
                Path = this.TempFolder.FullName,
                Filter = string.Format(CultureInfo.InvariantCulture, "*{0}", "ToolHintFile.xml"),
                EnableRaisingEvents = true
            };

            this.serverToolHintWatcher.Changed += serverToolHintsFileWatcher_Changed;

            // Writing the defaults first ensures the file that the options watcher below filters
            // for exists.
            if (!OptionsFile.Exists)
            {
                SaveOptions();
            }

            // Changes to the options file reload the options and raise OptionsChanged, including
            // changes made by this instance's own SaveOptions.
            var optionsWatcher = new FileSystemWatcher
            {
                Path = OptionsFile.DirectoryName,
                Filter = OptionsFile.Name,
                EnableRaisingEvents = true
            };

            optionsWatcher.Changed += optionsFileWatcher_Changed;

            tracing.LeaveMethod();
        }

        /// <summary>
        /// Handles three cases: a missing file is created from the empty list, a file in list
        /// format is read, and any other file is read as a single hash and saved as a list entry
        /// for the current server address.
        /// </summary>
        private void LoadHashList(IHashValueList hashList, FileInfo hashFile)
        {
            if (!hashFile.Exists)
            {
                HashValues.SaveHashValueList(hashList);
            }
            else if (HashValues.IsHashList(hashFile))
            {
                HashValues.ReadHashValueList(hashList);
            }
            else
            {
                var readHash = HashValues.ReadHash(hashFile);
                // ServerAddress reloads the options first, so the single hash is stored under the
                // address in the options file when one is present.
                HashValues.AddHashToList(hashList, ServerAddress, readHash);
                HashValues.SaveHashValueList(hashList);
            }
        }

        /// <summary>
        /// Runs on a watcher thread; subscribers to OptionsChanged should expect calls off the
        /// thread that changed the options.
        /// </summary>
        private void optionsFileWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            LoadOptions();

            if (OptionsChanged != null)
            {
                OptionsChanged(this, new EventArgs());
            }
        }

        private void hashWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            // Clears the visited flag so the packages tab counts as unseen after a hash file
            // change, then refreshes with the event enabled.
            this.ToolsHintManager.PackagesTabPageVisited = false;
            RefreshState(true);
        }

        /// <summary>
        /// Recomputes the update state: Locked if the server has the lock file, otherwise UpToDate
        /// when the server and installed hashes for the current address are equal, else
        /// UpdateAvailable.
        /// </summary>
        private void RefreshState(bool raiseEvent)
        {
            tracing.EnterMethod(raiseEvent);
            // Locking the server hash list serializes refreshes coming from watcher threads,
            // property reads and setters.
            lock (serverHashValues)
            {
                try
                {
                    var oldState = state;
                    if (FileExists(GetFileAddress(DefaultContent, LockfileName)))
                    {
                        state = DownloadState.Locked;
                    }
                    else
                    {
                        // An address missing from a list is compared through a fresh hash from
                        // CreateHashValue instead of null.
                        IHashValue serverHash = HashValues.CreateHashValue();
                        if (serverHashValues.Contains(ServerAddress))
                        {
                            serverHash = serverHashValues[ServerAddress];
                        }

                        IHashValue localHash = HashValues.CreateHashValue();
                        if (installedHashValues.Contains(ServerAddress))
                        {
                            localHash = installedHashValues[ServerAddress];
                        }

                        // Only a null entry stored in the server list skips this, leaving the
                        // previous state in place.
                        if (serverHash != null)
                        {
                            state = serverHash.Equals(localHash) ? DownloadState.UpToDate : DownloadState.UpdateAvailable;
                        }
                    }

                    // Example: after DownloadHash stores a new server hash that differs from the
                    // installed one, the state moves from UpToDate to UpdateAvailable and, with
                    // raiseEvent true, StateChanged fires once.
                    if (raiseEvent && state != oldState && StateChanged != null)
                    {
                        StateChanged(this, new DownloadManagerStateEventArgs(state));
                    }
                }
                catch (Exception exception)
                {
                    // Any failure, such as a hash list not yet created, is traced and the state
                    // keeps whatever was assigned before the failure.
                    tracing.Exception(exception);
                }
                finally
                {
                    tracing.LeaveMethod();
                }
            }
        }
        /// <summary>
        /// A change to the installed tool hint file marks the tools tab as unseen and recomputes
        /// the tools state with the event enabled.
        /// </summary>
        private void toolHintsFileWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            this.ToolsHintManager.ToolsTabPageVisited = false;
            RefreshToolsState(true);
        }

        /// <summary>
        /// Handles the Changed event of the server tool hint watcher control.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The <see cref="System.IO.FileSystemEventArgs" /> instance containing the event data.</param>
        private void serverToolHintsFileWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            // Same handling for the tool hint file downloaded into the temp folder.
            this.ToolsHintManager.ToolsTabPageVisited = false;
            RefreshToolsState(true);
        }

        /// <summary>
        /// Computes the tools state; with OEM settings present it becomes NotAvailable and, since
        /// the event code sits in the other branch, no ToolsStateChanged is raised.
        /// </summary>
        private void RefreshToolsState(bool raiseEvent)
        {
            tracing.EnterMethod(raiseEvent);
            try
            {
                var oldState = this.toolState;
                if (OEMSettings.HasOEMSettings)
                {
                    this.toolState = ToolsState.NotAvailable;
                }
                else
                {
                    if (FileExists(GetFileAddress(DefaultContent, LockfileName)))
                    {
                        state = DownloadState.Locked;
                    }
                    else if (ToolsHintManager.IsToolsUpdateAvailable())
                    {
                        this.toolState = ToolsState.UpdateAvailable;
                    }
                    else
                    {
                        this.toolState = ToolsState.UpToDate;
                    }

                    // The event fires only for a real change, so repeated refreshes with the same
                    // result stay silent.
                    if (raiseEvent && this.toolState != oldState && ToolsStateChanged != null)
                    {
                        ToolsStateChanged(this, new DownloadManagerToolsStateEventArgs(this.toolState));
                    }
                }
            }
            catch (Exception exception)
            {
                tracing.Exception(exception);
            }
            finally
            {
                tracing.LeaveMethod();
            }
        }

        /// <summary>
        /// The watcher is re-enabled as soon as the transfer has been started, so the file written
        /// when it finishes can still raise watcher events.
        /// </summary>
        public void DownloadToolHintFile()
        {
            this.serverToolHintWatcher.EnableRaisingEvents = false;
            // The file is fetched by a WebClient, and the tool hint file is stored when that
            // transfer completes.
            try
            {
                DownloadToolsHintFileAsync("ToolHintFile.xml");
            }
            catch (Exception exception)
            {
                tracing.Exception(exception);
            }

            this.serverToolHintWatcher.EnableRaisingEvents = true;
        }

        public event EventHandler<DownloadManagerToolsStateEventArgs> ToolsStateChanged;

        /// <inheritdoc />
        public string ServerContentHashFileName
        {
            // Exposes the file name of the server hash list, CurrentServer.chk.
            get
            {
                return CurrentServerHashFileName;
            }
        }

        /// <inheritdoc />
        public string InstalledContentHashFileName
        {
            // Exposes the file name of the installed hash list, LastInstalled.chk.
            get
            {
                return LastInstalledHashFileName;
            }
        }

        /// <summary>
        /// Determines the default server address.
        /// </summary>
        private string DefaultServerAddress
        {
            // Priority is the custom setting, then the OEM package server address, then the
            // built-in address; a custom value that is an empty string is returned as is, since
            // only null falls through.
            get
            {
                //Dev Settings Server address.
                string customSettingServerAddress = this.CustomSettings.GetValue("DefaultPackageServerAddress");

                if (customSettingServerAddress != null)
                {
                    return customSettingServerAddress;
                }

                //OEM server Address.
                var oemServerAddress = OEMSettings.PackageManagerSettings?.PackageServerAddress;

                return oemServerAddress ?? LanrovelDefaultServerAddress;
            }
        }
        #endregion

        /// <summary>
        /// Marks the content of the current server as installed, so the next refresh reports
        /// UpToDate for it.
        /// </summary>
        public void ResetHash()
        {
            tracing.EnterService();
            ResetHash(ServerAddress);
            tracing.LeaveService();
        }

        /// <summary>
        /// Stores the combined hash of all content folders for the current address and, on first
        /// contact with this address, an empty installed hash so both lists have an entry.
        /// </summary>
        public void DownloadHash()
        {
            tracing.EnterService();
            IHashValue hash = GetHashFromServer();

            HashValues.AddHashToList(serverHashValues, ServerAddress, hash);
            // Saving the .chk file can trigger hashWatcher, which refreshes the state and may
            // raise StateChanged.
            HashValues.SaveHashValueList(serverHashValues);
            if (!installedHashValues.Contains(ServerAddress))
            {
                IHashValue hashValue2 = HashValues.CreateHashValue();
                HashValues.AddHashToList(installedHashValues, ServerAddress, hashValue2);
                HashValues.SaveHashValueList(installedHashValues);
            }
            tracing.LeaveService();
        }

        /// <summary>
        /// Combines the dictionary hash files of all content folders into one hash; folders without
        /// a file are skipped, and if none is found the result is the empty hash from
        /// CreateHashValue.
        /// </summary>
        private IHashValue GetHashFromServer()
        {
            IHashValue current = HashValues.CreateHashValue();

            // The first access to ContentFolders may download the folder list from the server.
            foreach (string folder in ContentFolders)
            {
                Stream stream = null;
                try
                {
                    var fileName = PackageRepository.DictionaryHashFileName;
                    bool isFileExisting = FileExists(GetFileAddress(folder, fileName));

                    if (!isFileExisting)
                    {
                        // When the plain hash file is missing, a copy with a ".lock" suffix is
                        // used instead.
                        fileName = PackageRepository.DictionaryHashFileName + ".lock";
                        isFileExisting = FileExists(GetFileAddress(folder, fileName));
                    }

                    if (isFileExisting)
                    {
                        stream = OpenFile(folder, fileName);
                        IHashValue hashPart = HashValues.ReadHash(stream);
                        current = HashValues.AddHash(current, hashPart);
                    }
                }
                catch (WebException webEx)
                {
                    // A failing folder is traced and skipped, so the combined hash covers only the
                    // folders that could be read; other exception types leave the method.
                    tracing.Exception("Can not download hash file", webEx);
                }
                finally
                {
                    if (stream != null)
                    {
                        stream.Close();
                    }
                }
            }

            return current;
        }

        /// <summary>
        /// Downloads the package dictionary asynchronously.
        /// </summary>
        public void DownloadPackageDictionaryAsync()
        {
            // Runs synchronously on the caller's thread and reports the merged dictionary and
            // success flag through DownloadContentCompleted.
            tracing.EnterService();
            IPackageRepositoryDictionary fullDictionary = PackageRepository.CreateDictionary();

            bool success = true;
            foreach (string folder in ContentFolders)
            {
                if (FileExists(GetFileAddress(folder, PackageRepository.DictionaryFileName)))
                {
                    // Every folder's dictionary uses the same temp file, which is read before the
                    // next folder overwrites it.
                    var dictTarget = TempFolder.AddFileName(PackageRepository.DictionaryFileName);
                    var dictSource = string.Format(CultureInfo.InvariantCulture, "{0}/{1}/{2}", ServerFolderAddress, folder, PackageRepository.DictionaryFileName);

                    // A failed download clears the success flag and skips only that folder;
                    // folders without a dictionary leave the flag untouched.
                    if (!Download(new Download(new Uri(dictSource), dictTarget)))
                    {
                        success = false;
                        continue;
                    }

                    IPackageRepositoryDictionary folderDictionary = PackageRepository.ReadDictionary(dictTarget, folder);
                    PackageRepository.MergeDictionaries(fullDictionary, folderDictionary);
                }
            }

            if (DownloadContentCompleted != null)
            {
                // Without subscribers the merged dictionary is discarded.
                DownloadContentCompleted(this, new DownloadContentEventArgs(fullDictionary, success));
            }
            tracing.LeaveService();
        }

        /// <summary>
        /// Downloads the file asynchronously.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void DownloadFileAsync(string fileName)
        {
            // Downloads a file directly below the updates folder, not inside a content folder,
            // into the temp folder; the success result of Download is ignored, so callers learn
            // the outcome from the relayed events.
            tracing.EnterService();
            FileInfo targetFile = TempFolder.AddFileName(fileName);
            string providerFile = string.Format(CultureInfo.InvariantCulture, "{0}/{1}", ServerFolderAddress, fileName);

            Download(new Download(new Uri(providerFile), targetFile));
            tracing.LeaveService();
        }

        /// <summary>
        /// Downloads the tools hint file asynchronously.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void DownloadToolsHintFileAsync(string fileName)
        {
            // Starts a background transfer only if the file exists on the server, and returns
            // before the transfer finishes.
            tracing.EnterService();
            try
            {
                FileInfo targetFile = this.TempFolder.AddFileName(fileName);
                string providerFile = string.Format(CultureInfo.InvariantCulture, "{0}/{1}", ServerFolderAddress, fileName);

                tracing.EnterMethod(providerFile);
                if (FileExists(providerFile))
                {
                    // The lock covers only starting the transfer; the completion callback runs
                    // later without it.
                    lock (lockObject)
                    {
                        var webClient = new WebClient();
                        webClient.DownloadFileCompleted += (sender, e) =>
                        {
                            // Refresh is needed because FileInfo caches whether the file exists;
                            // toolHintFile is set only for a completed, uncancelled transfer that
                            // left the file on disk.
                            targetFile.Refresh();
                            if (e.Error == null && !e.Cancelled && targetFile.Exists)
                            {
                                this.toolHintFile = targetFile;
                            }
                        };
                        webClient.DownloadFileAsync(new Uri(providerFile), targetFile.FullName);
                    }
                }
            }
            catch (Exception ex)
            {
                tracing.Exception(ex);
            }
            finally
            {
                tracing.LeaveMethod();
                tracing.LeaveService();
            }
        }

        /// <summary>
        /// Downloads the package.
        /// </summary>
        /// <param name="dictionary">The dictionary.</param>
        /// <param name="manifest">The manifest.</param>
        /// <returns>File info of downloaded <see cref="IPackage"/>.</returns>
        public FileInfo DownloadPackage(IPackageRepositoryDictionary dictionary, IPackageManifest manifest)
        {
            // Downloads one package listed in the dictionary into the temp folder and returns the
            // target file even if the transfer failed, so callers have to check the file or the
            // completion event.
            tracing.EnterService();
            if (dictionary == null)
            {
                throw new ArgumentNullException("dictionary");
            }

            if (manifest == null)
            {
                throw new ArgumentNullException("manifest");
            }

            if (!dictionary.ContainsPackage(manifest))
            {
                throw new ArgumentException("Dictionary does not contain package.");
            }

            IPackageFileInfo fileInfo = dictionary.GetPackageFileInfo(manifest);
            string fileName = fileInfo.Name;
            // Example: content folder "Help", manifest content "C" and file "p.zip" give
            // "X/updates/Help/C/p.zip" for serverAddress "X".
            string providerFile = string.Format(CultureInfo.InvariantCulture, "{0}/{1}/{2}/{3}", ServerFolderAddress, fileInfo.ContentFolder,
                                       manifest.Content, fileName);

            // The file name comes from the dictionary, so the path is checked to stay inside the
            // temp folder before anything is written.
            FileInfo targetFile = GetTempFolderFile(fileName);
            // Name, size and hash from the dictionary are handed to the Download object along with
            // the addresses.
            Download(new Download(new Uri(providerFile), targetFile, manifest.Name, fileInfo.Size, fileInfo.Hash));
            tracing.LeaveService(targetFile);
            return targetFile;
        }

        public void ClearTempFolder()
        {
            // Deletes the temp folder with all contents; the next TempFolder access creates it
            // again.
            this.TempFolder.Delete(true);
        }

        /// <summary>
        /// Gets a file in the temp folder and makes sure it does not lie outside of it.
        /// </summary>
        private FileInfo GetTempFolderFile(string fileName)
        {
            // Resolves a file name inside the temp folder and throws ArgumentException if the full
            // path lands outside it.
            var tempFolder = TempFolder;
            var file = tempFolder.AddFileName(fileName);
            // The trailing separator keeps a sibling such as "Temp2" from matching the prefix
            // "Temp"; a name like "..\\a.zip", whose full path resolves above the temp folder,
            // fails the test.
            var basePath = tempFolder.FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!file.FullName.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Package file name does not lie inside the temp folder.");
            }

            return file;
        }

        /// <summary>
        /// Adds <paramref name="hashFile"/> to list of hash values. <see cref="DefaultServerAddress"/> will be used as unique identifier, and old entry will be overwritten.
        /// </summary>
        /// <param name="hashFile"></param>
        public void SetDefaultServerHashValue(FileInfo hashFile)
        {
            // Reads the hash from the file and applies the same newer-wins rule as the overload
            // below.
            var newHash = HashValues.ReadHash(hashFile);
            SetDefaultServerHashValue(newHash);
        }

        /// <summary>
        /// Adds <paramref name="hashValue"/> to list of hash values. <see cref="DefaultServerAddress"/> will be used as unique identifier, and old entry will be overwritten.
        /// </summary>
        /// <param name="hashValue"></param>
        public void SetDefaultServerHashValue(IHashValue hashValue)
        {
            // Stores the hash under the default server address only when no entry exists or the
            // new SaveTime is later; an existing null entry blocks any update.
            if (hashValue == null)
            {
                throw new ArgumentNullException("hashValue");
            }

            if (serverHashValues.Contains(DefaultServerAddress))
            {
                var oldValue = serverHashValues[DefaultServerAddress];
                if (oldValue != null && hashValue.SaveTime > oldValue.SaveTime)
                {
                    HashValues.AddHashToList(serverHashValues, DefaultServerAddress, hashValue);
                    HashValues.SaveHashValueList(serverHashValues);
                    // The stored hash is also copied to the installed list, so the default server
                    // then reports UpToDate.
                    ResetHash(DefaultServerAddress);
                }
            }
            else
            {
                HashValues.AddHashToList(serverHashValues, DefaultServerAddress, hashValue);
                HashValues.SaveHashValueList(serverHashValues);
                ResetHash(DefaultServerAddress);
            }
        }

        /// <summary>
        /// Returns known server addresses. 
        /// All of them were used by this instance of <see cref="DownloadManager"/>.
        /// </summary>
        public Lanrovel.Engineering.IReadOnlyCollection<string> ServerAddresses
        {
            // Every address for which a server hash was stored, including entries converted by
            // LoadHashList.
            get { return serverHashValues.Names; }
        }

        /// <summary>
        /// Null until a tool hint transfer started by DownloadToolsHintFileAsync completes
        /// successfully.
        /// </summary>
        public FileInfo ToolHintFile
        {
            get
            {
                return this.toolHintFile;
            }
        }


        #region Locals

        /// <summary>
        /// The .chk extension is what hashWatcher filters for, so both files report their changes.
        /// </summary>
        private const string LastInstalledHashFileName = "LastInstalled.chk";
        private const string CurrentServerHashFileName = "CurrentServer.chk";
        private FileInfo toolHintFile;

        /// <summary>
        /// Node names shared by SaveOptions and LoadOptions; changing one side alone breaks reading
        /// existing options files.
        /// </summary>
        private const string PackageOptionsNode = "PackageOptions";
        private const string SearchUpdateNode = "SearchForUpdates";
        private const string ServerAddressNode = "ServerAddress";
        private const string InstallAutomaticallyNode = "InstallAutomatically";
        #endregion
        #region Content folder handling
        /// <summary>
        /// The content folders which should be verified.
        /// </summary>
        private IEnumerable<string> ContentFolders 
        {
            // Loaded once per instance; a null result from the server falls back to the default
            // folder list.
            get
            {
                if (contentFolders == null)
                {
                    contentFolders = LoadContentFolders() ?? defaultContentFolders;
                }
                return contentFolders;
            }
        }

        /// <summary>
        /// Loads the content folders from the server.
        /// </summary>
        private IEnumerable<string> LoadContentFolders()
        {
            // Downloads the folder list synchronously, parses it and deletes the temporary copy in
            // every case; any failure is traced and yields null, which makes ContentFolders use
            // the defaults.
            tracing.EnterMethod();
            var result = default(IEnumerable<string>);
            var contentFolderFile = default(FileInfo);
            try
            {
                //Download content folder file
                contentFolderFile = TempFolder.AddFileName(ContentFoldersFileName);
                var contentFoldersFileAdr = string.Format(CultureInfo.InvariantCulture, "{0}/{1}", ServerFolderAddress, ContentFoldersFileName);
                // Without the file on the server, result stays null and the defaults apply.
                if (FileExists(contentFoldersFileAdr))
                {
                    lock (lockObject)
                    {
                        var webClient = new WebClient();
                        webClient.DownloadFile(new Uri(contentFoldersFileAdr), contentFolderFile.FullName);
                    }
                    //Read the folders from downloaded file
                    result = ReadContentFolders(contentFolderFile);
                }
            }
            catch (Exception ex)
            {
                tracing.Exception(ex);
            }
            finally
            {
                // The temporary copy is removed even when parsing failed, and a failed delete is
                // only traced.
                if ((contentFolderFile != null) && (contentFolderFile.Exists))
                {
                    try
                    {
                        contentFolderFile.Delete();
                    }
                    catch (Exception ex)
                    {
                        tracing.Exception(ex);
                    }
                }
                tracing.LeaveMethod(result);
            }
            return result;
        }

        /// <summary>
        /// Reads the content folders without downloading from the content folders file.
        /// </summary>
        private static IEnumerable<string> ReadContentFolders (FileInfo contentFolderFile)
        {
            // Expects a ContentFolders root with Folder children; for example Folder entries
            // "Help" and " " give the list ["Help"], since blank names are skipped.
            tracing.EnterMethod();
            var result = new List<string>();
            if (contentFolderFile != null && contentFolderFile.Exists)
            {
                try
                {
                    var document = new XmlDocument();
                    document.Load(contentFolderFile.FullName);
                    var elements = document.SelectNodes("ContentFolders/Folder");
                    if (elements != null)
                    {
                        foreach (XmlNode element in elements)
                        {
                            var folderName = element.InnerText;
                            if (!string.IsNullOrWhiteSpace(folderName))
                            {
                                result.Add(folderName);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A file that cannot be loaded as XML leaves the list empty, which becomes
                    // null below.
                    tracing.Exception(ex);
                }
            }
            // An empty list is turned into null so ContentFolders falls back to the defaults
            // instead of checking no folders at all.
            if (result.Count == 0)
            {
                result = null;
            }
            tracing.LeaveMethod(result);
            return result;
        }
        #endregion
    }
}
