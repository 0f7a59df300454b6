/*
 * SimulatedI900 hands out the simulation's i900 identified and connected the way the program adds
 * a device online. Devicei900LogbookTests uses it to load and read logbook files, filter parsed
 * entries and open the error details dialog. A logbook parser and a filter are also tested alone
 * against mocked text providers. State is shared through the simulation adapter and the
 * SystemManager services, so the simulation's configuration is read at most once for the i900.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui.Wpf.ViewModel;
using Lanrovel.Engineering.Device.ControllerPlatform.Logbook;
using Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Tests.Communication;
using Lanrovel.Tests.GuiCommon;
using Lanrovel.Tests.Strategies;
using LanrovelDocumentPackage;
using Moq;
using Xunit;

namespace Lanrovel.Tests.AddIns
{
    /// <summary>
    /// The simulated i900 ("Device 4" on the simulation channel).
    /// </summary>
    internal static class SimulatedI900
    {
        /// <summary>
        /// The connection path of the i900 in the simulation's configuration.
        /// </summary>
        public const string ConnectionPath = "Device 4";

        /// <summary>
        /// The device on the tests' simulation, identified as the program identifies the devices it adds online (by the
        /// shipped description's identification strategy) and connected.
        /// </summary>
        public static IDevice Online()
        {
            // The descriptions are read in the program's language.
            if (CultureManager.Language == null)
            {
                CultureManager.Language = CultureInfo.GetCultureInfo("en-US");
            }

            // Registered before identification, which runs the strategy named in the shipped
            // description.
            LogbookStrategyTests.RegisterStrategyLibraries();
            var channel = ProgramDevice.OpenChannel();
            // The simulation reads its i900 once the descriptions can be read (a simulation set up earlier skipped it).
            if (!ProgramDevice.Adapter.Devices.Any(simulated => simulated.Id == ConnectionPath))
            {
                ProgramDevice.Adapter.ReadConfigFile(Path.Combine(ProgramDevice.Folder, "Simulation", "SimulatedI900.xml"));
            }

            var connection = SystemManager.GetService<ICommunication>().CreateConnection(channel, ConnectionPath).ResultObject;
            // Identification works on the open connection; the device it yields is then connected
            // over that same connection.
            var device = SystemManager.GetService<IApplicationLogic>().CreateDevice(SystemManager.GetService<IIdentification>().Identify(connection));
            SystemManager.GetService<IConnectionManager>().Connect(device, connection);
            return device;
        }
    }

    /// <summary>
    /// The controller platform's logbook (076's loader, 034's reader, 143's filter) and the i900's error details, on
    /// the simulated i900.
    /// </summary>
    [Collection("SystemManager")]
    public class Devicei900LogbookTests
    {
        [Fact]
        public void ALogbookFileWhoseChecksumDoesNotMatchIsRefused()
        {
            var loader = new Loader(SimulatedI900.Online(), CultureInfo.InvariantCulture, CultureInfo.InvariantCulture);
            var file = loader.UploadLogFile();
            // The last entry's own checksum, which the reader does not check: the file reads, its checksum fails.
            file[file.Length - 1] ^= 0xFF;
            var failures = new List<string>();
            // The handler is attached before reading so that it catches every Failed message the
            // read raises.
            loader.StateChanged += (sender, e) =>
            {
                if (e.State == LoaderState.Failed)
                {
                    failures.Add(e.Message);
                }
            };

            // The read fails, exactly the checksum message is reported and no logbook is kept.
            Assert.False(loader.ReadLogFile(file));
            Assert.Equal(new[] { Engineering.Device.ControllerPlatform.LogbookReader.Properties.Resources.InvalidChecksum }, failures);
            Assert.Null(loader.Logbook);
        }

        [Fact]
        public void ALogbookFileOfANewerVersionIsRefusedWithItsVersion()
        {
            // The stream holds only the four bytes BitConverter gives for 0x1002. The reader takes
            // them as version 4098 and refuses the file against the 4097 it expects, without
            // reading further.
            var result = new Reader(CultureInfo.InvariantCulture).ReadLogFile(new MemoryStream(System.BitConverter.GetBytes(0x00001002u)));

            Assert.False(result.Success);
            Assert.Equal("Invalid logbook version! Got: 4098, expected: 4097", result.PopupMessage);
        }

        [Fact]
        public void TheLogbookFilterShowsTheEntriesOfTheLayerAndSeveritiesChosen()
        {
            var device = SimulatedI900.Online();
            var loader = new Loader(device, CultureInfo.InvariantCulture, CultureInfo.InvariantCulture);
            loader.LoadLogbook();
            var parser = new LogbookItemParser(new ErrorDescriptionProvider(device), CultureInfo.InvariantCulture);
            var items = loader.Logbook.Items.Select(item => new LogbookItemViewModel(item, parser)).ToList();
            var refreshed = 0;
            // The callback counts how often the filter asks for a refresh.
            var filter = new LogbookFilter(() => refreshed++);
            string[] Shown() => items.Where(filter.Filter).Select(item => item.EventText).ToArray();

            // Layer 2 is the motor's (its name from 0x2010:1's values).
            filter.SelectedLayer = new LayerFilterItem(2, parser.GetLayerText(2));
            Assert.Equal("Motor", filter.SelectedLayer.Text);
            Assert.Equal(new[] { "Overcurrent: 42 A", "Motor overtemperature" }, Shown());
            // Hiding faults leaves only the overtemperature entry. With some severities off,
            // ShowAll becomes null rather than false.
            filter.ShowFault = false;
            Assert.Equal(new[] { "Motor overtemperature" }, Shown());
            Assert.Null(filter.ShowAll);
            // Reset clears both the layer and the severity choices, so all three entries show and
            // ShowAll is true again.
            filter.ResetFilterCommand.Execute(null);
            Assert.Equal(new[] { "Device started", "Overcurrent: 42 A", "Motor overtemperature" }, Shown());
            Assert.True(filter.ShowAll);
            // At least three refreshes are expected: the layer change, the fault switch and the
            // reset.
            Assert.True(refreshed >= 3);
        }

        [Fact]
        public void AnEventTextWithTwoPercentSignsInARowIsShownAsItStands()
        {
            var texts = new Mock<IErrorDescriptionProvider>();
            // The key is built from TextListId 1 and EventId 3. A key of any other form would get
            // null from the mock.
            texts.Setup(provider => provider.GetEventText("Err_1.3")).Returns("Load 100%%");
            var item = new LogbookItem(null) { EntryVersion = 1, TextListId = 1, EventId = 3 };

            Assert.Equal("Load 100%%", new LogbookItemParser(texts.Object, CultureInfo.InvariantCulture).GetEventText(item));
        }

        [Fact]
        public void ASeverityWithoutATextIsShownByItsNumber()
        {
            // The mock returns no severity texts, so severity 3 falls back to a message carrying
            // its number.
            Assert.Equal("Unknown event sevirity: 3", new LogbookItemParser(Mock.Of<IErrorDescriptionProvider>(), CultureInfo.InvariantCulture).GetSeverityText(3));
        }

        [Fact]
        public void ErrorDetailsShowTheTextOfTheCurrentError()
        {
            var device = SimulatedI900.Online();
            // The device's current event: text list 1, event 3.
            ProgramDevice.Adapter.GetDevice(SimulatedI900.ConnectionPath).SetParameterValue(new IndexId(0x2010, 5), 0x00010003u);
            // The tab's button opens the dialog. WaitFor polls until the box shows the text of the
            // event set above, and the function returns what the box then shows.
            var text = Devicei900DiagnosisTests.OpenDialog(device, tab => FieldbusDrive.Find<Button>(tab, "buttonDeviceErrorInformation").PerformClick(), "ErrorDetailsForm", dialog =>
            {
                var box = FieldbusDrive.Find<TextBox>(dialog, "textBoxDeviceErrorInformation");
                FieldbusDrive.WaitFor(() => box.Text == "Motor overtemperature");
                return box.Text;
            });

            Assert.Equal("Motor overtemperature", text);
        }
    }
}
