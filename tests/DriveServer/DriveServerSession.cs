using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Adapters.Communication.Simulation;
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Communication;
using Lanrovel.Setup.Frame.License;
using Lanrovel.Tests.GuiCommon;
using Microsoft.Win32;
using Opc.Ua;
using Opc.Ua.Configuration;
using Opc.Ua.Server;

namespace Lanrovel.Tests.DriveServer
{
    /// <summary>
    /// The drive server started behind its Main (whose SDK licence the stand-in refuses), as Main goes on past it: its
    /// application instance loads the configuration beside the program and starts the server. It runs in an application
    /// domain of its own (the framework is static, one per domain) with a registry of its own, where a trial is
    /// registered as the setup host example does when no licence is stored, or none.
    /// </summary>
    public class DriveServerSession : MarshalByRefObject
    {
        /// <summary>
        /// The drive server's files that its start finds next to its exe (Application.StartupPath), which under the
        /// tests is the runner's folder: they are put there from the test folder, which holds them as the program's
        /// folder does.
        /// </summary>
        private static readonly string[] ProgramFiles =
        {
            "Lanrovel.Implementations.dll", "Lanrovel.Implementations.DeviceApplication.dll",
            "Lanrovel.StrategyLibrary.Engineering.dll", "Lanrovel.Engineering.Device.ControllerPlatform.StrategyLibrary.dll",
            "libwininet.so", "Simulation/SimulatedDrive.xml", "LDP/SimulatedDrive.ldp"
        };

        private readonly ManualResetEvent itemsAdded = new ManualResetEvent(false);

        private Lanrovel.DriveServer.DriveServer server;

        private ApplicationInstance application;

        public override object InitializeLifetimeService() => null;

        /// <summary>
        /// Runs a session in a domain of its own, and afterwards stops its server as the program's Exit does and
        /// unloads the domain, so that the framework it started (its services, the repository client it registered)
        /// does not outlive it.
        /// </summary>
        public static void Run(bool trial, Action<DriveServerSession> use)
        {
            var folder = Path.GetDirectoryName(typeof(DriveServerSession).Assembly.Location);
            var domain = AppDomain.CreateDomain("DriveServer", null, new AppDomainSetup { ApplicationBase = folder });
            try
            {
                var session = (DriveServerSession)domain.CreateInstanceAndUnwrap(typeof(DriveServerSession).Assembly.FullName, typeof(DriveServerSession).FullName);
                session.Prepare(Path.Combine(folder, trial ? "DriveServerTrialRegistry" : "DriveServerRegistry"), trial);
                try
                {
                    use(session);
                }
                finally
                {
                    session.Stop();
                }
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        public void Stop() => application?.Stop();

        public void Prepare(string registry, bool trial)
        {
            UseRegistry(registry, trial);
            foreach (var file in ProgramFiles)
            {
                var target = Path.Combine(Application.StartupPath, file);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                // A new file rather than one rewritten in place, which another run may have loaded.
                File.Delete(target);
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), target, true);
            }

            // The server's configuration file: the simulation channel and its "Device 1".
            var configuration = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lanrovel", "EASY Starter"));
            File.WriteAllText(Path.Combine(configuration.FullName, "OPC_UA_Server_Config.xml"),
                "<OpcUaServerConfig><Connection><Channel>SimulationChannel</Channel><Connection>Device 1</Connection></Connection></OpcUaServerConfig>");
        }

        /// <summary>
        /// A registry of its own in the folder given, for a program run in a process of its own: with a trial
        /// registered, or none. It is written from a domain of its own, whose registry it is.
        /// </summary>
        public static string PrepareRegistry(string name, bool trial)
        {
            var folder = Path.GetDirectoryName(typeof(DriveServerSession).Assembly.Location);
            var domain = AppDomain.CreateDomain(name, null, new AppDomainSetup { ApplicationBase = folder });
            try
            {
                ((DriveServerSession)domain.CreateInstanceAndUnwrap(typeof(DriveServerSession).Assembly.FullName, typeof(DriveServerSession).FullName))
                    .UseRegistry(Path.Combine(folder, name), trial);
            }
            finally
            {
                AppDomain.Unload(domain);
            }

            return Path.Combine(folder, name);
        }

        private void UseRegistry(string registry, bool trial)
        {
            if (Directory.Exists(registry))
            {
                Directory.Delete(registry, true);
            }

            // Mono reads the registry's place once in each domain, at its first use: this domain's is its own, and
            // the run's place is set back at once for the others.
            var runRegistry = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
            Registry.LocalMachine.OpenSubKey("SOFTWARE")?.Close();
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", runRegistry);
            if (trial)
            {
                var licenseAccess = new LicenseAccess();
                licenseAccess.Register(licenseAccess.CreateLicense(Environment.UserName, "Example", "", true));
            }
        }

        private void Start()
        {
            application = new ApplicationInstance { ApplicationType = ApplicationType.Server, ConfigSectionName = "LanrovelOPCUAServer" };
            application.LoadApplicationConfiguration(true);
            server = new Lanrovel.DriveServer.DriveServer();
            server.UpdateStatus += (message, result) => itemsAdded.Set();
            application.Start(server);
        }

