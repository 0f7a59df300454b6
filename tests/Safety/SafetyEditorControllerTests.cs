using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Lanrovel.Engineering;
using Lanrovel.Implementations.ConnectionManager;
using Lanrovel.Implementations.SafetyEditorController;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.ProjectManager;
using Lanrovel.Services.Safety;
using Lanrovel.Tests.Communication;
using Lanrovel.Tests.Device;
using LanrovelDocumentPackage;
using Xunit;
using EditorConnectionState = Lanrovel.Safety.Adapters.ConnectionState;

namespace Lanrovel.Tests.Safety
{
    /// <summary>
    /// The engineering program's side of the safety editor: the safety manager (164) and the
    /// editor controller with the adapters it hands to the editor (100), as SystemManager loads
    /// them. The WPF editor itself does not run under Mono.
    /// </summary>
    [Collection("SystemManager")]
    public class SafetyEditorControllerTests
    {
        public SafetyEditorControllerTests()
        {
            // The program sets its language at start; the shared fixture leaves cultures alone.
            if (CultureManager.Language == null)
            {
                CultureManager.Language = CultureInfo.GetCultureInfo("en-US");
            }
        }

        private static IDevice CreateDevice()
        {
            // A description of its own from the shipped simulated drive's package.
            var ldp = new LDP();
            ldp.Open(Path.Combine(Path.GetDirectoryName(typeof(SafetyEditorControllerTests).Assembly.Location), "LDP", "SimulatedDrive.ldp"), FileAccess.Read);
            var description = SystemManager.GetService<ILxdDescriptionManager>().CreateDeviceDescription(ldp);
            ldp.Close();
            return SystemManager.GetService<IDeviceManager>().CreateDevice(description);
        }

        [Fact]
        public void ControllerOfADeviceHandsTheEditorAdaptersThatReachTheDevice()
        {
            var device = CreateDevice();
            // The factory the safety manager asks for the editor controller of a device.
            var controller = Assert.IsType<SafetyEditorController>(SystemManager.GetService<ISafetyEditorControllerFactory>().CreateSafetyEditorController(device));
            Assert.Same(device, controller.DeviceInformation.EngineeringDevice);
            Assert.Equal("SIMDRV", controller.DeviceInformation.EncodedType);
            Assert.Equal("SimulatedDrive.ldp", controller.DeviceInformation.DescriptionFile.Name);
            Assert.Equal("Simulated drive", controller.HostAdapter.GetDeviceName(device));

            var adapter = controller.CommunicationAdapter;
            // The connection manager keeps the device's connection state in the device's connection
            // data element; a change there is told to the connection manager's listeners.
            var deviceConnection = SystemManager.GetService<IProjectManager>().GetDataElement<DeviceConnection>(device);
            var states = new List<EditorConnectionState>();
            adapter.ConnectionStateChanged += (sender, e) => states.Add(e.ConnectionState);

            // Offline nothing is read; a device locked by another client is busy for the editor.
            Assert.False(adapter.ReadParameter(device, 11, 0).Success);
            var channel = ProgramDevice.OpenChannel();
            SystemManager.GetService<IConnectionManager>().Connect(device, SystemManager.GetService<ICommunication>().CreateConnection(channel, "Device 1").ResultObject);
            deviceConnection.ConnectionState = ConnectionState.Locked;
            Assert.False(adapter.ReadParameter(device, 11, 0).Success);
            deviceConnection.ConnectionState = ConnectionState.Ok;
            Assert.Equal(new[] { EditorConnectionState.Online, EditorConnectionState.Busy, EditorConnectionState.Online }, states.ToArray());

            // Online the editor reads and writes the simulated device's parameters; one the device lacks is not read.
            Assert.True(adapter.WriteParameter(device, 12, 0, 1, typeof(int)).Success);
            var read = adapter.ReadParameter(device, 12, 0);
            Assert.True(read.Success);
            Assert.Equal(1, read.Data);
            Assert.False(adapter.ReadParameter(device, 15011, 2).Success);

            // Closed, the controller's adapter passes no more state changes on.
            controller.CloseSafetyEditor();
            deviceConnection.ConnectionState = ConnectionState.Offline;
            Assert.Equal(3, states.Count);
        }

        [Fact]
        public void SafetyManagerKeepsTheSafetyDataOfADeviceAndClosesItsEditorWithIt()
        {
            var device = CreateDevice();
            var safetyManager = SystemManager.GetService<ISafetyManager>();
            Assert.False(safetyManager.HasSafetyParameterset(device));
            safetyManager.SetSafetyParameterset(device, new byte[] { 1, 2, 3 }, 0xABCDu);
            Assert.True(safetyManager.HasSafetyParameterset(device));
            Assert.Equal(0xABCDUL, safetyManager.GetSafetyParametersetCrc(device));

            byte[] password = safetyManager.CalculateSafetyPassword("secret");
            Assert.Equal(MD5.Create().ComputeHash(Encoding.Unicode.GetBytes("secret")), password);
            safetyManager.SetDownloadPassword(device, password);
            Assert.Equal(password, safetyManager.GetDownloadPassword(device));
            Assert.Throws<ArgumentNullException>(() => safetyManager.GetDownloadPassword(null));

            var editor = new TestSafetyEditor();
            safetyManager.RegisterSafetyEditor(device, editor);
            safetyManager.StoreSafetyData(device);
            Assert.Equal(1, editor.Stored);

            var projectManager = SystemManager.GetService<IProjectManager>();
            projectManager.Insert(projectManager.CurrentProject, device);
            SystemManager.GetService<IDeviceManager>().DeleteDevice(device);
            Assert.True(editor.Closed);
            safetyManager.StoreSafetyData(device);
            Assert.Equal(1, editor.Stored);
        }

        private sealed class TestSafetyEditor : ISafetyEditor
        {
            public int Stored { get; private set; }

            public bool Closed { get; private set; }

            public void StoreSafetyData() => this.Stored++;

            public void Close() => this.Closed = true;
        }
    }
}
