/*
 * Tests the device services that SystemManager hands out, using descriptions built from the
 * simulated drive package shipped beside the test assembly. Description opens that package
 * read-only and takes its main document. It then overwrites the encoded type, swaps strategy
 * entries and turns the document into a description through the LXD description manager; Device
 * passes that to the device manager. The two strategy classes are found by the names in their
 * attributes once a test registers this assembly. TestDeviceNameStrategy keeps names in a static
 * dictionary keyed by device, so tests must store a name before a read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DorsaVo;
using Lanrovel.AddIn.DeviceI500Base;
using Lanrovel.AddIn.DeviceI700Base;
using Lanrovel.AddIn.DeviceI900Base;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.ProjectManager;
using Lanrovel.SystemFacade.Device;
using LanrovelDocumentPackage;
using Xunit;

namespace Lanrovel.Tests.Device
{
    /// <summary>
    /// A controller state strategy that a test description names; it counts its reads.
    /// </summary>
    [StrategyComponent("TestControllerState")]
    public class TestControllerStateStrategy : Lanrovel.Strategies.Device.IControllerState
    {
        /// <summary>
        /// StrategyManagerPicksTheStrategyTheDescriptionNames expects this to hold the device the
        /// strategy was fetched for.
        /// </summary>
        public IDevice Device { get; set; }

        /// <summary>
        /// Counts each ReadControllerState call made on this instance.
        /// </summary>
        public int Reads { get; private set; }

        public bool HasControllerState => true;

        /// <summary>
        /// Answers Enabled with no error on every call, so any other state a service reports must
        /// come from its own stored value.
        /// </summary>
        public IControllerStateResult ReadControllerState()
        {
            this.Reads++;
            return new ControllerStateResult(ControllerState.Enabled, null);
        }

        /// <summary>
        /// Echoes the requested state back without storing it, so a later ReadControllerState still
        /// answers Enabled.
        /// </summary>
        public IControllerStateResult SetControllerState(ControllerState controllerState)
        {
            return new ControllerStateResult(controllerState, null);
        }
    }

    /// <summary>
    /// A device name strategy that a test description names; it keeps the names "in the devices".
    /// </summary>
    [StrategyComponent("TestDeviceName")]
    public class TestDeviceNameStrategy : Lanrovel.Strategies.Device.IDeviceName
    {
        /// <summary>
        /// Static, so one dictionary serves every instance and every test; keys are devices, which
        /// keeps tests that create their own devices apart.
        /// </summary>
        public static readonly Dictionary<IDevice, string> Names = new Dictionary<IDevice, string>();

        /// <summary>
        /// Records the data source of the most recent read, so a test can see whether the manager
        /// asked for the project value or the device value.
        /// </summary>
        public static ParameterValueDataSource? LastSource { get; private set; }

        public IDevice Device { get; set; }

        public bool HasDeviceName => true;

        public IResult<IDevice, string> ReadDeviceName(ParameterValueDataSource? dataSource)
        {
            LastSource = dataSource;
            // The dictionary indexer throws KeyNotFoundException for a device with no stored name,
            // so tests store one before the first read.
            return new Result<IDevice, string>(this.Device, Names[this.Device]);
        }

        public IResult<IDevice, bool> WriteDeviceName(string deviceName)
        {
            // Adds or overwrites the entry and always reports success, so the manager's result
            // reflects only its own handling.
            Names[this.Device] = deviceName;
            return new Result<IDevice, bool>(this.Device, true);
        }

        public IParameter GetDeviceNameParameter()
        {
            // No parameter backs this name.
            return null;
        }
    }

    /// <summary>
    /// Tests in one xUnit collection never run in parallel, which keeps these tests from sharing
    /// the global services with other SystemManager tests at the same time.
    /// </summary>
    [Collection("SystemManager")]
    public class DeviceServicesTests
    {
        /// <summary>
        /// The folder of the test assembly; the shipped package is expected at
        /// LDP/SimulatedDrive.ldp below it.
        /// </summary>
        private static readonly string Folder = Path.GetDirectoryName(typeof(DeviceServicesTests).Assembly.Location);

        public DeviceServicesTests()
        {
            // The program sets its language at start; the shared fixture leaves cultures alone.
            if (CultureManager.Language == null)
            {
                // A culture is set only when none has been set yet, so one chosen earlier in the
                // run is kept.
                CultureManager.Language = CultureInfo.GetCultureInfo("en-US");
            }
        }

        /// <summary>
        /// The shipped simulated drive's main document, changed by the test and made a description
        /// through the program's LXD description manager.
        /// </summary>
        internal static IDeviceDescription Description(string encodedType, params string[] strategies)
        {
            // Only the main document object is kept; it is read before Close and edited afterwards
            // in memory, and the package file is never written.
            var ldp = new LDP();
            ldp.Open(Path.Combine(Folder, "LDP", "SimulatedDrive.ldp"), FileAccess.Read);
            var lxd = ldp.GetMainDocument("SimulatedDrive.lxd");
            ldp.Close();
            // Any encoded type can be given; the family helper tests rely on this to make devices
            // of types that no shipped package holds.
            lxd.Device.Identity.LanrovelSoftwareIdentification.EncodedType = encodedType;
            // Each strategy is given as "interface name:implementation name", in place of the one the shipped
            // description names for that interface; "interface name:" leaves the shipped one out.
            var strategyList = strategies.Length > 0 ? lxd.Device.StrategyList ?? new LXDStrategyList(lxd.Device) : null;
            // "IDeviceName:None" splits into "IDeviceName" and "None", and "IApplicationState:"
            // into "IApplicationState" and an empty name; a string without a colon has no second
            // element and throws IndexOutOfRangeException.
            foreach (var names in strategies.Select(s => s.Split(':')))
            {
                // The entry the document already has for the interface is removed first, so the
                // one added below is the only entry for that interface.
                var shipped = strategyList.GetStrategy(names[0]);
                if (shipped != null)
                {
                    strategyList.RemoveChild(shipped);
                }

                // An empty implementation name means the interface is only removed, so the
                // description names no strategy for it.
                if (names[1].Length == 0)
                {
                    continue;
                }

                // The new objects are not held here; they are built with the list and the new
                // strategy as their parents.
                new LXDImplementation(new LXDStrategy(strategyList) { Name = names[0] }) { Name = names[1] };
            }
            // CreateDescription returns a general description (ApplicationIsInsertedBelowItsDevice
            // casts the same call to IApplicationDescription), so the cast states that a device
            // document was given.
            return (IDeviceDescription)SystemManager.GetService<ILxdDescriptionManager>().CreateDescription(lxd);
        }

        private static IDevice Device(string encodedType, params string[] strategies)
        {
            // The device is created but not inserted into a project; only
            // DeviceManagerFollowsTheProjectsDevices inserts one.
            return SystemManager.GetService<IDeviceManager>().CreateDevice(Description(encodedType, strategies));
        }

        [Fact]
        public void ShippedDescriptionIsFoundByEncodedTypeAndCreatesADevice()
        {
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            // The index is loaded first so that DeviceDescriptions lists the shipped package;
            // Single fails if there are no SIMDRV entries or more than one.
            descriptionManager.LoadDescriptionIndex();

            // Indexed as a preview; the simulation adapter, once registered, has resolved it already.
            var description = descriptionManager.DeviceDescriptions.Single(d => d.Identity.EncodedType == "SIMDRV");
            Assert.Equal(new Version(1, 0, 0, 0), description.Identity.Version);
            Assert.Equal("SimulatedDrive.ldp", descriptionManager.GetDescriptionFile(description).Name);

            var deviceManager = SystemManager.GetService<IDeviceManager>();
            // IsPreview is checked only after a device has been created from the description.
            var device = deviceManager.CreateDevice(description);
            Assert.False(description.IsPreview);
            Assert.Equal("SIMDRV", descriptionManager.GetDescription(device).Identity.EncodedType);
            Assert.Equal("Simulated drive", device.DisplayName);
            // CodeList comes from the full document, so the LXD behind the device is the complete
            // main document and not the preview entry.
            Assert.NotNull(SystemManager.GetService<ILxdDescriptionManager>().GetLxd(device).CodeList);
        }

        [Fact]
        public void PreviewWhosePackageCannotBeReadStaysAPreviewAndResolvesOnceItCan()
        {
            var shipped = Path.Combine(Folder, "LDP", "SimulatedDrive.ldp");
            // A unique temporary name, so no file exists there until the copy below.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".ldp");
            var ldp = new LDP();
            ldp.Open(shipped, FileAccess.Read);
            // The preview entry for the device is the only one in the preview list with a Device;
            // Single fails otherwise.
            var lxd = ldp.GetPreviewList().Single(l => l.Device != null);
            ldp.Close();
            // Points the description at the temporary path, so each ResolvePreview call reads the
            // package from there.
            lxd.FileInfo = new FileInfo(file);
            var description = SystemManager.GetService<ILxdDescriptionManager>().CreateDescription(lxd);
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();

            // The package is not in its place, so reading it fails.
            descriptionManager.ResolvePreview(description);
            Assert.True(description.IsPreview);

            // With the package now at the path, the second call can read it and the description
            // stops being a preview.
            File.Copy(shipped, file);
            descriptionManager.ResolvePreview(description);
            Assert.False(description.IsPreview);
            File.Delete(file);
        }

        [Fact]
        public void IdentificationChecksumIsTheCrcOfTheIdentificationXmlAlone()
        {
            var description = Description("SIMDRV");
            var identification = SystemManager.GetService<ILxdDescriptionManager>().GetLxd(description).Device.Identity.LanrovelSoftwareIdentification;
            var stream = new MemoryStream();
            // The expected checksum is the CRC of exactly these bytes: the identification element
            // alone, written by LXDWriter with ASCII encoding.
            var writer = new System.Xml.XmlTextWriter(stream, System.Text.Encoding.ASCII);
            new LXDWriter().Write(identification, writer);
            writer.Flush();

            // Read by reflection on the runtime type of the description; GetProperty returns null
            // for a missing name, and GetValue then throws NullReferenceException.
            var checksum = description.GetType().GetProperty("IdentificationChecksum").GetValue(description);
            // Assert.Equal compares through object equality, so the property's value and the
            // computed CRC must box to equal values of one type.
            Assert.Equal(Checksum.GetCRCChecksum(stream.ToArray()), checksum);
        }

        [Fact]
        public void DataFilesAreExportedFromTheDevicesPackage()
        {
            // A package of the simulated drive with two data files beside its main document.
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var shipped = new LDP();
            shipped.Open(Path.Combine(Folder, "LDP", "SimulatedDrive.ldp"), FileAccess.Read);
            // Writes the main document's file structure into a source folder; the returned
            // structure is then given the data files by path.
            var structure = shipped.ExportLXDFileStructure("SimulatedDrive.lxd", Path.Combine(folder, "source"));
            shipped.Close();
            foreach (var name in new[] { "Motor.bin", "Readme.txt" })
            {
                // Each file's content is its own name, so an exported file can be matched to its
                // source by content.
                File.WriteAllText(Path.Combine(folder, "source", name), name);
                structure.DataFilePathList.Add(Path.Combine(folder, "source", name));
            }
            var ldp = new LDP();
            // Creates the second package and adds the structure to it.
            ldp.Create(Path.Combine(folder, "WithData.ldp"), "LDP/Device");
            ldp.Add(structure);
            ldp.Close();

            ldp.Open(Path.Combine(folder, "WithData.ldp"), FileAccess.Read);
            var lxdDescriptionManager = SystemManager.GetService<ILxdDescriptionManager>();
            // The description is built while the package is open; the export later reads the
            // device's package again, after Close.
            var device = SystemManager.GetService<IDeviceManager>().CreateDevice(lxdDescriptionManager.CreateDeviceDescription(ldp));
            ldp.Close();

            // The pattern matches file names ending in .bin, so of Motor.bin and Readme.txt only
            // Motor.bin is exported, and the result holds its full target path.
            var exported = lxdDescriptionManager.ExportDataFilesFromRelatedLDP(device, @"\.bin$", Path.Combine(folder, "target"));
            Assert.Equal(new[] { Path.Combine(folder, "target", "Motor.bin") }, exported);
            Assert.Equal("Motor.bin", File.ReadAllText(exported[0]));
            // When no data file matches, the export returns null rather than an empty array.
            Assert.Null(lxdDescriptionManager.ExportDataFilesFromRelatedLDP(device, @"\.hex$", Path.Combine(folder, "target")));
            // The whole temporary folder, holding the source files, both package files and the
            // target, is removed recursively.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void DeviceManagerFollowsTheProjectsDevices()
        {
            var deviceManager = SystemManager.GetService<IDeviceManager>();
            var projectManager = SystemManager.GetService<IProjectManager>();
            // The description names a device name strategy that nothing registers.
            var device = Device("SIMDRV", "IDeviceName:None");
            IDevice added = null, removed = null;
            // Each handler keeps only the last device it was told about; DevicesRemoved carries a
            // collection, and Single asserts that it holds exactly one.
            deviceManager.DeviceAdded += (s, e) => added = e.Device;
            deviceManager.DevicesRemoved += (s, e) => removed = e.Devices.Single();

            // The device is inserted into the current project, not through the device manager,
            // which still raises DeviceAdded and lists the device.
            projectManager.Insert(projectManager.CurrentProject, device);
            Assert.Same(device, added);
            Assert.Contains(device, deviceManager.Devices);

            // Without a device name strategy the device has no name to read or write.
            Assert.False(deviceManager.SupportsDeviceName(device));
            // The name is an empty string, not null.
            Assert.Equal(string.Empty, deviceManager.GetDeviceName(device));
            Assert.False(deviceManager.SetDeviceName(device, "Axis"));

            // DeleteDevice removes the device from the list and raises DevicesRemoved.
            deviceManager.DeleteDevice(device);
            Assert.Same(device, removed);
            Assert.DoesNotContain(device, deviceManager.Devices);
        }

        [Fact]
        public void DeviceNameIsReadOnceAndWrittenThroughTheStrategy()
        {
            // Registering this assembly makes "TestDeviceName" resolvable; a later registration of
            // the same assembly by another test is expected to be harmless.
            SystemManager.RegisterStrategyComponents(typeof(TestDeviceNameStrategy).Assembly);
            var deviceManager = SystemManager.GetService<IDeviceManager>();
            var device = Device("SIMDRV", "IDeviceName:TestDeviceName");
            // Must be stored before the first read, since the strategy's read indexes the
            // dictionary.
            TestDeviceNameStrategy.Names[device] = "Drive";
            var renamed = 0;
            // Counts only events for this device, so other devices living in the shared services
            // cannot change the count.
            deviceManager.DeviceDisplayNameChanged += (s, e) => renamed += e.Device == device ? 1 : 0;

            Assert.True(deviceManager.SupportsDeviceName(device));
            Assert.Equal("Drive", deviceManager.GetDeviceName(device));
            // The test's connection manager reports the device offline, so the project value is read.
            Assert.Equal(ParameterValueDataSource.OfflineOnly, TestDeviceNameStrategy.LastSource);
            Assert.Equal("Drive", device.DisplayName);
            TestDeviceNameStrategy.Names[device] = "Renamed in the device";
            // The device's value changed, yet the same name comes back: the manager keeps the name
            // from its first read instead of reading again.
            Assert.Equal("Drive", deviceManager.GetDeviceName(device));

            // Writes through the strategy's WriteDeviceName and also updates the cached name and
            // the display name.
            Assert.True(deviceManager.SetDeviceName(device, "Axis 1"));
            Assert.Equal("Axis 1", TestDeviceNameStrategy.Names[device]);
            Assert.Equal("Axis 1", device.DisplayName);
            TestDeviceNameStrategy.Names[device] = "Renamed in the device";
            // Refresh reads through the strategy again, replacing the cached name.
            deviceManager.RefreshDeviceName(device);
            Assert.Equal("Renamed in the device", deviceManager.GetDeviceName(device));
            // The name took three new values, Drive, Axis 1 and Renamed in the device, and the
            // test expects one event for each.
            Assert.Equal(3, renamed);
        }

        [Fact]
        public void StrategyManagerPicksTheStrategyTheDescriptionNames()
        {
            SystemManager.RegisterStrategyComponents(typeof(TestControllerStateStrategy).Assembly);
            var strategyManager = SystemManager.GetService<IDeviceStrategyManager>();
            var device = Device("SIMDRV", "IControllerState:TestControllerState");

            var strategy = strategyManager.GetStrategy<Lanrovel.Strategies.Device.IControllerState>(device);
            // The description names TestControllerState, so the registered class with that
            // attribute is returned.
            Assert.IsType<TestControllerStateStrategy>(strategy);
            Assert.Same(device, strategy.Device);
            // A type the description names no implementation for, and a name nothing is registered under.
            Assert.Null(strategyManager.GetStrategy<Lanrovel.Strategies.Device.ISTOState>(device));
            // A device whose description names "Unknown" for the interface gets no strategy,
            // because nothing is registered under that name.
            Assert.Null(strategyManager.GetStrategy<Lanrovel.Strategies.Device.IControllerState>(Device("SIMDRV", "IControllerState:Unknown")));
        }

        [Fact]
        public void ControllerStateIsReadThroughTheStrategyAndCachedFromNotifications()
        {
            SystemManager.RegisterStrategyComponents(typeof(TestControllerStateStrategy).Assembly);
            var controllerState = SystemManager.GetService<IControllerState>();
            var device = Device("SIMDRV", "IControllerState:TestControllerState");

            Assert.True(controllerState.HasControllerState(device));
            // Goes through the strategy, which answers Enabled with no error.
            var read = controllerState.GetControllerState(device, true);
            Assert.Equal(ControllerState.Enabled, read.Result);
            Assert.False(read.HasError);

            ControllerStateEventArgs changed = null;
            controllerState.ControllerStateChanged += (s, e) => changed = e;
            // The notification reaches the controller state service, which raises
            // ControllerStateChanged and keeps the notified state.
            SystemManager.GetService<IControllerStateNotification>().NotifyControllerStateChanged(device, ControllerState.Disabled);
            Assert.Same(device, changed.Device);
            // The strategy only ever answers Enabled, so Disabled here can only be the stored
            // notified state; passing false asks the strategy again and gives Enabled.
            Assert.Equal(ControllerState.Disabled, controllerState.GetControllerState(device, true).Result);
            Assert.Equal(ControllerState.Enabled, controllerState.GetControllerState(device, false).Result);
            // Setting the state None is refused with InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => controllerState.SetControllerState(device, ControllerState.None));

            // A device whose description names no controller state strategy.
            var plain = Device("SIMDRV");
            Assert.False(controllerState.HasControllerState(plain));
            // Without a strategy the service reports the state None and marks the result as an
            // error.
            var none = controllerState.GetControllerState(plain, false);
            Assert.Equal(ControllerState.None, none.Result);
            Assert.True(none.HasError);
        }

        [Fact]
        public void ModuleIsInsertedIntoASlotOfTheDevice()
        {
            var ldp = new LDP();
            ldp.Open(Path.Combine(Folder, "LDP", "SimulatedDrive.ldp"), FileAccess.Read);
            var lxd = ldp.GetMainDocument("SimulatedDrive.lxd");
            ldp.Close();
            // The slot name holds a %SlotIndex% placeholder; with Multiple true and MaxCount 2,
            // the device gets the two slots Fieldbus[1] and Fieldbus[2].
            var slot = new LXDSlot(new LXDSlotList(lxd.Device)) { SlotName = "Fieldbus%SlotIndex%", SlotType = "Fieldbus" };
            slot.AddAttribute("Multiple", "true");
            slot.AddAttribute("MaxCount", "2");
            // The module's SlotType matches the slot's, which is what lets the module description
            // be offered for these slots.
            var lxdModule = new LXDPassiveDeviceModule(new LXDPassiveDeviceModuleList(lxd.Device)) { SlotType = "Fieldbus" };
            new LXDLanrovelSoftwareIdentification(new LXDIdentity(lxdModule)) { EncodedType = "SIMBUS", Version = "01.00.00.00" };

            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            // The index is loaded before the description is created from the edited document.
            descriptionManager.LoadDescriptionIndex();
            var description = (IDeviceDescription)SystemManager.GetService<ILxdDescriptionManager>().CreateDescription(lxd);
            var device = SystemManager.GetService<IDeviceManager>().CreateDevice(description);
            var moduleManager = SystemManager.GetService<IDeviceModuleManager>();

            var slots = moduleManager.GetSlots(device);
            Assert.Equal(new[] { "Fieldbus[1]", "Fieldbus[2]" }, slots.Select(s => s.Id));
            // The second slot's Offset is expected to be 2.
            Assert.Equal(2, slots[1].Offset);
            // Exactly one module description comes from the device description: the passive SIMBUS
            // module added above.
            var moduleDescription = descriptionManager.GetDeviceModuleDescriptions(description).Single();
            Assert.Equal("SIMBUS", moduleDescription.Identity.EncodedType);
            Assert.False(moduleDescription.IsActiveModule);

            // Inserted into the second slot, so every lookup below must give Fieldbus[2] and not
            // the first slot.
            var module = moduleManager.InsertDeviceModule(moduleDescription, slots[1]);
            Assert.Same(module, moduleManager.GetDeviceModule(slots[1]));
            Assert.Equal("Fieldbus[2]", moduleManager.GetSlot(module).Id);
            Assert.Same(device, moduleManager.GetDevice(module));
            Assert.Contains(module, moduleManager.GetDeviceModules(device));
            Assert.Same(moduleDescription, descriptionManager.GetDescription(module));
            // The module's LXD is the same object built above, not a copy.
            Assert.Same(lxdModule, SystemManager.GetService<ILxdDescriptionManager>().GetLxd(module));
        }

        [Fact]
        public void ApplicationIsInsertedBelowItsDevice()
        {
            // An empty document holding only an application element, so CreateDescription yields
            // an application description.
            var lxd = new LXD();
            var lxdApplication = new LXDApplication(lxd);
            var description = (IApplicationDescription)SystemManager.GetService<ILxdDescriptionManager>().CreateDescription(lxd);
            var device = Device("SIMDRV");
            var applicationManager = SystemManager.GetService<IApplicationManager>();
            // A fresh device has no application until one is inserted.
            Assert.Null(applicationManager.GetApplication(device));

            var application = applicationManager.InsertApplication(description, device);
            Assert.Same(application, applicationManager.GetApplication(device));
            Assert.Same(device, applicationManager.GetDevice(application));
            Assert.Same(description, SystemManager.GetService<IDescriptionManager>().GetDescription(application));
            Assert.Same(lxdApplication, SystemManager.GetService<ILxdDescriptionManager>().GetLxd(application));
            // Applications are supported where the description names an application identification strategy.
            Assert.False(applicationManager.ApplicationSupportedBy(device));
        }

        [Fact]
        public void StateServicesWithoutAStrategyReportSoAndKeepWhatTheyAreNotified()
        {
            // Removes the application state strategy; the other state services below have no
            // strategy in the shipped description, as their Has checks show.
            var device = Device("SIMDRV", "IApplicationState:");

            var sto = SystemManager.GetService<ISTOState>();
            Assert.False(sto.HasSTOState(device));
            var stoRead = sto.GetSTOState(device, true);
            Assert.True(stoRead.HasError);
            // Results are keyed by axis specifier; without a strategy the read is an error and the
            // single axis reports NotSupported.
            Assert.Equal(STOState.NotSupported, stoRead.Result[AxisSpecifier.SingleAxis]);
            SystemManager.GetService<ISTOStateNotification>().NotifySTOStateChanged(device, new AxisSTOState { AxisSpecifier = AxisSpecifier.AxisB, State = STOState.Active });
            // The notified state is kept for its axis, and a read with true returns it.
            Assert.Equal(STOState.Active, sto.GetSTOState(device, true).Result[AxisSpecifier.AxisB]);

            var driveFault = SystemManager.GetService<IDriveFaultState>();
            Assert.False(driveFault.HasDriveFaultState(device));
            // Without a strategy the drive fault read reports NoIssue for Axis_1.
            Assert.Equal(DriveFaultState.NoIssue, driveFault.GetDriveFaultState(device, true).Result[AxisSpecifier.Axis_1]);
            SystemManager.GetService<IDriveFaultNotification>().NotifyDriveFaultStateChanged(device, new AxisDriveFaultState { AxisSpecifier = AxisSpecifier.AxisA, State = DriveFaultState.Fault });
            Assert.Equal(DriveFaultState.Fault, driveFault.GetDriveFaultState(device, true).Result[AxisSpecifier.AxisA]);

            var applicationState = SystemManager.GetService<IApplicationState>();
            Assert.Equal(ApplicationStateAccess.NotAvailable, applicationState.HasApplicationState(device));
            // Without a strategy the state is None when read with false.
            Assert.Equal(ApplicationState.None, applicationState.GetApplicationState(device, false).Result);
            SystemManager.GetService<IApplicationStateNotification>().NotifyApplicationStateChanged(device, ApplicationState.Running);
            Assert.Equal(ApplicationState.Running, applicationState.GetApplicationState(device, true).Result);

            // The first product code a device reports is its own; a later different one is a mismatch.
            var productCode = SystemManager.GetService<IProductCode>();
            var notification = SystemManager.GetService<IProductCodeNotification>();
            ProductCodeEventArgs changed = null;
            productCode.ProductCodeChanged += (s, e) => changed = e;
            notification.NotifyProductCodeChanged(device, "A1");
            // The first code a device reports raises no ProductCodeChanged event.
            Assert.Null(changed);
            Assert.False(productCode.HasProductCodeMismatch(device));
            notification.NotifyProductCodeChanged(device, "B2");
            Assert.Equal("B2", changed.ProductCode);
            Assert.True(productCode.HasProductCodeMismatch(device));
            // For this input the test expects 0x234.
            Assert.Equal(0x234u, productCode.GetTANumberFromProductCode(0xF234));

            // With no reset error strategy nothing can be reset, and ResetError returns false.
            Assert.False(SystemManager.GetService<IResetError>().CanResetError(device));
            Assert.False(SystemManager.GetService<IResetError>().ResetError(device, 1));
            Assert.False(SystemManager.GetService<IOpticalTracking>().HasOpticalTracking(device));
        }

        [Fact]
        public void FamilyHelpersTellTheirDevicesFromOthers()
        {
            var simulated = Device("SIMDRV");
            // Isi500 and IsI900 are static; the I700 check needs an instance.
            Assert.False(I500EncodedTypeEquator.Isi500(simulated));
            Assert.False(I900EncodedTypeEquator.IsI900(simulated));
            Assert.False(new I700EncodedTypeEquator().IsI700(simulated));

            // These encoded types are accepted by the i500 check, but only the second is accepted
            // by the protec check.
            Assert.True(I500EncodedTypeEquator.Isi500(Device("IOFW51AB")));
            Assert.False(I500EncodedTypeEquator.Isi500Protec(Device("IOFW51AB")));
            Assert.True(I500EncodedTypeEquator.Isi500Protec(Device("IOFW55AB")));

            // Both encoded types are i900 devices; only the second passes the extended safety
            // check.
            Assert.True(I900EncodedTypeEquator.IsI900(Device("1900#01")));
            Assert.False(I900EncodedTypeEquator.IsI900ExtendedSafety(Device("1900#01")));
            Assert.True(I900EncodedTypeEquator.IsI900ExtendedSafety(Device("1900#11")));

            var i700 = new I700EncodedTypeEquator();
            // Both encoded types are i700 devices; only the second counts as double axis.
            Assert.True(i700.IsI700(Device("69070001")));
            Assert.False(i700.IsDoubleAxis(Device("69070001")));
            Assert.True(i700.IsDoubleAxis(Device("69070002")));
        }
    }
}