        /// <summary>
        /// Starts the server and waits until its node manager has built the address space of the devices it found.
        /// </summary>
        /// <returns>The parameters' nodes under the server's root: the folders' names and the node's name.</returns>
        public string[] StartAndListParameterNodes()
        {
            Start();
            if (!itemsAdded.WaitOne(TimeSpan.FromSeconds(60)))
            {
                return new string[0];
            }

            var variables = new List<string>();
            Walk(Root, string.Empty, (path, variable) => variables.Add(path + variable.DisplayName));
            return variables.ToArray();
        }

        /// <summary>
        /// Reads the parameter through its node, writes the value given through it and reads it again.
        /// </summary>
        /// <returns>The values read, the write's status and the simulated "Device 1"'s value afterwards.</returns>
        public string[] ReadAndWriteThroughNode(string displayName, int code, object value)
        {
            BaseVariableState node = null;
            Walk(Root, string.Empty, (path, variable) => node = variable.DisplayName.Text == displayName ? variable : node);
            var context = new OperationContext(new RequestHeader(), RequestType.Read, null);
            var nodeManager = server.CurrentInstance.NodeManager;
            var before = nodeManager.Read(context, node.NodeId).Value;
            var written = nodeManager.Write(context, node.NodeId, value).StatusCode;
            var after = nodeManager.Read(context, node.NodeId).Value;
            return new[] { before, written, after, Simulation.GetDevice("Device 1").GetParameterValue(new CodeId(code)) }.Select(Convert.ToString).ToArray();
        }

        /// <summary>
        /// Monitors the parameter's node, as a client's subscription does (the server subscribes the parameter and is
        /// told its value), and deletes the monitored item again.
        /// </summary>
        /// <returns>The value the node holds afterwards and the value queued for the client.</returns>
        public string[] MonitorThroughNode(string displayName)
        {
            var node = Find<BaseVariableState>(Root, displayName);
            var context = new OperationContext(new RequestHeader(), RequestType.CreateMonitoredItems, null);
            var item = server.CurrentInstance.NodeManager.CreateMonitoredItem(context, node.NodeId, 100);
            server.CurrentInstance.NodeManager.DeleteMonitoredItem(context, item);
            return new[] { node.Value, item.Publish().Last().Value }.Select(Convert.ToString).ToArray();
        }

        private static CommunicationAdapterSimulation Simulation => (CommunicationAdapterSimulation)SystemManager.GetService<ICommunication>().GetAvailableChannels()
            .Single(channel => channel.CommunicationAdapter is CommunicationAdapterSimulation).CommunicationAdapter;

        /// <summary>
        /// Calls the download node of the simulated "Device 1" with a file, as a client calls it, and waits until
        /// the download has written the code's value to the device.
        /// </summary>
        /// <returns>The call's status and the device's value afterwards.</returns>
        public string[] DownloadThroughNode(string displayName, string file, int code, string expected)
        {
            var node = Find<MethodState>(Root, displayName);
            var status = server.CurrentInstance.NodeManager.Call(new OperationContext(new RequestHeader(), RequestType.Call, null), node.NodeId, new List<object> { file }, new List<object>());
            var device = Simulation.GetDevice("Device 1");
            for (var wait = 0; wait < 100 && Convert.ToString(device.GetParameterValue(new CodeId(code))) != expected; wait++)
            {
                Thread.Sleep(100);
            }

            return new[] { status.StatusCode.ToString(), Convert.ToString(device.GetParameterValue(new CodeId(code))) };
        }

        /// <summary>
        /// Starts the server, answering the message box its start shows.
        /// </summary>
        /// <returns>The box's caption, the error the start ended in and whether the server runs.</returns>
        public string[] StartAnsweringTheMessage()
        {
            string caption = null;
            Exception error = null;
            FieldbusDrive.AnswerDialog<Form>(() =>
            {
                try
                {
                    Start();
                }
                catch (Exception exception)
                {
                    error = exception;
                }
            }, box =>
            {
                caption = box.Text;
                box.BeginInvoke((Action)box.Close);
            });
            return new[] { caption, error?.GetType().Name, error?.Message, server.IsRunning.ToString() };
        }

        private NodeState Root
        {
            get
            {
                var namespaceIndex = server.CurrentInstance.NamespaceUris.GetIndex("Lanrovel/OpcUaServer");
                return server.CurrentInstance.NodeManager.FindNode(new NodeId("LanrovelOpcUaServer", (ushort)namespaceIndex));
            }
        }

        /// <summary>The first node of the type and name below the node.</summary>
        private static T Find<T>(NodeState node, string displayName) where T : NodeState
        {
            var children = new List<BaseInstanceState>();
            node.GetChildren(null, children);
            return children.OfType<T>().FirstOrDefault(child => child.DisplayName.Text == displayName)
                ?? children.Select(child => Find<T>(child, displayName)).FirstOrDefault(found => found != null);
        }

        /// <summary>Visits the variables below the node that are no properties, with the path of folders to each.</summary>
        private static void Walk(NodeState node, string path, Action<string, BaseVariableState> visit)
        {
            var children = new List<BaseInstanceState>();
            node.GetChildren(null, children);
            foreach (var child in children.Where(child => !(child is PropertyState)))
            {
                if (child is BaseVariableState variable)
                {
                    visit(path, variable);
                }
                else
                {
                    Walk(child, path + child.DisplayName + "/", visit);
                }
            }
        }
    }
}
