/*
 * Tests the parameter-menu and monitor-window services from SystemManager against devices built
 * from the simulated drive's description package. The menu tests walk a device's menu tree and
 * compare the parameter ids each node yields. One test builds a description by hand with a
 * fieldbus slot and module, and registers the add-in class declared here for that drive before
 * asking for its menu. The monitor tests set, export and re-import a device's monitored
 * parameters.
 */
using System;
using System.IO;
using System.Linq;
using DorsaVo;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Engineering;
using Lanrovel.FunctionExtensions.ParameterMenu;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.MonitorWindowManager;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ParameterMenu;
using LanrovelDocumentPackage;
using Xunit;

namespace Lanrovel.Tests.Parameters
{
    /// <summary>The add-in of a device whose parameter menu keeps the nested layout.</summary>
    public class NestedMenuDeviceAddIn : IFunctionStrategyFactory, IParameterMenuExtension
    {
        /// <summary>
        /// The only device this add-in answers for. Because one operand of the comparison below is
        /// typed object, the check is by reference, not by value.
        /// </summary>
        private readonly IDevice device;

        public NestedMenuDeviceAddIn(IDevice device)
        {
            this.device = device;
        }

        public object Context { get; set; }

        public bool IsIpsDevice => false;

        /// <summary>
        /// False here; in the slice-I/O station test, by contrast, the menu hangs under a root node
        /// that has no text.
        /// </summary>
        public bool RootNodeRequired => false;

        public bool SubMenuJalousieOptimized => false;

        /// <summary>
        /// Answers only for the registered device. For that context it returns itself cast with
        /// `as`, so it yields null when T is not an interface this class implements. For any other
        /// context it returns null.
        /// </summary>
        public T GetFunctionStrategy<T>(object context) where T : class, IFunctionStrategy
        {
            return context == this.device ? this as T : null;
        }
    }

    /// <summary>
    /// Shares the "SystemManager" collection with the other fixtures that use the process-wide
    /// SystemManager, so xUnit runs none of them in parallel with these tests.
    /// </summary>
    [Collection("SystemManager")]
    public class ParameterMenuTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets a fresh simulated drive,
        /// while the parameter manager is the shared service.
        /// </summary>
        private readonly IParameterManager manager = SystemManager.GetService<IParameterManager>();
        private readonly IDevice device = SimulatedDrive.Create();

        [Fact]
        public void MenuTreeIsBuiltFromTheDescriptionMenu()
        {
            var parameterMenu = SystemManager.GetService<IParameterMenu>();

            var root = parameterMenu.GetParameterMenu(this.device);
            Assert.Equal(new[] { "All parameters", "Identification" }, root.SubMenus.Select(menu => menu.Text));
            var allParameters = root.SubMenus[0];
            // The all-parameters entry carries index 1, not 0.
            Assert.Equal(1, allParameters.Index);
            // The code range's parameters in order, C517 with its eight sub-codes; the identification's codes as listed.
            Assert.Equal(new[] { "C2:0", "C3:0", "C4:0", "C8:0", "C11:0", "C12:0", "C13:0", "C14:0" }.Concat(Enumerable.Range(1, 8).Select(sub => "C517:" + sub)).Concat(new[] { "C2108:0" }),
                parameterMenu.GetParameters(this.device, allParameters).Select(p => p.Id.IdString));
            // The identification entry lists its codes in description order, not in numeric order.
            Assert.Equal(new[] { "C3:0", "C4:0", "C13:0" }, parameterMenu.GetParameters(this.device, root.SubMenus[1]).Select(p => p.Id.IdString));
            // 17 is the all-parameters list: 8 codes, plus 8 C517 sub-codes, plus C2108. The
            // identification's three codes are all in that list and do not raise the root's count
            // to 20.
            Assert.Equal(17, parameterMenu.GetParameters(this.device, root).Count);
        }

