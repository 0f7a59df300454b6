using System.IO;
using System.Linq;
using System.Windows.Forms;
using DorsaVo;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using Lanrovel.Services.SliceIO;
using Lanrovel.Tests.Strategies;
using Xunit;

namespace Lanrovel.Tests.SliceIO
{
    [Collection("SystemManager")]
    public class SliceIOControlsTests
    {
        private static readonly string Folder = Path.GetDirectoryName(typeof(SliceIOControlsTests).Assembly.Location);

        /// <summary>
        /// A CAN station (tests/SliceIO/IO1000CanStation.lxd) with a two-channel digital input module:
        /// the program's slice-I/O factory gives the module's configuration control, whose grid shows
        /// the channels' parameters of the station's object dictionary.
        /// </summary>
        [Fact]
        public void ModuleConfigurationOfACanStationShowsTheModulesParameters()
        {
            LogbookStrategyTests.RegisterStrategyLibraries();
            var lxd = new LXDReader().Read(Path.Combine(Folder, "SliceIO", "IO1000CanStation.lxd"));
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            descriptionManager.LoadDescriptionIndex();
            var description = (IDeviceDescription)SystemManager.GetService<ILxdDescriptionManager>().CreateDescription(lxd);
            var device = SystemManager.GetService<IDeviceManager>().CreateDevice(description);
            var moduleManager = SystemManager.GetService<IDeviceModuleManager>();
            var module = moduleManager.InsertDeviceModule(descriptionManager.GetDeviceModuleDescriptions(description).Single(), moduleManager.GetSlots(device)[0]);

            var factory = SystemManager.GetService<ISliceIOGuiFactory>();
            Assert.True(factory.IsIO1000Can(device));
            Assert.False(factory.IsIO1000EtherCAT(device));
            using (var control = factory.CreateControl(module))
            {
                control.Initialize(null, module);
                var grid = Find<DataGridView>(control.AddInControl);
                var titles = grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value as string).ToArray();
                Assert.Equal(
                    new[] { "Digital input", "", "Digital input 1", "Channel state", "Channel inverting", "", "Digital input 2", "Channel state", "Channel inverting" },
                    titles);
            }
        }

        private static T Find<T>(Control control) where T : Control =>
            control as T ?? control.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(found => found != null);
    }
}
