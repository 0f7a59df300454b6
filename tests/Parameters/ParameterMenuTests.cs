using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.MonitorWindowManager;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ParameterMenu;
using Xunit;

namespace Lanrovel.Tests.Parameters
{
    [Collection("SystemManager")]
    public class ParameterMenuTests
    {
        private readonly IParameterManager manager = SystemManager.GetService<IParameterManager>();
        private readonly IDevice device = SimulatedDrive.Create();

        [Fact]
        public void MenuTreeIsBuiltFromTheDescriptionMenu()
        {
            var parameterMenu = SystemManager.GetService<IParameterMenu>();

            var root = parameterMenu.GetParameterMenu(this.device);
            Assert.Equal(new[] { "All parameters", "Identification" }, root.SubMenus.Select(menu => menu.Text));
            var allParameters = root.SubMenus[0];
            Assert.Equal(1, allParameters.Index);
            // The code range's parameters in order, C517 with its eight sub-codes; the identification's codes as listed.
            Assert.Equal(new[] { "C2:0", "C3:0", "C4:0", "C8:0", "C11:0", "C12:0", "C13:0", "C14:0" }.Concat(Enumerable.Range(1, 8).Select(sub => "C517:" + sub)).Concat(new[] { "C2108:0" }),
                parameterMenu.GetParameters(this.device, allParameters).Select(p => p.Id.IdString));
            Assert.Equal(new[] { "C3:0", "C4:0", "C13:0" }, parameterMenu.GetParameters(this.device, root.SubMenus[1]).Select(p => p.Id.IdString));
            Assert.Equal(17, parameterMenu.GetParameters(this.device, root).Count);
        }

        [Fact]
        public void MonitorConfigurationIsExportedAndImported()
        {
            var monitor = SystemManager.GetService<IMonitorWindowManager>();
            var acceleration = this.manager.GetParameter(this.device, new CodeId(11, 0));
            var name = this.manager.GetParameter(this.device, new CodeId(13, 0));
            Assert.Empty(monitor.GetMonitorParameters(this.device));
            monitor.SetMonitorParameters(this.device, new ReadOnlyCollection<IParameter>(acceleration, name));

            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            monitor.ExportMonitorConfiguration(file, this.device);
            monitor.SetMonitorParameters(this.device, new ReadOnlyCollection<IParameter>(this.manager.GetParameter(this.device, new CodeId(12, 0))));
            IParameter[] updated = null;
            monitor.UpdateMonitorWindow += (sender, e) => updated = e.Parameters.ToArray();

            Assert.True(monitor.ImportMonitorConfiguration(file, this.device));
            Assert.Equal(new[] { acceleration, name }, monitor.GetMonitorParameters(this.device));
            Assert.Equal(new[] { acceleration, name }, updated);
        }

        [Fact]
        public void MonitorConfigurationExportThatCannotBeSavedFails()
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Monitor.xml");

            Assert.Throws<DirectoryNotFoundException>(() => SystemManager.GetService<IMonitorWindowManager>().ExportMonitorConfiguration(file, this.device));
        }

        [Fact]
        public void MonitorParametersSetBeforeAnyReadAreKept()
        {
            var monitor = SystemManager.GetService<IMonitorWindowManager>();
            var acceleration = this.manager.GetParameter(this.device, new CodeId(11, 0));

            monitor.SetMonitorParameters(this.device, new ReadOnlyCollection<IParameter>(acceleration));

            Assert.Equal(new[] { acceleration }, monitor.GetMonitorParameters(this.device));
        }
    }
}