        [Fact]
        public void NestedMenuOfAModuleSkipsAnEmptySubmenuAndTakesTheCodesOfItsSlotAtEveryLevel()
        {
            var ldp = new LDP();
            // The package is opened read-only. The main document stays usable after Close, since
            // the test keeps editing it in memory below.
            ldp.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LDP", "SimulatedDrive.ldp"), FileAccess.Read);
            var lxd = ldp.GetMainDocument("SimulatedDrive.lxd");
            ldp.Close();
            // Constructing the slot with the device's slot list as parent is what attaches it, so
            // no reference is kept. Offset 2 shifts the module's code numbers: 11 + 2 = 13.
            new LXDSlot(new LXDSlotList(lxd.Device)) { SlotName = "Fieldbus", SlotType = "Fieldbus", Offset = 2 };
            var lxdModule = new LXDPassiveDeviceModule(new LXDPassiveDeviceModuleList(lxd.Device)) { SlotType = "Fieldbus" };
            // The module's identity: encoded type SIMBUS, version 01.00.00.00.
            new LXDLanrovelSoftwareIdentification(new LXDIdentity(lxdModule)) { EncodedType = "SIMBUS", Version = "01.00.00.00" };
            // The module's menu and its submenu after an empty one list code 11, which is code 13 in the slot.
            var lxdMenu = new LXDSubMenu(new LXDMenu(lxdModule));
            // The code reference directly in the module's first submenu.
            new LXDCodeRef(lxdMenu) { Number = 11 };
            // The empty submenu that the menu must skip.
            new LXDSubMenu(lxdMenu);
            // The second nested submenu, holding the same code 11.
            new LXDCodeRef(new LXDSubMenu(lxdMenu)) { Number = 11 };
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            // The index is loaded before the new description's module descriptions are queried
            // below.
            descriptionManager.LoadDescriptionIndex();
            var description = (IDeviceDescription)SystemManager.GetService<ILxdDescriptionManager>().CreateDescription(lxd);
            var drive = SystemManager.GetService<IDeviceManager>().CreateDevice(description);
            var moduleManager = SystemManager.GetService<IDeviceModuleManager>();
            // Single() fails the test unless exactly one module description matches. The module is
            // inserted into the drive's first slot.
            moduleManager.InsertDeviceModule(descriptionManager.GetDeviceModuleDescriptions(description).Single(), moduleManager.GetSlots(drive)[0]);
            // Registered before the menu is requested, so the drive's menu is built with this
            // add-in's settings.
            SystemManager.FunctionStrategyManager.RegisterFunctionStrategyFactory(new NestedMenuDeviceAddIn(drive));
            var parameterMenu = SystemManager.GetService<IParameterMenu>();

            // The last top-level entry holds the module's menu. Single() also asserts that its one
            // remaining child is what is left once the empty submenu is skipped.
            var menu = parameterMenu.GetParameterMenu(drive).SubMenus.Last().SubMenus.Single();
            Assert.Equal("C13:0", parameterMenu.GetParameters(drive, menu).Single().Id.IdString);
            // The nested submenu also resolves code 11 through the slot offset to C13.
            Assert.Equal("C13:0", parameterMenu.GetParameters(drive, menu.SubMenus.Single()).Single().Id.IdString);
        }

        [Fact]
        public void MonitorConfigurationIsExportedAndImported()
        {
            var monitor = SystemManager.GetService<IMonitorWindowManager>();
            var acceleration = this.manager.GetParameter(this.device, new CodeId(11, 0));
            var name = this.manager.GetParameter(this.device, new CodeId(13, 0));
            // A fresh device starts with no monitored parameters.
            Assert.Empty(monitor.GetMonitorParameters(this.device));
            monitor.SetMonitorParameters(this.device, new ReadOnlyCollection<IParameter>(acceleration, name));

            // A random file name in the temp folder, so runs do not collide.
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            monitor.ExportMonitorConfiguration(file, this.device);
            // The set is overwritten with C12, so only the import can restore acceleration and
            // name.
            monitor.SetMonitorParameters(this.device, new ReadOnlyCollection<IParameter>(this.manager.GetParameter(this.device, new CodeId(12, 0))));
            IParameter[] updated = null;
            // Subscribed after the overwrite, so `updated` captures only the event raised by the
            // import.
            monitor.UpdateMonitorWindow += (sender, e) => updated = e.Parameters.ToArray();

            Assert.True(monitor.ImportMonitorConfiguration(file, this.device));
            Assert.Equal(new[] { acceleration, name }, monitor.GetMonitorParameters(this.device));
            Assert.Equal(new[] { acceleration, name }, updated);
        }

        [Fact]
        public void MonitorConfigurationExportThatCannotBeSavedFails()
        {
            // The random subfolder is never created, so the export cannot create its file.
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Monitor.xml");

            // The DirectoryNotFoundException propagates out of the export instead of being turned
            // into a result.
            Assert.Throws<DirectoryNotFoundException>(() => SystemManager.GetService<IMonitorWindowManager>().ExportMonitorConfiguration(file, this.device));
        }

        [Fact]
        public void MonitorParametersSetBeforeAnyReadAreKept()
        {
            var monitor = SystemManager.GetService<IMonitorWindowManager>();
            var acceleration = this.manager.GetParameter(this.device, new CodeId(11, 0));

            monitor.SetMonitorParameters(this.device, new ReadOnlyCollection<IParameter>(acceleration));

            // A parameter set on a device whose parameters were never read is returned unchanged.
            Assert.Equal(new[] { acceleration }, monitor.GetMonitorParameters(this.device));
        }
    }
}
