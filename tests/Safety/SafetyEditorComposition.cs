/*
 * Builds the safety editor's services for the tests and cleans up after them. It loads them
 * through MEF from the safety assembly's folder, exports a Prism event aggregator, and supplies a
 * test device and an in-memory communication adapter. A description folder is zipped into a
 * temporary package and loaded, and the result is kept for the tests to check. Dispose releases
 * the container and deletes the package.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using Lanrovel.Safety.Adapters;
using Lanrovel.Safety.Services;
using Microsoft.Practices.Prism.Events;

namespace Lanrovel.Tests.Safety
{
    /// <summary>
    /// The safety editor's composition as its bootstrapper builds it: a MEF container over the
    /// safety directory (the folder of the safety assemblies; here only the services' assembly,
    /// since the WPF views beside it do not load under Mono) with the Prism event aggregator,
    /// the device information and communication adapter the engineering program hands in, and the
    /// test description package loaded for the device.
    /// </summary>
    internal sealed class SafetyEditorComposition : IDisposable
    {
        /// <summary>
        /// The order matters. The aggregator is exported before the first Get, because parts
        /// importing it are created on that call. The device information and adapter are also set
        /// before the description is loaded.
        /// </summary>
        public SafetyEditorComposition(string packageDirectory = null)
        {
            var safetyDirectory = Path.GetDirectoryName(typeof(ICommonSettings).Assembly.Location);
            this.Container = new CompositionContainer(new AggregateCatalog(new DirectoryCatalog(safetyDirectory, "Lanrovel.Safety.dll")));
            this.Container.ComposeExportedValue<IEventAggregator>(this.EventAggregator);
            this.Get<ICommonSettings>().DeviceInformation = this.Device;
            this.Get<IAdapterController>().Register<ICommunicationAdapter>(this.Adapter);
            // With no folder given, the checked-in test description is used; a test passes its own
            // folder to load an altered copy.
            this.Package = CreatePackage(packageDirectory ?? DescriptionDirectory);
            // Load failures are stored in LoadResult rather than thrown, so a test can assert on
            // them.
            this.LoadResult = this.Get<IDescriptionManager>().LoadSafetyOptionDescription(this.Device.EngineeringDevice, this.Package, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Goes two folders up from the test assembly, then into Safety/Description.
        /// </summary>
        public static string DescriptionDirectory =>
            Path.Combine(Path.GetDirectoryName(typeof(SafetyEditorComposition).Assembly.Location), "..", "..", "Safety", "Description");

        public CompositionContainer Container { get; }

        public EventAggregator EventAggregator { get; } = new EventAggregator();

        public TestDevice Device { get; } = new TestDevice();

        public TestCommunicationAdapter Adapter { get; } = new TestCommunicationAdapter();

        public FileInfo Package { get; }

        public Lanrovel.Safety.Model.OperationResult LoadResult { get; }

        /// <summary>
        /// MEF's GetExportedValue throws when there is no export or more than one for the type.
        /// </summary>
        public T Get<T>() => this.Container.GetExportedValue<T>();

        /// <summary>Zips a description folder into a safety package.</summary>
        public static FileInfo CreatePackage(string directory)
        {
            // A GUID in the name keeps repeated runs from colliding. FileInfo only names the file,
            // so CreateFromDirectory, which fails on an existing file, finds the path free.
            var file = new FileInfo(Path.Combine(Path.GetTempPath(), "safety-" + Guid.NewGuid().ToString("N") + ".zip"));
            ZipFile.CreateFromDirectory(directory, file.FullName);
            return file;
        }

        /// <summary>
        /// The package is the temporary zip made in the constructor, so deleting it here leaves no
        /// file behind.
        /// </summary>
        public void Dispose()
        {
            this.Container.Dispose();
            this.Package.Delete();
        }

        /// <summary>The device the engineering program opens the editor for.</summary>
        internal sealed class TestDevice : ISafetyDeviceInformation
        {
            public string EncodedType => "6907000";
            public Version Version => new Version(1, 1);
            /// <summary>
            /// A new object per instance; it is the key handed to the description manager and to
            /// every adapter call.
            /// </summary>
            public object EngineeringDevice { get; } = new object();
            public string DeviceType => "i700";
            public string DeviceName => "Axis 1";
            public FileInfo DescriptionFile => null;
        }

        /// <summary>
        /// The engineering program's communication adapter, here a device that is online and keeps
        /// the parameters and files written to it.
        /// </summary>
        internal sealed class TestCommunicationAdapter : ICommunicationAdapter
        {
            /// <summary>
            /// Keyed by file path. A download to the same path replaces the earlier content, and
            /// uploads return the bytes stored here.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, byte[]> Files { get; } = new System.Collections.Generic.Dictionary<string, byte[]>();

            /// <summary>
            /// Keyed by (address, subaddress). Tests seed it directly, because WriteParameter never
            /// stores anything.
            /// </summary>
            public System.Collections.Generic.Dictionary<Tuple<int, int>, object> Parameters { get; } = new System.Collections.Generic.Dictionary<Tuple<int, int>, object>();
            /// <summary>
            /// GetConnectionState returns this, so a test can set Offline to make the device look
            /// disconnected.
            /// </summary>
            public ConnectionState State { get; set; } = ConnectionState.Online;
            public event EventHandler<ConnectionStateEventArgs> ConnectionStateChanged;
            public ConnectionState GetConnectionState(object engineeringDevice) => this.State;
            /// <summary>
            /// A missing key gives a failed result with a message instead of throwing.
            /// </summary>
            public CommunicationResult ReadParameter(object engineeringDevice, int parameterAddress, int parameterSubaddress) =>
                this.Parameters.TryGetValue(Tuple.Create(parameterAddress, parameterSubaddress), out object value)
                    ? new CommunicationResult(true, value, null)
                    : new CommunicationResult(false, null, "no such parameter");
            public CommunicationResult WriteParameter(object engineeringDevice, int parameterAddress, int parameterSubaddress, object value, Type type) => new CommunicationResult(false, null, "read only");
            public CommunicationResult DownloadFile(object engineeringDevice, string filePath, BinaryReader reader, int length)
            {
                // ReadBytes takes up to length bytes, fewer if the stream ends first.
                this.Files[filePath] = reader.ReadBytes(length);
                return new CommunicationResult(true, null, null);
            }

            public CommunicationResult UploadFile(object engineeringDevice, string filePath, BinaryWriter writer)
            {
                // Uploading a path that was never downloaded fails.
                if (!this.Files.TryGetValue(filePath, out byte[] content))
                {
                    return new CommunicationResult(false, null, "no such file");
                }

                writer.Write(content);
                return new CommunicationResult(true, null, null);
            }

            /// <summary>
            /// Deleting always fails without a message; the calls below succeed without doing
            /// anything.
            /// </summary>
            public CommunicationResult DeleteFile(object engineeringDevice, string filePath) => new CommunicationResult(false, null, null);
            public CommunicationResult StopBackgroundCommunication(object engineeringDevice, object client) => new CommunicationResult(true, null, null);
            public CommunicationResult RestartBackgroundCommunication(object engineeringDevice, object client) => new CommunicationResult(true, null, null);
            public CommunicationResult ActivateOpticalTracking(object engineeringDevice) => new CommunicationResult(true, null, null);
            public CommunicationResult DeactivateOpticalTracking(object engineeringDevice) => new CommunicationResult(true, null, null);
        }
    }
}
