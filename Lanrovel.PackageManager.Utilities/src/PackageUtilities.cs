/*
 * Sets up the process-wide SystemManager environment once for a package tool and offers small
 * helpers built on it. InitializeEnvironment reads an optional TraceConfig.xml next to the
 * executable to configure or silence tracing, then initializes SystemManager, connects the module
 * repository service, loads implementations from the same directory and starts services. The
 * tracing instance it obtains is kept in a static field shared with the lazy Tracing property. The
 * registration helpers report the current process id to the repository service, and the
 * enumeration helpers list files recursively, turning file system errors into empty results.
 */
namespace Lanrovel.PackageManager.Utilities
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Xml;

    using Lanrovel.Engineering;
    using Lanrovel.Engineering.Adapter;
    using Lanrovel.Services.Packages;

    public static class PackageUtilities
    {
        /// <summary>
        /// Assigned by InitializeEnvironment or lazily by Tracing, whichever runs first;
        /// InitializeEnvironment overwrites a lazily created one.
        /// </summary>
        private static ITracing tracing;

        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// Repeated calls return the stored tracing without redoing any work. IsInitialized is set
        /// before any step runs, so a call that fails partway is not retried by later calls. With a
        /// null synchronizeInvoke, tracing is keyed to this class and no services are injected.
        /// </summary>
        public static ITracing InitializeEnvironment(FileInfo executablePath, ISynchronizeInvoke synchronizeInvoke)
        {
            if (IsInitialized)
            {
                return tracing;
            }

            IsInitialized = true;

            var directory = executablePath.Directory;

            // Iinit tracing
            var traceConfigFile = new FileInfo(Path.Combine(directory.FullName, "TraceConfig.xml"));

            // Tracing is configured before SystemManager is initialized, using whatever
            // SystemManager.CurrentTraceAdapter returns at that point; without the file, every
            // level is switched off.
            if (traceConfigFile.Exists)
            {
                InitTracing(traceConfigFile.FullName);
            }
            else
            {
                SwitchOffTracing();
            }

            // Skipped when the host already initialized SystemManager, in which case
            // synchronizeInvoke is not passed to Initialize.
            if (!SystemManager.IsInitialized)
            {
                SystemManager.Initialize(synchronizeInvoke);
            }

            if (synchronizeInvoke != null)
            {
                tracing = SystemManager.GetTracing(synchronizeInvoke);
            }
            else
            {
                tracing = SystemManager.GetTracing(typeof(PackageUtilities));
            }

            // A failed connection to the repository service is only traced, and the later startup
            // steps still run.
            try
            {
                SystemManager.ConnectService<IModuleRepositoryServer>();
            }
            catch (Exception exception)
            {
                tracing.Exception(exception);
            }

            // The core's licence service, which components of the implementations (the TCI manager)
            // have injected.
            SystemManager.RegisterComponent(typeof(Lanrovel.Implementations.Licenses.LicenseService));

            // Implementations are loaded from the executable's directory, and each exception
            // passed to the callback is traced rather than thrown here.
            SystemManager.LoadImplementations(
                directory.FullName,
                exception => { tracing.Exception(exception); });

            // Startup, StartServices and then InjectServices run only after all components are
            // registered and loaded.
            SystemManager.Startup();

            SystemManager.StartServices();

            if (synchronizeInvoke != null)
            {
                SystemManager.InjectServices(synchronizeInvoke);
            }

            return tracing;
        }

        /// <summary>
        /// Expects a root element whose direct children may be Output (a log file path),
        /// TraceDebug, TraceWarn, TraceInfo, TraceError, TraceFatal, TraceMethods and TraceServices
        /// (each True or False), and Namespaces holding Namespace elements; a missing child leaves
        /// that setting unchanged.
        /// </summary>
        private static void InitTracing(string filename)
        {
            try
            {
                var configDoc = new XmlDocument();

                configDoc.Load(filename);

                var documentElement = configDoc.DocumentElement;

                if (documentElement == null)
                {
                    return;
                }

                // The XmlElement indexer returns the first direct child with that name, or null.
                var element = documentElement[@"Output"];

                if (element != null)
                {
                    // Adds a listener to Trace.Listeners so trace output is also written to the
                    // named file.
                    Trace.Listeners.Add(new TextWriterTraceListener(File.OpenWrite(element.InnerText)));
                }

                // Level flags apply only when the adapter derives from TracingBase; otherwise only
                // Output and Namespaces take effect.
                if (SystemManager.CurrentTraceAdapter is TracingBase tracingBase)
                {
                    element = documentElement[@"TraceDebug"];

                    if (element != null)
                    {
                        // bool.Parse accepts True or False in any letter case; any other text
                        // throws, and the catch below then skips every remaining setting.
                        tracingBase.IsDebugEnabled = bool.Parse(element.InnerText);
                    }

                    element = documentElement[@"TraceWarn"];

                    if (element != null)
                    {
                        tracingBase.IsWarnEnabled = bool.Parse(element.InnerText);
                    }

                    element = documentElement[@"TraceInfo"];

                    if (element != null)
                    {
                        tracingBase.IsInfoEnabled = bool.Parse(element.InnerText);
                    }

                    element = documentElement[@"TraceError"];

                    if (element != null)
                    {
                        tracingBase.IsErrorEnabled = bool.Parse(element.InnerText);
                    }

                    element = documentElement[@"TraceFatal"];

                    if (element != null)
                    {
                        tracingBase.IsFatalEnabled = bool.Parse(element.InnerText);
                    }

                    element = documentElement[@"TraceMethods"];

                    if (element != null)
                    {
                        tracingBase.IsMethodTraceEnabled = bool.Parse(element.InnerText);
                    }

                    element = documentElement[@"TraceServices"];

                    if (element != null)
                    {
                        tracingBase.IsServiceTraceEnabled = bool.Parse(element.InnerText);
                    }
                }

                element = documentElement[@"Namespaces"];

                if (element != null)
                {
                    // Namespace entries are added to the filter only when the adapter is a
                    // DefaultTraceAdapter.
                    if (SystemManager.CurrentTraceAdapter is DefaultTraceAdapter defaultTraceAdapter)
                    {
                        foreach (XmlElement namespaceElement in element.GetElementsByTagName("Namespace"))
                        {
                            defaultTraceAdapter.AddNamespaceToFilter(namespaceElement.InnerText);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The tracing field is not assigned yet at this stage, so failures go to the event
                // log.
                EventLogging.WriteLog(EventLogEntryType.Error, "Error at initialize tracing.");
            }
        }

        /// <summary>
        /// Used when no TraceConfig.xml exists; the namespace filter entry is added only when the
        /// adapter is both a TracingBase and a DefaultTraceAdapter.
        /// </summary>
        private static void SwitchOffTracing()
        {
            try
            {
                if (SystemManager.CurrentTraceAdapter is TracingBase tracingBase)
                {
                    tracingBase.IsDebugEnabled = false;
                    tracingBase.IsWarnEnabled = false;
                    tracingBase.IsInfoEnabled = false;
                    tracingBase.IsErrorEnabled = false;
                    tracingBase.IsFatalEnabled = false;
                    tracingBase.IsMethodTraceEnabled = false;
                    tracingBase.IsServiceTraceEnabled = false;

                    if (SystemManager.CurrentTraceAdapter is DefaultTraceAdapter defaultTraceAdapter)
                    {
                        // Add no valid namespace to prevent general tracing
                        defaultTraceAdapter.AddNamespaceToFilter("NoValidEntryToPreventTracing");
                    }
                }
            }
            catch (Exception)
            {
                EventLogging.WriteLog(EventLogEntryType.Error, "Error at initialize tracing.");
            }
        }

        /// <summary>
        /// Registers this process id with the repository service. Any failure, including a missing
        /// service, is traced through the lazy Tracing property and swallowed, so callers get no
        /// signal of it.
        /// </summary>
        public static void RegisterInstallation()
        {
            try
            {
                var service = SystemManager.GetService<IModuleRepositoryServer>();

                var processId = Process.GetCurrentProcess().Id;

                service.RegisterInstallation(processId);
            }
            catch (Exception exception)
            {
                Tracing.Exception(exception);
            }
        }

        /// <summary>
        /// Counterpart of RegisterInstallation for the same process id; failures are likewise only
        /// traced.
        /// </summary>
        public static void UnregisterInstallation()
        {
            try
            {
                var service = SystemManager.GetService<IModuleRepositoryServer>();

                var processId = Process.GetCurrentProcess().Id;

                service.UnregisterInstallation(processId);
            }
            catch (Exception exception)
            {
                Tracing.Exception(exception);
            }
        }

        /// <summary>
        /// Returns true only when the service is running, can be obtained and reports a registered
        /// client. Unlike the registration helpers, it lets exceptions from these calls propagate.
        /// </summary>
        public static bool IsAnyEngineeringToolRunning()
        {
            if (SystemManager.IsServiceRunning(typeof(IModuleRepositoryServer)))
            {
                var service = SystemManager.GetService<IModuleRepositoryServer>();

                if (service != null
                    && service.IsClientRegistered())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Yields the files of every subdirectory first, then this directory's matches. For A
        /// holding a.txt and subdirectory B holding b.txt, the order is B\b.txt, then A\a.txt. The
        /// result is a lazy sequence.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<string> EnumerateFilePaths(
            string path,
            string searchPattern,
            SearchOption searchOption)
        {
            try
            {
                var result = Enumerable.Empty<string>();

                // With TopDirectoryOnly, the result is just this directory's matching files.
                if (searchOption == SearchOption.AllDirectories)
                {
                    result = Directory.EnumerateDirectories(path).SelectMany(
                        x => EnumerateFilePaths(
                            x, searchPattern, searchOption));
                }

                return result.Concat(Directory.EnumerateFiles(path, searchPattern));
            }
            catch
            {
                // Errors raised while the query is built yield an empty sequence instead of an
                // exception.
                return Enumerable.Empty<string>();
            }
        }

        /// <summary>
        /// Walks the whole lazy sequence inside its own try, so an error anywhere during the walk
        /// returns an empty result rather than a partial list.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<FileSystemInfo> EnumerateFiles(
            string path,
            string searchPattern,
            SearchOption searchOption)
        {
            try
            {
                var result = new System.Collections.Generic.List<FileSystemInfo>();

                foreach (var filePath in EnumerateFilePaths(path, searchPattern, searchOption))
                {
                    result.Add(new FileInfo(filePath));
                }

                return result;
            }
            catch
            {
                return Enumerable.Empty<FileSystemInfo>();
            }
        }

        /// <summary>
        /// Lazy fallback that lets the registration helpers trace even if InitializeEnvironment
        /// never ran; it creates a class-keyed tracing once and stores it in the shared field.
        /// </summary>
        private static ITracing Tracing => tracing ?? (tracing = SystemManager.GetTracing(typeof(PackageUtilities)));
    }
}
