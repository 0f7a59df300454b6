using System;
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Implementations.TCI.TPF;
using Lanrovel.Model.Licenses;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.DialogsService;
using Lanrovel.Services.Licenses;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.TCI;
using Xunit;

namespace Lanrovel.Tests.TCI
{
    // The test's double of the dialogs service, whose licence notice is a modal message box.
    public class TestDialogsService : IDialogsService
    {
        /// <summary>
        /// Static, so a test can read it after the manager has used its own instance; it stays null
        /// until the captioned overload runs.
        /// </summary>
        public static string RequiredLicenseCaption { get; private set; }

        /// <summary>
        /// The only overload that records anything; the licence test expects the caption "TCI"
        /// here.
        /// </summary>
        public void ShowRequiredLicense(object parent, string requiredLicenseName, string caption)
        {
            RequiredLicenseCaption = caption;
        }

        /// <summary>
        /// Empty, so the call returns at once and no modal box halts the test run.
        /// </summary>
        public void ShowRequiredLicense(object parent, string requiredLicenseName)
        {
        }

        public void ShowErrorMessageBox(object parent, string text, string caption)
        {
        }
    }

    /// <summary>
    /// xUnit does not run tests in the same collection in parallel, which keeps these tests from
    /// racing on the shared SystemManager services and start arguments.
    /// </summary>
    [Collection("SystemManager")]
    public class TCITests
    {
        /// <summary>
        /// One subsystem with two devices, in this order. Only Axis 1 has IsSelected, a parameter
        /// and a module; Axis 2 has none of these and is expected to read as unselected. The C#
        /// escapes give the XML single backslashes, as in C:\Plant.
        /// </summary>
        private const string Tpf =
            "<tpf:InvocationInterface xmlns:tpf='http://www.profibus.com/TCI/2006/03/TPF' xmlns:prim='http://www.profibus.com/TCI/2006/03/Primitives'>" +
            "<prim:DocumentInfo Version='1.1'/>" +
            "<tpf:ConformanceClass Name='Basic'><tpf:OptionalFeature Name='Diagnosis'/></tpf:ConformanceClass>" +
            "<tpf:General CurrentLanguage='en' ProjectRelatedPath='C:\\Plant' PlcID='1' PlcName='PLC_1' SchemaPath='C:\\Schema' DisplayNameES='Engineering' SelectedEntryPoint='Online'/>" +
            "<tpf:SubsystemList><tpf:SubsystemItem ID='100' Name='PROFINET IO-System' BusCategory='PROFINET'><tpf:DeviceList>" +
            "<tpf:DeviceItem Name='Axis 1' DeviceReference='D1' IsSelected='true'><tpf:ParameterList><tpf:ParameterItem Name='IPAddress' Value='192.168.0.11'/></tpf:ParameterList>" +
            "<tpf:ModuleList><tpf:ModuleItem Name='Slot 1' ModuleReference='M1'/></tpf:ModuleList></tpf:DeviceItem>" +
            "<tpf:DeviceItem Name='Axis 2' DeviceReference='D2'/>" +
            "</tpf:DeviceList></tpf:SubsystemItem></tpf:SubsystemList></tpf:InvocationInterface>";

        private static FileInfo WriteTpf()
        {
            // A new GUID name on each call, so repeated or concurrent runs never share a file.
            var file = new FileInfo(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".tpf"));
            File.WriteAllText(file.FullName, Tpf);
            return file;
        }

        [Fact]
        public void TpfFileIsReadIntoItsDevices()
        {
            var tpf = TPFReader.Read(WriteTpf());

            // Version='1.1' must surface as IsVersion1Dot1, and the DisplayNameES attribute as
            // DisplayNameEngineeringSystem.
            Assert.True(tpf.DocumentInfo.IsVersion1Dot1);
            Assert.Equal("Engineering", tpf.General.DisplayNameEngineeringSystem);
            var subsystem = tpf.Subsystems.Single();
            Assert.Equal("PROFINET", subsystem.BusCategory);
            // Devices keep document order, so index 0 below is Axis 1.
            Assert.Equal(new[] { "Axis 1", "Axis 2" }, subsystem.Devices.Select(d => d.Name));
            var axis = subsystem.Devices[0];
            Assert.True(axis.IsSelected);
            Assert.False(subsystem.Devices[1].IsSelected);
            Assert.Equal("192.168.0.11", axis.Parameters.Single(p => p.Name == "IPAddress").Value);
            Assert.Equal("M1", axis.Modules.Single().ModuleReference);
        }

        [Fact]
        public void TpfWithoutDocumentInfoIsRefused()
        {
            // ReadTPF parses text rather than a file; dropping only the DocumentInfo element must
            // raise TpfMissingElementException.
            Assert.Throws<TpfMissingElementException>(() => TPFReader.ReadTPF(Tpf.Replace("<prim:DocumentInfo Version='1.1'/>", string.Empty), false));
        }

        [Fact]
        public void TciStartIsRefusedWithoutProfessionalLicenceAndReadsTheDevicesBehindIt()
        {
            var file = WriteTpf();
            StartArguments.Add(new[] { "/tci", file.FullName });
            var manager = SystemManager.GetService<ITCIManager>();
            // The licence notice is a modal message box: the test's double answers for it.
            ((Lanrovel.Implementations.TCI.TCIManager)manager).DialogsService = new TestDialogsService();
            // A trial licence that another start of this machine registered counts as one.
            var licensed = SystemManager.GetService<ILicenseManager>().HasLicense(LicenseLevel.Professional);

            manager.OnMainFormShown();

            if (licensed)
            {
                Assert.True(manager.TCIActive);
                Assert.Equal(new[] { "Axis 1", "Axis 2" }, manager.Devices.Select(d => d.Name));
                // Only the selected device is connected, through the tool interface.
                Assert.StartsWith("TCI.D1.#", manager.GetConnections().Single().ConnectionId);
            }
            else
            {
                Assert.Equal("TCI", TestDialogsService.RequiredLicenseCaption);
                // Without the licence the start also sets the controller's switches to Exit.
                Assert.Equal(ApplicationSwitches.Exit, SystemManager.GetService<IApplicationController>().Switches);
                Assert.False(manager.TCIActive);
                Assert.Empty(manager.GetConnections());
            }

            // The handover file is deleted whatever the outcome.
            Assert.False(File.Exists(file.FullName));
        }

        [Fact]
        public void TpfFileThatALaterStartHandsOnIsReadAndDeleted()
        {
            // This first start leaves a manager running, which the later start's arguments are
            // handed on to.
            var first = WriteTpf();
            StartArguments.Add(new[] { "/tci", first.FullName });
            var manager = SystemManager.GetService<ITCIManager>();
            ((Lanrovel.Implementations.TCI.TCIManager)manager).DialogsService = new TestDialogsService();
            manager.OnMainFormShown();
            var second = WriteTpf();

            // The later start hands its arguments on to the running program, after the first start's.
            new SingleApplicationManager().OnActivateApplication(new[] { "/tci", second.FullName });

            // Only the second file is checked: it is gone once OnActivateApplication returns.
            Assert.False(File.Exists(second.FullName));
        }
    }
}
