/*
 * Loads the slice-I/O add-ins by assembly name and checks the controls they build for two kinds of
 * station. The first is a CAN station created offline from the description index (encoded type
 * SIMIO) with one inserted module. The second is an EtherCAT station identified over the
 * simulation channel and then connected. Find walks a control tree depth-first, and GridTitles
 * reads the first column of the first grid it finds, so the assertions compare row titles and cell
 * values. The EtherCAT tests poll grid cells for up to five seconds while pumping Windows Forms
 * messages with Application.DoEvents. Other tests cover the outdated-description warning, the
 * EtherCAT menu extension against a mocked description, and disposing controls that were given no
 * services.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Information;
using Lanrovel.Gui.Information.WarningSections;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.ParameterMenu;
using Lanrovel.Tests.AddIns;
using Lanrovel.Tests.Communication;
using Lanrovel.Tests.Strategies;
using Moq;
using Xunit;

namespace Lanrovel.Tests.SliceIO
{
    /// <summary>
    /// The slice-I/O add-ins as the program loads them from its AddIns folder, on the simulated CAN station the program
    /// ships (LDP/SimulatedIO1000Can.ldp) with a two-channel digital input module and on the
    /// simulated EtherCAT station (X130S, "Device X130S" on the simulation channel, identified online) with an EPM-S200 and an
    /// EPM-S300;
    /// their controls come from the program's slice-I/O factory (171).
    /// </summary>
    [Collection("SystemManager")]
    public class SliceIOControlsTests
    {
        /// <summary>
        /// First-column titles for the two-channel digital input module: a module header, then for
        /// each channel a blank row, the channel title and its two setting rows.
        /// </summary>
        private static readonly string[] DigitalInputRows =
            { "Digital input", "", "Digital input 1", "Channel state", "Channel inverting", "", "Digital input 2", "Channel state", "Channel inverting" };

        /// <summary>
        /// Registers the strategy libraries and loads the index first. Single() then fails unless
        /// exactly one description has encoded type SIMIO. Its single module description is
        /// inserted into the device's first slot, and the inserted module is returned.
        /// </summary>
        private static IDeviceModule StationModule()
        {
            LogbookStrategyTests.RegisterStrategyLibraries();
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            descriptionManager.LoadDescriptionIndex();
            var description = descriptionManager.DeviceDescriptions.Single(d => d.Identity.EncodedType == "SIMIO");
            var device = SystemManager.GetService<IDeviceManager>().CreateDevice(description);
            var moduleManager = SystemManager.GetService<IDeviceModuleManager>();
            return moduleManager.InsertDeviceModule(descriptionManager.GetDeviceModuleDescriptions(description).Single(), moduleManager.GetSlots(device)[0]);
        }

        /// <summary>
        /// `as string` turns a non-string cell value into null, while blank separator rows stay "".
        /// </summary>
        private static string[] GridTitles(Control control) =>
            Find<DataGridView>(control).Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value as string).ToArray();

        /// <summary>
        /// Depth-first: it returns the control itself if it is a T. Otherwise it returns the first
        /// match among the children in order, or null when no control in the tree is a T.
        /// </summary>
        private static T Find<T>(Control control) where T : Control =>
            control as T ?? control.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(found => found != null);

        [Fact]
        public void ModuleViewShowsTheParametersOfAStationsModule()
        {
            var addIn = DeviceAddInTests.LoadAddIn("Lanrovel.AddIn.SliceIO.ModuleView");
            var module = StationModule();

            var description = addIn.GetControlDescriptions(module).Single();
            Assert.Equal("Modules", description.Text);
            var control = addIn.GetControl(description, module);
            // The module view shows only its own module's rows, which here equal the whole
            // station's digital input grid.
            Assert.Equal(DigitalInputRows, GridTitles(control.AddInControl));
            addIn.ReleaseAddInControl(control);
            // Releasing the control disposes it.
            Assert.True(control.AddInControl.IsDisposed);
        }

        [Fact]
        public void DeviceViewListsTheStationsModulesGivesItsMenuARootAndWarnsOfAnOutdatedDescription()
        {
            var addIn = DeviceAddInTests.LoadAddIn("Lanrovel.AddIn.SliceIO.DeviceView");
            // The station is the device that owns the inserted module.
            var station = SystemManager.GetService<IDeviceModuleManager>().GetDevice(StationModule());

            var description = addIn.GetControlDescriptions(station).Single();
            var control = addIn.GetControl(description, station);
            // The list entry has two spaces after the slot number.
            Assert.Equal("Slot 01:  SIMIO-DI2", Find<ListBox>(control.AddInControl).Items.Cast<object>().Single().ToString());
            Assert.Equal(DigitalInputRows, GridTitles(control.AddInControl));
            addIn.ReleaseAddInControl(control);
            // For a drive device the add-in offers no control descriptions at all: null, not an
            // empty list.
            Assert.Null(addIn.GetControlDescriptions(Parameters.SimulatedDrive.Create()));

            // The parameter menu hangs under one root node, whose only entry is the list of all parameters.
            var menu = SystemManager.GetService<IParameterMenu>().GetParameterMenu(station);
            // The root node has no text.
            Assert.Null(menu.Text);
            Assert.Single(menu.SubMenus);

            // Moq's Mock.Of with a predicate makes OnlineSoftwareVersion return 2.1.
            var result = Mock.Of<IIdentificationResult>(r => r.OnlineSoftwareVersion == new Version(2, 1));
            SystemManager.GetService<IConnectionManager>().StoreIdentificationResult(station, result);
            // Storing that identification result yields exactly one description warning, of the
            // outdated-description kind.
            Assert.IsType<OldDeviceDescriptionSection>(DescriptionInformation.GetDescriptionWarnings(station).Single());
        }

        [Fact]
        public void AnEtherCATStationsInputsMenuTakesTheObjectOfTheModulesSlotAfterAnUnidentifiedModule()
        {
            var description = new Mock<IMergeableDeviceDescription>();
            // The mocked description reports that the object 0x6001 with subindex 1 exists; any
            // other query returns Moq's default, false.
            description.Setup(d => d.HasIndexParameter(0x6001, 1)).Returns(true);
            // Slot 1 holds a module that was not identified, slot 2 an EPM-S200 (digital input, type 0x19F82).
            var modules = new[] { null, Mock.Of<IDeviceModuleDescription>(m => m.Identity.EncodedType == "106370") };

            // Only this extension call is tested; no device or add-in is involved.
            new Lanrovel.Engineering.StrategyLibrary.IdExtSliceIOEtherCAT().CreateDescriptionExtensions(description.Object, modules);

            // Verify without Times passes if CreateMenuEntry was called at least once with these
            // last three arguments; the first three match anything.
            description.Verify(d => d.CreateMenuEntry(It.IsAny<string>(), It.IsAny<int>(), It.IsAny<string>(), 1, 0x6001, 1));
        }

        private static IDevice OnlineEtherCATStation()
        {
            LogbookStrategyTests.RegisterStrategyLibraries();
            // Sets a language only when none is set, leaving one chosen by an earlier test.
            if (CultureManager.Language == null)
            {
                CultureManager.Language = System.Globalization.CultureInfo.GetCultureInfo("en-US");
            }

            var channel = ProgramDevice.OpenChannel();
            // The simulated station's configuration is read only if the adapter does not list it
            // yet, so repeated tests in one process do not load it twice.
            if (!ProgramDevice.Adapter.Devices.Any(simulated => simulated.Id == "Device X130S"))
            {
                ProgramDevice.Adapter.ReadConfigFile(Path.Combine(ProgramDevice.Folder, "Simulation", "SimulatedX130S.xml"));
            }

            // Identified as the program identifies the devices it adds online: the station by its description's
            // identification, its module in slot 1 by the modules the station reports.
            var connection = SystemManager.GetService<ICommunication>().CreateConnection(channel, "Device X130S").ResultObject;
            // The identification result of the connection decides the station's description and
            // its module in slot 1.
            var station = SystemManager.GetService<IApplicationLogic>().CreateDevice(SystemManager.GetService<IIdentification>().Identify(connection));
            SystemManager.GetService<IConnectionManager>().Connect(station, connection);
            return station;
        }

        [Fact]
        public void DeviceViewListsAnEtherCATStationsModuleWithTheSimulatedStationsValue()
        {
            var addIn = DeviceAddInTests.LoadAddIn("Lanrovel.AddIn.SliceIO.DeviceView");
            var station = OnlineEtherCATStation();

            var control = addIn.GetControl(addIn.GetControlDescriptions(station).Single(), station);
            // Both modules reported by the simulated station are listed, each with its slot
            // number.
            Assert.Equal(new[] { "Slot 01:  EPM-S200", "Slot 02:  EPM-S300" }, Find<ListBox>(control.AddInControl).Items.Cast<object>().Select(item => item.ToString()));
            // The EtherCAT grid has no "Channel inverting" rows, so row 3 is input 1's state and
            // row 6 is input 2's.
            Assert.Equal(new[] { "Digital input", "", "Digital input 1", "Channel state", "", "Digital input 2", "Channel state" }, GridTitles(control.AddInControl));
            var grid = Find<DataGridView>(control.AddInControl);
            // The first input is on in the simulated station, the second off as its description's default.
            Assert.True(SpinWait.SpinUntil(() => { Application.DoEvents(); return Equals(grid.Rows[3].Cells[1].Value, "True"); }, 5000));
            // Read once, after input 1's value has arrived.
            Assert.Equal("False", grid.Rows[6].Cells[1].Value);
            addIn.ReleaseAddInControl(control);
        }

        [Fact]
        public void AStationsModuleGridsStayOnlineWhileAnotherDeviceGoesOnlineAndOffline()
        {
            var deviceView = DeviceAddInTests.LoadAddIn("Lanrovel.AddIn.SliceIO.DeviceView");
            var moduleView = DeviceAddInTests.LoadAddIn("Lanrovel.AddIn.SliceIO.ModuleView");
            var station = OnlineEtherCATStation();
            // The first module is the one in slot 1.
            var module = SystemManager.GetService<IDeviceModuleManager>().GetDeviceModules(station).First();
            var controls = new[] { deviceView.GetControl(deviceView.GetControlDescriptions(station).Single(), station), moduleView.GetControl(moduleView.GetControlDescriptions(module).Single(), module) };
            // Row 3, column 1 of each grid is input 1's state, in the device view and in the
            // module view.
            var cells = controls.Select(control => Find<DataGridView>(control.AddInControl).Rows[3].Cells[1]).ToArray();
            Assert.True(SpinWait.SpinUntil(() => { Application.DoEvents(); return cells.All(cell => Equals(cell.Value, "True")); }, 5000));
            // The back colors are recorded only after both cells show the online value.
            var onlineColors = cells.Select(cell => cell.Style.BackColor).ToArray();

            // The simulated drive is connected and disconnected again; the station's grids keep their online state.
            var drive = Parameters.SimulatedDrive.Create();
            var connectionManager = SystemManager.GetService<IConnectionManager>();
            // The drive uses its own simulation channel and "Device 1", apart from the station's
            // connection.
            connectionManager.Connect(drive, SystemManager.GetService<ICommunication>().CreateConnection(ProgramDevice.OpenChannel(), "Device 1").ResultObject);
            connectionManager.Disconnect(drive);

            // Connecting and disconnecting the drive leaves both cells' colors unchanged.
            Assert.Equal(onlineColors, cells.Select(cell => cell.Style.BackColor));
            deviceView.ReleaseAddInControl(controls[0]);
            moduleView.ReleaseAddInControl(controls[1]);
        }

        [Fact]
        public void CanStationControlsWithoutInjectedServicesAreDisposed()
        {
            // As created while the system manager is not initialized: no connection manager was injected.
            var modules = new Lanrovel.Implementations.SliceIO.Controls.IO1000Can.ModulesConfiguration { ConnectionManager = null };
            var module = new Lanrovel.Implementations.SliceIO.Controls.IO1000Can.ModuleConfiguration { ConnectionManager = null };

            // Dispose must not throw when no connection manager was set.
            modules.Dispose();
            module.Dispose();

            Assert.True(modules.IsDisposed && module.IsDisposed);
        }
    }
}
