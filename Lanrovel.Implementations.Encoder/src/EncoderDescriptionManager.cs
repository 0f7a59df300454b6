/*
 * Loads encoder descriptions from the module repository in the background and hands them out once
 * loading is done. LoadDescriptionIndex starts a worker thread that asks the repository for ".ldp"
 * packages of the EncoderDescription kind. The worker opens each package and turns every main
 * document flagged as an encoder document into an EncoderDescription. The descriptionIndex list of
 * file names doubles as the lock guarding both lists and lets already recorded packages be
 * skipped. The EncoderDescriptions getter blocks until the worker finishes, so
 * LoadDescriptionIndex must have been called first.
 */
namespace Lanrovel.Implementations.Encoder
{
    using global::Lanrovel.Engineering;
    using global::Lanrovel.Model.Encoder;
    using global::Lanrovel.Services.Device;
    using global::Lanrovel.Services.Encoder;
    using global::Lanrovel.Services.Packages;
    using LanrovelDocumentPackage;
    using DorsaVo;
    using Unity;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Threading;

    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    [Component]
    internal class EncoderDescriptionManager : IEncoderDescriptionManager
    {
        private const string TracingPrefix = "EncoderDescriptionManager";

        private readonly ITracing tracing;

        /// <summary>
        /// Holds the names of package files that produced a description and serves as the lock for
        /// both lists, so it and encoderDescriptions are always changed together.
        /// </summary>
        private readonly List<string> descriptionIndex = new List<string>();

        private readonly List<IEncoderDescription> encoderDescriptions = new List<IEncoderDescription>();

        /// <summary>
        /// Set by LoadDescriptionIndex and joined by EncoderDescriptions, so it is null until that
        /// call.
        /// </summary>
        private Thread loadDescriptionsThread;

        private IModuleRepositoryAccess moduleRepositoryAccess;

        private IDeviceStrategyManager deviceStrategyManager;

        public EncoderDescriptionManager()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        [Dependency]
        public IModuleRepositoryAccess ModuleRepositoryAccess
        {
            get
            {
                // When the container has not set the field, SystemManager is asked to inject
                // services into this instance, and the field is returned afterwards.
                if (this.moduleRepositoryAccess == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.moduleRepositoryAccess;
            }
            set { this.moduleRepositoryAccess = value; }
        }

        [Dependency]
        public IDeviceStrategyManager DeviceStrategyManager
        {
            get
            {
                if (this.deviceStrategyManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.deviceStrategyManager;
            }
            set { this.deviceStrategyManager = value; }
        }

        /// <summary>
        /// Returns at once while loading continues on the new thread; a second call replaces the
        /// stored thread, and LoadLdp skips file names already recorded.
        /// </summary>
        public void LoadDescriptionIndex()
        {
            this.tracing.EnterService();

            this.loadDescriptionsThread = new Thread(this.StartLoadDescriptions) { Name = "StartLoadDescriptions" };
            this.loadDescriptionsThread.Start();

            this.tracing.LeaveService();
        }

        public ReadOnlyCollection<IEncoderDescription> EncoderDescriptions
        {
            get
            {
                this.tracing.EnterService();

                // Blocks the caller until the background load has finished, so readers see the
                // list only after every package was processed.
                this.loadDescriptionsThread.Join();
                ReadOnlyCollection<IEncoderDescription> encoderDescriptions;
                lock (this.descriptionIndex)
                {
                    // The wrapper is built under the same lock the loader takes when adding.
                    encoderDescriptions = new ReadOnlyCollection<IEncoderDescription>(this.encoderDescriptions);
                }

                this.tracing.LeaveService(encoderDescriptions);
                return encoderDescriptions;
            }
        }

        private void LoadLdp(FileInfo file)
        {
            this.tracing.EnterMethod(file);

            lock (this.descriptionIndex)
            {
                // The lookup is by file name only, so of two packages with the same name in
                // different folders, only the first that yielded an encoder document is kept.
                if (this.descriptionIndex.Contains(file.Name))
                {
                    this.tracing.LeaveMethod("EnclosingDocumentPackageFile already loaded.");
                    return;
                }
            }

            var ldp = new LDP();
            try
            {
                // A package that cannot be opened is traced and skipped; nothing has been added
                // for it at this point.
                ldp.Open(file.FullName, FileAccess.Read);
            }
            catch (Exception ex)
            {
                this.tracing.Exception("Can not open LDP", ex);
                return;
            }

            try
            {
                foreach (var name in ldp.GetMainDocumentNames())
                {
                    // The LXD is read with every culture the package holds string tables for this
                    // document.
                    var cultures = ldp.GetCulturesOfStringTables(name);
                    var lxd = ldp.GetLXD(name, cultures);

                    // Only documents flagged as encoder documents become descriptions; other
                    // documents in the same package are ignored.
                    if (lxd != null && lxd.IsEncoderDocument)
                    {
                        this.tracing.Debug("Encoder found. Storing description.");
                        var encoderDescription = new EncoderDescription(lxd, file);

                        lock (this.descriptionIndex)
                        {
                            // The file name is added once per encoder document, so a package with
                            // two encoder documents records its name twice and keeps both
                            // descriptions.
                            this.descriptionIndex.Add(file.Name);
                            this.encoderDescriptions.Add(encoderDescription);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A package whose documents cannot be read is traced and skipped, so one bad file
                // does not stop the rest.
                this.tracing.Exception("Can not read LDP", ex);
            }
            finally
            {
                // The package is closed even when reading a document throws.
                ldp.Close();
            }

            this.tracing.LeaveMethod();
        }

        private void StartLoadDescriptions()
        {
            this.tracing.EnterMethod();
            this.tracing.Info("{0}: Loading encoder descriptions started at: {1}", TracingPrefix, DateTime.Now.ToLongTimeString());
            try
            {
                // A failure while listing modules ends the whole load, whereas a failure inside
                // one package is handled by LoadLdp and the loop continues.
                var files = this.ModuleRepositoryAccess.GetModules(".ldp", "EncoderDescription");
                foreach (var fileInfo in files)
                {
                    this.LoadLdp(fileInfo);
                }
            }
            catch (Exception ex)
            {
                this.tracing.Exception("Loading encoder descriptions failed.", ex);
            }

            this.tracing.Info("{0}: Loading descriptions finished at: {1}", TracingPrefix, DateTime.Now.ToLongTimeString());
            // Counts recorded file names, one per stored description, not the number of packages
            // scanned.
            this.tracing.Info("{0}: Count of descriptions: {1}", TracingPrefix, this.descriptionIndex.Count);
        }
    }
}
